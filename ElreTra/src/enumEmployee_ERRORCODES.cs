/*
 * Employee result codes: 0 means okay, 1 means duplicate.
 */
namespace ElreTra
{
    public enum enumEmployee_ERRORCODES : int
    {
        EMPLOYEE_OKAY = 0,
        EMPLOYEE_ERRORDUPLICATE = 1
    }
}
