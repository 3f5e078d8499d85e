/*
 * Builds the readable summary of an activate-cell step for an OPENDOCAction. DescribeStep reads
 * the settings from the step's ActivateCellNativeBinder and appends formatted resource strings to
 * the shared StringBuilder in a fixed order. The target clause comes first and is chosen by
 * CellTypeMode. An optional worksheet clause follows, then exactly one file-or-session clause.
 * Because the clauses are simply concatenated, reordering the appends changes the resulting
 * sentence.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelveNex.Plugins;
using BelveNex.Plugins.Excel.Actions;
using BelveNex.Plugins.Excel.Binders.ExcelNative;
using BelveNex.Resources.Plugins.Excel;

namespace BelveNex.Plugins.Excel.Activities.ExcelNative
{
    /// <summary>
    /// Represents the ActivityInfo object for the OPENDOCAction
    /// </summary>
    [ActivityMetadata(
      LabelResource = "ActivityLabelExcelActivateCell",
      TitleResource = "ActivityTitleExcelActivateCell",
      KeywordsResource = "KeywordsExcelActivateCell",
      CategoryResource = "CategoryCell",
      HelpId = 1004133,
      ResourceClass = typeof(R)
      )]
    [Activity(Id = "activate_cell", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(ActivateCellNativeBinder))]
    public class ActivateCellNativeActivity : ActivityInfo
    {
        /// <summary>
        /// A method which declares possible exceptions which the activity/action may throw.
        /// </summary>
        /// <param name="exceptions">A list of possible exceptions.</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // Adds nothing beyond the base declarations, so this activity declares the same
            // exceptions as ActivityInfo.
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
            ActivateCellNativeBinder binder = args.Binder as ActivateCellNativeBinder;
            // Text is appended to the caller's builder after whatever it already holds; the method
            // itself returns nothing.
            StringBuilder sb = args.Builder;

            // The four CellTypeMode checks are separate ifs, so at most one matches; a mode
            // outside these four appends no target clause.
            if (binder.CellTypeMode == CellType.Reference)
            {
                sb.Append(string.Format(R.ActivitySDExcelActivateCell, binder.ResultCellReference));
            }
            if (binder.CellTypeMode == CellType.Position)
            {
                sb.Append(string.Format(R.ActivitySDExcelActivateCellposition, binder.ResultCellRow, binder.ResultCellColumn));
            }

            if (binder.CellTypeMode == CellType.RangeReference)
            {
                // A range given by reference passes the left and right corner references, for
                // example A1 and C3, into placeholders 0 and 1.
                sb.Append(string.Format(R.ActivitySDExcelActivateCellRageReference, binder.ResultCellLeft, binder.ResultCellRight));
            }

            if (binder.CellTypeMode == CellType.RangePosition)
            {
                // A range given by position needs four values in this order: left row, left
                // column, right row, right column.
                sb.Append(string.Format(R.ActivitySDExcelActivateCellRagePosition, binder.ResultCellLeftRow, binder.ResultCellLeftColumn, binder.ResultCellRightRow, binder.ResultCellRightColumn));
            }

            // The worksheet is named only for WorksheetType.Specific; any other setting adds no
            // worksheet text.
            if (binder.TypeWorksheet == WorksheetType.Specific)
            {
                sb.Append(string.Format(R.ActivitySDExcelSetCellWorksheetSpecific, binder.Worksheet));
            }

            // The else covers every other connection type, so exactly one of these two clauses
            // ends each description.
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
