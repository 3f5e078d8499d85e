using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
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
      LabelResource = "ActivityLabelExcelActivateWorksheet",
      TitleResource = "ActivityTitleExcelActivateWorksheet",
      KeywordsResource = "KeywordsExcelActivateWorksheet",
      CategoryResource = "CategoryWorksheet",
      HelpId = 1004111,
      ResourceClass = typeof(R)
      )]
    [Activity(Id = "activate_worksheet", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(ActivateWorksheetNativeBinder))]
    public class ActivateWorksheetNativeActivity : ActivityInfo
    {
        /// <summary>
        /// A method which declares possible exceptions which the activity/action may throw.
        /// </summary>
        /// <param name="exceptions">A list of possible exceptions.</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // Only the base exception declarations apply to this step.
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
            ActivateWorksheetNativeBinder binder = args.Binder as ActivateWorksheetNativeBinder;
            System.Text.StringBuilder sb = args.Builder;

            // Any choice other than the sheet name falls to the index form, so the summary always
            // names the sheet one way or the other.
            if (binder.Columns == ListItemColumns.ActivateWorkSheetName)
            {
                sb.Append(string.Format(R.ActivitySDExcelActiveWorksheetNameODS, binder.Worksheet));
            }
            else
            {
                sb.Append(string.Format(R.ActivitySDExcelActiveWorksheetIndexODS, binder.WorksheetIndex));
            }

            // A File connection names the workbook; any other connection names the session.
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
