/*
 * Maps a cells-to-dataset step between its stored parameter set and editable properties that raise
 * change notices. Load reads the dataset name, a cell range and a worksheet choice, and works out
 * each mode from which keys are present. Save writes back only the keys of the chosen modes, so
 * the next Load works out the same modes. The range is held either as two cell references or as
 * four row and column numbers, and the R-prefixed getters resolve those edited texts through the
 * base class at run time.
 */
using System.Text;
using BelveNex.Core;
using BelveNex.Core.Binders;
using BelveNex.Core.Binders.Controls;
using BelveNex.Core.Exceptions;
using BelveNex.Latte;
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.Excel
{
   public  class CellsToDatasetBinder : SessionBinder
    {
        #region Properties

        /// <summary>
        /// Reference or Position. Load sets it from whether STARTCELLREF is present, not from a
        /// stored value, and Save uses it to choose between the reference pair and the four
        /// numbers.
        /// </summary>
        private CellTypeMini _CellTypeMode;
        public CellTypeMini CellTypeMode
        {
            get { return _CellTypeMode; }
            set { _CellTypeMode = value; RaisePropertyChanged("CellTypeMode"); }
        }

        /// <summary>
        /// Read from RESULTDATASET with no default given, and written back on every Save.
        /// </summary>
        private string _Dataset;
        public string Dataset
        {
            get { return _Dataset; }
            set { _Dataset = value; RaisePropertyChanged("Dataset"); }
        }

        private string _ResultStartCell;
        public string ResultStartCell
        {
            get { return _ResultStartCell; }
            set { _ResultStartCell = value; RaisePropertyChanged("ResultStartCell"); }
        }

        private string _ResultEndCell;
        public string ResultEndCell
        {
            get { return _ResultEndCell; }
            set { _ResultEndCell = value; RaisePropertyChanged("ResultEndCell"); }
        }

        /// <summary>
        /// Row and column numbers are kept as text while editing. Only the runtime getters such as
        /// RResultStartRow turn them into integers, through GetInt.
        /// </summary>
        private string _ResultStartRow;
        public string ResultStartRow
        {
            get { return _ResultStartRow; }
            set { _ResultStartRow = value; RaisePropertyChanged("ResultStartRow"); }
        }

        private string _ResultStartColumn;
        public string ResultStartColumn
        {
            get { return _ResultStartColumn; }
            set { _ResultStartColumn = value; RaisePropertyChanged("ResultStartColumn"); }
        }

        private string _ResultEndRow;
        public string ResultEndRow
        {
            get { return _ResultEndRow; }
            set { _ResultEndRow = value; RaisePropertyChanged("ResultEndRow"); }
        }

        private string _ResultEndColumn;
        public string ResultEndColumn
        {
            get { return _ResultEndColumn; }
            set { _ResultEndColumn = value; RaisePropertyChanged("ResultEndColumn"); }
        }

      

        #endregion

        #region Constants

        public const CellTypeMini Default_CellType = BelveNex.Plugins.Excel.Actions.CellTypeMini.Reference;

        /// <summary>
        /// Keys in the stored parameter set. Load, Save and the runtime getters must use the same
        /// strings, so renaming one leaves steps already stored under the old key unread.
        /// </summary>
        private const string PDataset = "RESULTDATASET";
        private const string PResultStartCell = "STARTCELLREF";
        private const string PResultEndCell = "ENDCELLREF";
        private const string PResultStartRow = "STARTCELLROW";
        private const string PResultStartColumn = "STARTCELLCOLUMN";
        private const string PResultEndRow = "ENDCELLROW";
        private const string PResultEndColumn = "ENDCELLCOLUMN";
        private const string PCellTypeMode = "ACTION";

        public const string Default_Index = "1";
        public const string Default_ENDIndex = "2";
        public const string Default_ENDCIndex = "3";
        #endregion
        #region ByWorksheetMode

        /// <summary>
        /// Specific when WORKSHEET is present, otherwise Active. Only Specific makes Save write the
        /// sheet name.
        /// </summary>
        private WorksheetType _TypeWorksheet;
        public WorksheetType TypeWorksheet
        {
            get { return _TypeWorksheet; }
            set { _TypeWorksheet = value; RaisePropertyChanged("TypeWorksheet"); }
        }

        private string _Worksheet;
        public string Worksheet
        {
            get { return _Worksheet; }
            set { _Worksheet = value; RaisePropertyChanged("Worksheet"); }
        }
        private const string PByWorksheetType = "TYPE";

        public const WorksheetType Default_WorksheetType = BelveNex.Plugins.Excel.Actions.WorksheetType.Active;

        private const string PWorksheet = "WORKSHEET";

        /// <summary>
        /// Fallback sheet name. Load puts it into Worksheet even when no WORKSHEET key exists, so
        /// Active mode still shows Sheet1.
        /// </summary>
        public const string Default_Worksheet = "Sheet1";
        #endregion

        #region Runtimes 


        /// <summary>
        /// Runtime values: each getter hands its parameter key and the edited text to the base
        /// class's GetString or GetInt and returns that result.
        /// </summary>
        public string RDataset
        {
            get { return GetString(PDataset, Dataset); }
        }

        public string RResultStartCell
        {
            get { return GetString(PResultStartCell, ResultStartCell); }
        }

        public string RResultEndCell
        {
            get { return GetString(PResultEndCell, ResultEndCell); }
        }

        public int RResultStartRow
        {
            get { return GetInt(PResultStartRow, ResultStartRow); }
        }

        public int RResultStartColumn
        {
            get { return GetInt(PResultStartColumn, ResultStartColumn); }
        }

        public int RResultEndRow
        {
            get { return GetInt(PResultEndRow, ResultEndRow); }
        }

        public int RResultEndColumn
        {
            get { return GetInt(PResultEndColumn, ResultEndColumn); }
        }

       

        public string RWorksheet
        {
            get { return GetString(PWorksheet, Worksheet); }
        }
        #endregion


        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            Dataset = p.GetString(PDataset);

            // Every field is read before the mode is chosen, so the fields of the unused mode
            // still hold defaults. The defaults describe one range both ways: A1 to C2 is row 1,
            // column 1 to row 2, column 3.
            ResultStartCell = p.GetString(PResultStartCell, "A1");
            ResultEndCell = p.GetString(PResultEndCell, "C2");
            ResultStartRow = p.GetString(PResultStartRow, "1");
            ResultStartColumn = p.GetString(PResultStartColumn, "1");
            ResultEndRow = p.GetString(PResultEndRow, "2");
            ResultEndColumn = p.GetString(PResultEndColumn, "3");

            Worksheet = p.GetString(PWorksheet, Default_Worksheet);

          

     

            // A present STARTCELLREF means Reference mode. Without it the step is treated as
            // Position, even when the four row and column keys are missing too, which gives 1,1 to
            // 2,3.
            if (p.Has(PResultStartCell))
            {
                CellTypeMode = CellTypeMini.Reference;
                ResultStartCell = p.GetString(PResultStartCell, "A1");
                ResultEndCell = p.GetString(PResultEndCell, "C2");

            }
            else 
            {
                CellTypeMode = CellTypeMini.Position;
                ResultStartRow = p.GetString(PResultStartRow, "1");
                ResultStartColumn = p.GetString(PResultStartColumn, "1");
                ResultEndRow = p.GetString(PResultEndRow, "2");
                ResultEndColumn = p.GetString(PResultEndColumn, "3");


            }
            // The worksheet mode is worked out the same way, from the presence of WORKSHEET.
            if (p.Has(PWorksheet))
            {
                TypeWorksheet = WorksheetType.Specific;
                Worksheet = p.GetString(PWorksheet, Default_Worksheet);
            }
            else
            {
                TypeWorksheet = WorksheetType.Active;
            }
     

        }

        /// <summary>
        /// Writes Dataset, then only the keys of the current cell mode and worksheet mode, which is
        /// what lets Load work those modes out again.
        /// </summary>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PDataset, Dataset);
           
            // Any mode other than Reference falls into the default branch and is stored as
            // Position. That branch writes no STARTCELLREF, so a reload of such a set comes back
            // as Position.
            switch (CellTypeMode)
                    {
                        case CellTypeMini.Reference:
                            CellTypeMode = CellTypeMini.Reference;
                            p.Set(PResultStartCell, ResultStartCell);
                            p.Set(PResultEndCell, ResultEndCell);
                            break;


                        default:
                            CellTypeMode = CellTypeMini.Position;
                            p.Set(PResultStartRow, ResultStartRow);
                            p.Set(PResultStartColumn, ResultStartColumn);
                            p.Set(PResultEndRow, ResultEndRow);
                            p.Set(PResultEndColumn, ResultEndColumn);
                            break;
                    }

            // Active writes no WORKSHEET key, so Load sees none and restores Active.
            switch (TypeWorksheet)
            {
                case WorksheetType.Specific:
                    TypeWorksheet = WorksheetType.Specific;
                    p.Set(PWorksheet, Worksheet);
                    break;

                default:
                    TypeWorksheet = WorksheetType.Active;
                    break;
            }
        }
    }
}
