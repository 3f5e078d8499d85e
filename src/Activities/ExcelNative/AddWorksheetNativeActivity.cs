using System;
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
      LabelResource = "ActivityLabelExcelAddWorksheet",
      TitleResource = "ActivityTitleExcelAddWorksheet",
      KeywordsResource = "KeywordsExcelAddWorksheet",
      CategoryResource = "CategoryWorksheet",
      HelpId = 1004113,
      ResourceClass = typeof(R)
      )]
    [Activity(Id = "add_worksheet", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(AddWorksheetNativeBinder))]
    public class AddWorksheetNativeActivity : ActivityInfo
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
            AddWorksheetNativeBinder binder = args.Binder as AddWorksheetNativeBinder;
            StringBuilder sb = args.Builder;
            // The same sheet name is used by both the plain and the template forms.
            string nameIndex = binder.WorkbookSheet;

            if (binder.SheetType == SheetNativeType.Worksheet)
            {
                sb.Append(string.Format(R.ActivitySDExcelAddWorksheetODS, nameIndex));
            }

            // A template sheet adds two fragments, the sheet text first and then the template
            // workbook.
            if (binder.SheetType == SheetNativeType.SpecificTemplate)
            {
                sb.Append(string.Format(R.ActivitySDExcelAddWorksheetODSTemp, nameIndex));
                sb.Append(string.Format(R.ActivitySDExcelAddWorksheetTemplate, binder.WorkbookNativeTemplate));
            }

            // Only the End position is mentioned; other insert positions add nothing here.
            if (binder.Type == InsertWorksheetType.End)
            {
                sb.Append(string.Format(R.ActivitySDExcelAddWorksheetEnd));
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
