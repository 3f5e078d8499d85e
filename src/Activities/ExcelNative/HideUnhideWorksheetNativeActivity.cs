/*
 * Builds the step description for the hide_unhide_worksheet activity, which is bound to
 * OPENDOCAction and HideUnhideWorksheetNativeBinder. DescribeStep picks a hide or an unhide
 * sentence for the bound sheet and then appends the workbook-file or session clause.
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
    [MetadataAttribute(LabelResource = "ActivityLabelExcelHideUnhideWorksheet",
        TitleResource = "ActivityTitleExcelHideUnhideWorksheet",
        KeywordsResource = "KeywordsExcelHideUnhideWorksheet",
        CategoryResource = "CategoryWorksheet",
        HelpId = 1004124, 
        ResourceClass = typeof(R)
        )]
    [ActivityAttribute(Id = "hide_unhide_worksheet", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(HideUnhideWorksheetNativeBinder))]
    public class HideUnhideWorksheetNativeActivity : ActivityInfo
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
            // args.Binder must be a HideUnhideWorksheetNativeBinder; otherwise the as cast gives
            // null and the WorkbookSheet read throws NullReferenceException.
            HideUnhideWorksheetNativeBinder binder = args.Binder as HideUnhideWorksheetNativeBinder;
            StringBuilder builder = args.Builder;

            // The same sheet text fills {0} in whichever of the two sentences is chosen.
            string fileSheet = binder.WorkbookSheet;
            // Only HideUnHideAction.Hide produces the hide sentence; any other action value is
            // described as unhide.
            if (binder.Action == HideUnHideAction.Hide)
            {
                builder.Append(string.Format(R.ActivitySDExcelHideWorksheet, fileSheet));
            }
            else
            {
                builder.Append(string.Format(R.ActivitySDExcelUnHideWorksheet, fileSheet));
            }
            // The connection clause follows the action sentence, and every non-File value takes
            // the session branch.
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
