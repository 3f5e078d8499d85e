/*
 * Stores a cell-or-range mode plus one text value per result field, with change notification, and
 * persists them to an AmlParam. Load reads the ACTION mode, defaulting to Reference, then only the
 * keys that mode uses. Save writes ACTION only for non-Reference modes, followed by the same
 * mode-specific keys, so the mode survives a round trip. Every stored value and every R-prefixed
 * getter is a string here, rows and columns included, each handed with its key to the base
 * GetString.
 */
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.Excel
{
   public class GetActiveCellBinder : SessionBinder
   {
      /// <summary>
      /// Selects the field group in use: one address, a row and column, two corner addresses, or
      /// four corner coordinates.
      /// </summary>
      private CellType _CellTypeMode;
      private string _ResultCellReference;
      private string _ResultCellRow ;
      private string _ResultCellColumn ;
      private string _ResultCellLeft;
      private string _ResultCellRight;
      private string _ResultCellLeftRow ;
      private string _ResultCellLeftColumn ;
      private string _ResultCellRightRow ;
      private string _ResultCellRightColumn ;

      /// <summary>
      /// These keys end in VARIABLE and differ from the ones ActivateCellBinder uses, so the two
      /// binders' result fields never share a stored key.
      /// </summary>
      private const string PResultCellReference = "CELLREFVARIABLE";
      private const string PResultCellRow = "CELLROWVARIABLE";
      private const string PResultCellColumn = "CELLCOLUMNVARIABLE";
      private const string PResultCellLeft = "UPPERLEFTREFVARIABLE";
      private const string PResultCellRight = "LOWERRIGHTREFVARIABLE";
      private const string PResultCellLeftRow = "UPPERLEFTROWVARIABLE";
      private const string PResultCellLeftColumn = "UPPERLEFTCOLUMNVARIABLE";
      private const string PResultCellRightRow = "LOWERRIGHTROWVARIABLE";
      private const string PResultCellRightColumn = "LOWERRIGHTCOLUMNVARIABLE";

      /// <summary>
      /// The mode key ACTION has the same name ActivateCellBinder uses; an absent key means
      /// Reference.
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
      /// Rows and columns are returned as strings, not ints as in ActivateCellBinder.
      /// </summary>
      public string RResultCellRow => GetString ( PResultCellRow, ResultCellRow );

      public string RResultCellColumn => GetString ( PResultCellColumn, ResultCellColumn );

      public string RResultCellLeft => GetString ( PResultCellLeft, ResultCellLeft );

      public string RResultCellRight => GetString ( PResultCellRight, ResultCellRight );

      public string RResultCellLeftRow => GetString ( PResultCellLeftRow, ResultCellLeftRow );

      public string RResultCellLeftColumn => GetString ( PResultCellLeftColumn, ResultCellLeftColumn );

      public string RResultCellRightRow => GetString ( PResultCellRightRow, ResultCellRightRow );

      public string RResultCellRightColumn => GetString ( PResultCellRightColumn, ResultCellRightColumn );

      public override void Load ( AmlParam p, IContext context ) {
         base.Load ( p, context );
         // The mode is read first because it decides which keys the branches below load.
         CellTypeMode = p.GetEnum<CellType> ( PCellTypeMode, CellType.Reference, false );
            
         // Every branch defaults to null, so a missing key leaves that property null; properties
         // of the other modes are not touched and keep any earlier value, for example when an
         // existing binder is reloaded with a different mode.
         if (CellTypeMode==CellType.Reference) {
            ResultCellReference = p.GetString(PResultCellReference, null);
         }

         if (CellTypeMode == CellType.Position) {
            ResultCellRow = p.GetString ( PResultCellRow, null );
            ResultCellColumn = p.GetString ( PResultCellColumn, null );
         }

         // Example: a RangeReference step with only UPPERLEFTREFVARIABLE stored loads
         // ResultCellLeft from it and leaves ResultCellRight null.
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
         // Reference is the Load default, so it is left out; a Reference step saves no ACTION key
         // and still reloads as Reference.
         if ( CellTypeMode != CellType.Reference ) {
            p.Set ( PCellTypeMode, CellTypeMode );
         }

         // Only the current mode's fields are written, so values in other groups are left out of
         // the saved step even though they stay on the object.
         if (CellTypeMode==CellType.Reference) {
            p.Set(PResultCellReference,ResultCellReference);
         }

         if (CellTypeMode==CellType.Position) {
            p.Set(PResultCellRow,ResultCellRow);
            p.Set(PResultCellColumn,ResultCellColumn);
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
