/*
 * Codes read through cSpellCheckText.ErrorCode; the loads set OKAY.
 */
namespace ElreTra
{
    public enum enumSpellCheckText_ERRORCODES : int
    {
        SPELLCHECKTEXT_OKAY = 0,
        SPELLCHECKTEXT_ERRORDUPLICATE = 1
    }

}
