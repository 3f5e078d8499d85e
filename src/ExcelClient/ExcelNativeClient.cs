/*
 * Wraps one Aspose.Cells workbook held in memory and exposes the sheet, cell, row, column,
 * selection, search and encryption operations that an Excel activity plugin calls on it. A session
 * starts with OpenWorkBook or CreateWorkBook, which load the file named in the ExcelConstructs
 * into the workbook field. Every other member then reads or changes that in-memory copy, and
 * nothing reaches disk until CloseWorkBook saves it. Most cell methods first put a target sheet
 * into the shared worksheet field, chosen by name or as the active sheet, and then translate
 * between one-based positions, A1-style references and the library's zero-based indices. Failures
 * are rewrapped as ActivityException carrying an ExcelError code.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows;

using BelveNex.Plugins.Types;
using BelveNex.Resources.Plugins.Excel;
using BelveNex.Plugins.Excel.Actions;
using Aspose.Cells;

using BelveNex.Utilities.UI;
using BelveNex.Plugins;

#endregion

namespace BelveNex.Plugins.Excel.ExcelClient
{
	/// <summary>
	/// Implements IDisposable only to close the file stream; Dispose does not release the loaded
	/// Workbook. Instances are stateful because the workbook and worksheet fields change with each
	/// call, so one instance serves one workbook session at a time.
	/// </summary>
	public class ExcelNativeClient : IExcelNative, IDisposable
	{

        #region Private Members

        /// <summary>
        /// The workbook that all operations act on. It stays null until OpenWorkBook or
        /// CreateWorkBook succeeds, and the sheet and cell methods use it without a null check, so
        /// they need one of those two calls first.
        /// </summary>
        public Aspose.Cells.Workbook workbook = null;
        /// <summary>
        /// Scratch slot for the sheet the current call works on. Methods assign it near their
        /// start, by name or from ActiveSheetIndex, and then read it in the same call. After a call
        /// it holds whichever sheet was touched last.
        /// </summary>
        public Aspose.Cells.Worksheet worksheet = null;

        /// <summary>
        /// Session settings from the caller. Workbook is the target path and WorkbookTemplate an
        /// optional template path. OpenPassword and TemplatePassword are read by the open and
        /// create paths.
        /// </summary>
        public BelveNex.Plugins.Excel.Actions.ExcelConstructs Construct = null;
	    
        /// <summary>
        /// Stream used while loading the session workbook. The load methods close it in their
        /// finally blocks right after the Workbook constructor has read the file. The reference
        /// stays set, and Dispose closes it again, which a FileStream allows.
        /// </summary>
        public FileStream excelFile = null;
	    #endregion
 
     
        /// <summary>
        /// Stores the settings and applies the Aspose license, named by file name only. No workbook
        /// file is opened here; a session begins with OpenWorkBook or CreateWorkBook.
        /// </summary>
        public ExcelNativeClient(BelveNex.Plugins.Excel.Actions.ExcelConstructs excelConfigConstruct)
        {
            Construct = excelConfigConstruct;
     
            // Setting up the license variable
            Aspose.Cells.License license = new License();

            // Try loading the license file
            license.SetLicense("Aspose.Total.lic");
        }
        #region Open/Create/Close/Save/Save as workbook

        /// <summary>
        /// Loads the file at Construct.Workbook into the workbook field. LoadOptionsConstruct picks
        /// the format from the file's content and passes OpenPassword. FileMode.Open requires the
        /// file to exist; if it is missing, the error comes out of the last catch branch as
        /// ExcelNotExist with the system message.
        /// </summary>
        public void OpenWorkBook()
            {
 
                try
                {
                    excelFile = new FileStream(Construct.Workbook, FileMode.Open);
                    workbook = new Workbook(excelFile, LoadOptionsConstruct(Construct.Workbook, Construct.OpenPassword));

                }
                catch (Exception e)
                {
                    // Maps two known library messages to other texts: a payload that is not a zip
                    // is reported as unreadable, and a truncated one as unsupported. The
                    // comparison is exact and case-sensitive, so any other wording falls to the
                    // last branch, which passes the message through.
                    if (e.Message.Equals("Cannot read that as a ZipFile"))
                    {
                        throw new ActivityException(ExcelError.ExcelNotExist, "Cannot read the file.");
                    }
                    else if (e.Message.Equals("Unexcepted eof."))
                    {
                        throw new ActivityException(ExcelError.ExcelnotCreated, "File is not supported.");
                    }
                    else
                    {
                        throw new ActivityException(ExcelError.ExcelNotExist, e.Message);
                    }
                   
                }
                finally
                {
                    // Runs after both success and failure. The loaded Workbook no longer needs the
                    // stream, and closing it releases the file so it can be written again at save
                    // time.
                    if (excelFile != null)
                    {
                        excelFile.Close();
                    }
                }
            }

            /// <summary>
            /// Writes a new workbook to Construct.Workbook and then loads that file as the session
            /// workbook. The content is blank or, when WorkbookTemplate is set, a copy of the
            /// template. The output format follows the target path's extension, and an existing
            /// file at that path is overwritten by the save.
            /// </summary>
            public void CreateWorkBook()
    
            {
                Workbook workbookObj = new Workbook();
                string sExcelFile = Construct.Workbook;
                string sTemplateFile = Construct.WorkbookTemplate;
                string fileExtension = Path.GetExtension(sExcelFile);
                // A bare file name gives an empty directory, and Directory.Exists returns false
                // for an empty string. The target path therefore needs an explicit folder;
                // otherwise DirectoryNotExist is raised before anything is written.
                string direct = Path.GetDirectoryName(sExcelFile);
                if (!Directory.Exists(direct))
                {
                    throw new ActivityException(ExcelError.DirectoryNotExist, R.DirectoryNotExist);
                }
                #region Template Checking
                // With a template, its content replaces the blank workbook created above, and
                // TemplatePassword opens it when it is encrypted. Errors are mapped as in
                // OpenWorkBook, except that the truncated-file text names the template.
                if (!string.IsNullOrEmpty(sTemplateFile))
                {
                    // Opening the template file
                    FileStream excelTemplate = null;
                    try
                    {
                        excelTemplate = new FileStream(sTemplateFile, FileMode.Open);
                        workbookObj = new Workbook(excelTemplate, LoadOptionsConstruct(sTemplateFile, Construct.TemplatePassword));
                    }
                    catch (Exception e)
                    {
                        if (e.Message.Equals("Cannot read that as a ZipFile"))
                        {
                            throw new ActivityException(ExcelError.ExcelNotExist, "Cannot read the file.");
                        }
                        else if (e.Message.Equals("Unexcepted eof."))
                        {
                            throw new ActivityException(ExcelError.ExcelnotCreated, "Template file is not supported.");
                        }
                        else
                        {
                            throw new ActivityException(ExcelError.ExcelNotExist, e.Message);
                        }
                    }
                    finally
                    {
                        if (excelTemplate != null)
                        {
                            excelTemplate.Close();
                        }

                    }
                    // The target extension alone picks the save format, compared
                    // case-insensitively, so BOOK.XLSX is saved as Xlsx. The checks are separate
                    // ifs rather than a chain. An extension outside the six listed saves nothing,
                    // and the reopen below then reads whatever file, if any, is already at that
                    // path.
                    string fileExt = Path.GetExtension(Construct.Workbook);
                    if (fileExt.Equals(".xlsx", StringComparison.InvariantCultureIgnoreCase))
                    {
                        workbookObj.Save(sExcelFile, SaveFormat.Xlsx);
                    }
                    if (fileExt.Equals(".xls", StringComparison.InvariantCultureIgnoreCase))
                    {
                        workbookObj.Save(sExcelFile, SaveFormat.Excel97To2003);
                    }
                    if (fileExt.Equals(".xlsb", StringComparison.InvariantCultureIgnoreCase))
                    {
                        workbookObj.Save(sExcelFile, SaveFormat.Xlsb);
                    }
                    if (fileExt.Equals(".xlsm", StringComparison.InvariantCultureIgnoreCase))
                    {
                        workbookObj.Save(sExcelFile, SaveFormat.Xlsm);
                    }
                    if (fileExt.Equals(".csv", StringComparison.InvariantCultureIgnoreCase))
                    {
                        workbookObj.Save(sExcelFile, SaveFormat.CSV);
                    }
                    if (fileExt.Equals(".ods", StringComparison.InvariantCultureIgnoreCase))
                    {
                        workbookObj.Save(sExcelFile, SaveFormat.Ods);
                    }
                }
                else
                {
                    // Blank-workbook branch. It applies the same extension-to-format mapping as
                    // the template branch and writes an empty new workbook.
                    string fileExt = Path.GetExtension(Construct.Workbook);
                    if (fileExt.Equals(".xlsx", StringComparison.InvariantCultureIgnoreCase))
                    {
                        workbookObj.Save(sExcelFile, SaveFormat.Xlsx);
                    }
                    if (fileExt.Equals(".xls", StringComparison.InvariantCultureIgnoreCase))
                    {
                        workbookObj.Save(sExcelFile, SaveFormat.Excel97To2003);
                    }
                    if (fileExt.Equals(".xlsb", StringComparison.InvariantCultureIgnoreCase))
                    {
                        workbookObj.Save(sExcelFile, SaveFormat.Xlsb);
                    }
                    if (fileExt.Equals(".xlsm", StringComparison.InvariantCultureIgnoreCase))
                    {
                        workbookObj.Save(sExcelFile, SaveFormat.Xlsm);
                    }
                    if (fileExt.Equals(".csv", StringComparison.InvariantCultureIgnoreCase))
                    {
                        workbookObj.Save(sExcelFile, SaveFormat.CSV);
                    }
                    if (fileExt.Equals(".ods", StringComparison.InvariantCultureIgnoreCase))
                    {
                        workbookObj.Save(sExcelFile, SaveFormat.Ods);
                    }
                }

                #endregion
                // Loads the file just written, so the session workbook is exactly what was saved
                // in the chosen format. The load options carry TemplatePassword, the same password
                // used for the template above.
                try
                {
                    excelFile = new FileStream(Construct.Workbook, FileMode.Open);
                    workbook = new Workbook(excelFile, LoadOptionsConstruct(Construct.Workbook, Construct.TemplatePassword));

                }
                catch (Exception e)
                {
                    if (e.Message.Equals("Cannot read that as a ZipFile"))
                    {
                        throw new ActivityException(ExcelError.ExcelNotExist, "Cannot read the file.");
                    }
                    else
                    {
                        throw new ActivityException(ExcelError.ExcelNotExist, e.Message);
                    }
                }
                finally
                {
                    if (excelFile != null)
                    {
                        excelFile.Close();
                    }
                }
            }

            /// <summary>
            /// Ends a session by saving according to ExcelEndSessionSave. Save writes back to the
            /// Workbook path in the closing settings, SaveAs writes to SaveFile, and DoNotSave
            /// leaves disk untouched. Neither the in-memory workbook nor the stream is released
            /// here.
            /// </summary>
            public void CloseWorkBook(ExcelClosingConstructs ExcelClosingConstructs)
            {
                try
                {
                    #region Save
                    // Save the excel file with the same name
                    if (ExcelClosingConstructs.ExcelEndSessionSave == ExcelEndSessionSave.Save)
                    {
                        // Save uses separate ifs, so an extension outside the six listed leaves
                        // the method without writing and without an error, unlike SaveAs below.
                        string sExcelFile = ExcelClosingConstructs.Workbook;
                        string fileExtension = Path.GetExtension(ExcelClosingConstructs.Workbook);
                        if (fileExtension.Equals(".xlsx", StringComparison.InvariantCultureIgnoreCase))
                        {
                            workbook.Save(sExcelFile, SaveFormat.Xlsx);
                        }
                        if (fileExtension.Equals(".xls", StringComparison.InvariantCultureIgnoreCase))
                        {
                            workbook.Save(sExcelFile, SaveFormat.Excel97To2003);
                        }
                        if (fileExtension.Equals(".xlsb", StringComparison.InvariantCultureIgnoreCase))
                        {
                            workbook.Save(sExcelFile, SaveFormat.Xlsb);
                        }
                        if (fileExtension.Equals(".xlsm", StringComparison.InvariantCultureIgnoreCase))
                        {
                            workbook.Save(sExcelFile, SaveFormat.Xlsm);
                        }
                        if (fileExtension.Equals(".csv", StringComparison.InvariantCultureIgnoreCase))
                        {
                            workbook.Save(sExcelFile, SaveFormat.CSV);
                        }
                        if (fileExtension.Equals(".ods", StringComparison.InvariantCultureIgnoreCase))
                        {
                            workbook.Save(sExcelFile, SaveFormat.Ods);
                        }

                    }
                    #endregion

                    #region Save as..
                    if (ExcelClosingConstructs.ExcelEndSessionSave == ExcelEndSessionSave.SaveAs)
                    {

                        // SaveAs uses an else-if chain that ends in an error. An extension such as
                        // .txt raises InvalidSession with a message, and the outer catch passes
                        // that message on unchanged.
                        string extension = Path.GetExtension(ExcelClosingConstructs.SaveFile);
                        string sExcelFile = ExcelClosingConstructs.SaveFile;
                        if (extension.Equals(".xlsx", StringComparison.InvariantCultureIgnoreCase))
                        {
                            workbook.Save(sExcelFile, SaveFormat.Xlsx);
                        }
                        else if (extension.Equals(".xls", StringComparison.InvariantCultureIgnoreCase))
                        {
                            workbook.Save(sExcelFile, SaveFormat.Excel97To2003);
                        }
                        else if (extension.Equals(".xlsb", StringComparison.InvariantCultureIgnoreCase))
                        {
                            workbook.Save(sExcelFile, SaveFormat.Xlsb);
                        }
                        else if (extension.Equals(".xlsm", StringComparison.InvariantCultureIgnoreCase))
                        {
                            workbook.Save(sExcelFile, SaveFormat.Xlsm);
                        }
                        else if (extension.Equals(".csv", StringComparison.InvariantCultureIgnoreCase))
                        {
                            workbook.Save(sExcelFile, SaveFormat.CSV);
                        }
                        else if (extension.Equals(".ods", StringComparison.InvariantCultureIgnoreCase))
                        {
                            workbook.Save(sExcelFile, SaveFormat.Ods);
                        }
                        else
                        {
                            throw new ActivityException(ExcelError.InvalidSession, "File extension not supported.");
                        }
                    }
                    #endregion

                    #region Do not save

                    if (ExcelClosingConstructs.ExcelEndSessionSave == ExcelEndSessionSave.DoNotSave)
                    {

                    }
                    #endregion
                }
                catch (Exception e)
                {
                    // The library refuses to save a book whose sheets are all hidden, and that
                    // case gets a reworded message. Every other failure, including the
                    // unsupported-extension error above, is rewrapped as InvalidSession with its
                    // own text.
                    if (e.Message.Equals("A workbook must contain at least a visible worksheet"))
                    {
                        throw new ActivityException(ExcelError.InvalidSession, "A workbook must contain at least one visible worksheet.");
                    }
                    else
                    {
                        throw new ActivityException(ExcelError.InvalidSession, e.Message);
                    }
                }
                finally
                {
                }
            }

            #endregion

            #region Additional Method

            /// <summary>
            /// Builds load options for a path by detecting the file's format from its content with
            /// FileFormatUtil.DetectFileFormat rather than from its extension. The file must exist
            /// and be readable when this is called, because detection reads it by path.
            /// </summary>
            public LoadOptions LoadOptionsConstruct(string workbook, string password)
            {
                FileFormatInfo fileFormatInfo = FileFormatUtil.DetectFileFormat(workbook);
                
                LoadOptions loadOptions = new LoadOptions(fileFormatInfo.LoadFormat);
                
                // check password
                if (!string.IsNullOrEmpty(password))
                {
                    // encrypted file with unknown load format, then load format is detected automatically
                    if (fileFormatInfo.FileFormatType == FileFormatType.Ooxml && fileFormatInfo.LoadFormat.Equals(LoadFormat.Unknown))
                        loadOptions = new LoadOptions(LoadFormat.Auto);
                    // A password is attached only when one is given. The detector can report an
                    // encrypted OOXML file as format type Ooxml with load format Unknown. Options
                    // built from Unknown are then replaced with Auto before the password is set,
                    // and any other detected format keeps its own options.
                    loadOptions.Password = password;
                }

                return loadOptions;

            }
            #endregion

            #region Worksheet

            /// <summary>
            /// Returns the name of the sheet at ActiveSheetIndex, which is the zero-based index of
            /// the active sheet.
            /// </summary>
            public string GetActiveWorksheetName()
            {
                int index = workbook.Worksheets.ActiveSheetIndex;
                string worksheetName = workbook.Worksheets[index].Name;
                return worksheetName;
            }

            /// <summary>
            /// Collects the sheet names in workbook order, starting at index 0, with hidden sheets
            /// included.
            /// </summary>
            public List<string> ListWorksheet()
            {
                List<string> Worksheets = new List<string>();

                int sheetCount = workbook.Worksheets.Count;
                for (int sheet = 0; sheet < sheetCount; sheet++)
                {
                    string sheetName = workbook.Worksheets[sheet].Name;
                    Worksheets.Add(sheetName);
                }
                return Worksheets;
            }

            /// <summary>
            /// Builds a four-column table with one row per sheet, in workbook order. All values are
            /// strings, and the index is shifted to one-based. The IsActive column comes from each
            /// sheet's IsSelected flag, not from ActiveSheetIndex.
            /// </summary>
            public DataSet ListWorksheetInformation()
            {
                DataSet WorksheetDataView = new DataSet(new string[] { "WorksheetName", "WorksheetIndex", "IsActive", "IsVisible" });

                // Get  WorksheetName, WorksheetIndex, IsActive, IsVisible of all the worksheets.
                int sheetCount = workbook.Worksheets.Count;
                for (int sheet = 0; sheet < sheetCount; sheet++)
                {

                    String WorksheetName = workbook.Worksheets[sheet].Name;
                    Int32 WorksheetIndex = workbook.Worksheets[sheet].Index;
                    // One-based, to match ActivateWorksheetByIndex and GetActiveWorksheetIndex:
                    // the first sheet is reported as 1.
                    WorksheetIndex++;
                    String IsVisible = workbook.Worksheets[sheet].IsVisible.ToString();
                    // bool.ToString gives True or False, so both flag columns hold those words.
                    String IsActive = workbook.Worksheets[sheet].IsSelected.ToString();
                    WorksheetDataView.Rows.Add(WorksheetDataView.CreateRow(WorksheetName, WorksheetIndex.ToString(), IsActive, IsVisible));
                }

                return WorksheetDataView;
            }

            /// <summary>
            /// Converts the zero-based active index to one-based text: the third sheet, index 2,
            /// gives "3".
            /// </summary>
            public string GetActiveWorksheetIndex()
            {
                int index = workbook.Worksheets.ActiveSheetIndex;
                index++;
                return index.ToString();
            }

            /// <summary>
            /// Looks the sheet up by name and makes it active. There is no catch here, so a failed
            /// lookup reaches the caller without an ActivityException wrapper.
            /// </summary>
            public void ActivateWorksheetByName(string worksheetName)
            {
                int index = workbook.Worksheets[worksheetName].Index;
                workbook.Worksheets.ActiveSheetIndex = index;
            }

            /// <summary>
            /// Takes a one-based position: 1 activates the first sheet, index 0. The value is not
            /// range-checked here.
            /// </summary>
            public void ActivateWorksheetByIndex(int worksheetIndex)
            {

                workbook.Worksheets.ActiveSheetIndex = worksheetIndex - 1;
            }

            /// <summary>
            /// Appends a sheet with the given name at the end of the workbook. With before set, it
            /// then moves the sheet to the active sheet's index, which pushes the active sheet one
            /// place right so the new sheet sits directly before it. Example: with sheets A, B, C
            /// and B active at index 1, the new sheet is added at the end and then moved to index
            /// 1, giving A, New, B, C.
            /// </summary>
            public void AddWorksheet(string worksheet, bool before)
            {
                try
                {
                    Worksheet sheet = workbook.Worksheets.Add(worksheet);
                    if (before)
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        sheet.MoveTo(index);
                    }
                    else
                    {
                        // do nothing
                    }
                }
                catch (Exception ex)
                {

                    // Every failure is reported as WorksheetExist with the same resource text,
                    // whatever the cause.
                    throw new ActivityException(ExcelError.WorksheetExist, R.WorksheetExist);
                }
            }

            /// <summary>
            /// Confirms that the old name exists by scanning the names with an exact,
            /// case-sensitive comparison, then renames the sheet through the name indexer. Errors
            /// from the library, such as a rejected new name, come back as WorksheetExist with the
            /// library's message.
            /// </summary>
            public void RenameWorksheet(string WorksheetName, string WorksheetNewName)
            {
                bool foundWork = false;
                try
                {
                    for (int sheet = 0; sheet < workbook.Worksheets.Count; sheet++)
                    {
                        string worksheetName = workbook.Worksheets[sheet].Name;
                        if (worksheetName.Equals(WorksheetName))
                        {
                            foundWork = true;
                            break;
                        }
                    }
                    if (foundWork)
                    {
                        workbook.Worksheets[WorksheetName].Name = WorksheetNewName;
                    }
                    else
                    {
                        // Thrown inside the try, so the catch below wraps it again with the same
                        // code and its message.
                        throw new ActivityException(ExcelError.WorksheetExist, "Worksheet does not exists.");
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetExist, ex.Message);
                }
            }

            /// <summary>
            /// Removes a sheet by name and keeps the same sheet active afterwards. Both indices are
            /// read before removal because removal renumbers every later sheet.
            /// </summary>
            public void RemoveWorksheet(string WorksheetName)
            {
                try
                {
                    int index = workbook.Worksheets.ActiveSheetIndex;
                    int sheetIndex = workbook.Worksheets[WorksheetName].Index;
                    workbook.Worksheets.RemoveAt(WorksheetName);
                    // Only a sheet to the left of the active one shifts the active index. Example:
                    // with the active sheet at index 3, removing the sheet at index 1 moves the
                    // active sheet to index 2, so the index is set to 2. Removing a sheet at or
                    // after the active index leaves the index as it was.
                    if (sheetIndex < index)
                    {
                        workbook.Worksheets.ActiveSheetIndex = index - 1;
                    }
                }
                catch (Exception e)
                {
                    throw new ActivityException(ExcelError.WorksheetExist, e.Message);
                }
            }

            /// <summary>
            /// Replaces the contents of an existing destination sheet in the session workbook with
            /// a copy of a source sheet. The source comes from the same workbook or from another
            /// file loaded only for this call. The destination must already exist; this method does
            /// not create it.
            /// </summary>
            public void CopyWorksheet(CopyWorkSheetType CopyWorkSheetType, string SourceWorkbook, string SourceWorksheet, string DestinationWorksheet)
            {

                Workbook otherWorkbook = null;
                // Local stream for the other workbook. It shadows the excelFile field, so the
                // session stream is not touched.
                FileStream excelFile = null;
                try
                {
                    if (CopyWorkSheetType == CopyWorkSheetType.Same)
                    {
                        Worksheet sourceWorksheet = workbook.Worksheets[SourceWorksheet];
                        workbook.Worksheets[DestinationWorksheet].Copy(sourceWorksheet);
                    }
                    else
                    {
                        excelFile = new FileStream(SourceWorkbook, FileMode.Open);
                        // Picks a load format from the source file's extension, compared
                        // case-insensitively; .xlsm and any unlisted extension use Auto detection.
                        // Unlike LoadOptionsConstruct, no password is set here.
                        string fileExtension = Path.GetExtension(SourceWorkbook);
                        LoadOptions options = null;
                        if (fileExtension.Equals(".xlsx", StringComparison.InvariantCultureIgnoreCase))
                        {
                            options = new LoadOptions(LoadFormat.Xlsx);
                        }
                        else if (fileExtension.Equals(".xls", StringComparison.InvariantCultureIgnoreCase))
                        {
                            options = new LoadOptions(LoadFormat.Excel97To2003);
                        }
                        else if (fileExtension.Equals(".csv", StringComparison.InvariantCultureIgnoreCase))
                        {
                            options = new LoadOptions(LoadFormat.CSV);
                        }
                        else if (fileExtension.Equals(".xlsb", StringComparison.InvariantCultureIgnoreCase))
                        {
                            options = new LoadOptions(LoadFormat.Xlsb);
                        }
                        else if (fileExtension.Equals(".xlsm", StringComparison.InvariantCultureIgnoreCase))
                        {
                            options = new LoadOptions(LoadFormat.Auto);
                        }
                        else if (fileExtension.Equals(".ods", StringComparison.InvariantCultureIgnoreCase))
                        {
                            options = new LoadOptions(LoadFormat.Ods);
                        }
                        else
                        {
                            options = new LoadOptions(LoadFormat.Auto);
                        }

                        otherWorkbook = new Workbook(excelFile, options);

                        // The destination sheet takes the source sheet's content. The other
                        // workbook is only read and is not saved.
                        workbook.Worksheets[DestinationWorksheet].Copy(otherWorkbook.Worksheets[SourceWorksheet]);
                    }
                }
                catch (Exception e)
                {
                    throw new ActivityException(ExcelError.WorksheetExist, e.Message);


                }
                finally
                {
                    // The source file is let go whether it was read or not.
                    excelFile?.Close();
                }
            }

            /// <summary>
            /// Moves a sheet to the start, to the end, or to just after another sheet. The source
            /// sheet is kept in the shared worksheet field while the target index is worked out.
            /// </summary>
            public void MoveWorksheet(string SourceWorksheet, MoveWorkSheetType moveWorkSheetType, string DestinationWorksheet)
            {
                try
                {
                    worksheet = workbook.Worksheets[SourceWorksheet];
                    if (moveWorkSheetType == MoveWorkSheetType.Begin)
                    {
                        worksheet.MoveTo(0);
                    }
                    if (moveWorkSheetType == MoveWorkSheetType.End)
                    {
                        // MoveTo takes the final index, so Count - 1 places the sheet last.
                        worksheet.MoveTo(workbook.Worksheets.Count - 1);
                    }
                    if (moveWorkSheetType == MoveWorkSheetType.After)
                    {
                        int indexsrc = workbook.Worksheets[SourceWorksheet].Index;
                        int indexdes = workbook.Worksheets[DestinationWorksheet].Index;

                        // MoveTo takes the index the sheet should have after it leaves its old
                        // place. Moving left, the destination keeps its index, so the slot after
                        // it is indexdes + 1. Moving right, taking out the source shifts the
                        // destination one place left, so its old index is already the slot after
                        // it. Example with S0, S1, S2, S3: moving S3 after S0 uses 1 and gives S0,
                        // S3, S1, S2, and moving S1 after S3 uses 3 and gives S0, S2, S3, S1.
                        if (indexsrc > indexdes)
                        {
                            worksheet.MoveTo(indexdes + 1);
                        }
                        else
                        {
                            worksheet.MoveTo(indexdes);
                        }
                    }


                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetExist, ex.Message);
                }
            }

            /// <summary>
            /// Sets visibility directly: a hide value of true hides the sheet and false shows it.
            /// CloseWorkBook has its own message for a book with no visible sheet.
            /// </summary>
            public void HideUnHideWorksheet(string Worksheet, bool hide)
            {
                try
                {
                    worksheet = workbook.Worksheets[Worksheet];
                    worksheet.IsVisible = !hide;
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetExist, ex.Message);
                }
            }

            /// <summary>
            /// Chart, macro and dialog sheets are not offered by this client; this method and the
            /// next two throw NotSupportedException.
            /// </summary>
            public void AddWorksheetChart(string worksheet, bool before)
            {
                throw new NotSupportedException();
            }

            public void AddWorksheetMacro(string worksheet, bool before)
            {
                throw new NotSupportedException();
            }

            public void AddWorksheetDialog(string worksheet, bool before)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Adds a sheet named worksheet and copies into it the first sheet of the workbook at
            /// worksheetTemplate, which is loaded with Auto format detection and no password.
            /// Placement follows AddWorksheet: the sheet is appended at the end, or moved to the
            /// active sheet's index when before is set.
            /// </summary>
            public void AddWorksheetSpecific(string worksheet, string worksheetTemplate, bool before)
            {

                FileStream excelFile = null;
                try
                {
                    LoadOptions loadOptions = new LoadOptions(LoadFormat.Auto);
                    excelFile = new FileStream(worksheetTemplate, FileMode.Open);
                    Workbook excelWorkBook = new Workbook(excelFile, loadOptions);
                    Worksheet sourceWorkSheet = excelWorkBook.Worksheets[0];
                    Worksheet sheet = workbook.Worksheets.Add(worksheet);
                    sheet.Copy(sourceWorkSheet);
                    if (before)
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        sheet.MoveTo(index);
                    }
                    else
                    {
                        // do nothing
                    }
                }
                catch (Exception ex)
                {

                    // Any failure, whether in opening the template file or in adding the sheet, is
                    // reported as WorksheetExist with one resource text.
                    throw new ActivityException(ExcelError.WorksheetExist, R.WorksheetExist);
                }

                finally
                {

                    // Releases the template file whether or not loading worked; the template
                    // workbook is only read.
                    if (excelFile != null)
                    {
                        excelFile.Dispose();
                    }
                }

            }

            #endregion

            #region Ranges
            /// <summary>
            /// Returns an A1-style name built from the row and column counts of the sheet's
            /// MaxDisplayRange, not from its first row and column. A range of 10 rows and 4 columns
            /// gives D10.
            /// </summary>
            public string GetLastCellByReference(string worksheetName, bool specific)
            {
                string LastCellRef = string.Empty;
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in resolving the sheet, such as an unknown name, is reported
                    // with the generic WorksheetNotExist text, and the original message is
                    // dropped.
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }


                try
                {
                    Range maxDisplayRange = worksheet.Cells.MaxDisplayRange;
                    // Subtracting one from each count gives zero-based indices for
                    // CellIndexToName: RowCount 10 and ColumnCount 4 become row 9 and column 3.
                    int row = maxDisplayRange.RowCount - 1;
                    int column = maxDisplayRange.ColumnCount - 1;
                    LastCellRef = CellsHelper.CellIndexToName(row, column);
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);

                }
                return LastCellRef;
            }

            /// <summary>
            /// Returns the MaxDisplayRange row count as text, serving as a one-based last-row
            /// position: a range of 10 rows gives "10".
            /// </summary>
            public string GetLastCellRowByPosition(string worksheetName, bool specific)
            {
                string LastCellRow = string.Empty;
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }
                try
                {
                    Range maxDisplayRange = worksheet.Cells.MaxDisplayRange;
                    int row = maxDisplayRange.RowCount;

                    LastCellRow = row.ToString();
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);

                }
                return LastCellRow;
            }

            /// <summary>
            /// Column counterpart of GetLastCellRowByPosition. A display range four columns wide
            /// gives "4", a number rather than a letter.
            /// </summary>
            public string GetLastCellColumnByPosition(string worksheetName, bool specific)
            {
                string LastCellColumn = string.Empty;
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }
                try
                {
                    Range maxDisplayRange = worksheet.Cells.MaxDisplayRange;
                    int column = maxDisplayRange.ColumnCount;

                    LastCellColumn = column.ToString();
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);

                }
                return LastCellColumn;
            }

            /// <summary>
            /// Splits an A1-style reference into one-based row and column text, row first. C5
            /// parses to zero-based row 4 and column 2 and returns "5" and "3". No sheet is
            /// touched, and any parse failure is reported with the COMnotInitialized resource text.
            /// </summary>
            public List<string> GetCellRowColumnFromRange(string cellRef)
            {
                List<string> rowAndColumn = new List<string>();
                try
                {
                    int row;
                    int col;
                    CellsHelper.CellNameToIndex(cellRef, out row, out col);
                    row++;
                    col++;
                    rowAndColumn.Add(row.ToString());
                    rowAndColumn.Add(col.ToString());
                }
                catch (Exception ex)
                {


                    throw new ActivityException(ExcelError.COMnotInitialized, R.COMnotInitialized);
                }
                return rowAndColumn;
            }

            /// <summary>
            /// Lists the column letters spanned by two references; the rows are parsed but not
            /// used. Each column index is made one-based because ExcelColumnFromNumber expects 1
            /// for A.
            /// </summary>
            public List<string> GetCellColumnByReference(string startCell, string endCell, string worksheetName, bool specific)
            {
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }

                try
                {
                    List<string> resultDataSet = new List<string>();
                    int startRow;
                    int startColumn;

                    CellsHelper.CellNameToIndex(startCell, out startRow, out startColumn);
                    // The parser's zero-based column becomes one-based: B2 gives column 1, which
                    // becomes 2.
                    startColumn = startColumn + 1;

                    int endRow;
                    int endColumn;

                    CellsHelper.CellNameToIndex(endCell, out endRow, out endColumn);
                    endColumn = endColumn + 1;

                    int j = 0;
                    string value = string.Empty;

                    // Example: B2 to D7 covers columns 2 through 4 and returns B, C and D, and
                    // each letter is also written to the console. With a reversed range the loop
                    // adds nothing, the trimming step below then throws, and the caller gets
                    // CellNotExist.
                    for (j = startColumn; j <= endColumn; j++)
                    {

                        value = value + "\"" + ExcelColumnFromNumber(j) + "\", ";
                        System.Console.WriteLine(ExcelColumnFromNumber(j));

                        resultDataSet.Add(ExcelColumnFromNumber(j));

                    }

                    value = value.Remove(value.Length - 2, 2);
                    return resultDataSet;
                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, R.CellNotExist);
                }
            }

            /// <summary>
            /// Reads a rectangular block, given by its top-left and bottom-right references, into
            /// one comma-separated string per row, from top to bottom. The indices stay zero-based
            /// throughout because they come straight from the parser.
            /// </summary>
            public List<string> GetCellColumnValueByReference(string startCell, string endCell, string worksheetName, bool specific)
            {

                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }
                try
                {
                    List<string> resultDataSet = new List<string>();
                    int startRow;
                    int startColumn;
                    CellsHelper.CellNameToIndex(startCell, out startRow, out startColumn);

                    int endRow;
                    int endColumn;
                    CellsHelper.CellNameToIndex(endCell, out endRow, out endColumn);

                    // Both corners are checked against the limits in ValidODSBoundaries. A failure
                    // there is an ActivityException, which the first catch below rewraps with its
                    // own message.
                    ValidODSBoundaries(startRow, startColumn);
                    ValidODSBoundaries(endRow, endColumn);

                    string rowValue = string.Empty;
                    for (int j = startRow; j <= endRow; j++)
                    {
                        for (int k = startColumn; k <= endColumn; k++)
                        {
                            try
                            {

                                object cellValue = worksheet.Cells[j, k].Value;
                                string value = String.Empty;

                                // A date keeps its time only when the time is not midnight; a date
                                // at midnight is written in short date form. Both forms use the
                                // current culture's formatting.
                                if (cellValue is DateTime)
                                {

                                    DateTime dateValue = (DateTime)cellValue;
                                    if (dateValue.TimeOfDay.TotalSeconds != 0)
                                        value = dateValue.ToString();
                                    else
                                        value = dateValue.ToShortDateString();
                                }
                                else
                                {
                                    value = Convert.ToString(cellValue);
                                }
                                // A field containing a comma is wrapped in double quotes so the
                                // row can be split again, for example by ParseLine. Quotes already
                                // inside the value are left as they are.
                                if (value.Contains(","))
                                    value = "\"" + value + "\"";

                                // Example row: the values 5, a,b and an empty cell build 5,"a,b",,
                                // and the final trim below leaves 5,"a,b",.
                                rowValue = rowValue + value + ",";
                            }
                            catch (Exception e)
                            {
                                // A cell that cannot be read still takes its place as an empty
                                // field, so the later fields keep their positions.
                                rowValue = rowValue + string.Empty + ",";
                            }

                        }
                        // Drops the comma after the last field; rowValue is then reset so the next
                        // row starts empty.
                        rowValue = rowValue.Remove(rowValue.Length - 1, 1);
                        resultDataSet.Add(rowValue);
                        rowValue = string.Empty;
                    }
                    return resultDataSet;

                }
                catch (ActivityException e)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, e.Message);
                }
                catch (Exception ex)
                {

                    // Any other failure, including a reference that cannot be parsed, is reported
                    // with the COMnotInitialized resource text.
                    throw new ActivityException(ExcelError.COMnotInitialized, R.COMnotInitialized);
                }
            }

            /// <summary>
            /// Position counterpart of GetCellColumnByReference. It returns the letters for
            /// one-based columns scol through ecol, so 1 to 3 gives A, B and C. The row arguments
            /// are only range-checked.
            /// </summary>
            public List<string> GetCellColumnByPosition(int srow, int erow, int scol, int ecol, string worksheetName, bool specific)
            {
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }

                try
                {
                    ValidODSBoundaries(srow, scol);
                    ValidODSBoundaries(erow, ecol);

                    List<string> resultDataSet = new List<string>();
                    int j = 0;
                    string value = string.Empty;

                    // Column numbers are used as given. A 0 passes the range check and gives an
                    // empty string from ExcelColumnFromNumber.
                    for (j = scol; j <= ecol; j++)
                    {

                        value = value + "\"" + ExcelColumnFromNumber(j) + "\", ";
                        System.Console.WriteLine(ExcelColumnFromNumber(j));

                        resultDataSet.Add(ExcelColumnFromNumber(j));

                    }

                    value = value.Remove(value.Length - 2, 2);
                    return resultDataSet;
                }
                catch (ActivityException e)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, e.Message);
                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.COMnotInitialized, R.COMnotInitialized);
                }
            }

            /// <summary>
            /// Position counterpart of the reference reader above. It takes one-based rows and
            /// columns, checks them, shifts them to zero-based, and builds the same comma-separated
            /// row strings with the same quoting and date rules.
            /// </summary>
            public List<string> GetCellColumnValueByPosition(int srow, int erow, int scolumn, int ecolumn, string worksheetName, bool specific)
            {
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }
                try
                {
                    List<string> resultDataSet = new List<string>();
                    ValidODSBoundaries(srow, scolumn);
                    ValidODSBoundaries(erow, ecolumn);

                    // Example: rows 2 to 3 and columns 1 to 2 read the zero-based cells (1,0),
                    // (1,1), (2,0) and (2,1), which are A2, B2, A3 and B3.
                    srow = srow - 1;
                    erow = erow - 1;
                    scolumn = scolumn - 1;
                    ecolumn = ecolumn - 1;

                    string rowValue = string.Empty;
                    for (int j = srow; j <= erow; j++)
                    {
                        for (int k = scolumn; k <= ecolumn; k++)
                        {
                            try
                            {

                                object cellValue = worksheet.Cells[j, k].Value;
                                string value = String.Empty;

                                if (cellValue is DateTime)
                                {

                                    DateTime dateValue = (DateTime)cellValue;
                                    if (dateValue.TimeOfDay.TotalSeconds != 0)
                                        value = dateValue.ToString();
                                    else
                                        value = dateValue.ToShortDateString();
                                }
                                else
                                {
                                    value = Convert.ToString(cellValue);
                                }
                                if (value.Contains(","))
                                    value = "\"" + value + "\"";

                                rowValue = rowValue + value + ",";
                            }
                            catch (Exception e)
                            {
                                rowValue = rowValue + string.Empty + ",";
                            }

                        }
                        rowValue = rowValue.Remove(rowValue.Length - 1, 1);
                        resultDataSet.Add(rowValue);
                        rowValue = string.Empty;
                    }
                    return resultDataSet;

                }
                catch (ActivityException e)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, e.Message);
                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.COMnotInitialized, R.COMnotInitialized);
                }
            }

            /// <summary>
            /// Reads the same block as the list overload, but appends each sheet row as one row of
            /// the caller's DataSet, with one value per column, so no comma joining or quoting is
            /// needed. Rows are added to whatever the table already holds, and the same instance is
            /// returned.
            /// </summary>
            public DataSet GetCellColumnValueByPosition(int srow, int erow, int scolumn, int ecolumn, string worksheetName, bool specific, DataSet resultDataset)
            {
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }
                try
                {
                    ValidODSBoundaries(srow, scolumn);
                    ValidODSBoundaries(erow, ecolumn);

                    srow = srow - 1;
                    erow = erow - 1;
                    scolumn = scolumn - 1;
                    ecolumn = ecolumn - 1;

                    // Buffer reused for one row's values; it is cleared after each row is added.
                    List<Object> myDataRow = new List<Object>();
                    for (int j = srow; j <= erow; j++)
                    {
                        for (int k = scolumn; k <= ecolumn; k++)
                        {
                            try
                            {

                                object cellValue = worksheet.Cells[j, k].Value;
                                string value = String.Empty;

                                if (cellValue is DateTime)
                                {

                                    DateTime dateValue = (DateTime)cellValue;
                                    if (dateValue.TimeOfDay.TotalSeconds != 0)
                                        value = dateValue.ToString();
                                    else
                                        value = dateValue.ToShortDateString();
                                }
                                else
                                {
                                    value = Convert.ToString(cellValue);
                                }

                                myDataRow.Add(value);



                            }
                            catch (Exception e)
                            {
                                // A cell that cannot be read still fills its column with an empty
                                // string, so later values stay in their columns.
                                myDataRow.Add(string.Empty);
                            }

                        }
                        resultDataset.Rows.Add(resultDataset.CreateRow(myDataRow.ToArray()));
                        myDataRow.Clear();
                    }

                    return resultDataset;
                }
                catch (ActivityException e)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, e.Message);
                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.COMnotInitialized, R.COMnotInitialized);
                }
            }

            /// <summary>
            /// Reference-based variant of the DataSet reader. The corners come from A1-style names
            /// and are used zero-based as parsed, with the same date formatting and the same
            /// per-cell fallback.
            /// </summary>
            public DataSet GetCellColumnValueByReference(string startCell, string endCell, string worksheetName, bool specific, DataSet resultDataset)
            {

                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }
                try
                {
                    int startRow;
                    int startColumn;
                    CellsHelper.CellNameToIndex(startCell, out startRow, out startColumn);

                    int endRow;
                    int endColumn;
                    CellsHelper.CellNameToIndex(endCell, out endRow, out endColumn);




                    ValidODSBoundaries(startRow, startColumn);
                    ValidODSBoundaries(endRow, endColumn);

                    List<Object> myDataRow = new List<Object>();
                    for (int j = startRow; j <= endRow; j++)
                    {
                        for (int k = startColumn; k <= endColumn; k++)
                        {
                            try
                            {

                                object cellValue = worksheet.Cells[j, k].Value;
                                string value = String.Empty;

                                if (cellValue is DateTime)
                                {

                                    DateTime dateValue = (DateTime)cellValue;
                                    if (dateValue.TimeOfDay.TotalSeconds != 0)
                                        value = dateValue.ToString();
                                    else
                                        value = dateValue.ToShortDateString();
                                }
                                else
                                {
                                    value = Convert.ToString(cellValue);
                                }
                                myDataRow.Add(value);
                            }
                            catch (Exception e)
                            {
                                myDataRow.Add(string.Empty);
                            }

                        }

                        resultDataset.Rows.Add(resultDataset.CreateRow(myDataRow.ToArray()));
                        myDataRow.Clear();

                    }

                    return resultDataset;

                }
                catch (ActivityException e)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, e.Message);
                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.COMnotInitialized, R.COMnotInitialized);
                }
            }

            /// <summary>
            /// Range check shared by most cell methods. The limits evaluate to 1048576 rows and
            /// 16384 columns, and zero also passes, so the same check accepts both zero-based
            /// indices from the parser and one-based positions from callers. If either check fails,
            /// it throws an ActivityException whose message names the rejected index.
            /// </summary>
            public void ValidODSBoundaries(int row, int col)
            {

                const int maxRowIndex = 1048575 + 1;
                const int maxColIndex = 16383 + 1;

                ValidODSBoundaries_Row(row, maxRowIndex);
                ValidODSBoundaries_Col(col, maxColIndex);
            }

            /// <summary>
            /// Checks a reference by parsing it, shifting it to one-based and comparing it with the
            /// same limits. XFD2 parses to zero-based (1, 16383), becomes (2, 16384) and passes. A
            /// failure in parsing or in the range test always ends as the CellNotExist resource
            /// text, because the range error is caught by the catch below and thrown again.
            /// </summary>
            public void ValidODSBoundaries_ref(string Cellref)
            {
                const int maxRowIndex = 1048575 + 1;
                const int maxColIndex = 16383 + 1;
                try
                {
                    int setRow;
                    int setCol;
                    CellsHelper.CellNameToIndex(Cellref, out setRow, out setCol);
                    setRow++;
                    setCol++;

                    if (setCol > maxColIndex || setCol < 0 || setRow > maxRowIndex || setRow < 0)
                        // check ODS boundaries
                        throw new ActivityException(ExcelError.WorksheetNotExist, R.CellNotExist);
                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, R.CellNotExist);
                }

            }

            /// <summary>
            /// Rejects negative values and values above max; max itself is allowed.
            /// </summary>
            public void ValidODSBoundaries_Col(int col, int max)
            {
                if (col > max || col < 0)
                    throw new ActivityException(ExcelError.WorksheetNotExist, "Invalid column index at column " + col);
            }

            public void ValidODSBoundaries_Row(int row, int max)
            {
                if (row > max || row < 0)
                    throw new ActivityException(ExcelError.WorksheetNotExist, "Invalid row index at row " + row);
            }
            #endregion



            #region Actions



            /// <summary>
            /// Finds each cell whose whole content equals the search text and returns its
            /// reference, displayed value and sheet name. Active and Specific search one sheet; any
            /// other type walks the sheets in workbook order.
            /// </summary>
            public DataSet SearchCellValue(SearchWorkSheetType SearchWorkSheetType, string worksheetName, string search)
            {
                string WorksheetName = string.Empty;
                DataSet searchResults = new DataSet(new string[] { "CellReference", "CellValue", "WorksheetName" });

                try
                {

                    if (SearchWorkSheetType == SearchWorkSheetType.Active)
                    {
                        WorksheetName = GetActiveWorksheetName();
                        worksheet = workbook.Worksheets[WorksheetName];
                    }

                    if (SearchWorkSheetType == SearchWorkSheetType.Specific)
                    {
                        WorksheetName = worksheetName;
                        worksheet = workbook.Worksheets[WorksheetName];
                    }
                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }




                FindOptions findoptions = new FindOptions();
                // Formulas as the look-in type searches formula text for formula cells and the
                // stored value for other cells. EntireContent requires a full match, so a search
                // for 10 does not match 100.
                findoptions.LookInType = LookInType.Formulas;
                findoptions.LookAtType = LookAtType.EntireContent;
                Aspose.Cells.Cell cell = null;

                if (SearchWorkSheetType == SearchWorkSheetType.Active || SearchWorkSheetType == SearchWorkSheetType.Specific)
                {

                    while (true)
                    {
                        // Passing the previous hit makes Find continue after it, and a null result
                        // ends the loop. A null start cell searches from the top of the sheet.
                        cell = worksheet.Cells.Find(search, cell, findoptions);
                        if (cell == null)
                            break;

                        // Each hit records its A1 name, its StringValue and the name of the sheet
                        // it came from.
                        searchResults.Rows.Add(searchResults.CreateRow(cell.Name, System.Convert.ToString(cell.StringValue), WorksheetName));

                    }


                }
                else
                {


                    // Sheets are visited by index, and worksheet is looked up again by name for
                    // each one.
                    for (int sheet = 0; sheet < workbook.Worksheets.Count; sheet++)
                    {
                        WorksheetName = workbook.Worksheets[sheet].Name;
                        worksheet = workbook.Worksheets[WorksheetName];

                        while (true)
                        {
                            cell = worksheet.Cells.Find(search, cell, findoptions);

                            if (cell == null)
                                break;

                            searchResults.Rows.Add(searchResults.CreateRow(cell.Name, System.Convert.ToString(cell.StringValue), WorksheetName));

                        }
                    }
                }



                return searchResults;
            }

            /// <summary>
            /// Adds a hyperlink covering just one cell, passing the reference as both the start and
            /// the end of the area, with display text and tooltip. The reference is range-checked
            /// first; a bad reference ends as the CellNotExist text.
            /// </summary>
            public void AddHyperlink(string Cellref, string URL, string TextDisplay, string TextTooltips, string worksheetName, bool specific)
            {
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }
                    ValidODSBoundaries_ref(Cellref);
                    worksheet.Hyperlinks.Add(Cellref, Cellref, URL, TextDisplay, TextTooltips);
                }
                catch (ActivityException ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }
            }

            /// <summary>
            /// Deletes at a cell in one of four ways. ShiftLeft and ShiftUp move text values over
            /// the cell along its row or column. EntireRow and EntireColumn remove the whole row or
            /// column through the library, which shifts everything after it.
            /// </summary>
            public void DeleteCell(string Cellref, DeleteCellType DeleteCellType, string worksheetName, bool specific)
            {
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }
                try
                {
                    if (DeleteCellType == DeleteCellType.ShiftLeft)
                    {
                        Range maxDisplayRange = worksheet.Cells.MaxDisplayRange;
                        ValidODSBoundaries_ref(Cellref);
                        int row;
                        int col;
                        CellsHelper.CellNameToIndex(Cellref, out row, out col);
                        int columns = maxDisplayRange.ColumnCount;
                        // Walks right from the deleted cell, copying each neighbour's text one
                        // place left. Example at B1 with a display width of 4 columns: B1 gets C1,
                        // C1 gets D1 and D1 gets E1. Values move as display text and are parsed
                        // again by PutValue, so a formula cell arrives as its shown result.
                        for (int rowindex = col; rowindex < columns; rowindex++)
                        {
                            string tempValue = Convert.ToString(worksheet.Cells[row, rowindex + 1].StringValue);

                            worksheet.Cells[row, rowindex].PutValue(tempValue, true, true);
                        }

                    }
                    if (DeleteCellType == DeleteCellType.ShiftUp)
                    {
                        Range maxDisplayRange = worksheet.Cells.MaxDisplayRange;
                        ValidODSBoundaries_ref(Cellref);
                        int row;
                        int col;
                        CellsHelper.CellNameToIndex(Cellref, out row, out col);
                        int rows = maxDisplayRange.RowCount;
                        // Same walk downwards in the cell's column, from its row to the display
                        // row count, with each cell taking the text of the cell below.
                        for (int rowindex = row; rowindex < rows; rowindex++)
                        {
                            string tempValue = Convert.ToString(worksheet.Cells[rowindex + 1, col].StringValue);

                            worksheet.Cells[rowindex, col].PutValue(tempValue, true, true);
                        }

                    }
                    if (DeleteCellType == DeleteCellType.EntireRow)
                    {
                        ValidODSBoundaries_ref(Cellref);
                        int row;
                        int col;

                        CellsHelper.CellNameToIndex(Cellref, out row, out col);
                        worksheet.Cells.DeleteRows(row, 1);
                    }
                    if (DeleteCellType == DeleteCellType.EntireColumn)
                    {
                        ValidODSBoundaries_ref(Cellref);
                        int row;
                        int col;

                        CellsHelper.CellNameToIndex(Cellref, out row, out col);
                        // The true argument tells the library to update references that point at
                        // the shifted cells.
                        worksheet.Cells.DeleteColumns(col, 1, true);
                    }
                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }
            }

            /// <summary>
            /// Counterpart of DeleteCell. ShiftRight and ShiftDown push text values away from the
            /// cell and then blank it, while EntireRow and EntireColumn insert one row or column at
            /// the cell through the library.
            /// </summary>
            public void InsertCell(string Cellref, InsertCellType InsertCellType, string worksheetName, bool specific)
            {
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }
                try
                {
                    if (InsertCellType == InsertCellType.ShiftRight)
                    {
                        Range maxDisplayRange = worksheet.Cells.MaxDisplayRange;
                        ValidODSBoundaries_ref(Cellref);
                        int row;
                        int col;
                        CellsHelper.CellNameToIndex(Cellref, out row, out col);
                        int columns = maxDisplayRange.ColumnCount;
                        // Runs from the far end back to the cell, so each value is read before the
                        // move to its right overwrites it. Example at B1 with a display width of
                        // 4: E1 moves to F1, then D1 to E1, C1 to D1 and B1 to C1, and B1 is then
                        // cleared.
                        for (int rowindex = columns; rowindex >= col; rowindex--)
                        {
                            string tempValue = Convert.ToString(worksheet.Cells[row, rowindex].StringValue);
                            worksheet.Cells[row, rowindex + 1].PutValue(tempValue, true, true);
                        }
                        worksheet.Cells[Cellref].PutValue(string.Empty);

                    }
                    if (InsertCellType == InsertCellType.ShiftDown)
                    {
                        Range maxDisplayRange = worksheet.Cells.MaxDisplayRange;
                        ValidODSBoundaries_ref(Cellref);
                        int row;
                        int col;
                        CellsHelper.CellNameToIndex(Cellref, out row, out col);
                        int rows = maxDisplayRange.RowCount;
                        // Same backward walk in the cell's column. It starts at the display row
                        // count and moves each value one row down.
                        for (int rowindex = rows; rowindex >= row; rowindex--)
                        {
                            string tempValue = Convert.ToString(worksheet.Cells[rowindex, col].StringValue);
                            worksheet.Cells[rowindex + 1, col].PutValue(tempValue, true, true);
                        }
                        worksheet.Cells[Cellref].PutValue(string.Empty);
                    }
                    if (InsertCellType == InsertCellType.EntireRow)
                    {
                        ValidODSBoundaries_ref(Cellref);
                        int row;
                        int col;

                        CellsHelper.CellNameToIndex(Cellref, out row, out col);
                        worksheet.Cells.InsertRows(row, 1);
                    }
                    if (InsertCellType == InsertCellType.EntireColumn)
                    {
                        ValidODSBoundaries_ref(Cellref);
                        int row;
                        int col;

                        CellsHelper.CellNameToIndex(Cellref, out row, out col);
                        worksheet.Cells.InsertColumns(col, 1);
                    }


                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }
            }

            /// <summary>
            /// Returns the sheet's active cell name as the library stores it, for example B3.
            /// </summary>
            public string GetActivateCellByReference(string worksheetName, bool specific)
            {
            string getActiveCell = string.Empty;
            try
            {
                if (specific)
                {
                    worksheet = workbook.Worksheets[worksheetName];
                }
                else
                {
                    int index = workbook.Worksheets.ActiveSheetIndex;
                    worksheet = workbook.Worksheets[index];
                }

                getActiveCell = worksheet.ActiveCell;

                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }

                return getActiveCell;
            }

            /// <summary>
            /// Parses the active cell name and returns its one-based row: B3 gives "3". A failure
            /// in the lookup arrives already wrapped by GetActivateCellByReference; a parse failure
            /// is not caught here.
            /// </summary>
            public string GetActivateCellRowByPosition(string worksheetName, bool specific)
            {
                int row;
                int col;
                string getActiveCell = GetActivateCellByReference(worksheetName, specific);
                CellsHelper.CellNameToIndex(getActiveCell, out row, out col);
                row++;
                return row.ToString();
            }

            /// <summary>
            /// Column counterpart: B3 gives "2".
            /// </summary>
            public string GetActivateCellColumnByPosition(string worksheetName, bool specific)
            {
                int row;
                int col;
                string getActiveCell = GetActivateCellByReference(worksheetName, specific);
                CellsHelper.CellNameToIndex(getActiveCell, out row, out col);
                col++;
                return col.ToString();
            }

            /// <summary>
            /// The upper-left cell is taken to be the active cell, so this method returns
            /// GetActivateCellByReference.
            /// </summary>
            public string GetActivateUpperLeftCellByReference(string worksheetName, bool specific)
            {
                return GetActivateCellByReference(worksheetName, specific);
            }

            /// <summary>
            /// Works out the bottom-right cell of the sheet's selected ranges. With several ranges,
            /// the last one in the list determines the result; with none, the result stays an empty
            /// string.
            /// </summary>
            public string GetActivateLowerRightCellByReference(string worksheetName, bool specific)
            {
                string LowerRightCell = string.Empty;
                try
                {

                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }

                    ArrayList active = worksheet.GetSelectedRanges();

                    foreach (Range range in active)
                    {
                        // The last row and column are the first plus the count minus one. A range
                        // starting at B2 (row 1, column 1) with 3 rows and 2 columns ends at row
                        // 3, column 2, which is named C4.
                        int endRow = range.FirstRow + range.RowCount - 1;
                        int endColumn = range.FirstColumn + range.ColumnCount - 1;
                        LowerRightCell = CellsHelper.CellIndexToName(endRow, endColumn);

                    }
                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }

                return LowerRightCell;
            }

            /// <summary>
            /// Like GetActivateCellRowByPosition, but it resolves the sheet itself and has no try
            /// block, so lookup and parse errors reach the caller as the library raised them.
            /// </summary>
            public string GetActivateUpperLeftCellRowByPosition(string worksheetName, bool specific)
            {
                if (specific)
                {
                    worksheet = workbook.Worksheets[worksheetName];
                }
                else
                {
                    int index = workbook.Worksheets.ActiveSheetIndex;
                    worksheet = workbook.Worksheets[index];
                }
                int row;
                int col;
                string getActiveCell = worksheet.ActiveCell;
                CellsHelper.CellNameToIndex(getActiveCell, out row, out col);
                row++;
                return row.ToString();
            }

            public string GetActivateUpperLeftCellColumnByPosition(string worksheetName, bool specific)
            {
                if (specific)
                {
                    worksheet = workbook.Worksheets[worksheetName];
                }
                else
                {
                    int index = workbook.Worksheets.ActiveSheetIndex;
                    worksheet = workbook.Worksheets[index];
                }
                int row;
                int col;
                string getActiveCell = worksheet.ActiveCell;
                CellsHelper.CellNameToIndex(getActiveCell, out row, out col);
                col++;
                return col.ToString();
            }

            /// <summary>
            /// Parses the bottom-right name found in the selection loop back into indices and
            /// returns its one-based row: C4 gives "4".
            /// </summary>
            public string GetActivateLowerRightCellRowByPosition(string worksheetName, bool specific)
            {
                string LowerRightCell = string.Empty;
                int Row;
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }
                    int Col;
                    ArrayList active = worksheet.GetSelectedRanges();

                    foreach (Range range in active)
                    {
                        int endRow = range.FirstRow + range.RowCount - 1;
                        int endColumn = range.FirstColumn + range.ColumnCount - 1;
                        LowerRightCell = CellsHelper.CellIndexToName(endRow, endColumn);

                    }
                    CellsHelper.CellNameToIndex(LowerRightCell, out Row, out Col);
                    Row = Row + 1;
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }
                return Row.ToString();
            }

            public string GetActivateLowerRightCellColumnByPosition(string worksheetName, bool specific)
            {
                string LowerRightCell = string.Empty;
                int Row;
                int Col;
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }
                    ArrayList active = worksheet.GetSelectedRanges();
                    foreach (Range range in active)
                    {
                        int startRow = range.FirstRow;
                        int startColumn = range.FirstColumn;
                        // Each range's first cell is range-checked before its end is worked out; a
                        // failure is rewrapped below with its message.
                        ValidODSBoundaries(startRow, startColumn);
                        int endRow = range.FirstRow + range.RowCount - 1;
                        int endColumn = range.FirstColumn + range.ColumnCount - 1;
                        LowerRightCell = CellsHelper.CellIndexToName(endRow, endColumn);

                    }
                    CellsHelper.CellNameToIndex(LowerRightCell, out Row, out Col);
                    Col = Col + 1;
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }
                return Col.ToString();
            }

            /// <summary>
            /// Selects the single cell named by the reference on the target sheet, which makes it
            /// the active cell. The final true argument to SelectRange removes any earlier
            /// selection.
            /// </summary>
            public void ActivateCellByReference(string reference, string worksheetName, bool specific)
            {
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }

                    int row;
                    int col;
                    CellsHelper.CellNameToIndex(reference, out row, out col);
                    ValidODSBoundaries(row, col);
                    worksheet.SelectRange(row, col, 1, 1, true);
                }
                catch (ActivityException ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, R.CellNotExist);
                }
            }

            /// <summary>
            /// Position variant. left is the one-based row and right the one-based column, both
            /// shifted to zero-based for SelectRange, so row 3, column 2 selects B3.
            /// </summary>
            public void ActivateCellByPosition(int left, int right, string worksheetName, bool specific)
            {
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }

                    ValidODSBoundaries(left, right);
                    worksheet.SelectRange(left - 1, right - 1, 1, 1, true);

                }
                catch (ActivityException ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, R.CellNotExist);
                }
            }

            /// <summary>
            /// Selects the block between two references. The corners are turned into a start cell
            /// plus row and column counts, the form that SelectRange takes.
            /// </summary>
            public void ActivateCellByRangeReference(string referenceLeft, string referenceRight, string worksheetName, bool specific)
            {
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }
                    // Repeat for cell range A1:E3.
                    int startRow;
                    int startColumn;
                    CellsHelper.CellNameToIndex(referenceLeft, out startRow, out startColumn);
                    int endRow;
                    int endColumn;
                    CellsHelper.CellNameToIndex(referenceRight, out endRow, out endColumn);
                    // Example A1 to E3: start (0,0) and end (2,4) give 3 rows and 5 columns. From
                    // here on endRow and endColumn hold counts, so the second range check below is
                    // applied to the size of the block.
                    endRow = endRow - startRow + 1;
                    endColumn = endColumn - startColumn + 1;
                    ValidODSBoundaries(startRow, startColumn);
                    ValidODSBoundaries(endRow, endColumn);
                    worksheet.SelectRange(startRow, startColumn, endRow, endColumn, true);


                }
                catch (ActivityException ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, R.CellNotExist);
                }
            }

            /// <summary>
            /// Position variant of the range selection. The first pair is the one-based row and
            /// column of the top-left cell, and the second pair those of the bottom-right cell.
            /// Each pair is turned into an A1 name and parsed back, then handled as in
            /// ActivateCellByRangeReference, so (1,1) and (3,5) select A1:E3.
            /// </summary>
            public void ActivateCellByRangePosition(int upperLeft, int upperRight, int lowerLeft, int lowerRight, string worksheetName, bool specific)
            {
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }

                    string cellRef1;
                    string cellRef2;
                    ValidODSBoundaries(upperLeft, upperRight);
                    ValidODSBoundaries(lowerLeft, lowerRight);
                    cellRef1 = CellsHelper.CellIndexToName(upperLeft - 1, upperRight - 1);
                    cellRef2 = CellsHelper.CellIndexToName(lowerLeft - 1, lowerRight - 1);

                    // Repeat for cell range A1:E3.
                    int startRow;
                    int startColumn;
                    CellsHelper.CellNameToIndex(cellRef1, out startRow, out startColumn);
                    int endRow;
                    int endColumn;
                    CellsHelper.CellNameToIndex(cellRef2, out endRow, out endColumn);
                    endRow = endRow - startRow + 1;
                    endColumn = endColumn - startColumn + 1;
                    worksheet.SelectRange(startRow, startColumn, endRow, endColumn, true);

                }
                catch (ActivityException ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, R.CellNotExist);
                }
            }

            /// <summary>
            /// Writes a value, a formula or an empty string into one cell. A value starting with =
            /// is stored as a formula, and the whole workbook is recalculated so dependent cells
            /// show current results. Any other value goes through PutValue with conversion, so text
            /// such as 42 is stored as a number.
            /// </summary>
            public void SetCellByReference(string newValue, string cellRef, string worksheetName, bool specific, bool clearContent)
            {

                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }

                try
                {
                    int row;
                    int col;
                    CellsHelper.CellNameToIndex(cellRef, out row, out col);
                    // The parsed indices are zero-based, and the check rejects only negative
                    // values and values past the limits.
                    ValidODSBoundaries(row, col);

                    if (!clearContent)
                    {
                        if (newValue != null && newValue.StartsWith("="))
                        {
                            worksheet.Cells[cellRef].Formula = newValue;
                            workbook.CalculateFormula();
                        }
                        else
                        {
                            worksheet.Cells[cellRef].PutValue(newValue, true, true);
                        }
                    }
                    else
                    {
                        // When clearContent is set, newValue is ignored and the cell receives an
                        // empty string.
                        worksheet.Cells[cellRef].PutValue(string.Empty);
                    }

                }
                catch (ActivityException ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);

                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, R.CellNotExist);

                }
            }

            /// <summary>
            /// Position variant. The row and column are one-based, checked, and turned into an A1
            /// name, so row 3, column 2 writes to B3.
            /// </summary>
            public void SetCellByPosition(string newValue, int row, int column, string worksheetName, bool specific, bool clearContent)
            {
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }

                try
                {
                    ValidODSBoundaries(row, column);
                    string cellRef;
                    cellRef = CellsHelper.CellIndexToName(row - 1, column - 1);

                    if (!clearContent)
                    {
                        if (newValue != null && newValue.StartsWith("="))
                        {
                            worksheet.Cells[cellRef].Formula = newValue;
                            workbook.CalculateFormula();
                        }
                        else
                        {
                            worksheet.Cells[cellRef].PutValue(newValue, true, true);
                        }
                    }
                    else
                    {
                        worksheet.Cells[cellRef].PutValue(string.Empty);
                    }

                }
                catch (ActivityException ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);

                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, R.CellNotExist);

                }
            }

            /// <summary>
            /// Splits a text on the chosen delimiter and writes the pieces into consecutive cells,
            /// moving right for Horizontal or down for Vertival. The start cell is given by
            /// reference or by one-based position. Each piece is converted by PutValue in the same
            /// way as a single typed value.
            /// </summary>
            public void SetCellByListReference(ListTextConstructs listTextConstructs)
            {
                try
                {
                    if (listTextConstructs.Specific)
                    {
                        worksheet = workbook.Worksheets[listTextConstructs.Worksheet];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);

                }

                try
                {
                    int row = 1;
                    int column = 1;
                    string text = listTextConstructs.Text;

                    string delimiter = string.Empty;
                    // Tabulation uses a single tab character, and NewLine uses
                    // Environment.NewLine, so only that exact sequence splits the text.
                    switch (listTextConstructs.DelimiterType)
                    {
                        case DelimiterType.Comma:
                            delimiter = ",";
                            break;
                        case DelimiterType.NewLine:
                            delimiter = Environment.NewLine;
                            break;
                        case DelimiterType.SemiColon:
                            delimiter = ";";
                            break;
                        case DelimiterType.Space:
                            delimiter = " ";
                            break;
                        case DelimiterType.Tabulation:
                            delimiter = new string('\t', 1);
                            break;
                        case DelimiterType.CustomDelimiter:
                            delimiter = listTextConstructs.CustomDelimiter;
                            break;
                    }


                    // StringSplitOptions.None keeps empty pieces, so a,,b writes a, an empty cell
                    // and b, and later pieces keep their positions.
                    List<string> li = new List<string>(text.Split(new[] { delimiter }, StringSplitOptions.None));

                    // The start cell is kept zero-based: a reference is used as parsed, and a
                    // position is shifted down by one. If neither case applies, the start stays at
                    // row 1, column 1, which is B2.
                    switch (listTextConstructs.CellTypeMini)
                    {
                        case CellTypeMini.Reference:
                            CellsHelper.CellNameToIndex(listTextConstructs.CellReference, out row, out column);
                            break;
                        case CellTypeMini.Position:
                            row = listTextConstructs.Row - 1;
                            column = listTextConstructs.Column - 1;
                            break;
                        default:
                            break;
                    }

                    if (listTextConstructs.ListTravers == ListTravers.Horizontal)
                    {
                        foreach (string s in li)
                        {

                            // Each cell is checked before it is written. A list that runs past the
                            // limits stops with an error, and the cells before that point keep
                            // their new values.
                            ValidODSBoundaries(row, column);
                            worksheet.Cells[row, column].PutValue(s, true, true);
                            column++;

                        }
                    }
                    if (listTextConstructs.ListTravers == ListTravers.Vertival)
                    {
                        foreach (String s in li)
                        {

                            ValidODSBoundaries(row, column);
                            worksheet.Cells[row, column].PutValue(s, true, true);
                            row++;

                        }
                    }

                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }

            }

            /// <summary>
            /// Reads one cell in the requested form. Text gives StringValue, Formatted gives Value
            /// passed through Convert.ToString, and Formula gives the formula text. An unlisted
            /// type falls back to Text.
            /// </summary>
            public string GetCellByReference(string cellRef, string worksheetName, bool specific, BelveNex.Plugins.Excel.Actions.CellValueType cellvaluetype)
            {
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }
                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }

                try
                {
                    string cellValue = string.Empty;
                    int row;
                    int column;
                    CellsHelper.CellNameToIndex(cellRef, out row, out column);
                    ValidODSBoundaries(row, column);
                    Aspose.Cells.Cell cell = worksheet.Cells[cellRef];
                    switch (cellvaluetype)
                    {
                        case BelveNex.Plugins.Excel.Actions.CellValueType.Text:
                            cellValue = Convert.ToString(cell.StringValue);
                            break;
                        case BelveNex.Plugins.Excel.Actions.CellValueType.Formatted:
                            cellValue = Convert.ToString(cell.Value);
                            break;
                        case BelveNex.Plugins.Excel.Actions.CellValueType.Formula:
                            cellValue = Convert.ToString(cell.Formula);
                            break;
                        default:
                            cellValue = Convert.ToString(cell.StringValue);
                            break;
                    }
                    return cellValue;
                }
                catch (ActivityException ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);

                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, R.CellNotExist);
                }
            }

            /// <summary>
            /// Position variant taking a one-based row and column. Only ActivityException is caught
            /// and rewrapped here; other errors leave the method unwrapped.
            /// </summary>
            public string GetCellByPosition(int row, int column, string worksheetName, bool specific, BelveNex.Plugins.Excel.Actions.CellValueType cellvaluetype)
            {
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int index = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[index];
                    }
                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }

                try
                {
                    string cellValue = string.Empty;

                    ValidODSBoundaries(row, column);
                    Aspose.Cells.Cell cell = worksheet.Cells[row - 1, column - 1];
                    switch (cellvaluetype)
                    {
                        case BelveNex.Plugins.Excel.Actions.CellValueType.Text:
                            cellValue = Convert.ToString(cell.StringValue);
                            break;
                        case BelveNex.Plugins.Excel.Actions.CellValueType.Formatted:
                            cellValue = Convert.ToString(cell.Value);
                            break;
                        case BelveNex.Plugins.Excel.Actions.CellValueType.Formula:
                            cellValue = Convert.ToString(cell.Formula);
                            break;
                        default:
                            cellValue = Convert.ToString(cell.StringValue);
                            break;
                    }
                    return cellValue;
                }
                catch (ActivityException ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);

                }

            }

            /// <summary>
            /// Sets the workbook password and, when oldOffice is set, the encryption provider and
            /// key length. Each EncryptionType value maps to one library value, and KeyLength is
            /// passed through as given. Nothing is written to disk until the workbook is saved.
            /// </summary>
            public void Encryption(BelveNex.Plugins.Excel.Actions.EncryptionType encryptionType, int KeyLength, string EncryptionPassword, bool oldOffice)
            {
                if (oldOffice)
                {
                    if (encryptionType == BelveNex.Plugins.Excel.Actions.EncryptionType.STRONG)
                    {
                        workbook.SetEncryptionOptions(Aspose.Cells.EncryptionType.StrongCryptographicProvider, KeyLength);
                    }
                    if (encryptionType == BelveNex.Plugins.Excel.Actions.EncryptionType.ENHANCED)
                    {
                        workbook.SetEncryptionOptions(Aspose.Cells.EncryptionType.EnhancedCryptographicProviderV1, KeyLength);
                    }
                    if (encryptionType == BelveNex.Plugins.Excel.Actions.EncryptionType.XOR)
                    {
                        workbook.SetEncryptionOptions(Aspose.Cells.EncryptionType.XOR, KeyLength);
                    }
                }
                // The password is set on each call, whether or not the oldOffice provider settings
                // were applied.
                workbook.Settings.Password = EncryptionPassword;
            }

            /// <summary>
            /// Removes encryption from the in-memory workbook using the given password; the change
            /// reaches disk on the next save.
            /// </summary>
            public void Decryption(string DecryptionPassword)
            {
                workbook.Decrypt(DecryptionPassword);
            }

            /// <summary>
            /// Inserts count blank rows before the one-based row index. Example: index 5 and count
            /// 2 check 7 against the row limit and insert at zero-based 4, so the old row 5 becomes
            /// row 7.
            /// </summary>
            public void InsertRow(int index, int count, string worksheetName, bool specific)
            {
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int indexs = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[indexs];
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }
                try
                {
                    int maxRows = index + count;
                    ValidODSBoundaries(maxRows, 1);
                    worksheet.Cells.InsertRows(index - 1, count);
                }
                catch (ActivityException ex)
                {
                    // A range failure is reported with the fixed text Invalid row index. rather
                    // than the check's own message.
                    throw new ActivityException(ExcelError.WorksheetNotExist, "Invalid row index.");
                }

                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }
            }

            /// <summary>
            /// Removes count rows starting at the one-based row index. With clear set, it empties
            /// their cells instead and keeps the rows. Only index is checked against the limits.
            /// </summary>
            public void DeleteRow(int index, int count, string worksheetName, bool specific, bool clear)
            {
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int indexs = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[indexs];
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }
                try
                {
                    int maxRows = index ;
                    ValidODSBoundaries(maxRows, 1);
                    if (clear)
                    {
                        Range maxDisplayRange = worksheet.Cells.MaxDisplayRange;
                        int columns = maxDisplayRange.ColumnCount;
                        // Clearing works zero-based: index 3 and count 2 become rows 2 and 3,
                        // which are sheet rows 3 and 4. Each row is cleared across the display
                        // range's column count.
                        index--;
                        count = index + count;
                        for (int rowindex = index; rowindex < count; rowindex++)
                        {
                            for (int colIndex = 0; colIndex < columns; colIndex++)
                            {
                                string cellReference = CellsHelper.CellIndexToName(rowindex, colIndex);
                                worksheet.Cells[cellReference].PutValue(string.Empty);
                            }
                        }
                    }

                    else
                    {
                        // Without clear, the rows are deleted and later rows move up. index is
                        // still one-based at this point and is shifted in the call.
                        worksheet.Cells.DeleteRows(index - 1, count);
                    }
                }
                catch (ActivityException ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, "Invalid row index.");
                }

                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }
            }

            /// <summary>
            /// Fits the heights of the one-based rows from startindex through endindex. A reversed
            /// range is refused with the AutoFiterror text before any fitting is done.
            /// </summary>
            public void AutoFitRow(int startindex, int endindex, string worksheetName, bool specific)
            {
                try
                {

                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int indexs = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[indexs];
                    }

                    if (startindex > endindex)
                    {
                        throw new ActivityException(ExcelError.WorksheetNotExist, R.AutoFiterror);
                    }
                }
                catch (ActivityException)
                {
                    // The reversed-range error is thrown inside the try. Rethrowing it unchanged
                    // keeps its message instead of turning it into the sheet-not-found text below.
                    throw;
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }
                try
                {
                    ValidODSBoundaries(startindex, 1);
                    ValidODSBoundaries(endindex, 1);
                    worksheet.AutoFitRows(startindex - 1, endindex - 1);
                }
                catch (ActivityException ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }

                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }
            }

            /// <summary>
            /// Inserts count blank columns before a column given either as a number or as letters.
            /// "3" and "C" both mean the third column, and insertion happens at zero-based 2.
            /// </summary>
            public void InsertColumn(string columnName, int count, string worksheetName, bool specific)
            {
                int index = 1;
                try
                {
                    // When TryParse fails it sets index to 0, and the letters are converted
                    // instead. An empty name throws from ExcelColumnNameToNumber and is reported
                    // with the sheet-not-found text.
                    bool isNumber = int.TryParse(columnName, out index);
                    if (!isNumber)
                    {
                        index = ExcelColumnNameToNumber(columnName);

                    }

                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int indexs = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[indexs];
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }
                try
                {


                    // The sum index plus count must fit within the column limit.
                    int maxcolu = index + count;
                    ValidODSBoundaries(1, maxcolu);

                    worksheet.Cells.InsertColumns(index - 1, count);
                }
                catch (ActivityException)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, "Invalid column name.");
                }

                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }
            }

            /// <summary>
            /// Deletes count columns starting at a column given as a number or as letters. With
            /// clear set, it empties their cells across the display range's row count and keeps the
            /// columns.
            /// </summary>
            public void DeleteColumn(string columnName, int count, string worksheetName, bool specific, bool clear)
            {
                int index = 1;
                try
                {

                    bool isNumber = int.TryParse(columnName, out index);
                    if (!isNumber)
                    {
                        index = ExcelColumnNameToNumber(columnName);

                    }


                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int indexs = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[indexs];
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);
                }
                try
                {



                    ValidODSBoundaries(1, index);
                    if (clear)
                    {
                        Range maxDisplayRange = worksheet.Cells.MaxDisplayRange;

                        int rows = maxDisplayRange.RowCount;
                        index--;
                        count = index + count;
                        // The outer loop walks columns and the inner loop walks rows: rowindex
                        // holds the column and colIndex the row, and CellIndexToName takes the row
                        // first. Example: column C with count 2 clears zero-based columns 2 and 3,
                        // which are C and D.
                        for (int rowindex = index; rowindex < count; rowindex++)
                        {
                            for (int colIndex = 0; colIndex < rows; colIndex++)
                            {

                                string cellReference = CellsHelper.CellIndexToName(colIndex, rowindex);
                                worksheet.Cells[cellReference].PutValue(string.Empty);
                            }
                        }
                    }
                    else
                    {
                        // The true argument makes DeleteColumns update formula references to the
                        // shifted columns.
                        worksheet.Cells.DeleteColumns(index - 1, count, true);
                    }
                }
                catch (ActivityException)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, "Invalid column name.");
                }

                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }
            }

            /// <summary>
            /// Auto-fits the widths of a column range given as numbers or letters. A reversed range
            /// is refused whether its ends are numbers or letters.
            /// </summary>
            public void AutoFitColumn(string startcolumnName, string endcolumnName, string worksheetName, bool specific)
            {
                int startIndex = 1, endindex = 1;
                try
                {
                    bool isNumberStart = int.TryParse(startcolumnName, out startIndex);
                    bool isNumberend = int.TryParse(endcolumnName, out endindex);
                    if (!isNumberStart)
                    {
                        startIndex = ExcelColumnNameToNumber(startcolumnName);

                    }
                    if (!isNumberend)
                    {
                        endindex = ExcelColumnNameToNumber(endcolumnName);

                    }




                    // The reversed-range check runs before the sheet lookup, so a reversed range
                    // is reported even when the sheet name is also wrong.
                    if (startIndex > endindex)
                    {
                        throw new ActivityException(ExcelError.WorksheetNotExist, R.AutoFiterror);
                    }

                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        int indexs = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[indexs];
                    }


                }
                catch (ActivityException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);

                }
                try
                {
                    ValidODSBoundaries(1, startIndex);
                    ValidODSBoundaries(1, endindex);

                    // Both ends are one-based after parsing and are shifted to zero-based: "B" to
                    // "D" fits zero-based columns 1 to 3.
                    worksheet.AutoFitColumns(startIndex -1, endindex - 1);
                }
                catch (ActivityException ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }
            }

            /// <summary>
            /// Returns the one-based row of a reference: D7 gives 7. The sheet is resolved first,
            /// so an unknown sheet is reported before the reference is parsed.
            /// </summary>
            public int GetStartRow(string cellRef, string worksheetName, bool specific)
            {
                int index;
                int indexs;
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        indexs = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[indexs];
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);

                }
                try
                {
                    CellsHelper.CellNameToIndex(cellRef, out index, out indexs);
                    index = index + 1;
                    return index;
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.CellNotExist);
                }
            }

            /// <summary>
            /// Column counterpart: D7 gives 4.
            /// </summary>
            public int GetStartColumn(string cellRef, string worksheetName, bool specific)
            {
                int index;
                int indexs;
                try
                {
                    if (specific)
                    {
                        worksheet = workbook.Worksheets[worksheetName];
                    }
                    else
                    {
                        indexs = workbook.Worksheets.ActiveSheetIndex;
                        worksheet = workbook.Worksheets[indexs];
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.WorksheetNotExist);

                }
                try
                {

                    CellsHelper.CellNameToIndex(cellRef, out index, out indexs);
                    indexs = indexs + 1;
                    return indexs;
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, R.CellNotExist);
                }
            }

            /// <summary>
            /// Builds an A1 name from a one-based row and column: row 3, column 2 gives B3.
            /// </summary>
            public string GetCellReference(int row, int col)
            {
                string cellRef = string.Empty;
                try
                {
                    ValidODSBoundaries(row, col);
                    cellRef = CellsHelper.CellIndexToName(row - 1, col - 1);

                }
                catch (ActivityException ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }
                catch (Exception ex)
                {
                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }

                return cellRef;
            }

            /// <summary>
            /// Parses a reference to its one-based row without touching any sheet: B12 gives 12.
            /// </summary>
            public int GetCellRow(string cellRef)
            {
                int row;
                try
                {

                    int col;
                    CellsHelper.CellNameToIndex(cellRef, out row, out col);
                    row = row + 1;
                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }
                return row;
            }

            /// <summary>
            /// Column counterpart of GetCellRow: AB3 gives 28.
            /// </summary>
            public int GetCellColumn(string cellRef)
            {
                int row;
                int col;
                try
                {

                    CellsHelper.CellNameToIndex(cellRef, out row, out col);
                    col = col + 1;
                }
                catch (Exception ex)
                {

                    throw new ActivityException(ExcelError.WorksheetNotExist, ex.Message);
                }
                return col;
            }

            /// <summary>
            /// Converts a one-based column number to letters in bijective base 26, where A is 1 and
            /// Z is 26 and there is no zero digit. Zero or a negative input returns an empty
            /// string.
            /// </summary>
            public string ExcelColumnFromNumber(int column)
            {
                string columnString = "";
                decimal columnNumber = column;
                while (columnNumber > 0)
                {
                    // Subtracting one before taking the remainder makes 26 map to Z instead of
                    // carrying. Example 28: 27 mod 26 is 1, giving B; then (28 - 2) / 26 is 1,
                    // giving A, so the result is AB. The subtraction leaves an exact multiple of
                    // 26, so the decimal division has no fractional part.
                    decimal currentLetterNumber = (columnNumber - 1) % 26;
                    char currentLetter = (char)(currentLetterNumber + 65);
                    columnString = currentLetter + columnString;
                    columnNumber = (columnNumber - (currentLetterNumber + 1)) / 26;
                }
                return columnString;
            }

            /// <summary>
            /// Inverse of ExcelColumnFromNumber. It reads the letters left to right, multiplying
            /// the total by 26 before adding each letter's value, with A as 1. Example AB: 0 times
            /// 26 plus 1 is 1, then 1 times 26 plus 2 is 28. Lowercase letters are accepted, and
            /// null or empty input throws ArgumentNullException.
            /// </summary>
            public int ExcelColumnNameToNumber(string columnName)
            {
                if (string.IsNullOrEmpty(columnName)) throw new ArgumentNullException("columnName");

                columnName = columnName.ToUpperInvariant();

                int sum = 0;

                for (int i = 0; i < columnName.Length; i++)
                {
                    sum *= 26;
                    sum += (columnName[i] - 'A' + 1);
                }

                return sum;
            }


            /// <summary>
            /// Splits one comma-separated line into its values with a regular expression that
            /// handles quoted fields containing commas. Example: a, "b,c" ,d gives a, then b,c,
            /// then d. A pair of quotes inside a quoted field stays as two quote characters in the
            /// result.
            /// </summary>
            public string[] ParseLine(string line)
            {

                List<string> list = new List<string>();

                try
                {
                    Regex reg = new Regex(@"
                                                                # Parse CVS line. Capture next value in named group: 'val'
                                                                (?:^|(?<=,))             # A value starts the line or follows a comma.
                                                                \s*                      # Ignore leading whitespace.
                                                                (?:                      # Group of value alternatives.
                                                                  ""                     # Either a double quoted string,
                                                                  (?<val>                # Capture contents between quotes.
                                                                    [^""]*(""""[^""]*)*  # Zero or more non-quotes, allowing 
                                                                  )                      # doubled "" quotes within string.
                                                                  ""\s*                  # Ignore whitespace following quote.
                                                                |  (?<val>[^,]*)         # Or... zero or more non-commas.
                                                                )                        # End value alternatives group.
                                                                (?:,|$)                  # Match end is comma or EOS",
                                            RegexOptions.Multiline
                                              | RegexOptions.IgnorePatternWhitespace
                                             );

                    // Each match yields one value from the val group. An empty line yields one
                    // empty value, and a trailing comma adds a final empty value, so a, gives a
                    // and an empty string.
                    for (Match m = reg.Match(line); m.Success; m = m.NextMatch())
                    {
                        list.Add(m.Groups["val"].Value);
                    }
                }
                catch (ArgumentException)
                {

                }

                // If building the pattern throws ArgumentException, the exception is swallowed and
                // the values collected so far are returned, which is none.
                return list.ToArray();
            }

        #endregion

        #region IDispose Members

        /// <summary>
        /// Closes the session's file stream if one was ever opened. The load methods have normally
        /// closed it already, and closing it again does nothing. The Workbook object stays
        /// referenced by its field.
        /// </summary>
        public void Dispose()
        {
            // Releasing all the excel objects

            if (excelFile != null)
            {
                excelFile.Close();
                excelFile.Dispose();
            }
        }
        #endregion
    }
}
