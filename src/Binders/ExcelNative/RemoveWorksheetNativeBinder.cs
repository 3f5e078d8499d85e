/*
 * Holds the name of a worksheet to remove. It is stored under WORKSHEET after the base session
 * settings, and Save writes it every time.
 */
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
    public class RemoveWorksheetNativeBinder : ExcelNativeSessionBinder
    {
        #region Fields
        private string _WorkbookSheet;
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
        #endregion

        #region Runtime

        /// <summary>
        /// The base GetString resolves the sheet name at run time from the key and the configured
        /// value.
        /// </summary>
        public string RWorkbookSheet { get { return GetString(PWorkbookSheet, WorkbookSheet); } }

        #endregion

        #region Load / Save

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            WorkbookSheet = p.GetString(PWorkbookSheet);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            // Written even when null or empty, so Load always finds the key.
            p.Set(PWorkbookSheet, WorkbookSheet);
        }

        #endregion
    }
}
