using BelveNex.Utilities.UI.Attributes;
using System;
using System.Collections.Generic;
using BelveNex.Resources.Plugins.Excel;
using BelveNex.Utilities;

namespace BelveNex.Plugins.Excel.Actions
{
    /// <summary>
    /// ListTextConstructs class holds the properties for GetValue and SetValue
    /// </summary>
    public class ListTextConstructs
    {
        #region Properties
        /// <summary>
        /// Get/Set Value of the Cell
        /// </summary>
        public string Text
        { get; set; }

        /// <summary>
        /// Get/Set CellReference of the Cell
        /// </summary>
        public string CellReference
        { get; set; }

        /// <summary>
        /// Get/Set Row of the Cell
        /// </summary>
        public int Row
        { get; set; }

        /// <summary>
        /// Get/Set Column of the Cell
        /// </summary>
        public int Column
        { get; set; }

        /// <summary>
        /// Get/Set CellType (options "Reference" and "Position") of the Cell
        /// </summary>
        public CellTypeMini CellTypeMini
        { get; set; }

        /// <summary>
        /// Get/Set DelimiterType (options "Comma" and "Custom") of the Cell
        /// </summary>
        public DelimiterType DelimiterType
        { get; set; }

        /// <summary>
        /// Get/Set CustomDelimiter of the Cell
        /// </summary>
        public string CustomDelimiter
        { get; set; }

        /// <summary>
        /// Get/Set Traverse of the ListCell or any data Text (options "Horizontal" and "Vertical")
        /// </summary>
        public ListTravers ListTravers
        { get; set; }

        /// <summary>
        /// Get/Set Worksheet name of the Cell
        /// </summary>
        public string Worksheet
        { get; set; }

        /// <summary>
        /// Get/Set IsSpecific of the Cell
        /// </summary>
        public bool Specific // IsSpecific
        {
            get; set;
        }
        #endregion
    }

    /// <summary>
    /// ExcelClosingConstructs class holds the properties 
    /// </summary>
    public class ExcelClosingConstructs
    {
        #region Properties
        /// <summary>
        /// Get/Set name of the Workbook
        /// </summary>
        public string Workbook
        { get; set; }

        /// <summary>
        /// Get/Set "save changes" value 
        /// </summary>
        public ExcelEndSessionSave ExcelEndSessionSave
        { get; set; }

        /// <summary>
        /// Get/Set save file name 
        /// </summary>
        public string SaveFile
        { get; set; }

        /// <summary>
        /// Get/Set overwrite value 
        /// </summary>
        public bool Overwrite
        { get; set; }
        #endregion

    }

    /// <summary>
    /// ExcelMacroConstructs class holds the properties to do excel macro related works
    /// </summary>
    public class ExcelMacroConstructs
    {
        #region Properties
        /// <summary>
        /// Get/Set Workbook name 
        /// </summary>
        public string Workbook
        { get; set; }

        /// <summary>
        /// Get/Set Visible value 
        /// </summary>
        public bool Isvisible
        { get; set; }

        /// <summary>
        /// Get/Set Save 
        /// </summary>
        public bool Save
        { get; set; }

        /// <summary>
        /// Get/Set Connection Type (options "Open" and "Create") 
        /// </summary>
        public Connection ConnectionType
        { get; set; }

        /// <summary>
        /// Get/Set Workbook Template name 
        /// </summary>
        public string WorkbookTemplate
        { get; set; }

        /// <summary>
        /// Get/Set Overwrite 
        /// </summary>
        public bool Overwrite
        { get; set; }

        /// <summary>
        /// Get/Set CellReference 
        /// </summary>
        public string CellRef
        { get; set; }

        /// <summary>
        /// Get/Set MarcoName 
        /// </summary>
        public string MacroName
        { get; set; }

        /// <summary>
        /// Get/Set Destination 
        /// </summary>
        public string Destination
        { get; set; }

        /// <summary>
        /// Get/Set Worksheet name 
        /// </summary>
        public string Worksheet
        { get; set; }

        /// <summary>
        /// Get/Set SpecificWorksheet status (true or false) 
        /// </summary>
        public bool SpecificWorksheet
        { get; set; }
        #endregion
    }


