/*
 * Builds the step description for the active_cell activity, bound to OPENDOCAction and
 * GetActiveCellNativeBinder. DescribeStep first states where the active cell is read from, either
 * a workbook file or a session. It then names the result variables that match the binder's cell
 * mode: one reference, a row and column, two range ends, or four range coordinates. It closes with
 * an optional worksheet clause.
 */
using System.Collections.Generic;
using System.Text;

using BelveNex.Plugins.Excel.Actions;
using BelveNex.Plugins.Excel.Binders.ExcelNative;
using BelveNex.Resources.Plugins.Excel;

using MetadataAttribute = BelveNex.Plugins.ActivityMetadataAttribute;
using ActivityAttribute = BelveNex.Plugins.ActivityAttribute;

namespace BelveNex.Plugins.Excel.Activities.ExcelNative
{
    [MetadataAttribute(LabelResource = "ActivityLabelExcelGetActiveCell",
        TitleResource = "ActivityTitleExcelGetActiveCell",
        KeywordsResource = "KeywordsExcelGetActiveCell",
        CategoryResource = "CategoryCell",
        HelpId = 1004123, 
        ResourceClass = typeof(R)
        )]
    [ActivityAttribute(Id = "active_cell", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(GetActiveCellNativeBinder))]
    public class GetActiveCellNativeActivity : ActivityInfo
    {
        
        /// <summary>
        /// Function to declarate exception when run activity with this binder
        /// </summary>
        /// <param name="exceptions">Exceptions.</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // Leaves the exception list exactly as ActivityInfo fills it.
            base.DeclareExceptions(exceptions);
        }

        /// <summary>
        /// Describes the step.
        /// </summary>
        /// <param name="args">Arguments.</param>
        public override void DescribeStep(DescribeStepArgs args)
        {
            // With a binder of any other type the as cast yields null, and the connection check
            // below throws NullReferenceException.
            GetActiveCellNativeBinder binder = args.Binder as GetActiveCellNativeBinder;
            StringBuilder builder = args.Builder;

            // Unlike most sibling activities, the file or session text comes first here and uses
            // resources specific to active-cell reading.
            if (binder.ResourceTypeConnection == ResourceTypeConnection.File)
            {
                builder.Append(string.Format(R.ActivitySDExcelGetActiveCellSessionFile, binder.Workbook));
            }
            else
            {
                builder.Append(string.Format(R.ActivitySDExcelGetActiveCellSession, binder.SessionName));
            }

            // These four checks are independent ifs; a CellTypeMode matching none of them adds no
            // result clause at all.
            if (binder.CellTypeMode == CellType.Reference)
            {
                builder.Append(string.Format(R.ActivitySDExcelGetActiveCell, binder.ResultCellReference));
            }
            if (binder.CellTypeMode == CellType.Position)
            {
                // Row fills {0} and column fills {1}, so the row result variable is always named
                // before the column one.
                builder.Append(string.Format(R.ActivitySDExcelGetActiveCellposition, binder.ResultCellRow, binder.ResultCellColumn));
            }
            if (binder.CellTypeMode == CellType.RangeReference)
            {
                // For a range reference, the left result variable goes to {0} and the right one to
                // {1}.
                builder.Append(string.Format(R.ActivitySDExcelGetActiveCellRageReference, binder.ResultCellLeft, binder.ResultCellRight));
            }
            if (binder.CellTypeMode == CellType.RangePosition)
            {
                // The four arguments are ordered left row, left column, right row, right column,
                // which matches placeholders {0} through {3}.
                builder.Append(string.Format(R.ActivitySDExcelGetActiveCellRagePosition, 
                                            binder.ResultCellLeftRow, 
                                            binder.ResultCellLeftColumn, 
                                            binder.ResultCellRightRow, 
                                            binder.ResultCellRightColumn
                                        ));
            }
            // Only Specific names a worksheet; any other WorksheetType leaves the sheet unstated.
            if (binder.TypeWorksheet == WorksheetType.Specific)
            {
                builder.Append(string.Format(R.ActivitySDExcelSetCellWorksheetSpecific, binder.Worksheet));
            }
        }
    }
}
