/*
 * Custom-text result codes: 0 means okay, 1 means duplicate.
 */
namespace ElreTra
{
    public enum enumSpellCheckCustom_ERRORCODES : int
    {
        SPELLCHECKCUSTOM_OKAY = 0,
        SPELLCHECKCUSTOM_ERRORDUPLICATE = 1
    }
}
