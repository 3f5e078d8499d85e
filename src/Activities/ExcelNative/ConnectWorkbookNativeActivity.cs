/*
 * Produces the step summary for connecting to a workbook, an activity whose metadata marks it as
 * creating a session. DescribeStep reads the ConnectWorkbookNativeBinder and appends resource text
 * for either opening or creating the workbook. Session, template, visibility and overwrite clauses
 * are added only when they apply. Unlike the cell activities, it appends no worksheet clause and
 * no file-versus-session clause.
 */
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
      LabelResource = "ActivityLabelExcelConnectWorkbook",
      TitleResource = "ActivityTitleExcelConnectWorkbook",
      KeywordsResource = "KeywordsExcelConnectWorkbook",
      CategoryResource = "CategoryWorkbook",
      HelpId = 1004129,
      ResourceClass = typeof(R),
      CreatesSession = true
      )]
    [Activity(Id = "connect_workbook", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(ConnectWorkbookNativeBinder))]
    public class ConnectWorkbookNativeActivity : ActivityInfo
    {
        /// <summary>
        /// A method which declares possible exceptions which the activity/action may throw.
        /// </summary>
        /// <param name="exceptions">A list of possible exceptions.</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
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
            ConnectWorkbookNativeBinder binder = args.Binder as ConnectWorkbookNativeBinder;
            StringBuilder sb = args.Builder;
            // Read once and reused by both branches; a null or empty name suppresses the session
            // clause.
            string sessionName = binder.SessionName;


            // Open and Create are tested separately, so if ConnectionType is neither, nothing is
            // appended.
            if (binder.ConnectionType == Connection.Open)
            {
                sb.Append(string.Format(R.ActivitySDExcelOpenWorkbookODS, binder.Workbook));
                if (!string.IsNullOrEmpty(sessionName))
                    sb.Append(string.Format(R.ActivityStartExcelSessionODS, sessionName));
            }

            if (binder.ConnectionType == Connection.Create)
            {
                sb.Append(string.Format(R.ActivitySDExcelCreateWorkbookODS, binder.Workbook));
                if (!string.IsNullOrEmpty(sessionName))
                    sb.Append(string.Format(R.ActivityStartExcelSessionODS, sessionName));
                // The template clause needs both the flag and a non-empty template path; setting
                // the flag with an empty path adds nothing.
                if (binder.SetWorksheetTemplateVariable)
                {
                    if (!string.IsNullOrEmpty(binder.WorkbookTemplate))
                        sb.Append(string.Format(R.ActivityStartExcelWorkbookTempODS, binder.WorkbookTemplate));
                }
                // The invisible and overwrite notes are described only under Create, so setting
                // them with Open leaves the summary unchanged.
                if (binder.Invisible)
                {
                    sb.Append(string.Format(R.ActivitySDExcelInvisible));
                }

                // The overwrite note comes after the visibility note, and that order carries into
                // the sentence.
                if (binder.WorkbookExist)
                {
                    sb.Append(string.Format(R.ActivitySDExcelOverwrite));
                }
            }







        }

    }
}
