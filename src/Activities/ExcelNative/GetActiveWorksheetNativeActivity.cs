/*
 * Builds the step description for the get_worksheet activity, bound to OPENDOCAction and
 * GetActiveWorksheetNativeBinder. DescribeStep opens with a file or session sentence and then adds
 * one clause for each result variable the binder has enabled.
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
    [MetadataAttribute(LabelResource = "ActivityLabelExcelGetActiveWorksheet",
        TitleResource = "ActivityTitleExcelGetActiveWorksheet",
        KeywordsResource = "KeywordsExcelGetActiveWorksheet",
        CategoryResource = "CategoryWorksheet",
        HelpId = 1004121, 
        ResourceClass = typeof(R)
        )]
    [ActivityAttribute(Id = "get_worksheet", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(GetActiveWorksheetNativeBinder))]
    public class GetActiveWorksheetNativeActivity : ActivityInfo
    {

        /// <summary>
        /// Function to declarate exception when run activity with this binder
        /// </summary>
        /// <param name="exceptions">Exceptions.</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // Only forwards to ActivityInfo and declares nothing extra.
            base.DeclareExceptions(exceptions);
        }

        /// <summary>
        /// Describes the step.
        /// </summary>
        /// <param name="args">Arguments.</param>
        public override void DescribeStep(DescribeStepArgs args)
        {
            // A binder that is not a GetActiveWorksheetNativeBinder leaves binder null, and the
            // following property read throws NullReferenceException.
            GetActiveWorksheetNativeBinder binder = args.Binder as GetActiveWorksheetNativeBinder;
            StringBuilder builder = args.Builder;
            // File selects the workbook sentence; every other connection value produces the
            // session sentence with SessionName.
            if (binder.ResourceTypeConnection == ResourceTypeConnection.File)
            {
                builder.Append(string.Format(R.ActivitySDExcelGetActiveWorksheetFile, binder.Workbook));
            }
            else
            {
                builder.Append(string.Format(R.ActivitySDExcelGetActiveWorksheet, binder.SessionName));
            }
            // The two flags are checked separately, so the text can name the worksheet variable,
            // the index variable, both in that order, or neither.
            if (binder.SetWorksheetVariable)
            {
                builder.Append(string.Format(R.ActivitySDExcelGetActiveWorksheetName, binder.ResultWorksheet));
            }
            // If both flags are false, the description ends after the file or session sentence.
            if (binder.SetIndexVariable)
            {
                builder.Append(string.Format(R.ActivitySDExcelGetActiveWorksheetIndex, binder.ResultIndex));

            }
        }
    }
}
