/*
 * Builds the step description for the move_worksheet activity, bound to OPENDOCAction and
 * MoveWorksheetNativeBinder. DescribeStep chooses one of three move sentences from the binder's
 * move type and fills each with the same source and destination values. Unlike its sibling
 * activities, it appends no workbook-file or session clause.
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
    [MetadataAttribute(LabelResource = "ActivityLabelExcelMoveWorksheet",
        TitleResource = "ActivityTitleExcelMoveWorksheet",
        KeywordsResource = "KeywordsExcelMoveWorksheet",
        CategoryResource = "CategoryWorksheet",
        HelpId = 1004128, 
        ResourceClass = typeof(R)
        )]
    [ActivityAttribute(Id = "move_worksheet", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(MoveWorksheetNativeBinder))]
    public class MoveWorksheetNativeActivity : ActivityInfo
    {

        /// <summary>
        /// Function to declarate exception when run activity with this binder
        /// </summary>
        /// <param name="exceptions">Exceptions.</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // Leaves the list as ActivityInfo fills it.
            base.DeclareExceptions(exceptions);
        }

        /// <summary>
        /// Describes the step.
        /// </summary>
        /// <param name="args">Arguments.</param>
        public override void DescribeStep(DescribeStepArgs args)
        {
            // args.Binder has to be a MoveWorksheetNativeBinder; otherwise binder is null and
            // reading WorkbookSheetSource throws NullReferenceException.
            MoveWorksheetNativeBinder binder = args.Binder as MoveWorksheetNativeBinder;
            StringBuilder builder = args.Builder;

            string source = binder.WorkbookSheetSource;
            string finish = binder.WorkbookSheetDestination;
            // Begin, End and After are tested by separate ifs; a move type matching none of them
            // leaves the builder unchanged.
            if(binder.MoveWorkSheetType == MoveWorkSheetType.Begin)
            {
                builder.Append(string.Format(R.ActivitySDExcelMoveWorksheetBegin, source, finish));
            }
            if (binder.MoveWorkSheetType == MoveWorkSheetType.End)
            {
                builder.Append(string.Format(R.ActivitySDExcelMoveWorksheetEnd, source, finish));
            }
            // In every branch the source fills {0} and the destination fills {1}.
            if (binder.MoveWorkSheetType == MoveWorkSheetType.After)
            {
                builder.Append(string.Format(R.ActivitySDExcelMoveWorksheet, source, finish));
            }
        }
    }
}
