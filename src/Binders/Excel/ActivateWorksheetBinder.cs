/*
 * Holds the settings of a step that picks a worksheet either by name or by index, and persists
 * them to an AmlParam. The BYINDEX key stores the choice, and both the name and the index live
 * under the same WORKSHEET key, so Save writes only one of them. Load reads that key into both
 * properties and then resets the one the mode does not use.
 */
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.Excel {
    public class ActivateWorksheetBinder : SessionBinder {
        
        private string _WorksheetIndex;
        private string _Worksheet;
        private bool _Index;
        private bool _ByWorksheet;
        private ListItemColumns _Columns;

        private const string PWorksheet = "WORKSHEET";
        /// <summary>
        /// Same key as PWorksheet: the index text and the name share one stored slot.
        /// </summary>
        private const string PWorksheetIndex = "WORKSHEET";
        
        private const string PByIndex = "BYINDEX";

        public const string Default_Worksheet = "Sheet1";
        public const string Default_Index = "1";
        public const ListItemColumns Default_WorksheetType = ListItemColumns.ActivateWorkSheetName;

        public string WorksheetIndex { 
            get { return _WorksheetIndex; }
            set { _WorksheetIndex = value; RaisePropertyChanged ( "WorksheetIndex" ); }
        }

        public string Worksheet { 
            get { return _Worksheet; }
            set { _Worksheet = value; RaisePropertyChanged ( "Worksheet" ); }
        }

        public bool Index { 
            get { return _Index; }
            set { _Index = value; RaisePropertyChanged ( "Index" ); }
        }

        public bool ByWorksheet { 
            get { return _ByWorksheet; }
            set { _ByWorksheet = value; RaisePropertyChanged ( "ByWorksheet" ); }
        }

        public ListItemColumns Columns { 
            get { return _Columns; }
            set { _Columns = value; RaisePropertyChanged ( "Columns" ); }
        }

        /// <summary>
        /// Throws MissingRequiredParameterException naming WORKSHEET when the name is null or
        /// empty, otherwise returns it unchanged.
        /// </summary>
        public string RWorksheet => string.IsNullOrEmpty ( Worksheet ) ? throw new MissingRequiredParameterException ( PWorksheet ) : Worksheet;

        public int RWorksheetIndex => GetInt ( PWorksheet, WorksheetIndex );

        public override void Load ( AmlParam p, IContext context ) {
            base.Load ( p, context );
            Columns = p.GetEnum<ListItemColumns> ( PByIndex, ListItemColumns.ActivateWorkSheetName, false );
            Worksheet = p.GetString ( PWorksheet, Default_Worksheet );
            WorksheetIndex = p.GetString ( PWorksheet,  "1" );
            // Example: with BYINDEX absent and WORKSHEET = "Budget", Worksheet is "Budget" and
            // WorksheetIndex becomes "1"; with BYINDEX set to another mode and WORKSHEET = "3",
            // Worksheet becomes "Sheet1" and WorksheetIndex stays "3".
            if ( Columns == ListItemColumns.ActivateWorkSheetName ) {
                WorksheetIndex = "1";
            } else {
                Worksheet = Default_Worksheet;
            }
        }

        public override void Save ( AmlParam p, IContext context ) {
            base.Save ( p, context );
            // BYINDEX is written only for modes other than the name mode, which is the value Load
            // falls back to when the key is absent.
            if ( Columns != ListItemColumns.ActivateWorkSheetName ) {
                p.Set ( PByIndex, Columns );
                p.Set ( PWorksheet, WorksheetIndex );
            } else {
                p.Set ( PWorksheet, Worksheet );
            }
        }
    }
}
