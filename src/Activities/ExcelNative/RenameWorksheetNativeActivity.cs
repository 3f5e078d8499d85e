/*
 * Builds the step description for the rename_worksheet activity, bound to OPENDOCAction and
 * RenameWorksheetNativeBinder. DescribeStep formats a rename sentence from the current sheet value
 * and the new name, then appends the workbook-file or session clause.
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
    [MetadataAttribute(LabelResource = "ActivityLabelExcelRenameWorksheet",
        TitleResource = "ActivityTitleExcelRenameWorksheet",
        KeywordsResource = "KeywordsExcelRenameWorksheet",
        CategoryResource = "CategoryWorksheet",
        HelpId = 1004131, 
        ResourceClass = typeof(R)
        )]
    [ActivityAttribute(Id = "rename_worksheet", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(RenameWorksheetNativeBinder))]
    public class RenameWorksheetNativeActivity : ActivityInfo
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
            // If args.Binder is not a RenameWorksheetNativeBinder, binder is null and the next
            // property read throws NullReferenceException.
            RenameWorksheetNativeBinder binder = args.Binder as RenameWorksheetNativeBinder;
            StringBuilder builder = args.Builder;
            string fileSheet = binder.WorkbookSheet;
            string newName = binder.WorkbookSheetNewName;
            // The current sheet fills {0} and the new name fills {1}; renaming "Data" to "Report"
            // passes them in that order.
            builder.Append(string.Format(R.ActivitySDExcelRenameWorksheet, fileSheet, newName));
            // Any connection value other than File leads to the session clause.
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
