/*
 * Declares the connect-workbook step and builds its description from the binder's settings.
 * DescribeStep appends resource-formatted fragments to the shared StringBuilder in a fixed order.
 * The open or create phrase with the workbook comes first, then the session, template,
 * hidden-window and overwrite notes, each only when its setting asks for it.
 */
using System.Collections.Generic;
using System.Text;
using BelveNex.Plugins.Excel.Actions;
using BelveNex.Plugins.Excel.Binders.Excel;
using BelveNex.Resources.Plugins.Excel;

namespace BelveNex.Plugins.Excel.Activities.Excel
{
    [ActivityMetadata(LabelResource = "ActivityLabelExcelConnectWorkbook",
     TitleResource = "ActivityTitleExcelConnectWorkbook",
     KeywordsResource = "KeywordsExcelConnectWorkbook",
     CategoryResource = "CategoryWorkbook",
     HelpId = 1002506,
     ResourceClass = typeof(R),
     CreatesSession = true,
     Traits = ActivityTrait.RequiresVariableUpdate
  )]
    [Activity(Id = "connect_workbook",
     BelongsTo = typeof(ExcelAction),
     BinderType = typeof(ConnectWorkbookBinder))]
    public class ConnectWorkbookActivity : ActivityInfo
    {
        /// <summary>
        /// Adds no exceptions of its own beyond those the base declares.
        /// </summary>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
        }

        public override void DescribeStep(DescribeStepArgs args)
        {
            // The Activity attribute names ConnectWorkbookBinder as BinderType, so the binder
            // passed in is expected to be that type.
            var binder = args.Binder as ConnectWorkbookBinder;
            StringBuilder sb = args.Builder;

            var session = binder.SessionName;
            // Open and Create are tested separately, so a connection type matching neither appends
            // nothing.
            if (binder.ConnectionType == Connection.Open)
            {
                sb.Append(string.Format(R.ActivitySDExcelOpenWorkbook, binder.Workbook));

            if (!string.IsNullOrEmpty(session))
                  sb.Append(string.Format(R.ActivityStartExcelSession, session));

                // Show Visble/Invisible Excel
                if (binder.Invisible)
                {
                    sb.Append(string.Format(R.ActivitySDExcelInvisible));
                }
            }

            if (binder.ConnectionType == Connection.Create)
            {
                sb.Append(string.Format(R.ActivitySDExcelCreateWorkbook, binder.Workbook));

        if (!string.IsNullOrEmpty(session))
                 sb.Append(string.Format(R.ActivityStartExcelSession, session));

                // The template note needs both the flag and a non-empty template name.
                if (binder.SetWorksheetTemplateVariable )
                {
                    if(!string.IsNullOrEmpty(binder.WorkbookTemplate))
                    sb.Append(string.Format(R.ActivityStartExcelWorkbookTemp, binder.WorkbookTemplate));
                }

                // Show Visble/Invisible Excel
                if (binder.Invisible)
                {
                    sb.Append(string.Format(R.ActivitySDExcelInvisible));
                }

                // Overwrite file
                if (binder.WorkbookExist)
                {
                    // Only a Create step reports overwriting, and only when WorkbookExist is set.
                    sb.Append(string.Format(R.ActivitySDExcelOverwrite));
                }
            }
        }
    }
}
