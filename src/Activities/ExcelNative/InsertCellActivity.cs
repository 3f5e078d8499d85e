/*
 * Builds the step description for inserting cells in an OPENDOCAction. The InsertCellBinder
 * decides two things: whether the target is addressed by reference or by row and column, and which
 * of four insert modes applies. Each pairing of these choices uses its own resource string. The
 * text then continues with an optional worksheet clause and a file-or-session clause, appended in
 * that order to the shared builder.
 */
using System.Collections.Generic;
using System.Text;
using BelveNex.Plugins;
using BelveNex.Plugins.Excel;
using BelveNex.Plugins.Excel.Actions;
using BelveNex.Plugins.Excel.Binders.ExcelNative;
using BelveNex.Resources.Plugins.Excel;

namespace BelveNex.Plugins.Excel.Activities.ExcelNative
{
    /// <summary>
    /// Represents the ActivityInfo object for the OPENDOCAction
    /// </summary>
    [ActivityMetadata(
      LabelResource = "ActivityLabelExcelInsertCell",
      TitleResource = "ActivityTitleExcelInsertCell",
      KeywordsResource = "KeywordsExcelInsertCell",
      CategoryResource = "CategoryCell",
      HelpId = 1004125,
      ResourceClass = typeof(R)
      )]
    [Activity(Id = "insert_cell", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(InsertCellBinder))]
    public class InsertCellActivity : ActivityInfo
    {
        /// <summary>
        /// A method which declares possible exceptions which the activity/action may throw.
        /// </summary>
        /// <param name="exceptions">A list of possible exceptions.</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // No exceptions beyond those of ActivityInfo are declared.
            base.DeclareExceptions(exceptions);
        }

        /// <summary>
        /// Describes the step
        /// </summary>
        /// <param name="args">
        /// The describe step arguments containing the binder
        /// and parameter settings (if any) for this step.
        /// </param>
        public override void DescribeStep(DescribeStepArgs args)
        {
            // Grab the binder...
            InsertCellBinder binder = args.Binder as InsertCellBinder;
            // Text is appended to the caller's builder after whatever it already holds.
            StringBuilder sb = args.Builder;

            // Reference takes the first branch; every other CellTypeMode value is described by row
            // and column.
            if (binder.CellTypeMode == CellTypeMini.Reference)
            {
                // ShiftDown maps to ActivitySDInsertCellShiftUp and ShiftRight maps to
                // ActivitySDInsertCellShiftCell, so the resource key, not the enum name, decides
                // the wording.
                if (binder.InsertCellType == Actions.InsertCellType.ShiftDown)
                {
                    sb.Append(string.Format(R.ActivitySDInsertCellShiftUp, binder.ResultCellReference));
                }

                if (binder.InsertCellType == Actions.InsertCellType.ShiftRight)
                {
                    sb.Append(string.Format(R.ActivitySDInsertCellShiftCell, binder.ResultCellReference));
                }

                if (binder.InsertCellType == Actions.InsertCellType.EntireRow)
                {
                    sb.Append(string.Format(R.ActivitySDInsertCellEntireRow, binder.ResultCellReference));
                }

                // An InsertCellType outside these four adds no target text, though the worksheet
                // and connection text still follow.
                if (binder.InsertCellType == Actions.InsertCellType.EntireColumn)
                {
                    sb.Append(string.Format(R.ActivitySDInsertCellEntireColumn, binder.ResultCellReference));
                }
            }
            else
            {
                // Position variants format row then column into placeholders 0 and 1, for example
                // row 4 and column 2.
                if (binder.InsertCellType == Actions.InsertCellType.ShiftDown)
                {
                    sb.Append(string.Format(R.ActivitySDInsertCellShiftUpPosition, binder.ResultCellRow, binder.ResultCellColumn));
                }

                if (binder.InsertCellType == Actions.InsertCellType.ShiftRight)
                {
                    sb.Append(string.Format(R.ActivitySDInsertCellShiftCellPosition, binder.ResultCellRow, binder.ResultCellColumn));
                }

                if (binder.InsertCellType == Actions.InsertCellType.EntireRow)
                {
                    sb.Append(string.Format(R.ActivitySDInsertCellEntireRowPosition, binder.ResultCellRow, binder.ResultCellColumn));
                }

                if (binder.InsertCellType == Actions.InsertCellType.EntireColumn)
                {
                    sb.Append(string.Format(R.ActivitySDInsertCellEntireColumnPosition, binder.ResultCellRow, binder.ResultCellColumn));
                }
            }

            // The worksheet is named only when a specific worksheet is chosen.
            if (binder.TypeWorksheet == WorksheetType.Specific)
            {
                sb.Append(string.Format(R.ActivitySDExcelSetCellWorksheetSpecific, binder.Worksheet));
            }

            // One of these two clauses is appended on every call and closes the sentence.
            if (binder.ResourceTypeConnection == ResourceTypeConnection.File)
            {
                sb.Append(string.Format(R.ActivityODSFile, binder.Workbook));
            }
            else
            {
                sb.Append(string.Format(R.ActivityExcelSession, binder.SessionName));
            }
           

        }

    }
}