    /// <summary>
    /// Provides basic operations perform using Excel.
    /// </summary>
    public class ExcelBase : IDisposable
    {
        #region Properties
        /// <summary>
        /// Get/Set the Server
        /// </summary>
        public ExcelConstructs Server
        { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Obtains an instance of Excel; the base implementation returns null.
        /// </summary>
        /// <returns>ExcelBase instance</returns>
        protected ExcelBase GetExcelBase()
        {
            // The try block is empty, so this method always returns null.
            ExcelBase excelInstance = null;
            try
            {
            }
            catch (Exception)
            {
            }
            return excelInstance;
        }

        /// <summary>
        /// This method opens an on-disk workbook by using Workbook
        /// </summary>
        public virtual void OpenWorkBook()
        { }

        /// <summary>
        /// This method creates new workbook from another existing WorkbookTemplate
        /// </summary>
        public virtual void CreateWorkBook()
        { }

        /// <summary>
        /// This method closes the workbook with the options can save or cancel connecting this workbook 
        /// </summary>
        public virtual void CloseWorkBook(ExcelClosingConstructs ExcelClosingConstructs)
        { }
        #region Work with worksheets

        /// <summary>
        /// This method gets whether the Active worksheet name 
        /// </summary>
        /// <returns>Returns the name of Active worksheet</returns>
        public virtual string GetActiveWorksheetName()
        {
            // The base class returns empty strings, null lists or no-ops; subclasses override
            // these, and callers of the base must handle empty and null results.
            return string.Empty;
        }

        /// <summary>
        /// This method gets whether the Active worksheet Index 
        /// </summary>
        /// <returns>Returns the index of Active worksheet</returns>
        public virtual string GetActiveWorksheetIndex()
        {
            return string.Empty;
        }


        /// <summary>
        /// This method activate the worksheet by using the worksheet name
        /// </summary>
        /// <param name="worksheetName"></param>
        public virtual void ActivateWorksheetByName(String worksheetName)
        { }

        /// <summary>
        /// This method activate the worksheet byt using the worksheet index
        /// </summary>
        /// <param name="worksheetIndex"></param>
        public virtual void ActivateWorksheetByIndex(Int32 worksheetIndex)
        { }

        /// <summary>
        /// This method adds a worksheet
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="before"></param>
        public virtual void AddWorksheet(String worksheet, Boolean before)
        { }

        /// <summary>
        /// This method adds a worksheet chart
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="before"></param>
        public virtual void AddWorksheetChart(String worksheet, Boolean before)
        { }

        /// <summary>
        /// This method adds a worksheet macro
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="before"></param>
        public virtual void AddWorksheetMacro(String worksheet, Boolean before)
        { }

        /// <summary>
        /// This method adds a worksheet dialog
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="before"></param>
        public virtual void AddWorksheetDialog(String worksheet, Boolean before)
        { }

        /// <summary>
        /// This method add the specified worksheet. 
        /// If the worksheet name is not found or does not exist, a new work sheet is added in the order the specified worksheet is being defined in the workbook.
        /// If the specified worksheet contents are modified, the behavior is unpredictable.
        /// </summary>
        /// <param name="worksheetTemplate"></param>
        /// <param name="worksheet"></param>
        /// <param name="before"></param>
        public virtual void AddWorksheetSpecific(String worksheetTemplate, String worksheet, Boolean before)
        { }
        #endregion

        #region Work with cells
                                                #region ACTIVATE CELL
        /// <summary>
        /// This method gets whether the Active Cell's Reference
        /// </summary>
        /// <returns>Returns the Cell's Reference</returns>
        public virtual string GetActivateCellByReference()
        {
            return string.Empty;
        }

        /// <summary>
        /// This method gets whether the Active Cell's Row number
        /// </summary>
        /// <returns>Returns the Cell's Row number</returns>
        public virtual string GetActivateCellRowByPosition()
        {
            return string.Empty;
        }

        /// <summary>
        /// This method gets whether the Active Cell's Column number
        /// </summary>
        /// <returns>Returns the Cell's Column value</returns>
        public virtual string GetActivateCellColumnByPosition()
        {
            return string.Empty;
        }

        /// <summary>
        /// This method gets whether the Active Cell's 1st  Reference
        /// </summary>
        /// <returns>Returns the Cell's 1st  Reference</returns>
        public virtual string GetActivateUpperLeftCellByReference()
        {
            return string.Empty;
        }

        /// <summary>
        /// This method gets whether the Active Cell's 2nd  Reference
        /// </summary>
        /// <returns>Returns the Cell's 2nd  Reference</returns>
        public virtual string GetActivateLowerRightCellByReference()
        {
            return string.Empty;
        }

        /// <summary>
        /// This method gets whether the Active Cell's 1st Row number
        /// </summary>
        /// <returns>Returns the Cell's Row number</returns>
        public virtual string GetActivateUpperLeftCellRowByPosition()
        {
            return string.Empty;
        }

        /// <summary>
        /// This method gets whether the Active Cell's 1st Column number
        /// </summary>
        /// <returns>Returns the Cell's 1st Column value</returns>
        public virtual string GetActivateUpperLeftCellColumnByPosition()
        {
            return string.Empty;
        }

        /// <summary>
        /// This method gets whether the Active Cell's 2nd  Row number
        /// </summary>
        /// <returns>Returns the Cell's 2nd  Row number</returns>
        public virtual string GetActivateLowerRightCellRowByPosition()
        {
            return string.Empty;
        }

        /// <summary>
        /// This method gets whether the Active Cell's 2nd  Column number
        /// </summary>
        /// <returns>Returns the Cell's 2nd  Column value</returns>
        public virtual string GetActivateLowerRightCellColumnByPosition()
        {
            return string.Empty;
        }

        /// <summary>
        ///This method activate a single cell using the cell cellreference
        /// </summary>
        /// <param name="reference">Cell Reference</param>
        public virtual void ActivateCellByReference(String reference)
        { }

        /// <summary>
        /// This method activate a single cell using the cell row,column position values
        /// </summary>
        /// <param name="left">Cell row value</param>
        /// <param name="right">Cell column value</param>
        public virtual void ActivateCellByPosition(Int32 left, Int32 right)
        { }

        /// <summary>
        /// This method activate a range of cells by specifying usecellreference
        /// </summary>
        /// <param name="referenceLeft">Cell value</param>
        /// <param name="referenceRight">Cell value</param>
        public virtual void ActivateCellByRangeReference(String referenceLeft, String referenceRight)
        { }

        /// <summary>
        ///  This method activates a range of cells by specifying usecellposition
        /// </summary>
        /// <param name="upperLeft">Upper left cell value</param>
        /// <param name="upperRight">Upper right cell value</param>
        /// <param name="lowerLeft">lower left cell value</param>
        /// <param name="lowerRight">lower right cell value</param>
        public virtual void ActivateCellByRangePosition(Int32 upperLeft, Int32 upperRight, Int32 lowerLeft, Int32 lowerRight)
        { }
        #endregion
                                               #region SET OR GET CELL

        /// <summary>
        /// This method set the value to the set cell by using the cell reference
        /// </summary>
        /// <param name="newValue">value to set to the cell</param>
        /// <param name="cellRef">cellreference</param>
        /// <param name="worksheetName">Worksheet name</param>
        /// <param name="specific">Specific Worksheet</param>
        public virtual void SetCellByReference(String newValue, String cellRef, String worksheetName, Boolean specific)
        { }

        /// <summary>
        /// This methods set the Value to the cell by using the cell position(Row and Column)
        /// </summary>
        /// <param name="newValue">value to set to the cell</param>
        /// <param name="row">Row number</param>
        /// <param name="column">column number</param>
        /// <param name="worksheetName">Worksheet name</param>
        /// <param name="specific">Specific Worksheet</param>
        public virtual void SetCellByPosition(String newValue, Int32 row, Int32 column, String worksheetName, Boolean specific)
        { }

        /// <summary>
        /// This method set the values to the set cell by using the cell list reference
        /// </summary>
        /// <param name="listTextConstructs">ListText class holding all properties for SetValue</param>
        public virtual void SetCellByListReference(ListTextConstructs listTextConstructs)
        { }

        /// <summary>
        /// This method gets the value of the cell reference
        /// </summary>
        /// <param name="cellRef">cell reference.</param>
        /// <param name="worksheetName">Worksheet name</param>
        /// <param name="specific">Specific Worksheet</param>
        /// <param name="formatted">Gets value that is formatted in excel</param>
        /// <returns>The value of the cell that is referenced</returns>
        public virtual String GetCellByReference(String cellRef, String worksheetName, Boolean specific, Boolean formatted)
        {
            return string.Empty;
        }

        /// <summary>
        /// This method gets the value of the cell position
        /// </summary>
        /// <param name="row">Row number</param>
        /// <param name="column">Column number</param>
        /// <param name="worksheetName">Worksheet name</param>
        /// <param name="specific">Specific Worksheet</param>
        /// <param name="formatted">Gets value that is formatted in excel</param>
        /// <returns>The value of the cell that is position</returns>
        public virtual String GetCellByPosition(Int32 row, Int32 column, String worksheetName, Boolean specific, Boolean formatted)
        {
            return string.Empty;
        }

        /// <summary>
        /// This method gets the value of the Lastcell Reference 
        /// </summary>
        /// <param name="worksheetName">Worksheet name</param>
        /// <param name="specific">Specific Worksheet</param>
        /// <returns>The value of the cell that is globally referenced</returns>
        public virtual String GetLastCellByReference(String worksheetName, Boolean specific)
        {
            return string.Empty;
        }

        /// <summary>
        /// This method gets the Lastcell Row value 
        /// </summary>
        /// <param name="worksheetName">Worksheet name</param>
        /// <param name="specific">Specific Worksheet</param>
        /// <returns>The value of the cell that is globally referenced</returns>
        public virtual String GetLastCellRowByPosition(String worksheetName, Boolean specific)
        {
            return string.Empty;
        }

        /// <summary>
        /// This method gets the last Cell Column value 
        /// </summary>
        /// <param name="worksheetName">Worksheet name</param>
        /// <param name="specific">Specific Worksheet</param>
        /// <returns>The value of the cell that is globally referenced</returns>
        public virtual String GetLastCellColumnByPosition(String worksheetName, Boolean specific)
        {
            return string.Empty;
        }
        #endregion

                                                #region MORE
        /// <summary>
        /// This method gets the Row and column from the range
        /// </summary>
        /// <param name="cellRef">cell reference.</param>
        /// <returns>The Row and column</returns>
        public virtual List<string> GetCellRowColumnFromRange(String cellRef)
        {
            // The base returns null, not an empty list, so callers must check for null before
            // enumerating.
            return null;
        }
        #endregion

        #region GET CELL COLUMN (LIST COLLECTION) / CELLS TO DATASET
        /// <summary>
        /// This method gets the value of the cell reference list collection
        /// </summary>
        /// <param name="startCell">start cell reference.</param>
        /// <param name="endCell">end cell reference.</param>
        /// <param name="worksheetName">Worksheet name</param>
        /// <param name="specific">Specific Worksheet</param>
        /// <returns>The value of the cells that is referenced</returns>
        public virtual List<string> GetCellColumnByReference(String startCell, String endCell, String worksheetName, Boolean specific)
        {
            return null;
        }

        /// <summary>
        /// This method gets the value of the cell reference string collection
        /// </summary>
        /// <param name="startCell">start cell reference.</param>
        /// <param name="endCell">end cell reference.</param>
        /// <param name="worksheetName">Worksheet name</param>
        /// <param name="specific">Specific Worksheet</param>
        /// <returns>The value of the cells that is referenced</returns>
        public virtual List<string[]> GetCellColumnValueByReference(String startCell, String endCell, String worksheetName, Boolean specific)
        {
            return null;
        }

        /// <summary>
        /// This method gets the value of the cell position list [collection]
        /// </summary>
        /// <param name="srow">Start Row number</param>
        /// <param name="erow">End Row number</param>
        /// <param name="scol">Start column number</param>
        /// <param name="ecol">End column number</param>
        /// <param name="worksheetName">Worksheet name</param>
        /// <param name="specific">Specific Worksheet</param>
        /// <returns>The value of the cell position</returns>
        public virtual List<string> GetCellColumnByPosition(Int32 srow, Int32 erow, Int32 scol, Int32 ecol, String worksheetName, Boolean specific)
        {
            return null;
        }

        /// <summary>
        /// This method gets the value of the cell position [collection]
        /// </summary>
        /// <param name="srow">Start Row number</param>
        /// <param name="erow">End Row number</param>
        /// <param name="scol">Start column number</param>
        /// <param name="ecol">End column number</param>
        /// <param name="worksheetName">Worksheet name</param>
        /// <param name="specific">Specific Worksheet</param>
        /// <returns>The value of the cell position</returns>
        public virtual List<string[]> GetCellColumnValueByPosition(Int32 srow, Int32 erow, Int32 scol, Int32 ecol, String worksheetName, Boolean specific)
        {
            return null;
        }
        #endregion
        #endregion

        #region Work with start row and column

        /// <summary>
        /// This method gets the start row value
        /// </summary>
        /// <param name="cellRef">cell reference.</param>
        /// <param name="worksheetName">Worksheet name</param>
        /// <param name="specific">Specific Worksheet</param>
        /// <returns>returns the start row value</returns>
        public virtual Int32 GetStartRow(String cellRef, String worksheetName, Boolean specific)
        {
            // The base reports row 1, so positions here count from 1.
            return 1;
        }

        /// <summary>
        /// This method gets the start row column value
        /// </summary>
        /// <param name="cellRef">cell reference.</param>
        /// <param name="worksheetName">Worksheet name</param>
        /// <param name="specific">Specific Worksheet</param>
        /// <returns>returns the start column value</returns>
        public virtual Int32 GetStartColumn(String cellRef, String worksheetName, Boolean specific)
        {
            // The base reports column 1, matching the 1-based start row.
            return 1;
        }

        /// <summary>
        /// This method is used to parse the line and return
        /// line as a string array of the items seperated
        /// by the set delimiter
        /// </summary>
        /// <param name="line">line read from the file</param>
        /// <returns>string array of items in the line</returns>
        public virtual string[] ParseLine(string line)
        {
            // The base returns null, not an empty array.
            return null;
        }
        #endregion

        #region Run Macro
        /// <summary>
        /// This method invoke macro
        /// </summary>
        /// <param name="macroConstruct">excel macroconstruct</param>
        public virtual void RunExcelMacro(ExcelMacroConstructs macroConstruct)
        { }
        #endregion

        #region Find text

        /// <summary>
        /// This method finds the given text
        /// </summary>
        /// <param name="Text">text to find</param>
        /// <param name="worksheetName">Worksheet name</param>
        /// <param name="specific">Specific Worksheet</param>
        /// <returns>Returns the list of matches found</returns>
        public virtual List<string> FindText(String Text, String worksheetName, Boolean specific)
        {
            return null;
        }

        #endregion
        /// <summary>
        /// Implement IDisposable.
        /// </summary>
        public void Dispose()
        {
            // Only writes a debug trace; it releases nothing, so using blocks around ExcelBase
            // free no resources.
            System.Diagnostics.Debug.WriteLine("Excel Dispose is called");
        }
        #endregion
    }
    /// <summary>
    /// ExcelConstructs class holds the properties to connect excel
    /// </summary>
    public class ExcelConstructs
    {
        #region Properties
        /// <summary>
        /// Get/Set the Workbook
        /// </summary>
        public string Workbook
        { get; set; }

