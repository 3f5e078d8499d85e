/*
 * Names numeric error codes for the Excel actions; every member has an explicit number, so moving
 * members around leaves each code as it is.
 */
namespace BelveNex.Plugins.Excel.Actions
{
    public enum ExcelError
    {
        FileNotFind = 20038,
        OpenReadMode = 20284,
        SessionnameUsed = 15879,
        InvalidSession = 15885,
        OpenworkbookFailed = 20285,
        COMnotInitialized = 20128,
        ExcelnotCreated = 20286,
        FileExist = 20039,
        WorksheetExist = 20041,
        WorksheetNotExist = 20042,
        CellNotExist = 20042,
        CellRangeNotExist = 20042,
        ExcelNotExist = 20043,
        DirectoryNotExist = 20044,
        IntergerValue = 20040
    }
}
