/*
 * Holds the settings of a step that targets a cell or range, edited through change-notifying
 * properties and persisted to an AmlParam. Load first reads the ACTION mode, defaulting to
 * Reference, then fills the fields that mode uses. Save writes the mode only when it differs from
 * Reference, followed by the same mode-specific keys, so a Load after a Save returns the same mode
 * and values. The R-prefixed properties hand each stored text, with its parameter key, to the base
 * binder's GetString or GetInt, the int ones being rows and columns.
 */
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.Excel {
    public class ActivateCellBinder : SessionBinder {
        /// <summary>
        /// Chooses which group of fields is live: Reference uses one address, Position a row and
        /// column, RangeReference two corner addresses, RangePosition four corner coordinates.
        /// </summary>
        private CellType _CellTypeMode;
        private string _ResultCellReference;
        /// <summary>
        /// Row and column numbers are kept as text, not ints; conversion to int happens only in the
        /// R-prefixed getters below.
        /// </summary>
        private string _ResultCellRow ;
        private string _ResultCellColumn ;
        /// <summary>
        /// Range corners are stored as text too, including their row and column numbers, so they
        /// hold exactly what Load read.
        /// </summary>
        private string _ResultCellLeft;
        private string _ResultCellRight;
        private string _ResultCellLeftRow ;
        private string _ResultCellLeftColumn ;
        private string _ResultCellRightRow ;
        private string _ResultCellRightColumn ;

        /// <summary>
        /// Load and Save use the same key for each field, which is what lets a saved step be read
        /// back.
        /// </summary>
        private const string PResultCellReference = "CELLREF";
        private const string PResultCellRow = "CELLROW";
        private const string PResultCellColumn = "CELLCOLUMN";
        private const string PResultCellLeft = "UPPERLEFTREF";
        private const string PResultCellRight = "LOWERRIGHTREF";
        private const string PResultCellLeftRow = "UPPERLEFTROW";
        private const string PResultCellLeftColumn = "UPPERLEFTCOLUMN";
        private const string PResultCellRightRow = "LOWERRIGHTROW";
        private const string PResultCellRightColumn = "LOWERRIGHTCOLUMN";

        /// <summary>
        /// An absent ACTION key means Reference.
        /// </summary>
        private const string PCellTypeMode = "ACTION";

        public const CellType Default_CellType = CellType.Reference;
        
        public CellType CellTypeMode { 
            get { return _CellTypeMode; }
            set { _CellTypeMode = value; RaisePropertyChanged ( "CellTypeMode" ); }
        }

        public string ResultCellReference { 
            get { return _ResultCellReference; }
            set { _ResultCellReference = value; RaisePropertyChanged ( "ResultCellReference" ); }
        }

        public string ResultCellRow { 
            get { return _ResultCellRow; }
            set { _ResultCellRow = value; RaisePropertyChanged ( "ResultCellRow" ); }
        }

        public string ResultCellColumn { 
            get { return _ResultCellColumn; }
            set { _ResultCellColumn = value; RaisePropertyChanged ( "ResultCellColumn" ); }
        }

        public string ResultCellLeft { 
            get { return _ResultCellLeft; }
            set { _ResultCellLeft = value; RaisePropertyChanged ( "ResultCellLeft" ); }
        }

        public string ResultCellRight { 
            get { return _ResultCellRight; }
            set { _ResultCellRight = value; RaisePropertyChanged ( "ResultCellRight" ); }
        }

        public string ResultCellLeftRow { 
            get { return _ResultCellLeftRow; }
            set { _ResultCellLeftRow = value; RaisePropertyChanged ( "ResultCellLeftRow" ); }
        }

        public string ResultCellLeftColumn { 
            get { return _ResultCellLeftColumn; }
            set { _ResultCellLeftColumn = value; RaisePropertyChanged ( "ResultCellLeftColumn" ); }
        }

        public string ResultCellRightRow { 
            get { return _ResultCellRightRow; }
            set { _ResultCellRightRow = value; RaisePropertyChanged ( "ResultCellRightRow" ); }
        }

        public string ResultCellRightColumn { 
            get { return _ResultCellRightColumn; }
            set { _ResultCellRightColumn = value; RaisePropertyChanged ( "ResultCellRightColumn" ); }
        }

        public string RResultCellReference => GetString ( PResultCellReference, ResultCellReference );

        /// <summary>
        /// Rows and columns come back as int, resolved from the stored text under its key, while
        /// the address getters stay strings.
        /// </summary>
        public int RResultCellRow => GetInt ( PResultCellRow, ResultCellRow );

        public int RResultCellColumn => GetInt ( PResultCellColumn, ResultCellColumn );

        public string RResultCellLeft => GetString ( PResultCellLeft, ResultCellLeft );

        public string RResultCellRight => GetString ( PResultCellRight, ResultCellRight );

        public int RResultCellLeftRow => GetInt ( PResultCellLeftRow, ResultCellLeftRow );

        public int RResultCellLeftColumn => GetInt ( PResultCellLeftColumn, ResultCellLeftColumn );

        public int RResultCellRightRow => GetInt ( PResultCellRightRow, ResultCellRightRow );

        public int RResultCellRightColumn => GetInt ( PResultCellRightColumn, ResultCellRightColumn );

        public override void Load ( AmlParam p, IContext context ) {
            base.Load ( p, context );
            // The mode must be read first because every later branch depends on it.
            CellTypeMode = p.GetEnum<CellType> ( PCellTypeMode, CellType.Reference, false );
            // Single-cell fields are read in every mode, with defaults A1, 1 and 1, so they are
            // assigned even when the step uses a range.
            ResultCellReference = p.GetString ( PResultCellReference, "A1" );
            ResultCellRow = p.GetString ( PResultCellRow, "1" );
            ResultCellColumn = p.GetString ( PResultCellColumn, "1" );
            
            if ( CellTypeMode == CellType.Reference ) {
                ResultCellReference = p.GetString ( PResultCellReference, "A1");
            }

            if ( CellTypeMode == CellType.Position ) {
                ResultCellRow = p.GetString ( PResultCellRow, "1");
                ResultCellColumn = p.GetString ( PResultCellColumn, "1");
            }

            // Range corners default to null, so a step saved without a corner loads with that
            // property null; in the non-range modes the corner properties are not assigned and
            // keep their earlier values.
            if ( CellTypeMode == CellType.RangeReference ) {
                ResultCellLeft=p.GetString(PResultCellLeft, null);
                ResultCellRight=p.GetString(PResultCellRight, null);
              
            }

            if ( CellTypeMode == CellType.RangePosition ) {
                ResultCellLeftRow = p.GetString(PResultCellLeftRow, null);
                ResultCellLeftColumn=p.GetString(PResultCellLeftColumn, null);
                ResultCellRightRow=p.GetString(PResultCellRightRow, null);
                ResultCellRightColumn=p.GetString(PResultCellRightColumn, null);
            }
        }

        public override void Save ( AmlParam p, IContext context ) {
            base.Save ( p, context );
            // Reference is the Load default, so leaving it out still round-trips: a Reference step
            // writes no ACTION key and reloads as Reference.
            if ( CellTypeMode != CellType.Reference ) {
                p.Set ( PCellTypeMode, CellTypeMode );
            }

            // Only the current mode's fields are written; values in other groups, such as the
            // single-cell defaults set by Load, are left out of the saved step.
            if ( CellTypeMode == CellType.Reference ) {
                p.Set ( PResultCellReference, ResultCellReference );
            }

            if ( CellTypeMode == CellType.Position ) {
                p.Set(PResultCellRow, ResultCellRow);
                p.Set(PResultCellColumn, ResultCellColumn);
            }

            if ( CellTypeMode == CellType.RangeReference ) {
                p.Set(PResultCellLeft, ResultCellLeft);
                p.Set(PResultCellRight, ResultCellRight);
              
            }

            if ( CellTypeMode == CellType.RangePosition ) {
                p.Set(PResultCellLeftRow, ResultCellLeftRow);
                p.Set(PResultCellLeftColumn, ResultCellLeftColumn);
                p.Set(PResultCellRightRow, ResultCellRightRow);
                p.Set(PResultCellRightColumn, ResultCellRightColumn);
            }
        }
    }
}
