/*
 * Spell-check result codes: 0 means okay, 1 means duplicate.
 */
namespace ElreTra
{
    public enum enumSpellCheck_ERRORCODES : int
    {
        SPELLCHECK_OKAY = 0,
        SPELLCHECK_ERRORDUPLICATE = 1
    }

}
