/*
 * Turns a set-cell step's binder settings into a readable sentence for the designer. DescribeStep
 * first chooses wording by setter type (single value, dataset or list), then by whether the target
 * is a cell reference or a row/column position, and for lists by traversal direction. It then
 * appends a specific-worksheet clause when needed and always ends with the workbook file or
 * session name. Each branch appends to the same builder, so the order of the checks is the order
 * of the text.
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
    /// A Set Cell activity is used to write a value, a list or a dataset into the cells of a workbook.
    /// </summary>
    [ActivityMetadata(LabelResource = "ActivityLabelExcelSetCell", TitleResource = "ActivityTitleExcelSetCell", KeywordsResource = "KeywordsExcelSetCell", CategoryResource = "CategoryCell", HelpId = 1004134, ResourceClass = typeof(R))]
    [Activity(Id = "set_cell", BelongsTo = typeof(OPENDOCAction), BinderType = typeof(SetCellNativeBinder))]
    public class SetCellNativeActivity : ActivityInfo
    {
        /// <summary>
        /// Performs validation and places all thrown exceptions in the list argument
        /// </summary>
        /// <param name="exceptions">List holding exceptions from validation</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // Only the base exceptions are declared for this activity.
            base.DeclareExceptions(exceptions);
        }

        /// <summary>
        /// For displaying the activity xml in the friendly
        /// format in ADAD
        /// </summary>
        /// <param name="args">Describe step arguments</param>
        public override void DescribeStep(DescribeStepArgs args)
        {
            // The binder must be a SetCellNativeBinder; otherwise the as-cast yields null and the
            // first property access throws NullReferenceException.
            SetCellNativeBinder binder = args.Binder as SetCellNativeBinder;
            StringBuilder builder = args.Builder;

            if (binder.SetterType == SetterType.Value)
            {
                // A null or empty new value selects the clear-contents wording, so writing nothing
                // is described as clearing the cell rather than setting it to blank.
                if (!String.IsNullOrEmpty(binder.ResultNewValue))
                {
                    // CellTypeMini has only Reference and Position, and each pair of checks
                    // appends at most one clause.
                    if (binder.CellTypeMode == CellTypeMini.Reference)
                    {
                        builder.Append(String.Format(R.ActivitySDExcelSetCellReferenceODs, binder.ResultNewValue, binder.ResultCellReference));
                    }

                    if (binder.CellTypeMode == CellTypeMini.Position)
                    {
                        builder.Append(String.Format(R.ActivitySDExcelSetCellPositionODS, binder.ResultNewValue, binder.ResultCellRow, binder.ResultCellColumn));
                    }
                }
                else
                {
                    if (binder.CellTypeMode == CellTypeMini.Reference)
                    {
                        builder.Append(String.Format(R.ActivitySDExcelSetCellReferenceClearContents, binder.ResultCellReference));
                    }

                    if (binder.CellTypeMode == CellTypeMini.Position)
                    {
                        builder.Append(String.Format(R.ActivitySDExcelSetCellPositionClearContents, binder.ResultCellRow, binder.ResultCellColumn));
                    }
                }
            }

            // For a dataset, only the start cell or the start row and column are described; no end
            // cell appears because none is passed.
            if (binder.SetterType == SetterType.Dataset)
            {
                if (binder.CellTypeMode == CellTypeMini.Reference)
                {
                    builder.Append(String.Format(R.ActivitySDExcelDatasetToCellsODS, binder.Dataset, binder.ResultStartCell));
                }

                if (binder.CellTypeMode == CellTypeMini.Position)
                {
                    builder.Append(String.Format(R.ActivitySDExcelDatasetToCellsPositionODS, binder.Dataset, binder.ResultStartRow, binder.ResultStartColumn));
                }
            }


            // List wording combines the content text, the start location and the traversal
            // direction.
            if (binder.SetterType == SetterType.List)
            {
                if (binder.CellTypeMode == CellTypeMini.Reference)
                {
                    if (binder.ListTravers == ListTravers.Horizontal)
                    {
                        // For horizontal traversal the enum name is lowercased and passed as an
                        // extra placeholder, for example "horizontal"; the vertical branch uses
                        // its own resource and passes no direction argument.
                        builder.Append(String.Format(R.ActivitySDExcelListODS, binder.ContentText, binder.ResultCellReference, binder.ListTravers.ToString().ToLower()));
                    }
                    else
                    {
                        builder.Append(String.Format(R.ActivitySDExcelListODSVertical, binder.ContentText, binder.ResultCellReference));
                    }
                }

                if (binder.CellTypeMode == CellTypeMini.Position)
                {
                    if (binder.ListTravers == ListTravers.Horizontal)
                    {
                        builder.Append(String.Format(R.ActivitySDExcelListPositionODS, binder.ContentText, binder.ResultStartRow, binder.ResultStartColumn, binder.ListTravers.ToString().ToLower()));
                    }
                    else
                    {
                        builder.Append(String.Format(R.ActivitySDExcelListPositionODSVertical, binder.ContentText, binder.ResultStartRow, binder.ResultStartColumn));
                    }
                }
            }

            // The worksheet is named only when a specific worksheet is selected, matching the
            // get-cell description.
            if (binder.TypeWorksheet == WorksheetType.Specific)
            {
                builder.Append(String.Format(R.ActivitySDExcelSetCellWorksheetSpecific, binder.Worksheet));
            }

            // The source clause is always appended last: the workbook for a file connection,
            // otherwise the session name.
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
