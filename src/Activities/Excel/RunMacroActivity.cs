/*
 * Describes a run-macro step by appending, in fixed order, the workbook to open, an optional
 * specific worksheet, an optional cell to activate, the macro name and the save file.
 */
using BelveNex.Core;
using BelveNex.Plugins.Excel.Actions;
using BelveNex.Plugins.Excel.Binders.Excel;
using BelveNex.Resources.Plugins.Excel;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BelveNex.Plugins.Excel.Activities.Excel
{
    #region activity
    [ActivityMetadata(LabelResource = "ActivityLabelRunMacro",
        TitleResource = "ActivityTitleRunMacro",
        KeywordsResource = "KeywordsExcelRunMacro",
        CategoryResource = "CategoryRunMacro",
        HelpId = 1002513,
        ResourceClass = typeof(R),
        Traits = ActivityTrait.SynchronousInAppDomain)]
    [Activity(
        Id = "run_macro",
        BelongsTo = typeof(ExcelAction),
        BinderType = typeof(RunMacroBinder))]
    public class RunMacroActivity : ActivityInfo
    {
        #region Public Methods
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
        }
        public override void DescribeStep(DescribeStepArgs args)
        {
            var b = (args.Binder as RunMacroBinder);
            StringBuilder sd = args.Builder;
            // Reuses the open-workbook and activate-cell phrases from the other Excel activities,
            // with OpenFile and CellRef as their arguments.
            sd.Append(string.Format(R.ActivitySDExcelOpenWorkbook, b.OpenFile));

            if (b.TypeWorksheet == WorksheetType.Specific)
            {
                sd.Append(string.Format(R.ActivitySDExcelSetCellWorksheetSpecific, b.Worksheet));
            }

            // The cell clause is skipped when CellRef is null or empty. The macro and save clauses
            // are appended regardless of their values.
            if (!string.IsNullOrEmpty(b.CellRef))
            {
                sd.Append(string.Format(R.ActivitySDExcelActivateCell, b.CellRef));
            }

            sd.Append(string.Format(R.ActivityExcelFileRunMacro, b.MacroName));

            sd.Append(string.Format(R.ActivityExcelFileSaveFile, b.SaveFile));
        }

        #endregion
    }
    #endregion
}
