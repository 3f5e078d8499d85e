/*
 * Builds the step description for the delete_row_column activity, which is bound to OPENDOCAction
 * and DeleteRowColumnBinder. DescribeStep makes two choices, delete versus clear and row versus
 * column, which pick one of four resource texts. It then optionally adds a worksheet clause and
 * always ends with a file or session clause. All text goes into the caller's shared builder.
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
    [MetadataAttribute(LabelResource = "ActivityLabelExcelDeleteRowColumn",
        TitleResource = "ActivityTitleExcelDeleteRowColumn",
        KeywordsResource = "KeywordsExcelDeleteRowColumn",
        CategoryResource = "CategoryRowColumn",
        HelpId = 1004119, 
        ResourceClass = typeof(R)
        )]
    [ActivityAttribute(Id = "delete_row_column", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(DeleteRowColumnBinder))]
    public class DeleteRowColumnActivity : ActivityInfo
    {

        /// <summary>
        /// Function to declarate exception when run activity with this binder
        /// </summary>
        /// <param name="exceptions">Exceptions.</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // Contributes no exceptions beyond those ActivityInfo adds.
            base.DeclareExceptions(exceptions);
        }

        /// <summary>
        /// Describes the step.
        /// </summary>
        /// <param name="args">Arguments.</param>
        public override void DescribeStep(DescribeStepArgs args)
        {
            // A binder of another type makes the as cast return null, and the DeleteContentType
            // read below then throws NullReferenceException.
            DeleteRowColumnBinder binder = args.Binder as DeleteRowColumnBinder;
            StringBuilder builder = args.Builder;
            // Only DeleteContentType.Delete uses the delete texts; every other value is described
            // with the clear-content texts.
            if(binder.DeleteContentType == DeleteContentType.Delete)
            {
                if (binder.RowColumnType == RowColumnType.Row)
                {
                    // The count goes to {0} and the start index to {1}; with TotalCount 3 and
                    // StartIndex 5, the sentence is built with 3 and 5 in those places. The other
                    // three branches use the same argument order.
                    builder.Append(string.Format(R.ActivitySDDeleteRow, binder.TotalCount, binder.StartIndex));
                }
                else
                {
                    builder.Append(string.Format(R.ActivitySDDeleteColumn, binder.TotalCount, binder.StartIndex));
                }
            }
            else
            {
                if (binder.RowColumnType == RowColumnType.Row)
                {
                    builder.Append(string.Format(R.ClearcontentRow, binder.TotalCount, binder.StartIndex));
                }
                else
                {
                    builder.Append(string.Format(R.ClearcontentColumn, binder.TotalCount, binder.StartIndex));
                }
            }

            // The worksheet clause appears only for WorksheetType.Specific; for other worksheet
            // types the description names no sheet.
            if (binder.TypeWorksheet == WorksheetType.Specific)
            {
                builder.Append(string.Format(R.ActivitySDExcelSetCellWorksheetSpecific, binder.Worksheet));
            }
            // The connection clause is appended last, after the optional worksheet clause, so the
            // text reads action, sheet, then file or session.
            if (binder.ResourceTypeConnection == ResourceTypeConnection.File)
            {
                builder.Append(string.Format(R.ActivityODSFile, binder.Workbook));
            }
            else
            {
                builder.Append(string.Format(R.ActivityExcelSession, binder.SessionName));
            }
        }
    }
}
