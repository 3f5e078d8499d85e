/*
 * Declares the action tagged "amods" that groups the native workbook activities and opens with
 * ConnectWorkbookNativeActivity by default; its metadata attribute takes title, description,
 * keywords and help from the resource class R. DeclareExceptions reports, in a fixed order, which
 * exceptions the action's steps can raise: the base ones first, then the generic action and
 * variable errors, then ExcelError activity errors. GetActivityOrder fixes the sequence in which
 * the composer lists the activities. The ExcelError codes match those declared by ExcelAction, but
 * some are paired with message resources specific to this action.
 */
using System;
using System.Collections.Generic;
using BelveNex.Plugins.Excel.Activities.ExcelNative;
using BelveNex.Plugins.Excel.Binders.ExcelNative;
using BelveNex.Resources.Plugins.Excel;
using BelveNex.Utilities;
using BelveNex.Utilities.UI.Attributes;
using BelveNex.Utilities.UI.Extensions;

namespace BelveNex.Plugins.Excel.Actions
{
    /// <summary>
    /// Action description data used by composer and designers
    /// </summary>
    /// <remarks>
    /// DescriptionData class must be decorated with ActionMetadata attribute
    /// </remarks>
    [ActionMetadata(TitleResource = "ActionTitleExcelNative", DescriptionResource = "ActionDescriptionExcelNative", HelpId = 1004110, KeywordsResource = "KeywordsExcel", LicenseId = "15950C21-8462-48C5-98C8-12642B2FD955", Category = ActionCategory.Input, ResourceClass = typeof(R))]
    [Action(Tag = "amods", DefaultActivity = typeof(ConnectWorkbookNativeActivity))]
    public class OPENDOCAction : ActionInfo
    {
        /// <summary>
        /// Performs validation and places all thrown exceptions in the list argument
        /// </summary>
        /// <param name="exceptions">List holding exceptions from validation</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            // The base exceptions are added first; everything below is appended after them, so the
            // list keeps the order of these calls.
            base.DeclareExceptions(exceptions);
            exceptions.Add(new ActionNotSupportedException());
            exceptions.Add(new VariableNotFoundException());
            exceptions.Add(new VariableUpdateException());
            // Uses the same ExcelError.ExcelnotCreated code as ExcelAction, but with the
            // R.ODSnotCreated message, so the code matches while the text shown differs.
            exceptions.Add(new ActivityException(ExcelError.ExcelnotCreated, R.ODSnotCreated));
            exceptions.Add(new ActivityException(ExcelError.FileNotFind, R.FileNotFind));
            exceptions.Add(new ActivityException(ExcelError.InvalidSession, R.InvalidSession));
            // The OpenReadMode code is kept, but its message comes from R.OpenReadModeODs rather
            // than the R.OpenReadMode used by ExcelAction.
            exceptions.Add(new ActivityException(ExcelError.OpenReadMode, R.OpenReadModeODs));
            exceptions.Add(new ActivityException(ExcelError.OpenworkbookFailed, R.OpenworkbookFailed));
            exceptions.Add(new ActivityException(ExcelError.COMnotInitialized, R.COMnotInitialized));
            // Each code appears once in this list, so a new ExcelError that activities of this
            // action can raise has to be added here to be declared.
            exceptions.Add(new ActivityException(ExcelError.SessionnameUsed, R.SessionnameUsed));
        }

        /// <summary>
        /// List of activities in order for display in the composer
        /// </summary>
        /// <remarks>
        /// To display activities in a certain, use below code. Else order is determined by the simulator
        ///  return new []{typeof(OnErrorBlockActivity),
        ///                 typeof(BeginTransactionActivity),
        ///                 typeof(CommitTransactionActivity)
        ///                 typeof(DoExecuteActivity)};
        /// </remarks>
        protected override Type[] GetActivityOrder()
        {
            // The array order is the composer's display order for the 25 native activities,
            // starting with connect and close and then grouped by worksheet, cell, hyperlink,
            // encryption and row/column work; reordering entries changes only how they are listed.
            return new Type[] 
                       { typeof(ConnectWorkbookNativeActivity),
                         typeof(CloseWorkbookNativeActivity), 
                         typeof(AddWorksheetNativeActivity),
                         typeof(RenameWorksheetNativeActivity),
                         typeof(MoveWorksheetNativeActivity),
                         typeof(CopyWorksheetNativeActivity),
                         typeof(RemoveWorksheetNativeActivity),
                         typeof(HideUnhideWorksheetNativeActivity),
                         typeof(ActivateWorksheetNativeActivity),
                         typeof(GetActiveWorksheetNativeActivity),
                         typeof(SearchCellValueActivity),
                         typeof(ListWorksheetNativeActivity),
                         typeof(ActivateCellNativeActivity),
                         typeof(GetActiveCellNativeActivity),
                         typeof(GetCellNativeActivity),
                         typeof(SetCellNativeActivity),
                         typeof(InsertCellActivity),
                         typeof(DeleteCellActivity),
                         typeof(AddHyperlinkActivity),
                         typeof(GetCellReferenceNativeActivity),
                         typeof(EncryptActivity),
                         typeof(DecryptActivity),
                         typeof(InsertRowColumnActivity),
                         typeof(DeleteRowColumnActivity),
                         typeof(AutoFitRowColumnActivity)
                       };
        }
    }
}
