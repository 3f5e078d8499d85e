/*
 * Holds the settings for searching cell values: the search text, a result dataset name, and the
 * scope, either All sheets or one Specific sheet. Load reads the base session settings, the text
 * and the dataset, then the scope, and reads the sheet name only for the Specific scope. Save
 * always writes the text and the dataset, writes the scope only when it is not All, and writes the
 * sheet name only for Specific.
 */
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
    public class SearchCellValueBinder : ExcelNativeSessionBinder
    {
        #region Fields

        private string _SearchText;
        private SearchWorkSheetType _SearchWorkSheetType;
        private string _WorkbookSheet;
        private string _Dataset;

        #endregion Fields

        #region Search Options

        private const string PSearchText = "SEARCH";

        public string SearchText
        {
            get { return _SearchText; }
            set
            {
                _SearchText = value;
                RaisePropertyChanged(nameof(SearchText));
            }
        }

        private const string PWorkbookSheet = "WORKSHEET";
        /// <summary>
        /// All is the fallback when SEARCHTO is absent and the value Save leaves out.
        /// </summary>
        private const string PSearchWorkSheetType = "SEARCHTO";
        public const SearchWorkSheetType Default_SearchWorkSheetType = SearchWorkSheetType.All;

        public SearchWorkSheetType SearchWorkSheetType
        {
            get { return _SearchWorkSheetType; }
            set
            {
                _SearchWorkSheetType = value;
                RaisePropertyChanged(nameof(SearchWorkSheetType));
            }
        }

        public string WorkbookSheet
        {
            get { return _WorkbookSheet; }
            set
            {
                _WorkbookSheet = value;
                RaisePropertyChanged(nameof(WorkbookSheet));
            }
        }


        private const string PDataset = "RESULTDATASET";

        public string Dataset
        {
            get { return _Dataset; }
            set
            {
                _Dataset = value;
                RaisePropertyChanged(nameof(Dataset));
            }
        }

        #endregion Search Options

        #region Runtime Result

        /// <summary>
        /// Text, sheet and dataset are resolved at run time through the base GetString with their
        /// keys.
        /// </summary>
        public string RSearchText { get { return GetString(PSearchText, SearchText); } }
        public string RWorkbookSheet { get { return GetString(PWorkbookSheet, WorkbookSheet); } }
        public string RDataset { get { return GetString(PDataset, Dataset); } }

        #endregion Runtime Result

        #region Load/Save

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            SearchText = p.GetString(PSearchText);
            Dataset = p.GetString(PDataset);
            // The scope is read before the sheet because WORKSHEET is loaded only for Specific.
            // Under All, WorkbookSheet keeps its current value.
            SearchWorkSheetType = p.GetEnum(PSearchWorkSheetType, Default_SearchWorkSheetType);
            if ( SearchWorkSheetType == SearchWorkSheetType.Specific)
            {
                WorkbookSheet = p.GetString(PWorkbookSheet);
            }         
         }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PSearchText, SearchText);
            p.Set(PDataset, Dataset);

            // All writes neither SEARCHTO nor WORKSHEET. A Specific scope writes both, so the next
            // Load takes the Specific branch again.
            if (SearchWorkSheetType != Default_SearchWorkSheetType)
            {
                p.Set(PSearchWorkSheetType, SearchWorkSheetType);
                if (SearchWorkSheetType == SearchWorkSheetType.Specific)
                {
                    p.Set(PWorkbookSheet, WorkbookSheet);
                }
            }
        }

        #endregion Load/Save
    }
}
