/*
 * Stores the settings for placing a single value, a dataset or a delimited list into worksheet
 * cells, and moves them between editable properties and an AmlParam parameter set. Load gives
 * every field a default, rereads the keys of the chosen SETTERTYPE, and infers CellTypeMode only
 * from whether CELLREF is present, since no mode key is read or written. Save writes SETTERTYPE
 * only when it is not Value, then the target as either CELLREF or CELLROW and CELLCOLUMN, then the
 * keys of the setter type, leaving out values equal to the defaults Load would restore. The
 * single-cell and start-cell properties share the same three keys, so after Load they hold the
 * same text.
 */
using System.Windows;
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.Excel
{
    public class SetCellBinder : SessionBinder
    {
        /// <summary>
        /// Chooses what is stored: Value uses NEWVALUE, Dataset uses DATASET and
        /// INCLUDECOLUMNNAMES, and List uses the List text with its delimiter and traversal
        /// settings.
        /// </summary>
        private SetterType _SetterType;

        /// <summary>
        /// Whether the target is given as a cell reference or as row and column. It has no key of
        /// its own and Load infers it from the presence of CELLREF.
        /// </summary>
        private CellTypeMini _CellTypeMode;

        private string _ResultNewValue;

        private string _ResultCellReference;

        private string _ResultCellRow;

        private string _ResultCellColumn;

        private string _Dataset;

        private string _ResultStartCell;

        private string _ResultStartRow;

        private string _ResultStartColumn;

        /// <summary>
        /// Read from the List key only when the setter type is List, and always written in that
        /// mode.
        /// </summary>
        private string _ContentText;

        private ListTravers _ListTravers;

        private DelimiterType _DelimiterType;

        /// <summary>
        /// Saved only when DelimiterType is CustomDelimiter, and loaded with a null default.
        /// </summary>
        private string _CustomDelimiter;

        private WorksheetType _TypeWorksheet;

        private string _Worksheet;

        /// <summary>
        /// Stored under INCLUDECOLUMNNAMES and read only in Dataset mode, so other modes keep its
        /// previous value.
        /// </summary>
        private bool _ColumnName;

        /// <summary>
        /// Save omits this key for Value, and Load treats a missing key as Value.
        /// </summary>
        private const string PSetterType = "SETTERTYPE";

        public const SetterType Default_SetterType = SetterType.Value;

        private const string PResultNewValue = "NEWVALUE";

        private const string PResultCellReference = "CELLREF";

        private const string PResultCellRow = "CELLROW";

        private const string PResultCellColumn = "CELLCOLUMN";

        private const string PDataset = "DATASET";

        /// <summary>
        /// These start-cell keys are the same strings as the single-cell keys, so CELLREF, CELLROW
        /// and CELLCOLUMN hold the target for every setter type. Load assigns both the single-cell
        /// property and the start property from each key.
        /// </summary>
        private const string PResultStartCell = "CELLREF";

        private const string PResultStartRow = "CELLROW";

        private const string PResultStartColumn = "CELLCOLUMN";

        private const string PContentText = "List";

        private const string PListTravers = "TraversBy";

        /// <summary>
        /// Horizontal and Comma are the values Save leaves out, so a missing TraversBy or delimiter
        /// key must load back as these defaults.
        /// </summary>
        public const ListTravers Default_ListTravers = ListTravers.Horizontal;

        private const string PDelimiterType = "delimiter";

        public const DelimiterType Default_DelimiterType = DelimiterType.Comma;


        private const string PCustomDelimiter = "customdelimiter";

        private const string PCellTypeMode = "ACTION";

        public const CellTypeMini Default_CellType = CellTypeMini.Reference;

        public const string Default_Worksheet = "Sheet1";

        public const string Default_Index = "1";

        private const string PByWorksheetType = "TYPE";

        public const WorksheetType Default_WorksheetType = WorksheetType.Active;

        private const string PWorksheet = "WORKSHEET";

        private const string PColumnName = "INCLUDECOLUMNNAMES";


        /// <summary>
        /// Each setter stores the value and then raises a change notice with the property's own
        /// name, with no equality check, so the notice fires even when the value is the same.
        /// </summary>
        public SetterType SetterType {
            get {
                return this._SetterType;
            }
            set {
                this._SetterType = value;

                this.RaisePropertyChanged("SetterType");
            }
        }

        public CellTypeMini CellTypeMode {
            get {
                return this._CellTypeMode;
            }
            set {
                this._CellTypeMode = value;

                this.RaisePropertyChanged("CellTypeMode");
            }
        }

        public string ResultNewValue {
            get {
                return this._ResultNewValue;
            }
            set {
                this._ResultNewValue = value;

                this.RaisePropertyChanged("ResultNewValue");
            }
        }

        public string ResultCellReference {
            get {
                return this._ResultCellReference;
            }
            set {
                this._ResultCellReference = value;

                this.RaisePropertyChanged("ResultCellReference");
            }
        }

        public string ResultCellRow {
            get {
                return this._ResultCellRow;
            }
            set {
                this._ResultCellRow = value;

                this.RaisePropertyChanged("ResultCellRow");
            }
        }

        public string ResultCellColumn {
            get {
                return this._ResultCellColumn;
            }
            set {
                this._ResultCellColumn = value;

                this.RaisePropertyChanged("ResultCellColumn");
            }
        }

        public string Dataset {
            get {
                return this._Dataset;
            }
            set {
                this._Dataset = value;

                this.RaisePropertyChanged("Dataset");
            }
        }

        public string ResultStartCell {
            get {
                return this._ResultStartCell;
            }
            set {
                this._ResultStartCell = value;

                this.RaisePropertyChanged("ResultStartCell");
            }
        }

        public string ResultStartRow {
            get {
                return this._ResultStartRow;
            }
            set {
                this._ResultStartRow = value;

                this.RaisePropertyChanged("ResultStartRow");
            }
        }

        public string ResultStartColumn {
            get {
                return this._ResultStartColumn;
            }
            set {
                this._ResultStartColumn = value;

                this.RaisePropertyChanged("ResultStartColumn");
            }
        }

        public string ContentText {
            get {
                return this._ContentText;
            }
            set {
                this._ContentText = value;

                this.RaisePropertyChanged("ContentText");
            }
        }

        public ListTravers ListTravers {
            get {
                return this._ListTravers;
            }
            set {
                this._ListTravers = value;

                this.RaisePropertyChanged("ListTravers");
            }
        }


        public DelimiterType DelimiterType {
            get {
                return this._DelimiterType;
            }
            set {
                this._DelimiterType = value;

                this.RaisePropertyChanged("DelimiterType");
            }
        }


        public string CustomDelimiter {
            get {
                return this._CustomDelimiter;
            }
            set {
                this._CustomDelimiter = value;

                this.RaisePropertyChanged("CustomDelimiter");
            }
        }


        public WorksheetType TypeWorksheet {
            get {
                return this._TypeWorksheet;
            }
            set {
                this._TypeWorksheet = value;

                this.RaisePropertyChanged("TypeWorksheet");
            }
        }

        public string Worksheet {
            get {
                return this._Worksheet;
            }
            set {
                this._Worksheet = value;

                this.RaisePropertyChanged("Worksheet");
            }
        }

        public bool ColumnName {
            get {
                return this._ColumnName;
            }
            set {
                this._ColumnName = value;

                this.RaisePropertyChanged("ColumnName");
            }
        }

        /// <summary>
        /// Each R-prefixed property returns what GenericBinder.GetString or GetInt gives for the
        /// key and the stored text. RResultStartCell uses the same key, CELLREF, as
        /// RResultCellReference.
        /// </summary>
        public string RResultNewValue {
            get {
                return GenericBinder.GetString(PResultNewValue, this.ResultNewValue);
            }
        }

        public string RResultCellReference {
            get {
                return GenericBinder.GetString(PResultCellReference, this.ResultCellReference);
            }
        }

        public int RResultCellRow {
            get {
                return GenericBinder.GetInt(PResultCellRow, this.ResultCellRow);
            }
        }

        public int RResultCellColumn {
            get {
                return GenericBinder.GetInt(PResultCellColumn, this.ResultCellColumn);
            }
        }

        public string RDataset {
            get {
                return GenericBinder.GetString(PDataset, this.Dataset);
            }
        }

        public string RResultStartCell {
            get {
                return GenericBinder.GetString(PResultStartCell, this.ResultStartCell);
            }
        }

        public int RResultStartRow {
            get {
                return GenericBinder.GetInt(PResultStartRow, this.ResultStartRow);
            }
        }

        public int RResultStartColumn {
            get {
                return GenericBinder.GetInt(PResultStartColumn, this.ResultStartColumn);
            }
        }

        public string RContentText {
            get {
                return GenericBinder.GetString(PContentText, this.ContentText);
            }
        }

        public string RCustomDelimiter {
            get {
                return GenericBinder.GetString(PCustomDelimiter, this.CustomDelimiter);
            }
        }

        public override void Load(AmlParam p, IContext context) {
            // The base settings load before any of this binder's own keys.
            base.Load(p, context);
            // A missing SETTERTYPE yields Value, matching Save, which omits the key for Value.
            this.SetterType = p.GetEnum<SetterType>(PSetterType, SetterType.Value, false);
            // Every field gets a value here whatever the setter type. NEWVALUE, DATASET and
            // customdelimiter default to null, and addresses default to A1 or row 1, column 1.
            this.ResultNewValue = p.GetString(PResultNewValue, null);
            this.ResultCellReference = p.GetString(PResultCellReference, "A1");
            this.ResultCellRow = p.GetString(PResultCellRow, "1");
            this.ResultCellColumn = p.GetString(PResultCellColumn, "1");
            this.Worksheet = p.GetString(PWorksheet, Default_Worksheet);
            this.Dataset = p.GetString(PDataset, null);
            this.ResultStartCell = p.GetString(PResultStartCell, "A1");
            this.ResultStartRow = p.GetString(PResultStartRow, "1");
            this.ResultStartColumn = p.GetString(PResultStartColumn, "1");
            this.ListTravers = p.GetEnum<ListTravers>(PListTravers, ListTravers.Horizontal, false);
            this.CustomDelimiter = p.GetString(PCustomDelimiter, null);
            this.DelimiterType = p.GetEnum<DelimiterType>(PDelimiterType, DelimiterType.Comma, false);
            // The per-type blocks read the same keys again. Only the Dataset block sets ColumnName
            // and only the List block sets ContentText.
            if (this.SetterType == SetterType.Value) {
                this.ResultNewValue = p.GetString(PResultNewValue, null);
                this.ResultCellReference = p.GetString(PResultCellReference, "A1");
                this.ResultCellRow = p.GetString(PResultCellRow, "1");
                this.ResultCellColumn = p.GetString(PResultCellColumn, "1");
            }
            if (this.SetterType == SetterType.Dataset) {
                this.ResultStartCell = p.GetString(PResultStartCell, "A1");
                this.ResultStartRow = p.GetString(PResultStartRow, "1");
                this.ResultStartColumn = p.GetString(PResultStartColumn, "1");
                this.ColumnName = p.GetBoolean(PColumnName);
            }
            if (this.SetterType == SetterType.List) {
                this.ResultStartCell = p.GetString(PResultStartCell, "A1");
                this.ResultStartRow = p.GetString(PResultStartRow, "1");
                this.ResultStartColumn = p.GetString(PResultStartColumn, "1");
                this.ContentText = p.GetString(PContentText, null);
                this.ResultCellReference = p.GetString(PResultCellReference, "A1");
                this.DelimiterType = p.GetEnum<DelimiterType>(PDelimiterType, DelimiterType.Comma, false);
                this.CustomDelimiter = p.GetString(PCustomDelimiter, null);
                this.ListTravers = p.GetEnum<ListTravers>(PListTravers, ListTravers.Horizontal, false);
            }
            // With no mode key, the target kind is inferred: CELLREF present means Reference,
            // otherwise Position. For example, a Dataset step saved at row 4, column 2 stores
            // CELLROW=4 and CELLCOLUMN=2 with no CELLREF, so it reloads as Position with
            // ResultStartRow and ResultCellRow both "4".
            if (p.Has(PResultCellReference)) {
                this.CellTypeMode = CellTypeMini.Reference;
                this.ResultCellReference = p.GetString(PResultCellReference, "A1");
            } else {
                this.CellTypeMode = CellTypeMini.Position;
                this.ResultCellRow = p.GetString(PResultCellRow, "1");
                this.ResultCellColumn = p.GetString(PResultCellColumn, "1");
            }
            // The worksheet mode is rebuilt from whether a WORKSHEET entry exists, which Save
            // writes only for a non-Active mode.
            if (p.Has(PWorksheet)) {
                this.TypeWorksheet = WorksheetType.Specific;
                this.Worksheet = p.GetString(PWorksheet, Default_Worksheet);
            } else {
                this.TypeWorksheet = WorksheetType.Active;
            }
        }

        public override void Save(AmlParam p, IContext context) {
            // The base settings are saved before this binder's own keys.
            base.Save(p, context);
            // Value is the default, so its key is left out and a missing SETTERTYPE reloads as
            // Value.
            if ((this.SetterType != SetterType.Value)) {
                p.Set(PSetterType, this.SetterType);
            }
            // In Value mode, any CellTypeMode other than Reference is stored as Position, and the
            // property is rewritten to match what was stored.
            if (this.SetterType == SetterType.Value) {
                p.Set(PResultNewValue, this.ResultNewValue);
                if ((this.CellTypeMode != CellTypeMini.Reference)) {
                    this.CellTypeMode = CellTypeMini.Position;
                    p.Set(PResultCellRow, this.ResultCellRow);
                    p.Set(PResultCellColumn, this.ResultCellColumn);
                } else {
                    this.CellTypeMode = CellTypeMini.Reference;
                    p.Set(PResultCellReference, this.ResultCellReference);
                }
            }
            // In Dataset mode, any CellTypeMode other than Position is stored as Reference. The
            // start address goes to the same keys Value mode uses, which lets Load infer the mode
            // for every setter type.
            if (this.SetterType == SetterType.Dataset) {
                p.Set(PDataset, this.Dataset);
                if (this.CellTypeMode == CellTypeMini.Position) {
                    this.CellTypeMode = CellTypeMini.Position;
                    p.Set(PResultStartRow, this.ResultStartRow);
                    p.Set(PResultStartColumn, this.ResultStartColumn);
                } else {
                    this.CellTypeMode = CellTypeMini.Reference;
                    p.Set(PResultStartCell, this.ResultStartCell);
                }
                p.Set(PColumnName, this.ColumnName);
            }
            // List mode stores its start address with the same Position-or-Reference rule as
            // Dataset.
            if (this.SetterType == SetterType.List) {
                if (this.CellTypeMode == CellTypeMini.Position) {
                    this.CellTypeMode = CellTypeMini.Position;
                    p.Set(PResultStartRow, this.ResultStartRow);
                    p.Set(PResultStartColumn, this.ResultStartColumn);
                } else {
                    this.CellTypeMode = CellTypeMini.Reference;
                    p.Set(PResultStartCell, this.ResultStartCell);
                }
                // ContentText is always written, while delimiter, customdelimiter and TraversBy
                // are written only when they differ from Load's defaults. DelimiterType
                // CustomDelimiter stores both delimiter and customdelimiter, whereas Comma stores
                // neither and reloads as Comma.
                p.Set(PContentText, this.ContentText);
                if ((this.DelimiterType != DelimiterType.Comma)) {
                    p.Set(PDelimiterType, this.DelimiterType);
                }
                if (this.DelimiterType == DelimiterType.CustomDelimiter) {
                    p.Set(PCustomDelimiter, this.CustomDelimiter);
                }
                if ((this.ListTravers != ListTravers.Horizontal)) {
                    p.Set(PListTravers, this.ListTravers);
                }
            }
            // Any worksheet mode other than Active is normalised to Specific and stored as a
            // WORKSHEET entry. Active stores nothing, which Load reads back as Active.
            if ((this.TypeWorksheet != WorksheetType.Active)) {
                this.TypeWorksheet = WorksheetType.Specific;
                p.Set(PWorksheet, this.Worksheet);
            } else {
                this.TypeWorksheet = WorksheetType.Active;
            }
        }
    }
}
