/*
 * Builds the step description for the copy_worksheet activity, which its attributes tie to
 * OPENDOCAction and CopyWorksheetNativeBinder. DescribeStep reads the source and destination
 * values and the connection type from the binder. It appends localized text from R to the shared
 * builder: first the copy sentence, then either a workbook-file clause or a session clause.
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
    [MetadataAttribute(LabelResource = "ActivityLabelExcelCopyWorksheet",
        TitleResource = "ActivityTitleExcelCopyWorksheet",
        KeywordsResource = "KeywordsExcelCopyWorksheet",
        CategoryResource = "CategoryWorksheet",
        HelpId = 1004116, 
        ResourceClass = typeof(R)
        )]
    [ActivityAttribute(Id = "copy_worksheet", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(CopyWorksheetNativeBinder))]
    public class CopyWorksheetNativeActivity : ActivityInfo
    {
        /// <summary>
        /// Function to declarate exception when run activity with this binder
        /// </summary>
        /// <param name="exceptions">Exceptions.</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // Adds nothing of its own, so whatever the list holds after this call comes from
            // ActivityInfo.
            base.DeclareExceptions(exceptions);
        }

        /// <summary>
        /// Describes the step.
        /// </summary>
        /// <param name="args">Arguments.</param>
        public override void DescribeStep(DescribeStepArgs args)
        {
            // args.Binder must be a CopyWorksheetNativeBinder; with any other type the as cast
            // yields null and the first property read below throws NullReferenceException.
            CopyWorksheetNativeBinder binder = args.Binder as CopyWorksheetNativeBinder;
            StringBuilder builder = args.Builder;

            string source = binder.WorkbookSheetSource;
            string finish = binder.WorkbookSheetDestination;
            // The source fills placeholder {0} and the destination fills {1} of the resource text;
            // with source "Sheet1" and destination "Sheet2", those strings are substituted
            // unchanged.
            builder.Append(string.Format(R.ActivitySDExcelCopyWorksheet, source, finish));

            // Every connection type other than File, not only a session one, takes the else branch
            // and prints SessionName instead of Workbook.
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