        /// <summary>
        /// Get/Set the Open Password
        /// </summary>
        public string OpenPassword
        { get; set; }

        /// <summary>
        /// Get/Set the Modify Password
        /// </summary>
        public string ModifyPassword
        { get; set; }

        /// <summary>
        /// Get/Set the Template Password
        /// </summary>
        public string TemplatePassword
        { get; set; }

        /// <summary>
        /// Get/Set the Isvisible
        /// </summary>
        public bool Isvisible
        { get; set; }

        /// <summary>
        /// Get/Set the Save
        /// </summary>
        public bool Save
        { get; set; }

        /// <summary>
        /// Get/Set the ConnectionType
        /// </summary>
        public Connection ConnectionType
        {
            get;
            set;
        }

        /// <summary>
        /// Get/Set the Workbook Template
        /// </summary>
        public string WorkbookTemplate
        { get; set; }

        /// <summary>
        /// Get/Set the Overwrite
        /// </summary>
        public bool Overwrite
        { get; set; }

        #endregion
    }
    /// <summary>
    /// The name of the action paramter.
    /// </summary>
    public class Parameters
    {
        #region Representation
        /// <summary>
        /// Name of the action paramter.
        /// </summary>
        public const string ParamProvider = "PROVIDER";

        /// <summary>
        /// Name of the action paramter.
        /// </summary>
        public const string ParamConnection = "CONNECTBY";

        /// <summary>
        /// Name of the action paramter.
        /// </summary>
        public const string ParamWorkBook = "WORKBOOK";

        /// <summary>
        /// Name of the action paramter.
        /// </summary>
        public const string ParamVisible = "VISIBLE";

        /// <summary>
        /// Name of the action paramter.
        /// </summary>
        public const string ParamInVisible = "INVISIBLE";

        /// <summary>
        /// Name of the action paramter.
        /// </summary>
        public const string ParamTemplate = "TEMPLATENAME";

        /// <summary>
        /// Name of the action parameter.
        /// </summary>
        public const string ParamWorkbookTemplate = "WORKBOOKTEMPLATE";

        /// <summary>
        /// Name of the action parameter.
        /// </summary>
        public const string ParamOverwrite = "OVERWRITE";

        /// <summary>
        /// Name of the action paramter.
        /// </summary>
        public const string ParamSave = "SAVE";
        #endregion
    }

}
