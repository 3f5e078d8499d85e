/*
 * Stores two optional result texts, one for the worksheet name and one for its index, each paired
 * with a flag that records whether it is set, and persists them to an AmlParam.
 */
namespace BelveNex.Plugins.Excel.Binders.Excel {
    public class GetActiveWorksheetBinder : SessionBinder {
        
        private bool _SetWorksheetVariable;
        private bool _SetIndexVariable;
        private string _ResultIndex;
        private string _ResultWorksheet;

        private const string PResultWorksheet = "WORKSHEETNAMEVARIABLE";
        private const string PResultIndex = "WORKSHEETINDEXVARIABLE";

        public bool SetWorksheetVariable { 
            get { return _SetWorksheetVariable; }
            set { _SetWorksheetVariable = value; RaisePropertyChanged ( "SetWorksheetVariable" ); }
        }

        public bool SetIndexVariable { 
            get { return _SetIndexVariable; }
            set { _SetIndexVariable = value; RaisePropertyChanged ( "SetIndexVariable" ); }
        }

        public string ResultIndex { 
            get { return _ResultIndex; }
            set { _ResultIndex = value; RaisePropertyChanged ( "ResultIndex" ); }
        }

        public string ResultWorksheet { 
            get { return _ResultWorksheet; }
            set { _ResultWorksheet = value; RaisePropertyChanged ( "ResultWorksheet" ); }
        }

        public string RResultWorksheet => GetString ( PResultWorksheet, ResultWorksheet );

        public string RResultIndex => GetString ( PResultIndex, ResultIndex );

        public override void Load ( AmlParam p, IContext context ) {
            base.Load ( p, context );
            // The assignment inside each if sets the flag to whether the key is present and reads
            // the value only then; when the key is absent the flag becomes false and the existing
            // text is left as it was.
            if ( SetWorksheetVariable = p.Has ( PResultWorksheet ) ) ResultWorksheet = p.GetString ( PResultWorksheet );
            if ( SetIndexVariable = p.Has ( PResultIndex ) ) ResultIndex = p.GetString ( PResultIndex );
        }

        public override void Save ( AmlParam p, IContext context ) {
            base.Save ( p, context );
            // A value is written only while its flag is true, so a key absent at Load stays absent
            // after Save, whatever text the property holds.
            if ( SetIndexVariable ) p.Set ( PResultIndex, ResultIndex );
            if ( SetWorksheetVariable ) p.Set ( PResultWorksheet, ResultWorksheet );
        }
    }
}
