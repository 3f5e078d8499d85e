/*
 * Maps a dataset-to-cells step between its stored parameters and editable properties. It works out
 * modes from key presence the same way as CellsToDatasetBinder, but with a single start cell and a
 * flag for column names. Load chooses Reference mode when CELLREF is present and a specific sheet
 * when WORKSHEET is present. Save writes only the keys of those modes, so a reload works them out
 * again. The runtime getters resolve the edited texts through the base class.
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
    public class DatasetToCellsBinder : SessionBinder
    {

        #region Properties

        /// <summary>
        /// Reference or Position. This class's Save treats every value other than Position as
        /// Reference, the opposite default branch from CellsToDatasetBinder's Save.
        /// </summary>
        private CellTypeMini _CellTypeMode;
        public CellTypeMini CellTypeMode
        {
            get { return _CellTypeMode; }
            set { _CellTypeMode = value; RaisePropertyChanged("CellTypeMode"); }
        }
        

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

       
        /// <summary>
        /// Row and column texts used in Position mode. RResultStartRow and RResultStartColumn
        /// convert them with GetInt.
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



        #endregion

        #region Constants

        public const CellTypeMini Default_CellType = BelveNex.Plugins.Excel.Actions.CellTypeMini.Reference;

        /// <summary>
        /// These keys differ from the cells-to-dataset keys, DATASET and CELLREF rather than
        /// RESULTDATASET and STARTCELLREF, so each binder reads only its own stored names.
        /// </summary>
        private const string PDataset = "DATASET";
        private const string PResultStartCell = "CELLREF";
        private const string PResultStartRow = "CELLROW";
        private const string PResultStartColumn = "CELLCOLUMN";
        private const string PCellTypeMode = "ACTION";

        public const string Default_Index = "1";
        #endregion
        #region ByWorksheetMode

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

        public const string Default_Worksheet = "Sheet1";
        #endregion
        #region IncludeColumnNames

        /// <summary>
        /// Read from INCLUDECOLUMNNAMES with GetBoolean and written back on every Save, whatever
        /// the modes.
        /// </summary>
        private bool _ColumnName;
        public bool ColumnName
        {
            get { return _ColumnName; }
            set { _ColumnName = value; RaisePropertyChanged("ColumnName"); }
        }
        private const string PColumnName = "INCLUDECOLUMNNAMES";
        #endregion
        #region Runtimes 


      
        /// <summary>
        /// Runtime values: each getter passes its key and the edited text to the base class's
        /// GetString or GetInt.
        /// </summary>
        public string RDataset
        {
            get { return GetString(PDataset, Dataset); }
        }

        public string RResultStartCell
        {
            get { return GetString(PResultStartCell, ResultStartCell); }
        }

       

        public string RWorksheet
        {
            get { return GetString(PWorksheet, Worksheet); }
        }
        public int RResultStartRow
        {
            get { return GetInt(PResultStartRow, ResultStartRow); }
        }

        public int RResultStartColumn
        {
            get { return GetInt(PResultStartColumn, ResultStartColumn); }
        }


        #endregion


        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            Dataset = p.GetString(PDataset);

            // The defaults A1 and row 1, column 1 name the same cell, so either mode starts from
            // the top-left cell.
            ResultStartCell = p.GetString(PResultStartCell, "A1");
            ResultStartRow = p.GetString(PResultStartRow, "1");
            ResultStartColumn = p.GetString(PResultStartColumn, "1");

            Worksheet = p.GetString(PWorksheet, Default_Worksheet);
            // A provisional value; the branch below overwrites it in every case.
            CellTypeMode = CellTypeMini.Position;



            // The presence of CELLREF alone decides the mode. Without it, row and column fall back
            // to 1 and 1 when their keys are missing too.
            if (p.Has(PResultStartCell))
            {
                CellTypeMode = CellTypeMini.Reference;
                ResultStartCell = p.GetString(PResultStartCell, "A1");

            }
            else
            {
                CellTypeMode = CellTypeMini.Position;
                ResultStartRow = p.GetString(PResultStartRow, "1");
                ResultStartColumn = p.GetString(PResultStartColumn, "1");


            }
            // The worksheet mode is not stored; it is worked out from whether WORKSHEET exists.
            if (p.Has(PWorksheet))
            {
                TypeWorksheet = WorksheetType.Specific;
                Worksheet = p.GetString(PWorksheet, Default_Worksheet);
            }
            else
            {
                TypeWorksheet = WorksheetType.Active;
            }

            ColumnName = p.GetBoolean(PColumnName);


        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PDataset, Dataset);
            // Position writes CELLROW and CELLCOLUMN but no CELLREF, so Load, finding no CELLREF,
            // returns to Position.
            if (CellTypeMode == CellTypeMini.Position) {

                CellTypeMode = BelveNex.Plugins.Excel.Actions.CellTypeMini.Position;
                p.Set(PResultStartRow, ResultStartRow);
                p.Set(PResultStartColumn, ResultStartColumn);
            }
            else
            {
                CellTypeMode = BelveNex.Plugins.Excel.Actions.CellTypeMini.Reference;
                p.Set(PResultStartCell, ResultStartCell);

            }


            // Only Specific writes WORKSHEET. Active leaves it out, and Load restores Active.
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
            // Written unconditionally, so a stored step records false explicitly as well as true.
            p.Set(PColumnName, ColumnName);
        }

    }
}
