/*
 * Holds the settings of a set-cell step in one of three forms, and moves them to and from a saved
 * parameter set. The forms are a single value for one cell, a dataset placed from a start cell, or
 * a text list with its delimiter and traversal order placed from a start cell. The single cell and
 * the start cell share the CELLREF, CELLROW and CELLCOLUMN keys, so SetterType alone decides which
 * properties those keys fill. CellTypeMode has no key of its own: Save writes either CELLREF or
 * the row and column pair, and Load derives the mode from whether CELLREF is present. Enum
 * settings equal to their defaults are left out on save and read back as those defaults.
 */
using BelveNex.Plugins.Excel.Actions;


namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
    public class SetCellNativeBinder : ExcelNativeSessionBinder
    {
        #region *** Mode of Set cell value ***

        /// <summary>
        /// Selects Value, Dataset or List; Save writes only that form's keys and omits SETTERTYPE
        /// for Value.
        /// </summary>
        private SetterType _SetterType;

        /// <summary>
        /// Not stored under its own key; Load sets it from whether CELLREF is present, and Save
        /// uses it to pick reference keys or row and column keys.
        /// </summary>
        private CellTypeMini _CellTypeMode;

        private string _ResultNewValue;

        private string _ResultCellReference;

        private string _ResultCellRow;

        private string _ResultCellColumn;

        /// <summary>
        /// Written only in Value mode but read on every Load, where a missing key gives false.
        /// </summary>
        private bool _ClearContents;

        //******* Dataset ******
        private string _Dataset;

        private string _ResultStartCell;

        private string _ResultStartRow;

        private string _ResultStartColumn;
        //***********************

        //*********** List ************
        private string _ContentText;

        private ListTravers _ListTravers;

        private DelimiterType _DelimiterType;

        /// <summary>
        /// Saved only when DelimiterType is CustomDelimiter; otherwise Load reads it back as null.
        /// </summary>
        private string _CustomDelimiter;
        //***********************
        #endregion

        #region *** Worksheet ***

        private WorksheetType _TypeWorksheet;

        private string _Worksheet;        
        #endregion

        /// <summary>
        /// Written only in Dataset mode and read back only in that mode; in other modes Load leaves
        /// its earlier value.
        /// </summary>
        private bool _ColumnName;

        #region *** ACTION MODE ***

        /// <summary>
        /// A missing key loads as Value, matching Save's omission of the default.
        /// </summary>
        private const string PSetterType = "SETTERTYPE";

        /// <summary> Default Cell Type </summary>
        public const SetterType Default_SetterType = SetterType.Value;
        #endregion

        #region *** DISPLAY OPTIONS ***
        //*** Value
        /// <summary> Value variable </summary>
        private const string PResultNewValue = "NEWVALUE";

        private const string PResultCellReference = "CELLREF";

        private const string PResultCellRow = "CELLROW";

        private const string PResultCellColumn = "CELLCOLUMN";

        private const string PClearContents = "CLEARCONTENTS";

        //*** Dataset
        private const string PDataset = "DATASET";

        /// <summary>
        /// These start keys reuse the single-cell key strings, so in Dataset and List modes the
        /// start position is saved under CELLREF, CELLROW and CELLCOLUMN.
        /// </summary>
        private const string PResultStartCell = "CELLREF";

        private const string PResultStartRow = "CELLROW";

        private const string PResultStartColumn = "CELLCOLUMN";

        //*** List
        private const string PContentText = "List";

        private const string PListTravers = "TraversBy";

        public const ListTravers Default_ListTravers = ListTravers.Horizontal;

        /// <summary>
        /// Delimiter and traversal enums are written only when not Comma and not Horizontal; Load's
        /// defaults restore those values when the keys are absent.
        /// </summary>
        private const string PDelimiterType = "delimiter";

        public const DelimiterType Default_DelimiterType = DelimiterType.Comma;

        private const string PCustomDelimiter = "customdelimiter";

        //*** Sheet
        private const string PCellTypeMode = "ACTION";

        /// <summary> Default Cell Type </summary>
        public const CellTypeMini Default_CellType = CellTypeMini.Reference;

        public const string Default_Worksheet = "Sheet1";

        public const string Default_Index = "1";
        
        private const string PByWorksheetType = "TYPE";

        public const WorksheetType Default_WorksheetType = WorksheetType.Active;

        private const string PWorksheet = "WORKSHEET";


        private const string PColumnName = "INCLUDECOLUMNNAMES";
        #endregion

        #region *** Properties ***

        /// <summary>
        /// Each setter stores the value and calls RaisePropertyChanged with the property's name;
        /// every property below follows the same pattern.
        /// </summary>
        public SetterType SetterType
        {
            get { return _SetterType; }
            set
            {
                _SetterType = value;
                RaisePropertyChanged("SetterType");
            }
        }

        public CellTypeMini CellTypeMode
        {
            get { return _CellTypeMode; }
            set
            {
                _CellTypeMode = value;
                RaisePropertyChanged("CellTypeMode");
            }
        }

        public string ResultNewValue
        {
            get { return _ResultNewValue; }
            set
            {
                _ResultNewValue = value;
                RaisePropertyChanged("ResultNewValue");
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

        public bool ClearContents
        {
            get { return _ClearContents; }
            set
            {
                _ClearContents = value;
                RaisePropertyChanged("ClearContents");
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
        #endregion

        // List
        #region

        /// <summary> List of Text (Including list Text, Delimiter (BelveNex Data type - mode split - mode travers) </summary>
        public string ContentText
        {
            get { return _ContentText; }
            set
            {
                _ContentText = value;
                RaisePropertyChanged("ContentText");
            }
        }

        /// <summary> List traversBy </summary>
        public ListTravers ListTravers
        {
            get { return _ListTravers; }
            set
            {
                _ListTravers = value;
                RaisePropertyChanged("ListTravers");
            }
        }

        /// <summary> Split list by delimiter </summary>
        public DelimiterType DelimiterType
        {
            get { return _DelimiterType; }
            set
            {
                _DelimiterType = value;
                RaisePropertyChanged("DelimiterType");
            }
        }

        /// <summary> Custom Delimeter/Separated Character </summary>
        public string CustomDelimiter
        {
            get { return _CustomDelimiter; }
            set
            {
                _CustomDelimiter = value;
                RaisePropertyChanged("CustomDelimiter");
            }
        }
        #endregion

        #region *** Worksheet ***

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

        public bool ColumnName
        {
            get { return _ColumnName; }
            set
            {
                _ColumnName = value;
                RaisePropertyChanged("ColumnName");
            }
        }
        #endregion
        #endregion

        #region *** For Build ***
        //***Value
        public string RResultNewValue
        {
            // These build-time accessors have no setters; each passes its key with the property's
            // current text to the base GetString or GetInt.
            get { return GetString(PResultNewValue, ResultNewValue); }
        }

        public string RResultCellReference
        {
            get { return GetString(PResultCellReference, ResultCellReference); }
        }

        public int RResultCellRow
        {
            get { return GetInt(PResultCellRow, ResultCellRow); }
        }

        public int RResultCellColumn
        {
            get { return GetInt(PResultCellColumn, ResultCellColumn); }
        }

        //***Dataset
        public string RDataset
        {
            get { return GetString(PDataset, Dataset); }
        }

        public string RResultStartCell
        {
            // Uses the CELLREF key, the same string as PResultStartCell, so it matches what Save
            // writes for the start cell in Dataset and List modes.
            get { return GetString(PResultCellReference, ResultStartCell); }
        }

        public int RResultStartRow
        {
            // Likewise CELLROW and CELLCOLUMN serve as the start row and start column keys.
            get { return GetInt(PResultCellRow, ResultStartRow); }
        }

        public int RResultStartColumn
        {
            get { return GetInt(PResultCellColumn, ResultStartColumn); }
        }

        //***List
        public string RContentText
        {
            get { return GetString(PContentText, ContentText); }
        }

        public string RCustomDelimiter
        {
            get { return GetString(PCustomDelimiter, CustomDelimiter); }
        }

        #endregion

        #region *** Save-Load ***
        /// <summary>
        /// Reads every key with its default first, so all three forms get values whatever form was
        /// saved. Because keys are shared, ResultStartCell and ResultCellReference both receive the
        /// same CELLREF text. The SetterType switch then rereads its own group, and the closing
        /// key-presence tests fix CellTypeMode and TypeWorksheet.
        /// </summary>
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            SetterType = p.GetEnum<SetterType>(PSetterType, SetterType.Value, false);

            ResultNewValue = p.GetString(PResultNewValue, null);
            ResultCellReference = p.GetString(PResultCellReference, "A" + Default_Index);
            ResultCellRow = p.GetString(PResultCellRow, Default_Index);
            ResultCellColumn = p.GetString(PResultCellColumn, Default_Index);
        
            Worksheet = p.GetString(PWorksheet, Default_Worksheet);

            Dataset = p.GetString(PDataset, null);
            ClearContents = p.GetBoolean(PClearContents);

            ResultStartCell = p.GetString(PResultStartCell, "A" + Default_Index);   // _Index = '1' // _Column 'A'
            ResultStartRow = p.GetString(PResultStartRow, Default_Index);
            ResultStartColumn = p.GetString(PResultStartColumn, Default_Index);

            ListTravers = p.GetEnum<ListTravers>(PListTravers, ListTravers.Horizontal, false);
            CustomDelimiter = p.GetString(PCustomDelimiter, null);
            DelimiterType = p.GetEnum<DelimiterType>(PDelimiterType, DelimiterType.Comma, false);

            switch (SetterType)
            {
                case SetterType.Value:
                    ResultNewValue = p.GetString(PResultNewValue, null);
                    ResultCellReference = p.GetString(PResultCellReference, "A" + Default_Index);
                    ResultCellRow = p.GetString(PResultCellRow, Default_Index);
                    ResultCellColumn = p.GetString(PResultCellColumn, Default_Index);
                    break;

                // Example: a Dataset step saved by position with row 3 and column 2 has CELLROW=3,
                // CELLCOLUMN=2 and no CELLREF; here ResultStartRow and ResultStartColumn become
                // "3" and "2", and the test below sets CellTypeMode to Position.
                case SetterType.Dataset:
                    ResultStartCell = p.GetString(PResultCellReference, "A" + Default_Index);
                    ResultStartRow = p.GetString(PResultCellRow,Default_Index);
                    ResultStartColumn = p.GetString(PResultCellColumn, Default_Index);
                    ColumnName =  p.GetBoolean(PColumnName);
                    break;

                case SetterType.List:
                    // Destination Cell
                    ResultStartCell = p.GetString(PResultCellReference, "A" + Default_Index);
                    ResultStartRow = p.GetString(PResultCellRow, Default_Index);
                    ResultStartColumn = p.GetString(PResultCellColumn, Default_Index);

                    // ContentText is read only in List mode; in other modes it keeps its value
                    // from before Load.
                    ContentText = p.GetString(PContentText, null);
                    //***Mode
                    ResultCellReference = p.GetString(PResultCellReference, "A" + Default_Index);
                    DelimiterType = p.GetEnum<DelimiterType>(PDelimiterType, DelimiterType.Comma, false);
                    CustomDelimiter = p.GetString(PCustomDelimiter, null);
                    ListTravers = p.GetEnum<ListTravers>(PListTravers, ListTravers.Horizontal, false);
                    break;

                default:
                    break;
            }            

            //***
            if (p.Has(PResultCellReference))
            {
                // A CELLREF key means the step was saved by reference, in whichever of the three
                // forms.
                CellTypeMode = CellTypeMini.Reference;
                ResultCellReference = p.GetString(PResultCellReference, "A" + Default_Index);
            }
            else
            {
                // Without CELLREF the position keys are read, and a missing pair gives row 1,
                // column 1.
                CellTypeMode = CellTypeMini.Position;

                ResultCellRow = p.GetString(PResultCellRow, Default_Index);
                ResultCellColumn = p.GetString(PResultCellColumn, Default_Index);
            }

            // A WORKSHEET key marks a specific sheet and its absence the active one, matching
            // Save, which writes the key only for a non-Active type.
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
        /// Writes SETTERTYPE unless it is Value, then the chosen form's keys. Reference or position
        /// keys are picked from CellTypeMode, and CellTypeMode is set to the form actually written.
        /// </summary>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            if (SetterType != Default_SetterType)
            {
                p.Set(PSetterType, SetterType);
            }

            switch (SetterType)
            {
                case SetterType.Value:                    
                    p.Set(PResultNewValue, ResultNewValue);

                    // In Value mode any CellTypeMode other than Reference is saved as Position,
                    // writing row and column instead of CELLREF.
                    if (CellTypeMode != CellTypeMini.Reference)
                    {
                        CellTypeMode = CellTypeMini.Position;

                        p.Set(PResultCellRow, ResultCellRow);
                        p.Set(PResultCellColumn, ResultCellColumn);
                    }
                    else
                    {
                        CellTypeMode = CellTypeMini.Reference;

                        p.Set(PResultCellReference, ResultCellReference);
                    }

                    // Written in Value mode even when false, unlike the default-skipping enums of
                    // List mode.
                    p.Set(PClearContents, ClearContents);
                    break;

                case SetterType.Dataset:
                    p.Set(PDataset, Dataset);

                    // In Dataset and List modes the test is reversed: only Position writes row and
                    // column, and any other value is saved as Reference with ResultStartCell under
                    // CELLREF.
                    if (CellTypeMode == CellTypeMini.Position)
                    {
                        CellTypeMode = CellTypeMini.Position;
                        p.Set(PResultCellRow, ResultStartRow);
                        p.Set(PResultCellColumn, ResultStartColumn);
                    }
                    else
                    {
                        CellTypeMode = CellTypeMini.Reference;
                        p.Set(PResultCellReference, ResultStartCell);
                    }
                    p.Set(PColumnName, ColumnName);
                    break;

                case SetterType.List:
                    //Destination
                    
                    if (CellTypeMode == CellTypeMini.Position)
                    {
                        CellTypeMode = CellTypeMini.Position;
                        p.Set(PResultCellRow, ResultStartRow);
                        p.Set(PResultCellColumn, ResultStartColumn);
                    }
                    else
                    {
                        CellTypeMode = CellTypeMini.Reference;
                        p.Set(PResultCellReference, ResultStartCell);
                    }

                    // List
                    p.Set(PContentText, ContentText);                    
                    // Example: with DelimiterType CustomDelimiter both the type and the custom
                    // text are written; with Comma neither key is written, and Load restores Comma
                    // with a null custom text.
                    if (DelimiterType != Default_DelimiterType)
                    {
                        p.Set(PDelimiterType, DelimiterType);
                    }

                    if (DelimiterType == DelimiterType.CustomDelimiter)
                    {
                        p.Set(PCustomDelimiter, CustomDelimiter);
                    }

                    if (ListTravers != Default_ListTravers)
                    {
                        p.Set(PListTravers, ListTravers);
                    }
                    break;

                default:
                    break;
            }

            // Non-Active worksheet types are written with the sheet name and the property is set
            // to Specific, so the next Load derives the same type.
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
