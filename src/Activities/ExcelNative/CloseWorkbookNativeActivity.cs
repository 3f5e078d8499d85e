using System.Collections.Generic;
using System.Text;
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
      LabelResource = "ActivityLabelExcelCloseWorkbook",
      TitleResource = "ActivityTitleExcelCloseWorkbook",
      KeywordsResource = "KeywordsExcelCloseWorkbook",
      CategoryResource = "CategoryWorkbook",
      HelpId = 1004115,
      ResourceClass = typeof(R)
      )]
    [Activity(Id = "close_workbook", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(CloseWorkbookNativeBinder))]
    public class CloseWorkbookNativeActivity : ActivityInfo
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
            CloseWorkbookNativeBinder binder = args.Binder as CloseWorkbookNativeBinder;
            StringBuilder sb = args.Builder;
            string sessionName = binder.SessionName;

            // The close text always comes first, whatever the save choice.
            sb.Append(string.Format(R.ActivitySDExcelCloseWorkbookODs, sessionName));
            // Only DoNotSave and SaveAs add text; any other save choice leaves just the close
            // fragment.
            if (binder.ExcelEndSessionSave == ExcelEndSessionSave.DoNotSave)
            {
                sb.Append(string.Format(R.ActivitySDExcelDonotSave));
            }

            if (binder.ExcelEndSessionSave == ExcelEndSessionSave.SaveAs)
            {
                sb.Append(string.Format(R.ActivitySDExcelDonotSaveas, binder.SaveFile));
            }


        }

    }
}
