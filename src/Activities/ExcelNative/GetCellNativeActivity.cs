/*
 * Turns a get-cell step's binder settings into a readable sentence for the designer. DescribeStep
 * appends to the shared builder in a fixed order: a clause chosen by the cell mode, an optional
 * specific-worksheet clause, an optional formatted-value clause, and finally a clause naming
 * either the workbook file or the session. Because each clause is appended, the order of the
 * checks is the order of the resulting text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BelveNex.Plugins.Excel.Activities.Excel;
using BelveNex.Plugins.Excel.Binders.Excel;
using BelveNex.Plugins.Excel.Actions;
using BelveNex.Resources.Plugins.Excel;
using BelveNex.Utilities;
using BelveNex.Plugins.Excel.Binders.ExcelNative;

namespace BelveNex.Plugins.Excel.Activities.ExcelNative
{
    /// <summary>
    /// A Get Cell activity is used to read the value of a cell or a range of cells from a workbook.
    /// </summary>
    [ActivityMetadata(LabelResource = "ActivityLabelExcelGetCell", TitleResource = "ActivityTitleExcelGetCell", KeywordsResource = "KeywordsExcelGetCell", CategoryResource = "CategoryCell", HelpId = 1004122, ResourceClass = typeof(R))]
    [Activity(Id = "get_cell", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(GetCellNativeBinder))]
    public class GetCellNativeActivity : ActivityInfo
    {
        /// <summary>
        /// Performs validation and places all thrown exceptions in the list argument
        /// </summary>
        /// <param name="exceptions">List holding exceptions from validation</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // No activity-specific exceptions are added; only the base declarations apply.
            base.DeclareExceptions(exceptions);
        }

        /// <summary>
        /// For displaying the activity xml in the friendly
        /// format in ADAD
        /// </summary>
        /// <param name="args">Describe step arguments</param>
        public override void DescribeStep(DescribeStepArgs args)
        {
            // The binder must be a GetCellNativeBinder; with any other type the as-cast gives null
            // and the first property read throws NullReferenceException.
            GetCellNativeBinder binder = args.Binder as GetCellNativeBinder;
            StringBuilder builder = args.Builder;

            // The four checks test different CellType values, so at most one of these cell or
            // range clauses is appended.
            if (binder.CellTypeMode == CellType.Reference)
            {
                builder.Append(String.Format(R.ActivitySDExcelGetCellODS, binder.ResultCellReference, binder.ResultWorksheetVariable));
            }

            if (binder.CellTypeMode == CellType.Position)
            {
                builder.Append(String.Format(R.ActivitySDExcelGetCellPositionODS, binder.ResultCellRow, binder.ResultCellColumn, binder.ResultWorksheetVariable));
            }

            if (binder.CellTypeMode == CellType.RangeReference)
            {
                // For ranges, LastCellAuto chooses between text naming explicit start and end
                // cells and shorter text that names only the target dataset.
                if (!binder.LastCellAuto)
                {
                    builder.Append(String.Format(R.ActivitySDExcelCellsToDatasetODS, binder.ResultStartCell, binder.ResultEndCell, binder.Dataset));
                }
                else
                {
                    builder.Append(String.Format(R.ActivitySDExcelCellsToDatasetAutoODS, binder.Dataset));
                }
            }
            if (binder.CellTypeMode == CellType.RangePosition)
            {
                if (!binder.LastCellAuto)
                {
                    // The arguments fill the placeholders in the order start row, start column,
                    // end row, end column, dataset.
                    builder.Append(String.Format(R.ActivitySDExcelCellsToDatasetPositionODS, binder.ResultStartRow, binder.ResultStartColumn, binder.ResultEndRow, binder.ResultEndColumn, binder.Dataset));
                }
                else
                {
                    builder.Append(String.Format(R.ActivitySDExcelCellsToDatasetAutoODSs, binder.Dataset));
                }
            }

            // The worksheet name is mentioned only when a specific worksheet is chosen.
            if (binder.TypeWorksheet == WorksheetType.Specific)
            {
                builder.Append(String.Format(R.ActivitySDExcelSetCellWorksheetSpecific, binder.Worksheet));
            }

            // Formatted reads add a fixed suffix with no arguments.
            if (binder.CellValueType == CellValueType.Formatted)
            {
                builder.Append(String.Format(R.ActivitySDExcelFormatted));
            }

            // Always appended last: a file connection names the workbook, and any other connection
            // type names the session.
            if (binder.ResourceTypeConnection == ResourceTypeConnection.File)
            {
                builder.Append(String.Format(R.ActivityODSFile, binder.Workbook));
            }
            else
            {
                builder.Append(String.Format(R.ActivityExcelSession, binder.SessionName));
            }
        }
    }
}
