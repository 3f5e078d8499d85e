/*
 * Builds the step description for the remove_worksheet activity, bound to OPENDOCAction and
 * RemoveWorksheetNativeBinder. DescribeStep appends a remove sentence naming the bound sheet,
 * followed by the workbook-file or session clause.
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
    [MetadataAttribute(LabelResource = "ActivityLabelExcelRemoveWorksheet",
        TitleResource = "ActivityTitleExcelRemoveWorksheet",
        KeywordsResource = "KeywordsExcelRemoveWorksheet",
        CategoryResource = "CategoryWorksheet",
        HelpId = 1004130, 
        ResourceClass = typeof(R)
        )]
    [ActivityAttribute(Id = "remove_worksheet", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(RemoveWorksheetNativeBinder))]
    public class RemoveWorksheetNativeActivity : ActivityInfo
    {
        /// <summary>
        /// Function to declarate exception when run activity with this binder
        /// </summary>
        /// <param name="exceptions">Exceptions.</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // Adds no exceptions of its own beyond the base call.
            base.DeclareExceptions(exceptions);
        }

        /// <summary>
        /// Describes the step.
        /// </summary>
        /// <param name="args">Arguments.</param>
        public override void DescribeStep(DescribeStepArgs args)
        {
            // A binder of any other type yields null from the as cast, and the WorkbookSheet read
            // below throws NullReferenceException.
            RemoveWorksheetNativeBinder binder = args.Binder as RemoveWorksheetNativeBinder;
            StringBuilder builder = args.Builder;
            string fileSheet = binder.WorkbookSheet;
            // The sheet value fills {0} of the remove sentence.
            builder.Append(string.Format(R.ActivitySDExcelRemoveWorksheet, fileSheet));
            // Only File names the workbook; every other connection value takes the session clause
            // built from SessionName.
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
