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
      LabelResource = "ActivityLabelExcelAddHyperlink",
      TitleResource = "ActivityTitleExcelAddHyperlink",
      KeywordsResource = "KeywordsExcelAddHyperlink",
      CategoryResource = "CategoryCell",
      HelpId = 1004112,
      ResourceClass = typeof(R)
      )]
    [Activity(Id = "format", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(AddHyperlinkBinder))]
    public class AddHyperlinkActivity : ActivityInfo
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
            AddHyperlinkBinder binder = args.Binder as AddHyperlinkBinder;
            StringBuilder sb = args.Builder;

            // Any mode other than Reference is described by row and column position.
            if (binder.CellTypeMode == CellTypeMini.Reference)
            {
                // The URL comes before the cell in both forms, so the placeholders in both
                // resource strings must match that order.
                sb.Append(string.Format(R.ActivitySDExcelAddHyperlink, binder.URL, binder.ResultCellReference));
            }
            else
            {
                sb.Append(string.Format(R.ActivitySDExcelAddHyperlinkByPosition, binder.URL, binder.ResultCellRow, binder.ResultCellColumn));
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
