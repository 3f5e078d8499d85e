/*
 * Holds a sheet name and whether that sheet is hidden or unhidden. Load reads the base session
 * settings, the sheet and the action. Save always writes the sheet and writes the action only when
 * it is not Hide.
 */
using System;
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
    public class HideUnhideWorksheetNativeBinder : ExcelNativeSessionBinder
    {
        #region Fields
        private string _WorkbookSheet;
        private HideUnHideAction _Action;
        #endregion

        #region Properties

        private const string PWorkbookSheet = "WORKSHEET";

        public string WorkbookSheet
        {
            get { return _WorkbookSheet; }
            set
            {
                _WorkbookSheet = value;
                RaisePropertyChanged(nameof(WorkbookSheet));
            }
        }

        private const string PAction = "ACTIONTYPE";
        /// <summary>
        /// An instance field rather than a constant: it is both the action Load falls back to and
        /// the value Save leaves out.
        /// </summary>
        private HideUnHideAction PAction_Default = HideUnHideAction.Hide;

        public HideUnHideAction Action
        {
            get { return _Action; }
            set
            {
                _Action = value;
                RaisePropertyChanged(nameof(Action));
            }
        }
        #endregion

        #region Runtime

        public string RWorkbookSheet { get { return GetString(PWorkbookSheet, WorkbookSheet); } }

        #endregion

        #region Load / Save

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            WorkbookSheet = p.GetString(PWorkbookSheet);
            // A missing ACTIONTYPE gives Hide.
            Action = p.GetEnum(PAction, PAction_Default);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PWorkbookSheet, WorkbookSheet);
            // Hide is not written, so a saved Hide reloads through the fallback.
            if (Action != PAction_Default)
            {
                p.Set(PAction, Action);
            }
        }

        #endregion
    }
}
