/*
 * Holds the settings of a get-cell step and moves them to and from a saved parameter set.
 * CellTypeMode decides which group of keys Save writes: either a result variable with one cell,
 * given by reference or by row and column, or a dataset with a start cell and an end cell that can
 * be left to LastCellAuto. Load first reads every cell and range key with its default, then the
 * mode switch reads the mode's own keys and flags, and key presence settles the worksheet type.
 * Several settings are written only when they differ from their defaults, so a missing key reads
 * back as that default. The R-prefixed accessors hand each stored string and its key to the base
 * GetString or GetInt.
 */
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
    public class GetCellNativeBinder : ExcelNativeSessionBinder
    {
        #region *** Mode of Get cell value ***

        /// <summary>
        /// Chooses among single cell by reference, single cell by row and column, range by
        /// references and range by rows and columns; Save writes only the keys of the chosen mode.
        /// </summary>
        private CellType _CellTypeMode;

        private string _ResultWorksheetVariable;

        private string _ResultCellReference;

        private string _ResultCellRow;

        private string _ResultCellColumn;

        //******* Dataset ******
        private string _Dataset;

        private string _ResultStartCell;

        private string _ResultEndCell;

        private string _ResultStartRow;

        private string _ResultStartColumn;

        private string _ResultEndRow;

        private string _ResultEndColumn;
        //***********************

        private CellValueType _CellValueType;

        #endregion

        #region *** Worksheet ***

        private WorksheetType _TypeWorksheet;

        private string _Worksheet;
        #endregion

        /// <summary>
        /// Saved only in the two single-cell modes and only when true, so a missing key loads as
        /// false.
        /// </summary>
        private bool _Fomatted;

        /// <summary>
        /// In the range modes, true makes Save write this flag in place of the end cell, or the end
        /// row and column keys.
        /// </summary>
        private bool _LastCellAuto;

        /// <summary>
        /// Written in both range modes whether true or false; Load reads it back only in those
        /// modes.
        /// </summary>
        private bool _FirstRowColumn;

        #region *** ACTION MODE ***

        /// <summary>
        /// Key for CellTypeMode; Save omits it when the mode equals Default_CellType, and Load then
        /// falls back to Reference.
        /// </summary>
        private const string PCellTypeMode = "ACTION";

        /// <summary> Default Cell Type </summary>
        public const CellType Default_CellType = CellType.Reference;
        #endregion

        #region *** DISPLAY OPTIONS ***
        //*** Result Variable
        /// <summary> Result variable </summary>
        private const string PResultWorksheetVariable = "RESULTVARIABLE";

        /// <summary>
        /// Written only by the two range modes; the single-cell modes write the result variable
        /// instead.
        /// </summary>
        private const string PDataset = "RESULTDATASET";

        private const string PResultCellReference = "CELLREF";

        private const string PResultCellRow = "CELLROW";

        private const string PResultCellColumn = "CELLCOLUMN";
        
        private const string PResultStartCell = "STARTCELLREF";

        private const string PResultEndCell = "ENDCELLREF";

        private const string PResultStartRow = "STARTCELLROW";

        private const string PResultStartColumn = "STARTCELLCOLUMN";

        private const string PResultEndRow = "ENDCELLROW";

        private const string PResultEndColumn = "ENDCELLCOLUMN";

        /// <summary>
        /// Default end row; with Default_ENDCIndex as end column it gives the same corner as the
        /// default end cell C2, since C is the third column.
        /// </summary>
        public const string Default_ENDIndex = "2";

        public const string Default_ENDCIndex = "3";

        //*** Sheet
        public const string Default_Worksheet = "Sheet1";

        /// <summary>
        /// Default row and column index; prefixed with "A" it gives the default cell A1 used for
        /// the single cell and the range start.
        /// </summary>
        public const string Default_Index = "1";

        private const string PByWorksheetType = "TYPE";

        public const WorksheetType Default_WorksheetType = WorksheetType.Active;

        private const string PWorksheet = "WORKSHEET";

        private const string PFormatted = "FORMATTEDVALUE";

        private const string PLastCellAuto = "LASTCell";

        private const string PFirstRowColumn = "FIRSTROWCOLUMN";

        private const string PCellValueType = "VALUETYPE";

        public const CellValueType Default_CellValueType = CellValueType.Text;
        #endregion

        #region *** Properties ***

        /// <summary>
        /// Each setter stores the value and calls RaisePropertyChanged with the property's name;
        /// every property in this region follows the same pattern.
        /// </summary>
        public CellType CellTypeMode
        {
            get { return _CellTypeMode; }
            set
            {
                _CellTypeMode = value;
                RaisePropertyChanged("CellTypeMode");
            }
        }

        public string ResultWorksheetVariable
        {
            get { return _ResultWorksheetVariable; }
            set
            {
                _ResultWorksheetVariable = value;
                RaisePropertyChanged("ResultWorksheetVariable");
            }
        }

        public string ResultCellReference
        {
            get { return _ResultCellReference; }
            set
            {
                _ResultCellReference = value;
                RaisePropertyChanged("ResultCellReference");
            }
        }

        public string ResultCellRow
        {
            get { return _ResultCellRow; }
            set
            {
                _ResultCellRow = value;
                RaisePropertyChanged("ResultCellRow");
            }
        }

        public string ResultCellColumn
        {
            get { return _ResultCellColumn; }
            set
            {
                _ResultCellColumn = value;
                RaisePropertyChanged("ResultCellColumn");
            }
        }

        // Dataset
        #region

        /// <summary> Dataset (Table datas) </summary>
        public string Dataset
        {
            get { return _Dataset; }
            set
            {
                _Dataset = value;
                RaisePropertyChanged("Dataset");
            }
        }

        /// <summary> Dataset cells </summary>
        public string ResultStartCell
        {
            get { return _ResultStartCell; }
            set
            {
                _ResultStartCell = value;
                RaisePropertyChanged("ResultStartCell");
            }
        }

        /// <summary> End cell </summary>
        public string ResultEndCell
        {
            get { return _ResultEndCell; }
            set
            {
                _ResultEndCell = value;
                RaisePropertyChanged("ResultEndCell");
            }
        }

        /// <summary> Dataset rows </summary>
        public string ResultStartRow
        {
            get { return _ResultStartRow; }
            set
            {
                _ResultStartRow = value;
                RaisePropertyChanged("ResultStartRow");
            }
        }

        /// <summary> Dataset columns </summary>
        public string ResultStartColumn
        {
            get { return _ResultStartColumn; }
            set
            {
                _ResultStartColumn = value;
                RaisePropertyChanged("ResultStartColumn");
            }
        }

        /// <summary> End Rows </summary>
        public string ResultEndRow
        {
            get { return _ResultEndRow; }
            set
            {
                _ResultEndRow = value;
                RaisePropertyChanged("ResultEndRow");
            }
        }

        /// <summary> End Columns rows </summary>
        public string ResultEndColumn
        {
            get { return _ResultEndColumn; }
            set
            {
                _ResultEndColumn = value;
                RaisePropertyChanged("ResultEndColumn");
            }
        }
        #endregion

        public CellValueType CellValueType
        {
            get { return _CellValueType; }
            set
            {
                _CellValueType = value;
                RaisePropertyChanged("CellValueType");
            }
        }

        public WorksheetType TypeWorksheet
        {
            get { return _TypeWorksheet; }
            set
            {
                _TypeWorksheet = value;
                RaisePropertyChanged("TypeWorksheet");
            }
        }

        public string Worksheet
        {
            get { return _Worksheet; }
            set
            {
                _Worksheet = value;
                RaisePropertyChanged("Worksheet");
            }
        }

        /// <summary>
        /// The name Fomatted is the string passed to RaisePropertyChanged, so anything listening
        /// must use that exact spelling.
        /// </summary>
        public bool Fomatted
        {
            get { return _Fomatted; }
            set
            {
                _Fomatted = value;
                RaisePropertyChanged("Fomatted");
            }
        }

        public bool LastCellAuto
        {
            get { return _LastCellAuto; }
            set
            {
                _LastCellAuto = value;
                RaisePropertyChanged("LastCellAuto");
            }
        }

        public bool FirstRowColumn
        {
            get { return _FirstRowColumn; }
            set
            {
                _FirstRowColumn = value;
                RaisePropertyChanged("FirstRowColumn");
            }
        }
        #endregion

        #region *** For Build ***
        //***Results
        public string RResultWorksheetVariable
        {
            // These build-time accessors have no setters; each passes its key together with the
            // property's current text to the base GetString or GetInt.
            get { return GetString(PResultWorksheetVariable, ResultWorksheetVariable); }
        }

        public string RResultCellReference
        {
            get { return GetString(PResultCellReference, ResultCellReference); }
        }

        public int RResultCellRow
        {
            // Row and column are held as strings and become int only when read through the base
            // GetInt.
            get { return GetInt(PResultCellRow, ResultCellRow); }
        }

        public int RResultCellColumn
        {
            get { return GetInt(PResultCellColumn, ResultCellColumn); }
        }
        

        //***Sheet
        public string RWorksheet
        {
            get { return GetString(PWorksheet, Worksheet); }
        }

        //***Dataset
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
        #endregion

        #region *** Save-Load ***
        /// <summary>
        /// Rebuilds the properties from saved parameters. Reading all cell and range keys first
        /// gives the fields of every mode a value, not just those of the saved mode. The later
        /// steps then settle the mode-specific flags, the worksheet type and the value options.
        /// </summary>
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            // A missing ACTION key means Reference, matching Save, which omits the key for that
            // mode.
            CellTypeMode = p.GetEnum<CellType>(PCellTypeMode, CellType.Reference, false);

            ResultWorksheetVariable = p.GetString(PResultWorksheetVariable, null);
            Dataset = p.GetString(PDataset, null);

            // Defaults: single cell A1 or row 1, column 1; range A1 to C2, or rows 1 to 2 and
            // columns 1 to 3.
            ResultCellReference = p.GetString(PResultCellReference, "A" + Default_Index);
            ResultCellRow = p.GetString(PResultCellRow, Default_Index);
            ResultCellColumn = p.GetString(PResultCellColumn, Default_Index);

            ResultStartCell = p.GetString(PResultStartCell, "A" + Default_Index);
            ResultEndCell = p.GetString(PResultEndCell, "C" + Default_ENDIndex);
            ResultStartRow = p.GetString(PResultStartRow, Default_Index);
            ResultStartColumn = p.GetString(PResultStartColumn, Default_Index);
            ResultEndRow = p.GetString(PResultEndRow, Default_ENDIndex);
            ResultEndColumn = p.GetString(PResultEndColumn, Default_ENDCIndex);

            Worksheet = p.GetString(PWorksheet, Default_Worksheet);


            switch (CellTypeMode)
            {
                case CellType.Reference:
                    // **Variable
                    ResultCellReference = p.GetString(PResultCellReference, "A" + Default_Index);
                    break;

                case CellType.Position:
                    ResultCellRow = p.GetString(PResultCellRow, Default_Index);        
                    ResultCellColumn = p.GetString(PResultCellColumn, Default_Index);
                    break;

                case CellType.RangeReference:
                    ResultStartCell = p.GetString(PResultStartCell, "A" + Default_Index);                  
                    if (!LastCellAuto)
                    {
                        ResultEndCell = p.GetString(PResultEndCell, "C" + Default_ENDIndex);
                    }
                    // The range flags are loaded only in the range modes; for the single-cell
                    // modes LastCellAuto and FirstRowColumn keep the values they had before Load.
                    LastCellAuto = p.GetBoolean(PLastCellAuto);
                    FirstRowColumn = p.GetBoolean(PFirstRowColumn);
                    break;

                case CellType.RangePosition:
                    ResultStartRow = p.GetString(PResultStartRow, Default_Index);
                    ResultStartColumn = p.GetString(PResultStartColumn, Default_Index);
                    if (!LastCellAuto)
                    {
                        ResultEndRow = p.GetString(PResultEndRow, Default_ENDIndex);
                        ResultEndColumn = p.GetString(PResultEndColumn, Default_ENDCIndex);
                    }                    
                    LastCellAuto = p.GetBoolean(PLastCellAuto);
                    FirstRowColumn = p.GetBoolean(PFirstRowColumn);
                    break;

                // Any other mode reads no mode-specific keys or flags.
                default:
                    break;
            }


            // TypeWorksheet has no key of its own: a WORKSHEET key marks a specific sheet and its
            // absence the active one, mirroring Save, which writes the key only for a non-Active
            // type.
            if (p.Has(PWorksheet))
            {
                TypeWorksheet = WorksheetType.Specific;
                Worksheet = p.GetString(PWorksheet, Default_Worksheet);
            }
            else
            {
                TypeWorksheet = WorksheetType.Active;
            }


            // Value type and formatting are read in every mode, though Save writes them only in
            // the single-cell modes; missing keys give Text and false.
            CellValueType = p.GetEnum<CellValueType>(PCellValueType, CellValueType.Text, false);
            Fomatted = p.GetBoolean(PFormatted);
        }

        /// <summary>
        /// Writes only the keys the current mode needs, leaving out several that equal their
        /// defaults, so Load can rebuild the same state from which keys are present. It also
        /// rewrites TypeWorksheet to the value the next Load will derive.
        /// </summary>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            // Example: mode Position is written as ACTION=Position, while mode Reference writes no
            // ACTION key at all.
            if (CellTypeMode != Default_CellType)
            {
                p.Set(PCellTypeMode, CellTypeMode);
            }

            switch (CellTypeMode)
            {
                // Both single-cell modes write the result variable along with their cell keys; the
                // range modes write Dataset instead.
                case CellType.Reference:
                    p.Set(PResultWorksheetVariable, ResultWorksheetVariable);
                    p.Set(PResultCellReference, ResultCellReference);
                    // Formatted is written only when true and the value type only when it is not
                    // Text, so a plain text read leaves both keys out.
                    if (Fomatted)
                    {
                        p.Set(PFormatted, Fomatted);
                    }
                    if (CellValueType != Default_CellValueType)
                    {
                        p.Set(PCellValueType, CellValueType);
                    }
                    break;

                case CellType.Position:
                    p.Set(PResultWorksheetVariable, ResultWorksheetVariable);
                    p.Set(PResultCellRow, ResultCellRow);
                    p.Set(PResultCellColumn, ResultCellColumn);
                    if (Fomatted)
                    {
                        p.Set(PFormatted, Fomatted);
                    }
                    if (CellValueType != Default_CellValueType)
                    {
                        p.Set(PCellValueType, CellValueType);
                    }
                    break;

                // The range modes never write the result variable, formatting or value type; on
                // Load those fall back to null, false and Text.
                case CellType.RangeReference:
                    p.Set(PDataset, Dataset);                    
                    p.Set(PResultStartCell, ResultStartCell);
                    // Save writes either the end cell or the LASTCell flag, never both; Load then
                    // reads the flag as false when the end cell was saved.
                    if (!LastCellAuto)
                    {
                        p.Set(PResultEndCell, ResultEndCell);
                    }
                    else
                    {
                        p.Set(PLastCellAuto, LastCellAuto);
                    }
                    // Written even when false, unlike the single-cell options above.
                    p.Set(PFirstRowColumn,FirstRowColumn);
                    break;

                case CellType.RangePosition:
                    p.Set(PDataset, Dataset);
                    p.Set(PResultStartRow, ResultStartRow);
                    p.Set(PResultStartColumn, ResultStartColumn);
                    if (!LastCellAuto)
                    {
                        p.Set(PResultEndRow, ResultEndRow);
                        p.Set(PResultEndColumn, ResultEndColumn);
                    }
                    else
                    {
                        p.Set(PLastCellAuto, LastCellAuto);
                    }
                    p.Set(PFirstRowColumn, FirstRowColumn);
                    break;

                default:
                    break;
            }

            // Any TypeWorksheet other than Active is written with the sheet name and the property
            // is set to Specific, so memory matches what Load will derive.
            if (TypeWorksheet != Default_WorksheetType)
            {
                TypeWorksheet = WorksheetType.Specific;
                p.Set(PWorksheet, Worksheet);
            }
            else
            {
                TypeWorksheet = WorksheetType.Active;
            }
        }
        #endregion
    }
}
