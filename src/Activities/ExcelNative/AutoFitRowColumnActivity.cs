using System.Collections.Generic;
using System.Text;
using BelveNex.Plugins;
using BelveNex.Plugins.Excel;
using BelveNex.Plugins.Excel.Actions;
using BelveNex.Plugins.Excel.Binders.ExcelNative;
using BelveNex.Resources.Plugins.Excel;

namespace BelveNex.Plugins.Excel.Activities.ExcelNative
{
    /// <summary>
    /// Represents the ActivityInfo object for the OPENDOCAction
    /// </summary>
    [ActivityMetadata(
      LabelResource = "ActivityLabelExcelAutoFitRowColumn",
      TitleResource = "ActivityTitleExcelAutoFitRowColumn",
      KeywordsResource = "KeywordsExcelautoFitRowColumn",
      CategoryResource = "CategoryRowColumn",
      HelpId = 1004114,
      ResourceClass = typeof(R)
      )]
    [Activity(Id = "autofit_row_column", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(AutoFitRowColumnBinder))]
    public class AutoFitRowColumnActivity : ActivityInfo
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
            AutoFitRowColumnBinder binder = args.Binder as AutoFitRowColumnBinder;
            StringBuilder sb = args.Builder;

            // Anything other than Row is described as a column autofit.
            if (binder.RowColumnType == RowColumnType.Row)
            {
                // Only the start index appears in the summary, for rows and columns alike.
                sb.Append(string.Format(R.ActivitySDAutoFitRow, binder.StartIndex));
            }
            else
            {
                sb.Append(string.Format(R.ActivitySDAutoFitColumn, binder.StartIndex));
            }

            if (binder.TypeWorksheet == WorksheetType.Specific)
            {
                sb.Append(string.Format(R.ActivitySDExcelSetCellWorksheetSpecific, binder.Worksheet));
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
