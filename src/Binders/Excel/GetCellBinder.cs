/*
 * Holds the settings of a step that reads one cell or a range of cells, and moves them between
 * editable properties and an AmlParam parameter set. Load first lets the SessionBinder base read
 * its part and gives every property a default. It then picks a mode from the ACTION key and lets
 * the presence of CELLREF, or of CELLROW together with CELLCOLUMN, override that mode. Save writes
 * the mode only when it is not Reference, and then writes only the keys that mode uses, so Load's
 * defaults and presence checks rebuild the same state. The R-prefixed properties pass each stored
 * text and its key to GenericBinder to get a string or int.
 */
using System.Windows;
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.Excel
{
    public class GetCellBinder : SessionBinder
    {
        /// <summary>
        /// Chooses which address fields Load reads and Save writes. Reference uses CELLREF,
        /// Position uses CELLROW and CELLCOLUMN, RangeReference uses the start and end cell
        /// references, and RangePosition uses the start and end rows and columns.
        /// </summary>
        private CellType _CellTypeMode;

        /// <summary>
        /// Stored under RESULTVARIABLE. Load always reads it, but Save writes it only in the
        /// Reference and Position modes.
        /// </summary>
        private string _ResultWorksheetVariable;

        private string _ResultCellReference;

        private string _ResultCellRow;

        private string _ResultCellColumn;

        /// <summary>
        /// Stored under RESULTDATASET. Save writes it only in the two range modes, and Load
        /// defaults it to null.
        /// </summary>
        private string _Dataset;

        private string _ResultStartCell;

        private string _ResultEndCell;

        private string _ResultStartRow;

        private string _ResultStartColumn;

        private string _ResultEndRow;

        private string _ResultEndColumn;

        private WorksheetType _TypeWorksheet;

        private string _Worksheet;

        /// <summary>
        /// Read from FORMATTEDVALUE in every mode, but Save writes it only in the Reference and
        /// Position modes.
        /// </summary>
        private bool _Fomatted;

        /// <summary>
        /// In the range modes, a true value makes Save store the LASTCell flag in place of the end
        /// cell, or in place of the end row and column.
        /// </summary>
        private bool _LastCellAuto;

        /// <summary>
        /// Stored under FIRSTROWCOLUMN and used only in the range modes.
        /// </summary>
        private bool _FirstRowColumn;

        /// <summary>
        /// Save omits this key when the mode is Reference, and Load treats a missing key as
        /// Reference.
        /// </summary>
        private const string PCellTypeMode = "ACTION";

        public const CellType Default_CellType = CellType.Reference;

        private const string PResultWorksheetVariable = "RESULTVARIABLE";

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
        /// Together with Default_Index "1", these match the text defaults Load uses for the end row
        /// and end column. Start row 1, column 1 is A1 and end row 2, column 3 is C2, the same
        /// range that STARTCELLREF and ENDCELLREF default to.
        /// </summary>
        public const string Default_ENDIndex = "2";

        public const string Default_ENDCIndex = "3";



        public const string Default_Worksheet = "Sheet1";

        public const string Default_Index = "1";

        private const string PByWorksheetType = "TYPE";

        public const WorksheetType Default_WorksheetType = WorksheetType.Active;

        /// <summary>
        /// On Load, only the presence of this key decides the worksheet mode: present means
        /// Specific and absent means Active.
        /// </summary>
        private const string PWorksheet = "WORKSHEET";

        private const string PFormatted = "FORMATTEDVALUE";

        private const string PLastCellAuto = "LASTCell";

        private const string PFirstRowColumn = "FIRSTROWCOLUMN";



        /// <summary>
        /// Each setter stores the value and then raises a change notice with the property's own
        /// name, with no equality check, so the notice fires even when the value is the same.
        /// </summary>
        public CellType CellTypeMode {
            get {
                return this._CellTypeMode;
            }
            set {
                this._CellTypeMode = value;

                this.RaisePropertyChanged("CellTypeMode");
            }
        }

        public string ResultWorksheetVariable {
            get {
                return this._ResultWorksheetVariable;
            }
            set {
                this._ResultWorksheetVariable = value;

                this.RaisePropertyChanged("ResultWorksheetVariable");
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

        public string ResultEndCell {
            get {
                return this._ResultEndCell;
            }
            set {
                this._ResultEndCell = value;

                this.RaisePropertyChanged("ResultEndCell");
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

        public string ResultEndRow {
            get {
                return this._ResultEndRow;
            }
            set {
                this._ResultEndRow = value;

                this.RaisePropertyChanged("ResultEndRow");
            }
        }

        public string ResultEndColumn {
            get {
                return this._ResultEndColumn;
            }
            set {
                this._ResultEndColumn = value;

                this.RaisePropertyChanged("ResultEndColumn");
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

        public bool Fomatted {
            get {
                return this._Fomatted;
            }
            set {
                this._Fomatted = value;

                this.RaisePropertyChanged("Fomatted");
            }
        }

        public bool LastCellAuto {
            get {
                return this._LastCellAuto;
            }
            set {
                this._LastCellAuto = value;

                this.RaisePropertyChanged("LastCellAuto");
            }
        }

        public bool FirstRowColumn {
            get {
                return this._FirstRowColumn;
            }
            set {
                this._FirstRowColumn = value;

                this.RaisePropertyChanged("FirstRowColumn");
            }
        }

        /// <summary>
        /// Each R-prefixed property returns what GenericBinder.GetString or GetInt gives for the
        /// key and the stored text. Row and column settings are held as strings and become int only
        /// through these properties.
        /// </summary>
        public string RResultWorksheetVariable {
            get {
                return GenericBinder.GetString(PResultWorksheetVariable, this.ResultWorksheetVariable);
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

        public string RWorksheet {
            get {
                return GenericBinder.GetString(PWorksheet, this.Worksheet);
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

        public string RResultEndCell {
            get {
                return GenericBinder.GetString(PResultEndCell, this.ResultEndCell);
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

        public int RResultEndRow {
            get {
                return GenericBinder.GetInt(PResultEndRow, this.ResultEndRow);
            }
        }

        public int RResultEndColumn {
            get {
                return GenericBinder.GetInt(PResultEndColumn, this.ResultEndColumn);
            }
        }

        public override void Load(AmlParam p, IContext context) {
            // The base settings load before any of this binder's own keys.
            base.Load(p, context);
            // A missing ACTION key yields Reference, which matches Save omitting the key for that
            // mode.
            this.CellTypeMode = p.GetEnum<CellType>(PCellTypeMode, CellType.Reference, false);
            // Every field gets a value here whatever the mode, so fields of unused modes hold
            // their defaults rather than stale text. RESULTVARIABLE and RESULTDATASET are the
            // exceptions and default to null.
            this.ResultWorksheetVariable = p.GetString(PResultWorksheetVariable, null);
            this.Dataset = p.GetString(PDataset, null);
            this.ResultCellReference = p.GetString(PResultCellReference, "A1");
            this.ResultCellRow = p.GetString(PResultCellRow, "1");
            this.ResultCellColumn = p.GetString(PResultCellColumn, "1");
            this.ResultStartCell = p.GetString(PResultStartCell, "A1");
            this.ResultEndCell = p.GetString(PResultEndCell, "C2");
            this.ResultStartRow = p.GetString(PResultStartRow, "1");
            this.ResultStartColumn = p.GetString(PResultStartColumn, "1");
            this.ResultEndRow = p.GetString(PResultEndRow, "2");
            this.ResultEndColumn = p.GetString(PResultEndColumn, "3");
            this.Worksheet = p.GetString(PWorksheet, Default_Worksheet);
            // The per-mode blocks read the same keys with the same defaults as above. Only the
            // range blocks set LastCellAuto and FirstRowColumn, so in the single-cell modes both
            // keep the values they had before Load.
            if (this.CellTypeMode == CellType.Reference) {
                this.ResultCellReference = p.GetString(PResultCellReference, "A1");
            }
            if (this.CellTypeMode == CellType.Position) {
                this.ResultCellRow = p.GetString(PResultCellRow, "1");
                this.ResultCellColumn = p.GetString(PResultCellColumn, "1");
            }
            if (this.CellTypeMode == CellType.RangeReference) {
                this.ResultStartCell = p.GetString(PResultStartCell, "A1");
                if (!(this.LastCellAuto == true)) {
                    this.ResultEndCell = p.GetString(PResultEndCell, "C2");
                }
                this.LastCellAuto = p.GetBoolean(PLastCellAuto);
                this.FirstRowColumn = p.GetBoolean(PFirstRowColumn);
            }
            if (this.CellTypeMode == CellType.RangePosition) {
                this.ResultStartRow = p.GetString(PResultStartRow, "1");
                this.ResultStartColumn = p.GetString(PResultStartColumn, "1");
                if (!(this.LastCellAuto == true)) {
                    this.ResultEndRow = p.GetString(PResultEndRow, "2");
                    this.ResultEndColumn = p.GetString(PResultEndColumn, "3");
                }
                this.LastCellAuto = p.GetBoolean(PLastCellAuto);
                this.FirstRowColumn = p.GetBoolean(PFirstRowColumn);
            }
            // Key presence overrides ACTION: CELLREF forces Reference, and CELLROW with CELLCOLUMN
            // forces Position. Because the Position check runs second, Position wins when all
            // three keys exist. A saved Position step carries ACTION=Position, CELLROW and
            // CELLCOLUMN but no CELLREF, so it reloads as Position.
            if (p.Has(PResultCellReference)) {
                this.CellTypeMode = CellType.Reference;
                this.ResultCellReference = p.GetString(PResultCellReference, "A1");
            }
            if (p.Has(PResultCellRow) && p.Has(PResultCellColumn)) {
                this.CellTypeMode = CellType.Position;
                this.ResultCellRow = p.GetString(PResultCellRow, "1");
                this.ResultCellColumn = p.GetString(PResultCellColumn, "1");
            }
            // The worksheet mode is never stored itself; it is rebuilt from whether a WORKSHEET
            // entry exists, which Save writes only for a non-Active mode.
            if (p.Has(PWorksheet)) {
                this.TypeWorksheet = WorksheetType.Specific;
                this.Worksheet = p.GetString(PWorksheet, Default_Worksheet);
            } else {
                this.TypeWorksheet = WorksheetType.Active;
            }
            // Read in every mode, even though Save stores it only for the single-cell modes.
            this.Fomatted = p.GetBoolean(PFormatted);
        }

        public override void Save(AmlParam p, IContext context) {
            // The base settings are saved before the mode-specific keys.
            base.Save(p, context);
            // Reference is the default mode, so its key is left out and a missing ACTION reloads
            // as Reference.
            if ((this.CellTypeMode != CellType.Reference)) {
                p.Set(PCellTypeMode, this.CellTypeMode);
            }
            // The single-cell modes differ only in the address keys they write; both store the
            // result variable and the formatted flag.
            if (this.CellTypeMode == CellType.Reference) {
                p.Set(PResultWorksheetVariable, this.ResultWorksheetVariable);
                p.Set(PResultCellReference, this.ResultCellReference);
                p.Set(PFormatted, this.Fomatted);
            }
            if (this.CellTypeMode == CellType.Position) {
                p.Set(PResultWorksheetVariable, this.ResultWorksheetVariable);
                p.Set(PResultCellRow, this.ResultCellRow);
                p.Set(PResultCellColumn, this.ResultCellColumn);
                p.Set(PFormatted, this.Fomatted);
            }
            // LastCellAuto decides whether the end address or the LASTCell flag is stored, never
            // both. For example, start A1, end C2 and LastCellAuto false store STARTCELLREF=A1 and
            // ENDCELLREF=C2, with no LASTCell key.
            if (this.CellTypeMode == CellType.RangeReference) {
                p.Set(PDataset, this.Dataset);
                p.Set(PResultStartCell, this.ResultStartCell);
                if (!(this.LastCellAuto == true)) {
                    p.Set(PResultEndCell, this.ResultEndCell);
                } else {
                    p.Set(PLastCellAuto, this.LastCellAuto);
                }
                p.Set(PFirstRowColumn, this.FirstRowColumn);
            }
            // Same pattern as RangeReference, but numeric. Start 1,1 to end 2,3 with LastCellAuto
            // false stores STARTCELLROW=1, STARTCELLCOLUMN=1, ENDCELLROW=2 and ENDCELLCOLUMN=3.
            if (this.CellTypeMode == CellType.RangePosition) {
                p.Set(PDataset, this.Dataset);
                p.Set(PResultStartRow, this.ResultStartRow);
                p.Set(PResultStartColumn, this.ResultStartColumn);
                if (!(this.LastCellAuto == true)) {
                    p.Set(PResultEndRow, this.ResultEndRow);
                    p.Set(PResultEndColumn, this.ResultEndColumn);
                } else {
                    p.Set(PLastCellAuto, this.LastCellAuto);
                }
                p.Set(PFirstRowColumn, this.FirstRowColumn);
            }
            // Any worksheet mode other than Active is normalised to Specific and stored as a
            // WORKSHEET entry. Active stores nothing, which Load reads back as Active. Save
            // therefore also rewrites TypeWorksheet and raises its change notice.
            if ((this.TypeWorksheet != WorksheetType.Active)) {
                this.TypeWorksheet = WorksheetType.Specific;
                p.Set(PWorksheet, this.Worksheet);
            } else {
                this.TypeWorksheet = WorksheetType.Active;
            }
        }
    }
}
