/*
 * Builds the step description for the list_worksheet activity, bound to OPENDOCAction and
 * ListWorksheetNativeBinder. DescribeStep names the dataset that receives the worksheet names and
 * then appends the workbook-file or session clause from the binder's connection type.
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
    [MetadataAttribute(LabelResource = "ActivityLabelExcelListWorksheet",
        TitleResource = "ActivityTitleExcelListWorksheet",
        KeywordsResource = "KeywordsExcelListWorksheet",
        CategoryResource = "CategoryWorksheet",
        HelpId = 1004127, 
        ResourceClass = typeof(R)
        )]
    [ActivityAttribute(Id = "list_worksheet", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(ListWorksheetNativeBinder))]
    public class ListWorksheetNativeActivity : ActivityInfo
    {
        /// <summary>
        /// Function to declarate exception when run activity with this binder
        /// </summary>
        /// <param name="exceptions">Exceptions.</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // Only calls ActivityInfo, so no exception specific to listing is declared.
            base.DeclareExceptions(exceptions);
        }

        /// <summary>
        /// Describes the step.
        /// </summary>
        /// <param name="args">Arguments.</param>
        public override void DescribeStep(DescribeStepArgs args)
        {
            // A binder of another type makes binder null, and the Dataset read below throws
            // NullReferenceException.
            ListWorksheetNativeBinder binder = args.Binder as ListWorksheetNativeBinder;
            StringBuilder builder = args.Builder;
            // The dataset name fills {0} of the listing sentence.
            builder.Append(string.Format(R.ActivitySDExcelListWorksheetName, binder.Dataset));
            // File shows the workbook; any other connection value shows SessionName.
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
