/*
 * Summarises a get-cell-reference step whose description pairs a cell reference with row and
 * column values or variables. DescribeStep formats one clause for each addressing mode from the
 * GetCellReferenceNativeBinder, then names the file or session. No worksheet clause is added.
 */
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
      LabelResource = "ActivityLabelExcelGetCellReference",
      TitleResource = "ActivityTitleExcelGetCellReference",
      KeywordsResource = "KeywordsExcelGetCellReference",
      CategoryResource = "CategoryCell",
      HelpId = 1004135,
      ResourceClass = typeof(R)
      )]
    [Activity(Id = "get_cell_reference", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(GetCellReferenceNativeBinder))]
    public class GetCellReferenceNativeActivity : ActivityInfo
    {
        /// <summary>
        /// Passes the list to the base implementation unchanged.
        /// </summary>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
        }
        public override void DescribeStep(DescribeStepArgs args)
        {
            GetCellReferenceNativeBinder binder = args.Binder as GetCellReferenceNativeBinder;
            StringBuilder sb = args.Builder;

            // In Reference mode, the clause fills the row variable, the column variable and the
            // source reference, in that placeholder order.
            if (binder.CellTypeMode == CellTypeMini.Reference)
            {
                sb.Append(string.Format(R.ActivitySDExcelGetCellODSReference, binder.ResultCellRowVariable, binder.ResultCellColumnVariable, binder.ResultCellReference));
            }

            if (binder.CellTypeMode == CellTypeMini.Position)
            {
                // In Position mode the order flips: the reference variable comes first, followed
                // by the row and column.
                sb.Append(string.Format(R.ActivitySDExcelGetCellPositionODSReference, binder.ResultCellReferenceVariable, binder.ResultCellRow, binder.ResultCellColumn));
            }
            // Appended whether or not a mode clause matched.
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
