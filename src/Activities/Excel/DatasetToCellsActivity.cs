using System.Collections.Generic;
using System.Text;
using BelveNex.Plugins;
using BelveNex.Plugins.Excel.Actions;
using BelveNex.Plugins.Excel.Binders.Excel;
using BelveNex.Resources.Plugins.Excel;


namespace BelveNex.Plugins.Excel.Activities.Excel
{
    /// <summary>
    /// Represents the ActivityInfo object for the DatasetToCellsActivity
    /// </summary>
    public class DatasetToCellsActivity : ActivityInfo
    {
        /// <summary>
        /// A method which declares possible exceptions which the activity/action may throw.
        /// </summary>
        /// <param name="exceptions">A list of possible exceptions.</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // Nothing is added beyond the base declarations, so this step reports only the
            // exceptions every activity shares.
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
            DatasetToCellsBinder binder = args.Binder as DatasetToCellsBinder;
            // The summary is appended to the shared builder, so text already in it stays in front
            // of this step's fragments.
            StringBuilder sb = args.Builder;
            // The two cell modes are checked separately; a mode that is neither Reference nor
            // Position adds no cell text at all.
            if (binder.CellTypeMode == CellTypeMini.Reference)
            {
              sb.Append(string.Format(R.ActivitySDExcelDatasetToCells, binder.Dataset, binder.ResultStartCell));
            }

            if (binder.CellTypeMode == CellTypeMini.Position)
            {
              sb.Append(string.Format(R.ActivitySDExcelDatasetToCellsPosition, binder.Dataset, binder.ResultStartRow, binder.ResultStartColumn));
            }

            // The worksheet fragment is added only for a specific sheet; otherwise no sheet is
            // named in the summary.
            if (binder.TypeWorksheet == WorksheetType.Specific)
            {
              sb.Append(string.Format(R.ActivitySDExcelSetCellWorksheetSpecific, binder.Worksheet));
            }
            
            // Every connection type other than File is described by its session name.
            if (binder.ResourceTypeConnection == ResourceTypeConnection.File)
            {
              sb.Append(string.Format(R.ActivityExcelFile, binder.Workbook));
            }
            else
            {
              sb.Append( string.Format(R.ActivityExcelSession, binder.SessionName));
            }
        }
    }
}
