/*
 * Builds the step description for the search activity, bound to OPENDOCAction and
 * SearchCellValueBinder. DescribeStep picks one of three search sentences according to whether all
 * worksheets, the active one or a named one is searched. It then appends the workbook-file or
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
    [MetadataAttribute(LabelResource = "ActivityLabelExcelSearchCellValue",
        TitleResource = "ActivityTitleExcelSearchCellValue",
        KeywordsResource = "KeywordsExcelSearchCellValue",
        CategoryResource = "CategoryWorksheet",
        HelpId = 1004132, 
        ResourceClass = typeof(R)
        )]
    [ActivityAttribute(Id = "search", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(SearchCellValueBinder))]
    public class SearchCellValueActivity : ActivityInfo
    {
        /// <summary>
        /// Function to declarate exception when run activity with this binder
        /// </summary>
        /// <param name="exceptions">Exceptions.</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // Declares nothing beyond what ActivityInfo adds.
            base.DeclareExceptions(exceptions);
        }

        /// <summary>
        /// Describes the step.
        /// </summary>
        /// <param name="args">Arguments.</param>
        public override void DescribeStep(DescribeStepArgs args)
        {
            // A binder of another type leaves binder null, and reading SearchWorkSheetType throws
            // NullReferenceException.
            SearchCellValueBinder binder = args.Binder as SearchCellValueBinder;
            StringBuilder builder = args.Builder;

            // The three scope checks are separate ifs; a value matching none of them skips the
            // search sentence, but the connection clause is still appended.
            if (binder.SearchWorkSheetType == SearchWorkSheetType.All)
            {
                builder.Append(string.Format(R.ActivitySDExcelSearchAll, binder.SearchText));
            }

            if (binder.SearchWorkSheetType == SearchWorkSheetType.Active)
            {
                builder.Append(string.Format(R.ActivitySDExcelSearchActive, binder.SearchText));
            }

            if (binder.SearchWorkSheetType == SearchWorkSheetType.Specific)
            {
                // Only the specific-sheet sentence has a second argument: the search text fills
                // {0} and the sheet fills {1}.
                builder.Append(string.Format(R.ActivitySDExcelSearch, binder.SearchText, binder.WorkbookSheet));
            }

            // File shows the workbook; every other connection value shows SessionName.
            if(binder.ResourceTypeConnection == ResourceTypeConnection.File)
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
