namespace BelveNex.Plugins.Excel.ExcelPackage.OfficeOpenXml
{
    // Summary:
    //     How calculation takes place.
    public enum ExcelCalcMode
    {
        // Summary:
        //     All calculations automatically performed.
        Automatic = 0,
        // Summary:
        //     All calculations except tables are automatically performed.
        AutomaticNoTable = 1,
        // Summary:
        //     No calculation is performed until the user forces the calculation to occur.
        Manual = 2
    }
}
