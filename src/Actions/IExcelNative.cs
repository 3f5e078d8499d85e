/*
 * Declares the operations an Excel backend offers: opening, creating and closing a workbook,
 * managing worksheets, reading and writing cells and ranges, inserting, deleting and auto-fitting
 * rows and columns, and encrypting and searching. Most cell methods take a worksheetName paired
 * with a bool specific flag. Positions are passed as ints and references as strings. Most reads
 * return a string or a list of strings, while worksheet information and search results come back
 * as a DataSet. No method takes a workbook, so which workbook a call acts on is left to the
 * implementation.
 */
namespace BelveNex.Plugins.Excel.Actions
{
    using BelveNex.Plugins.Types;
    using System.Collections.Generic;

    public interface IExcelNative
    {
        void OpenWorkBook();

        void CreateWorkBook();

        void CloseWorkBook(ExcelClosingConstructs ExcelClosingConstructs);

        string GetActiveWorksheetName();
        List<string> ListWorksheet();

        DataSet ListWorksheetInformation();

        /// <summary>
        /// Returns the index as a string, while ActivateWorksheetByIndex takes an int, so a round
        /// trip needs a parse.
        /// </summary>
        string GetActiveWorksheetIndex();
        void ActivateWorksheetByName(string worksheetName);

        void ActivateWorksheetByIndex(int worksheetIndex);

        /// <summary>
        /// The Chart, Macro, Dialog and Specific variants below repeat this signature, and
        /// AddWorksheetSpecific adds a template name.
        /// </summary>
        void AddWorksheet(string worksheet, bool before);

        void RenameWorksheet(string Worksheet, string WorksheetNewName);

        void RemoveWorksheet(string WorksheetName);

        void CopyWorksheet(CopyWorkSheetType CopyWorkSheetType, string SourceWorkbook, string SourceWorksheet, string DestinationWorksheet);

        void MoveWorksheet(string SourceWorksheet, MoveWorkSheetType moveWorkSheetType, string DestinationWorksheet);

        void HideUnHideWorksheet(string Worksheet, bool hide);

        void AddWorksheetChart(string worksheet, bool before);

        void AddWorksheetMacro(string worksheet, bool before);

        void AddWorksheetDialog(string worksheet, bool before);

        void AddWorksheetSpecific(string worksheet, string worksheetTemplate, bool before);

        string GetActivateCellByReference(string worksheetName, bool specific);

        void AddHyperlink(string Cellref, string URL, string TextDisplay, string TextTooltips, string worksheetName, bool specific);

        void DeleteCell(string Cellref, DeleteCellType DeleteCellType, string worksheetName, bool specific);

        void InsertCell(string Cellref, InsertCellType InsertCellType, string worksheetName, bool specific);


        /// <summary>
        /// Row and column positions come back as strings here, while ActivateCellByPosition and
        /// SetCellByPosition take ints.
        /// </summary>
        string GetActivateCellRowByPosition(string worksheetName, bool specific);

        string GetActivateCellColumnByPosition(string worksheetName, bool specific);
        string GetActivateUpperLeftCellByReference(string worksheetName, bool specific);

        string GetActivateLowerRightCellByReference(string worksheetName, bool specific);

        string GetActivateUpperLeftCellRowByPosition(string worksheetName, bool specific);

        string GetActivateUpperLeftCellColumnByPosition(string worksheetName, bool specific);
        string GetActivateLowerRightCellRowByPosition(string worksheetName, bool specific);

        string GetActivateLowerRightCellColumnByPosition(string worksheetName, bool specific);

        void ActivateCellByReference(string reference, string worksheetName, bool specific);

        /// <summary>
        /// Its two ints are named left and right, where SetCellByPosition and GetCellByPosition
        /// name theirs row and column.
        /// </summary>
        void ActivateCellByPosition(int left, int right, string worksheetName, bool specific);

        void ActivateCellByRangeReference(string referenceLeft, string referenceRight, string worksheetName, bool specific);

        void ActivateCellByRangePosition(int upperLeft, int upperRight, int lowerLeft, int lowerRight, string worksheetName, bool specific);

        void SetCellByReference(string newValue, string cellRef, string worksheetName, bool specific, bool clearContent);

        void SetCellByPosition(string newValue, int row, int column, string worksheetName, bool specific, bool clearContent);

        void SetCellByListReference(ListTextConstructs listTextConstructs);


        string GetCellByReference(string cellRef, string worksheetName, bool specific, CellValueType cellvaluetype);

        string GetCellByPosition(int row, int column, string worksheetName, bool specific, CellValueType cellvaluetype);

        void Encryption(EncryptionType encryptionType, int KeyLength, string EncryptionPassword, bool oldOffice);

        void Decryption(string DecryptionPassword);

        /// <summary>
        /// Rows are addressed by an int index and columns by a string name, each with a count.
        /// </summary>
        void InsertRow(int index, int count, string worksheetName, bool specific);

        void InsertColumn(string columnName, int count, string worksheetName, bool specific);

        void DeleteRow(int index, int count, string worksheetName, bool specific, bool clear);

        void DeleteColumn(string columnName, int count, string worksheetName, bool specific, bool clear);

        void AutoFitRow(int startindex, int endindex, string worksheetName, bool specific);

        /// <summary>
        /// AutoFitRow takes int bounds and AutoFitColumn takes string bounds, following the same
        /// split between rows by number and columns by name.
        /// </summary>
        void AutoFitColumn(string startindex, string endindex, string worksheetName, bool specific);

        string GetLastCellByReference(string worksheetName, bool specific);
        string GetLastCellRowByPosition(string worksheetName, bool specific);
        
        string GetLastCellColumnByPosition(string worksheetName, bool specific);

        DataSet SearchCellValue(SearchWorkSheetType SearchWorkSheetType, string worksheetName, string search);

        /// <summary>
        /// Takes only a reference, with no worksheetName or specific flag, unlike the methods
        /// around it.
        /// </summary>
        List<string> GetCellRowColumnFromRange(string cellRef);

        List<string> GetCellColumnByReference(string startCell, string endCell, string worksheetName, bool specific);

        List<string> GetCellColumnValueByReference(string startCell, string endCell, string worksheetName, bool specific);

        List<string> GetCellColumnByPosition(int srow, int erow, int scol, int ecol, string worksheetName, bool specific);

        List<string> GetCellColumnValueByPosition(int srow, int erow, int scol, int ecol, string worksheetName, bool specific);

        /// <summary>
        /// GetStartRow and GetStartColumn are the only members that return an int.
        /// </summary>
        int GetStartRow(string cellRef, string worksheetName, bool specific);
        int GetStartColumn(string cellRef, string worksheetName, bool specific);

    }
}
