/*
 * Describes a delete-cell step for an OPENDOCAction by turning the DeleteCellBinder settings into
 * text in the shared StringBuilder. The code branches three levels deep. The first level is how
 * the cell is addressed, by reference or by row and column. The second is whether contents are
 * deleted with shifting or only cleared, and the third, for deletion, is which of four shift modes
 * applies. Each combination has its own resource string, followed in order by an optional
 * worksheet clause and one file-or-session clause.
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
      LabelResource = "ActivityLabelExcelDeleteCell",
      TitleResource = "ActivityTitleExcelDeleteCell",
      KeywordsResource = "KeywordsExcelDeleteCell",
      CategoryResource = "CategoryCell",
      HelpId = 1004118,
      ResourceClass = typeof(R)
      )]
    [Activity(Id = "delete_cell", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(DeleteCellBinder))]
    public class DeleteCellActivity : ActivityInfo
    {
        /// <summary>
        /// A method which declares possible exceptions which the activity/action may throw.
        /// </summary>
        /// <param name="exceptions">A list of possible exceptions.</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // Declares only what ActivityInfo declares; no delete-specific exceptions are added.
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
            DeleteCellBinder binder = args.Binder as DeleteCellBinder;
            // The binder is obtained with as, so a binder of another type yields null and the
            // first property read throws NullReferenceException.
            StringBuilder sb = args.Builder;

            // Any mode other than Reference takes the else branch and is described by row and
            // column.
            if (binder.CellTypeMode == CellTypeMini.Reference)
            {
                // Any DeleteContentType other than Delete is described as a clear, which names the
                // cell but gives no shift direction.
                if (binder.DeleteContentType == DeleteContentType.Delete)
                {
                    // The four DeleteCellType checks are independent ifs; a value outside them
                    // appends no target text, while the worksheet and connection clauses are still
                    // added.
                    if (binder.DeleteCellType == DeleteCellType.ShiftLeft)
                    {
                        sb.Append(string.Format(R.ActivitySDDeleteCellShiftCell, binder.ResultCellReference));
                    }

                    if (binder.DeleteCellType == DeleteCellType.ShiftUp)
                    {
                        sb.Append(string.Format(R.ActivitySDDeleteCellShiftUp, binder.ResultCellReference));
                    }

                    if (binder.DeleteCellType == DeleteCellType.EntireRow)
                    {
                        sb.Append(string.Format(R.ActivitySDDeleteCellEntireRow, binder.ResultCellReference));
                    }

                    if (binder.DeleteCellType == DeleteCellType.EntireColumn)
                    {
                        sb.Append(string.Format(R.ActivitySDDeleteCellEntireColumn, binder.ResultCellReference));
                    }
                }
                else
                {
                    sb.Append(string.Format(R.ActivitySDClearCell, binder.ResultCellReference));
                }
            }
            else
            {
                // This is the same four-way choice as the reference branch, but each resource
                // takes row then column as placeholders 0 and 1, for example row 2 and column 3.
                if (binder.DeleteContentType == DeleteContentType.Delete)
                {
                    if (binder.DeleteCellType == DeleteCellType.ShiftLeft)
                    {
                        sb.Append(string.Format(R.ActivitySDDeleteCellShiftCellPosition, binder.ResultCellRow, binder.ResultCellColumn));
                    }

                    if (binder.DeleteCellType == DeleteCellType.ShiftUp)
                    {
                        sb.Append(string.Format(R.ActivitySDDeleteCellShiftUpPosition, binder.ResultCellRow, binder.ResultCellColumn));
                    }

                    if (binder.DeleteCellType == DeleteCellType.EntireRow)
                    {
                        // Even when an entire row is deleted, both row and column are passed, and
                        // the resource decides which of them it shows.
                        sb.Append(string.Format(R.ActivitySDDeleteCellEntireRowPosition, binder.ResultCellRow, binder.ResultCellColumn));
                    }

                    if (binder.DeleteCellType == DeleteCellType.EntireColumn)
                    {
                        sb.Append(string.Format(R.ActivitySDDeleteCellEntireColumnPosition, binder.ResultCellRow, binder.ResultCellColumn));
                    }
                }
                else
                {
                    sb.Append(string.Format(R.ActivitySDClearCellPosition, binder.ResultCellRow, binder.ResultCellColumn));
                }
            }

            // Worksheet text is added only for WorksheetType.Specific.
            if (binder.TypeWorksheet == WorksheetType.Specific)
            {
                sb.Append(string.Format(R.ActivitySDExcelSetCellWorksheetSpecific, binder.Worksheet));
            }

            // The else covers every other connection type, so exactly one of these clauses is
            // always appended.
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
