/*
 * Builds the step description for the insert_row_column activity, bound to OPENDOCAction and
 * InsertRowColumnBinder. DescribeStep writes a row or column insert sentence from the count and
 * start index. It adds a worksheet clause for a specific sheet and finishes with the file or
 * session clause.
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
    [MetadataAttribute(LabelResource = "ActivityLabelExcelInsertRowColumn",
        TitleResource = "ActivityTitleExcelInsertRowColumn",
        KeywordsResource = "KeywordsExcelInsertRowColumn",
        CategoryResource = "CategoryRowColumn",
        HelpId = 1004126, 
        ResourceClass = typeof(R)
        )]
    [ActivityAttribute(Id = "insert_row_column", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(InsertRowColumnBinder))]
    public class InsertRowColumnActivity : ActivityInfo
    {
        /// <summary>
        /// Function to declarate exception when run activity with this binder
        /// </summary>
        /// <param name="exceptions">Exceptions.</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // Declares nothing beyond what ActivityInfo adds to the list.
            base.DeclareExceptions(exceptions);
        }

        /// <summary>
        /// Describes the step.
        /// </summary>
        /// <param name="args">Arguments.</param>
        public override void DescribeStep(DescribeStepArgs args)
        {
            // If the binder is of another type, binder is null and reading RowColumnType throws
            // NullReferenceException.
            InsertRowColumnBinder binder = args.Binder as InsertRowColumnBinder;
            StringBuilder builder = args.Builder;
            // Only RowColumnType.Row gives the row text; every other value is described as a
            // column insert.
            if (binder.RowColumnType == RowColumnType.Row)
            {
                // TotalCount fills {0} and StartIndex fills {1}; inserting 2 at index 4 passes 2
                // then 4.
                builder.Append(string.Format(R.ActivitySDInsertRow, binder.TotalCount, binder.StartIndex));
            }
            else
            {
                builder.Append(string.Format(R.ActivitySDInsertColumn, binder.TotalCount, binder.StartIndex));
            }

            // A worksheet is named only for WorksheetType.Specific.
            if (binder.TypeWorksheet == WorksheetType.Specific)
            {
                builder.Append(string.Format(R.ActivitySDExcelSetCellWorksheetSpecific, binder.Worksheet));
            }
            // Appended last, so the order is insert sentence, optional sheet, then file or
            // session.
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
