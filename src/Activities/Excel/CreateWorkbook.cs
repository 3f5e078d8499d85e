/*
 * Builds the readable step descriptions for a set of Excel activities. Each class is an
 * ActivityInfo subclass that reads its settings from a binder and appends localized phrases from
 * the R resource class. Two classes load a fresh binder from the raw AmlParam and return a new
 * string. The rest get an already filled binder and a shared StringBuilder through
 * DescribeStepArgs, and append to that builder without returning anything. Text is assembled in a
 * fixed order: a lead phrase, then optional clauses chosen by flags or enum modes, and for most
 * activities a closing clause naming either the workbook file or the session.
 */
using BelveNex.Core;
using BelveNex.Plugins.Excel.Actions;
using BelveNex.Plugins.Excel.Binders.Excel;
using BelveNex.Resources.Plugins.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BelveNex.Plugins.Excel.Activities.Excel
{
    #region [Activity]
    /// <summary>
    /// Describes a create-workbook step by building the text itself from the stored parameters,
    /// rather than appending to a builder it is handed.
    /// </summary>
    public class CreateWorkbookActivity : ActivityInfo
    {
        /// <summary>
        /// Declares only what the base class declares. Every activity in this document uses the
        /// same pass-through.
        /// </summary>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
        }
        /// <summary>
        /// Returns a complete description built from scratch. p is read twice: once through the
        /// binder and once directly for the session name.
        /// </summary>
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sd = new StringBuilder();
            CreateWorkbookBinder b = new CreateWorkbookBinder();
            // Fills b from the step parameters before any property is read, with the second
            // argument left null. Every later check depends on this call coming first.
            b.Load(p, null);
            // The workbook fills the lead phrase, so the description starts with it even when no
            // flag below is set.
            sd.Append(string.Format(R.ActivitySDExcelCreateWorkbook, b.Workbook));

            // The session name comes from p through Action, not from the binder. A null or empty
            // name skips the session clause entirely.
            string sessionName = Action.GetSessionName(p);
            if (!string.IsNullOrEmpty(sessionName))
                sd.Append(string.Format(R.ActivityStartExcelSession, sessionName));

            // The template clause needs both this flag and a non-empty WorkbookTemplate. With the
            // flag on but an empty template, nothing is appended.
            if (b.SetWorksheetTemplateVariable)
            {
                if (!string.IsNullOrEmpty(b.WorkbookTemplate))
                    sd.Append(string.Format(R.ActivityStartExcelWorkbookTemp, b.WorkbookTemplate));
            }

            // The remaining flags each add a fixed phrase with no arguments, appended after the
            // template clause in this order.
            if (b.Invisible)
            {
                sd.Append(string.Format(R.ActivitySDExcelInvisible));
            }

            // When WorkbookExist is true, the overwrite phrase goes last.
            if (b.WorkbookExist)
            {
                sd.Append(string.Format(R.ActivitySDExcelOverwrite));
            }

            // Example: with a workbook, a session name, Invisible true and no other flag set, the
            // result is the lead phrase, then the session clause, then the invisible phrase.
            return sd.ToString();
        }

    }

    #endregion

    #region [Activity]
    /// <summary>
    /// Describes an open-workbook step with the same load-then-append pattern as the
    /// create-workbook step, but with fewer clauses.
    /// </summary>
    public class OpenWorkbookActivity : ActivityInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
        }
        /// <summary>
        /// Appends the lead phrase, the session clause and the invisible phrase in that order.
        /// There is no template or overwrite clause here.
        /// </summary>
        public override string GetStepDescription(AmlParam p)
        {
            StringBuilder sd = new StringBuilder();
            OpenWorkbookBinder b = new OpenWorkbookBinder();
            b.Load(p, null); //retrieve data
            sd.Append(string.Format(R.ActivitySDExcelOpenWorkbook, b.Workbook));

            string sessionName = Action.GetSessionName(p);
            if (!string.IsNullOrEmpty(sessionName))
                sd.Append(string.Format(R.ActivityStartExcelSession, sessionName));

            if (b.Invisible)
            {
                sd.Append(string.Format(R.ActivitySDExcelInvisible));
            }
            return sd.ToString();
        }
    }

    #endregion

    #region [Activity]
    /// <summary>
    /// AMEXCELCLOSEWORKBOOK activity
    /// </summary>
    [ActivityMetadata(LabelResource = "ActivityLabelExcelCloseWorkbook",
        TitleResource = "ActivityTitleExcelCloseWorkbook",
        KeywordsResource = "KeywordsExcelCloseWorkbook",
        CategoryResource = "CategoryWorkbook",
        HelpId = 1002505,
        ResourceClass = typeof(R),
        Traits = ActivityTrait.SynchronousInAppDomain)]
    [LegacyActivity(ActionTag = "AMEXCELCLOSEWORKBOOK")]
    [Activity(
        Id = "close_workbook",
        BelongsTo = typeof(ExcelAction),
        BinderType = typeof(CloseWorkbookBinder))]
    public class CloseWorkbookActivity : ActivityInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
        }
        /// <summary>
        /// Appends to the builder supplied in args instead of returning text, so anything the
        /// caller already put in the builder stays in front of this text.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            // The as cast yields null for any other binder type, and the first property read would
            // then throw NullReferenceException. The Activity attribute pairs this class with
            // CloseWorkbookBinder.
            var b = (args.Binder as CloseWorkbookBinder);
            StringBuilder sd = args.Builder;
            var sessionName = b.SessionName;
            // The session name fills the only placeholder. Unlike most activities below, there is
            // no choice between file and session here.
            sd.Append(string.Format(R.ActivitySDExcelCloseWorkbook, sessionName));
            // Only DoNotSave and SaveAs add a clause. Any other save choice leaves just the lead
            // phrase.
            if (b.ExcelEndSessionSave == ExcelEndSessionSave.DoNotSave)
            {
                sd.Append(string.Format(R.ActivitySDExcelDonotSave));
            }
            if (b.ExcelEndSessionSave == ExcelEndSessionSave.SaveAs)
            {
                // The SaveAs clause names the target taken from SaveFile.
                sd.Append(string.Format(R.ActivitySDExcelDonotSaveas, b.SaveFile));
            }
        }

    }


    #endregion

    #region [Activity]
    /// <summary>
    /// AMEXCELADDWORKSHEET activity
    /// </summary>
    [ActivityMetadata(LabelResource = "ActivityLabelExcelAddWorksheet",
        TitleResource = "ActivityTitleExcelAddWorksheet",
        KeywordsResource = "KeywordsExcelAddWorksheet",
        CategoryResource = "CategoryWorksheet",
        HelpId = 1002503,
        ResourceClass = typeof(R),
        Traits = ActivityTrait.SynchronousInAppDomain)]
    [LegacyActivity(ActionTag = "AMEXCELADDWORKSHEET")]
    [Activity(
        Id = "add_worksheet",
        BelongsTo = typeof(ExcelAction),
        BinderType = typeof(AddWorksheetBinder))]
    public class AddWorksheetActivity : ActivityInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
        }
        /// <summary>
        /// Picks one lead phrase from SheetType, then appends the insert-position clause and the
        /// source clause.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            var b = (args.Binder as AddWorksheetBinder);
            StringBuilder sd = args.Builder;
            var sheet = b.WorkbookSheet;
            // These are separate ifs, but SheetType holds one value, so at most one block runs. A
            // value not listed here adds no lead phrase, while the later clauses still follow.
            if (b.SheetType == SheetType.Worksheet)
            {
                sd.Append(string.Format(R.ActivitySDExcelAddWorksheet, sheet));
            }
            if (b.SheetType == SheetType.Chart)
            {
                sd.Append(string.Format(R.ActivitySDExcelAddWorksheetChart, sheet));
            }
            if (b.SheetType == SheetType.Macro)
            {
                sd.Append(string.Format(R.ActivitySDExcelAddWorksheetMacro, sheet));
            }
            if (b.SheetType == SheetType.Dialog)
            {
                sd.Append(string.Format(R.ActivitySDExcelAddWorksheetDialog, sheet));
            }
            // A specific template reuses the plain worksheet phrase and adds the template name
            // after it, so this case appends two pieces.
            if (b.SheetType == SheetType.SpecificTemplate)
            {
                sd.Append(string.Format(R.ActivitySDExcelAddWorksheet, sheet));
                sd.Append(string.Format(R.ActivitySDExcelAddWorksheetTemplate, b.WorkbookTemplate));
            }
            // Only the End position adds a clause. Any other insert type adds nothing.
            if (b.Type == InsertWorksheetType.End)
            {
                sd.Append(string.Format(R.ActivitySDExcelAddWorksheetEnd));
            }
            // File mode names the workbook path. Every other connection value falls through to the
            // session clause.
            if (b.ResourceTypeConnection == ResourceTypeConnection.File)
            {
                sd.Append(string.Format(R.ActivityExcelFile, b.Workbook));

            }
            else
            {
                sd.Append(string.Format(R.ActivityExcelSession, b.SessionName));
            }
        }
    }

    #endregion

    #region [Activity]
    /// <summary>
    /// AMEXCELACTIVATEWORKSHEET activity
    /// </summary>
    [ActivityMetadata(LabelResource = "ActivityLabelExcelActivateWorksheet",
        TitleResource = "ActivityTitleExcelActivateWorksheet",
        KeywordsResource = "KeywordsExcelActivateWorksheet",
        CategoryResource = "CategoryWorksheet",
        HelpId = 1002502,
        ResourceClass = typeof(R),
        Traits = ActivityTrait.SynchronousInAppDomain)]
    [LegacyActivity(ActionTag = "AMEXCELACTIVATEWORKSHEET")]
    [Activity(
        Id = "activate_worksheet",
        BelongsTo = typeof(ExcelAction),
        BinderType = typeof(ActivateWorksheetBinder))]
    public class ActivateWorksheetActivity : ActivityInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
        }
        /// <summary>
        /// Names the sheet to activate either by name or by index, then the source.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            var b = (args.Binder as ActivateWorksheetBinder);
            StringBuilder sd = args.Builder;
            // Any Columns value other than ActivateWorkSheetName is treated as index mode, so
            // WorksheetIndex is shown instead.
            if (b.Columns == ListItemColumns.ActivateWorkSheetName)
            {
                sd.Append(string.Format(R.ActivitySDExcelActiveWorksheetName, b.Worksheet));
            }
            else
            {
                sd.Append(string.Format(R.ActivitySDExcelActiveWorksheetIndex, b.WorksheetIndex));
            }
            if (b.ResourceTypeConnection == ResourceTypeConnection.File)
            {
                sd.Append(string.Format(R.ActivityExcelFile, b.Workbook));

            }
            else
            {
                sd.Append(string.Format(R.ActivityExcelSession, b.SessionName));
            }
        }
    }

    #endregion

    #region [Activity]
    /// <summary>
    /// AMEXCELGETACTIVEWORKSHEET activity
    /// </summary>
    [ActivityMetadata(LabelResource = "ActivityLabelExcelGetActiveWorksheet",
        TitleResource = "ActivityTitleExcelGetActiveWorksheet",
        KeywordsResource = "KeywordsExcelGetActiveWorksheet",
        CategoryResource = "CategoryWorksheet",
        HelpId = 1002510,
        ResourceClass = typeof(R),
        Traits = ActivityTrait.SynchronousInAppDomain)]
    [LegacyActivity(ActionTag = "AMEXCELGETACTIVEWORKSHEET")]
    [Activity(
        Id = "get_worksheet",
        BelongsTo = typeof(ExcelAction),
        BinderType = typeof(GetActiveWorksheetBinder))]
    public class GetActiveWorksheetActivity : ActivityInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
        }
        /// <summary>
        /// Starts with the source, then adds up to two result clauses.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            var b = (args.Binder as GetActiveWorksheetBinder);
            StringBuilder sd = args.Builder;
            // Here the source chooses its own lead phrase rather than a closing clause, so there
            // is no source clause at the end.
            if (b.ResourceTypeConnection == ResourceTypeConnection.File)
            {
                sd.Append(string.Format(R.ActivitySDExcelGetActiveWorksheetFile, b.Workbook));
            }
            else
            {
                sd.Append(string.Format(R.ActivitySDExcelGetActiveWorksheet, b.SessionName));
            }

            // The two result clauses are independent, so both, either or neither may follow. They
            // name ResultWorksheet and ResultIndex.
            if (b.SetWorksheetVariable)
            {
                sd.Append(string.Format(R.ActivitySDExcelGetActiveWorksheetName, b.ResultWorksheet));
            }

            if (b.SetIndexVariable)
            {
                sd.Append(string.Format(R.ActivitySDExcelGetActiveWorksheetIndex, b.ResultIndex));
            }
        }
    }

    #endregion

    #region [Activity]
    /// <summary>
    /// AMEXCELACTIVATECELL activity
    /// </summary>
    [ActivityMetadata(LabelResource = "ActivityLabelExcelActivateCell",
        TitleResource = "ActivityTitleExcelActivateCell",
        KeywordsResource = "KeywordsExcelActivateCell",
        CategoryResource = "CategoryCell",
        HelpId = 1002501,
        ResourceClass = typeof(R),
        Traits = ActivityTrait.SynchronousInAppDomain)]
    [LegacyActivity(ActionTag = "AMEXCELACTIVATECELL")]
    [Activity(
        Id = "activate_cell",
        BelongsTo = typeof(ExcelAction),
        BinderType = typeof(ActivateCellBinder))]
    public class ActivateCellActivity : ActivityInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
        }
        /// <summary>
        /// Appends one cell phrase chosen by CellTypeMode, then the file or session clause.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            var b = (args.Binder as ActivateCellBinder);
            StringBuilder sd = args.Builder;
            // A reference mode shows one address. A position mode shows row then column. The range
            // modes show both corners.
            if (b.CellTypeMode == CellType.Reference)
            {
                sd.Append(string.Format(R.ActivitySDExcelActivateCell, b.ResultCellReference));
            }
            if (b.CellTypeMode == CellType.Position)
            {
                sd.Append(string.Format(R.ActivitySDExcelActivateCellposition, b.ResultCellRow, b.ResultCellColumn));
            }
            if (b.CellTypeMode == CellType.RangeReference)
            {
                sd.Append(string.Format(R.ActivitySDExcelActivateCellRageReference, b.ResultCellLeft, b.ResultCellRight));
            }
            if (b.CellTypeMode == CellType.RangePosition)
            {
                // Arguments go in the order left row, left column, right row, right column. For
                // example, rows 2 and 5 with columns 1 and 3 fill placeholders 0 to 3 as 2, 1, 5,
                // 3.
                sd.Append(string.Format(R.ActivitySDExcelActivateCellRagePosition,
                    b.ResultCellLeftRow, b.ResultCellLeftColumn, b.ResultCellRightRow, b.ResultCellRightColumn));
            }

            // File mode names the workbook path. Any other connection names the session.
            if (b.ResourceTypeConnection == ResourceTypeConnection.File)
            {
                sd.Append(string.Format(R.ActivityExcelFile, b.Workbook));

            }
            else
            {
                sd.Append(string.Format(R.ActivityExcelSession, b.SessionName));
            }
        }
    }

    #endregion

    #region [Activity]
    /// <summary>
    /// AMEXCELGETACTIVECELL activity
    /// </summary>
    [ActivityMetadata(LabelResource = "ActivityLabelExcelGetActiveCell",
        TitleResource = "ActivityTitleExcelGetActiveCell",
        KeywordsResource = "KeywordsExcelGetActiveCell",
        CategoryResource = "CategoryCell",
        HelpId = 1002509,
        ResourceClass = typeof(R),
        Traits = ActivityTrait.SynchronousInAppDomain)]
    [LegacyActivity(ActionTag = "AMEXCELGETACTIVECELL")]
    [Activity(
        Id = "active_cell",
        BelongsTo = typeof(ExcelAction),
        BinderType = typeof(GetActiveCellBinder))]
    public class GetActiveCellActivity : ActivityInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
        }
        /// <summary>
        /// Puts the source before the cell text, the reverse of the activate-cell step, and adds no
        /// closing source clause.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            var b = (args.Binder as GetActiveCellBinder);
            StringBuilder sd = args.Builder;
            if (b.ResourceTypeConnection == ResourceTypeConnection.File)
            {
                sd.Append(string.Format(R.ActivitySDExcelGetActiveCellSessionFile, b.Workbook));
            }
            else
            {
                sd.Append(string.Format(R.ActivitySDExcelGetActiveCellSession, b.SessionName));
            }
            // The cell phrases take the same arguments in the same order as in the activate-cell
            // step, but they come from their own resources.
            if (b.CellTypeMode == CellType.Reference)
            {
                sd.Append(string.Format(R.ActivitySDExcelGetActiveCell, b.ResultCellReference));
            }
            if (b.CellTypeMode == CellType.Position)
            {
                sd.Append(string.Format(R.ActivitySDExcelGetActiveCellposition, b.ResultCellRow, b.ResultCellColumn));
            }
            if (b.CellTypeMode == CellType.RangeReference)
            {
                sd.Append(string.Format(R.ActivitySDExcelGetActiveCellRageReference, b.ResultCellLeft, b.ResultCellRight));
            }
            if (b.CellTypeMode == CellType.RangePosition)
            {
                sd.Append(string.Format(R.ActivitySDExcelGetActiveCellRagePosition,
                    b.ResultCellLeftRow, b.ResultCellLeftColumn, b.ResultCellRightRow, b.ResultCellRightColumn));
            }
        }
    }

    #endregion

    #region [Activity]
    /// <summary>
    /// AMEXCELGETCELL activity
    /// </summary>
    [ActivityMetadata(LabelResource = "ActivityLabelExcelGetCell",
        TitleResource = "ActivityTitleExcelGetCell",
        KeywordsResource = "KeywordsExcelGetCell",
        CategoryResource = "CategoryCell",
        HelpId = 1002511,
        ResourceClass = typeof(R),
        Traits = ActivityTrait.SynchronousInAppDomain)]
    [LegacyActivity(ActionTag = "AMEXCELGETCELL")]
    [Activity(
        Id = "get_cell",
        BelongsTo = typeof(ExcelAction),
        BinderType = typeof(GetCellBinder))]
    public class GetCellActivity : ActivityInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
        }
        /// <summary>
        /// Picks a phrase from CellTypeMode, then adds the worksheet, formatting and source
        /// clauses.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            var b = (args.Binder as GetCellBinder);
            StringBuilder sd = args.Builder;
            if (b.CellTypeMode == CellType.Reference)
            {
                // ResultWorksheetVariable fills the placeholder after the cell reference, or after
                // row and column in position mode.
                sd.Append(string.Format(R.ActivitySDExcelGetCell, b.ResultCellReference, b.ResultWorksheetVariable));
            }
            if (b.CellTypeMode == CellType.Position)
            {
                sd.Append(string.Format(R.ActivitySDExcelGetCellPosition, b.ResultCellRow, b.ResultCellColumn, b.ResultWorksheetVariable));
            }
            // Range modes describe a copy into Dataset. When LastCellAuto is set, the start and
            // end coordinates are left out, and both range modes share the same auto phrase.
            if (b.CellTypeMode == CellType.RangeReference)
            {
                if (!b.LastCellAuto)
                {
                    sd.Append(string.Format(R.ActivitySDExcelCellsToDataset, b.ResultStartCell, b.ResultEndCell, b.Dataset));
                }
                else
                {
                    sd.Append(string.Format(R.ActivitySDExcelCellsToDatasetAuto, b.Dataset));
                }
            }

            if (b.CellTypeMode == CellType.RangePosition)
            {
                if (!b.LastCellAuto)
                {
                    // Five arguments: start row, start column, end row and end column, then
                    // Dataset in placeholder 4.
                    sd.Append(string.Format(R.ActivitySDExcelCellsToDatasetPosition, b.ResultStartRow, b.ResultStartColumn, b.ResultEndRow, b.ResultEndColumn, b.Dataset));
                }
                else
                {
                    sd.Append(string.Format(R.ActivitySDExcelCellsToDatasetAuto, b.Dataset));
                }
            }
            // A specific worksheet adds its name. Any other worksheet type adds nothing.
            if (b.TypeWorksheet == WorksheetType.Specific)
            {
                sd.Append(string.Format(R.ActivitySDExcelSetCellWorksheetSpecific, b.Worksheet));
            }

            // Fomatted adds a fixed phrase with no arguments, placed before the source clause.
            if (b.Fomatted)
            {
                sd.Append(string.Format(R.ActivitySDExcelFormatted));
            }
            if (b.ResourceTypeConnection == ResourceTypeConnection.File)
            {
                sd.Append(string.Format(R.ActivityExcelFile, b.Workbook));

            }
            else
            {
                sd.Append(string.Format(R.ActivityExcelSession, b.SessionName));
            }
        }
    }

    #endregion

    #region [Activity]
    /// <summary>
    /// AMEXCELSETCELL activity
    /// </summary>
    [ActivityMetadata(LabelResource = "ActivityLabelExcelSetCell",
        TitleResource = "ActivityTitleExcelSetCell",
        KeywordsResource = "KeywordsExcelSetCell",
        CategoryResource = "CategoryCell",
        HelpId = 1002512,
        ResourceClass = typeof(R),
        Traits = ActivityTrait.SynchronousInAppDomain)]
    [LegacyActivity(ActionTag = "AMEXCELSETCELL")]
    [Activity(
        Id = "set_cell",
        BelongsTo = typeof(ExcelAction),
        BinderType = typeof(SetCellBinder))]
    public class SetCellActivity : ActivityInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
        }
        /// <summary>
        /// SetterType picks value, dataset or list output, and within each, CellTypeMode picks
        /// reference or position.
        /// </summary>
        public override void DescribeStep(DescribeStepArgs args)
        {
            var b = (args.Binder as SetCellBinder);
            StringBuilder sd = args.Builder;
            // A setter type not handled here appends no lead text, but the worksheet and source
            // clauses at the end are still appended.
            if (b.SetterType == SetterType.Value)
            {
                if (b.CellTypeMode == CellTypeMini.Reference)
                {
                    sd.Append(string.Format(R.ActivitySDExcelSetCellReference,
                        b.ResultNewValue, b.ResultCellReference));
                }
                if (b.CellTypeMode == CellTypeMini.Position)
                {
                    sd.Append(string.Format(R.ActivitySDExcelSetCellPosition,
                        b.ResultNewValue, b.ResultCellRow, b.ResultCellColumn));
                }
            }
            if (b.SetterType == SetterType.Dataset)
            {
                if (b.CellTypeMode == CellTypeMini.Reference)
                {
                    sd.Append(string.Format(R.ActivitySDExcelDatasetToCells,
                        b.Dataset, b.ResultStartCell));
                }
                if (b.CellTypeMode == CellTypeMini.Position)
                {
                    sd.Append(string.Format(R.ActivitySDExcelDatasetToCellsPosition,
                        b.Dataset, b.ResultStartRow, b.ResultStartColumn));
                }
            }
            if (b.SetterType == SetterType.List)
            {
                if (b.CellTypeMode == CellTypeMini.Reference)
                {
                    // For horizontal lists, the direction word is the enum member name lowercased,
                    // so Horizontal becomes horizontal in the last placeholder. Vertical lists use
                    // a separate phrase with no direction argument.
                    if (b.ListTravers == ListTravers.Horizontal)
                    {
                        sd.Append(string.Format(R.ActivitySDExcelList,
                            b.ContentText, b.ResultCellReference, b.ListTravers.ToString().ToLower()));
                    }
                    else
                    {
                        sd.Append(string.Format(R.ActivitySDExcelListODSVertical,
                            b.ContentText, b.ResultCellReference));
                    }
                }
                if (b.CellTypeMode == CellTypeMini.Position)
                {
                    if (b.ListTravers == ListTravers.Horizontal)
                    {
                        // Position form: content, start row, start column and the lowercased
                        // direction word fill placeholders 0 to 3.
                        sd.Append(string.Format(R.ActivitySDExcelListPosition,
                            b.ContentText, b.ResultStartRow, b.ResultStartColumn, b.ListTravers.ToString().ToLower()));
                    }
                    else
                    {
                        sd.Append(string.Format(R.ActivitySDExcelListPositionODSVertical,
                             b.ContentText, b.ResultStartRow, b.ResultStartColumn));
                    }
                }
            }
            // This tail is shared with the cell-reading steps: the specific worksheet name, then
            // the file path or session name.
            if (b.TypeWorksheet == WorksheetType.Specific)
            {
                sd.Append(string.Format(R.ActivitySDExcelSetCellWorksheetSpecific, b.Worksheet));
            }
            if (b.ResourceTypeConnection == ResourceTypeConnection.File)
            {
                sd.Append(string.Format(R.ActivityExcelFile, b.Workbook));
            }
            else
            {
                sd.Append(string.Format(R.ActivityExcelSession, b.SessionName));
            }
        }
    }

    #endregion

    #region [Activity]
    /// <summary>
    /// Describes copying a start-to-end cell range into Dataset, with the same tail clauses as the
    /// set-cell step.
    /// </summary>
    public class CellsToDatasetActivity : ActivityInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
        }
        public override void DescribeStep(DescribeStepArgs args)
        {
            var b = (args.Binder as CellsToDatasetBinder);
            StringBuilder sd = args.Builder;
            // Takes the same start and end arguments as the GetCell range modes, but has no
            // LastCellAuto variant, so the end cell is shown whenever a mode matches.
            if (b.CellTypeMode == CellTypeMini.Reference)
            {
                sd.Append(string.Format(R.ActivitySDExcelCellsToDataset, b.ResultStartCell, b.ResultEndCell, b.Dataset));
            }
            if (b.CellTypeMode == CellTypeMini.Position)
            {
                sd.Append(string.Format(R.ActivitySDExcelCellsToDatasetPosition, b.ResultStartRow, b.ResultStartColumn, b.ResultEndRow, b.ResultEndColumn, b.Dataset));
            }
            // A specific worksheet adds its name before the source clause.
            if (b.TypeWorksheet == WorksheetType.Specific)
            {
                sd.Append(string.Format(R.ActivitySDExcelSetCellWorksheetSpecific, b.Worksheet));
            }
            // File mode names the workbook path. Any other connection names the session.
            if (b.ResourceTypeConnection == ResourceTypeConnection.File)
            {
                sd.Append(string.Format(R.ActivityExcelFile, b.Workbook));
            }
            else
            {
                sd.Append(string.Format(R.ActivityExcelSession, b.SessionName));
            }
        }


    }
    #endregion
}
