/*
 * Setting result codes: 0 means okay, 1 means duplicate.
 */
namespace ElreTra
{
    public enum enumFldSysSetting_ERRORCODES : int
    {
        FLDSYSSETTING_OKAY = 0,
        FLDSYSSETTING_ERRORDUPLICATE = 1
    }
}
