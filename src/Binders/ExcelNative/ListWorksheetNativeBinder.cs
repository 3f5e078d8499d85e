/*
 * Holds the name of the result dataset for listing worksheets. It is stored under RESULTDATASET
 * after the base session settings, and each Save writes it unconditionally.
 */
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
    public class ListWorksheetNativeBinder : ExcelNativeSessionBinder
    {
        #region Fields
        private string _Dataset;
        private const string PDataset = "RESULTDATASET";
        #endregion

        #region Properties

        public string Dataset
        {
            get { return _Dataset; }
            set
            {
                _Dataset = value;
                RaisePropertyChanged(nameof(Dataset));
            }
        }

        #endregion

        #region Runtime

        /// <summary>
        /// The base GetString resolves the dataset name at run time from the key and the configured
        /// value.
        /// </summary>
        public string RDataset { get { return GetString(PDataset, Dataset); } }
        #endregion

        #region Load / Save

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            Dataset = p.GetString(PDataset);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            // Written even when null or empty, so Load always finds the key.
            p.Set(PDataset, Dataset);
        }

        #endregion
    }
}
