/*
 * Maps an activate-cell step between stored parameters and editable properties for four ways of
 * naming the target: a cell reference, a row and column, a range given by two references, or a
 * range given by two row and column pairs. Unlike the dataset binders, the mode is stored
 * explicitly under ACTION, read with Reference as the default and written only when it differs
 * from Reference. Load reads the fields of the selected mode and Save writes only those fields,
 * plus the sheet name when a specific worksheet is chosen. The R-prefixed getters resolve each
 * edited text through the base class, as integers for rows and columns.
 */
using System.Text;
using BelveNex.Core;
using BelveNex.Core.Binders;
using BelveNex.Core.Binders.Controls;
using BelveNex.Core.Exceptions;
using BelveNex.Latte;
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
    public class ActivateCellNativeBinder : ExcelNativeSessionBinder
    {
        #region Properties

        /// <summary>
        /// Selects which of the four address groups Load reads and Save writes. It is loaded from
        /// ACTION.
        /// </summary>
        private CellType _CellTypeMode;
        public CellType CellTypeMode
        {
            get { return _CellTypeMode; }
            set { _CellTypeMode = value; RaisePropertyChanged("CellTypeMode"); }
        }

        /// <summary>
        /// Single-cell fields. Every Load reads them with defaults A1 and row 1, column 1, whatever
        /// the mode.
        /// </summary>
        private string _ResultCellReference;
        public string ResultCellReference
        {
            get { return _ResultCellReference; }
            set { _ResultCellReference = value; RaisePropertyChanged("ResultCellReference"); }
        }

        private string _ResultCellRow;
        public string ResultCellRow
        {
            get { return _ResultCellRow; }
            set { _ResultCellRow = value; RaisePropertyChanged("ResultCellRow"); }
        }

        private string _ResultCellColumn;
        public string ResultCellColumn
        {
            get { return _ResultCellColumn; }
            set { _ResultCellColumn = value; RaisePropertyChanged("ResultCellColumn"); }
        }

        /// <summary>
        /// Range corners as references. They are read only in RangeReference mode, with no default
        /// given, so in other modes they keep the values this object already held.
        /// </summary>
        private string _ResultCellLeft;
        public string ResultCellLeft
        {
            get { return _ResultCellLeft; }
            set { _ResultCellLeft = value; RaisePropertyChanged("ResultCellLeft"); }
        }

        private string _ResultCellRight;
        public string ResultCellRight
        {
            get { return _ResultCellRight; }
            set { _ResultCellRight = value; RaisePropertyChanged("ResultCellRight"); }
        }

        /// <summary>
        /// Range corners as row and column texts. They are read only in RangePosition mode, with no
        /// default given.
        /// </summary>
        private string _ResultCellLeftRow;
        public string ResultCellLeftRow
        {
            get { return _ResultCellLeftRow; }
            set { _ResultCellLeftRow = value; RaisePropertyChanged("ResultCellLeftRow"); }
        }

        private string _ResultCellLeftColumn;
        public string ResultCellLeftColumn
        {
            get { return _ResultCellLeftColumn; }
            set { _ResultCellLeftColumn = value; RaisePropertyChanged("ResultCellLeftColumn"); }
        }
      

        private string _ResultCellRightRow;
        public string ResultCellRightRow
        {
            get { return _ResultCellRightRow; }
            set { _ResultCellRightRow = value; RaisePropertyChanged("ResultCellRightRow"); }
        }

        private string _ResultCellRightColumn;
        public string ResultCellRightColumn
        {
            get { return _ResultCellRightColumn; }
            set { _ResultCellRightColumn = value; RaisePropertyChanged("ResultCellRightColumn"); }
        }



        #endregion
        #region Constants
        /// <summary>
        /// Keys in the stored parameter set. The range keys use UPPERLEFT and LOWERRIGHT names for
        /// the ResultCellLeft and ResultCellRight properties.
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
        private const string PCellTypeMode = "ACTION";
        /// <summary>
        /// Also the mode Load falls back to when ACTION is absent, which is why Save can leave
        /// ACTION out for this value.
        /// </summary>
        public const CellType Default_CellType = BelveNex.Plugins.Excel.Actions.CellType.Reference;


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

        #region Runtimes 


        

        /// <summary>
        /// Runtime values: each getter passes its key and the edited text to the base class's
        /// GetString or GetInt.
        /// </summary>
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


        public string RResultCellLeft
        {
            get { return GetString(PResultCellLeft, ResultCellLeft); }
        }

        public string RResultCellRight
        {
            get { return GetString(PResultCellRight, ResultCellRight); }
        }

        public int RResultCellLeftRow
        {
            get { return GetInt(PResultCellLeftRow, ResultCellLeftRow); }
        }

        public int RResultCellLeftColumn
        {
            get { return GetInt(PResultCellLeftColumn, ResultCellLeftColumn); }
        }
        


        public int RResultCellRightRow
        {
            get { return GetInt(PResultCellRightRow, ResultCellRightRow); }
        }

        public int RResultCellRightColumn
        {
            get { return GetInt(PResultCellRightColumn, ResultCellRightColumn); }
        }

        #endregion


        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);



            // A missing ACTION means Reference. For example, a stored step holding only
            // CELLREF="B4" loads as Reference, with ResultCellReference B4.
            CellTypeMode = p.GetEnum<CellType>(PCellTypeMode,CellType.Reference);

            // The single-cell fields are read before the mode check, so switching to Reference or
            // Position in the editor shows loaded or default values.
            ResultCellReference = p.GetString(PResultCellReference, "A1");
            ResultCellRow = p.GetString(PResultCellRow, "1");
            ResultCellColumn = p.GetString(PResultCellColumn, "1");


            // Each mode re-reads only its own keys. Exactly one of these four checks can match,
            // because CellTypeMode holds a single value.
            if (CellTypeMode == CellType.Reference)
            {
                ResultCellReference = p.GetString(PResultCellReference, "A1");

            }
            if (CellTypeMode == CellType.Position)
            {
              
                ResultCellRow = p.GetString(PResultCellRow, "1");
                ResultCellColumn = p.GetString(PResultCellColumn, "1");


            }
            if (CellTypeMode == CellType.RangeReference)
            {
                ResultCellLeft = p.GetString(PResultCellLeft);
                ResultCellRight = p.GetString(PResultCellRight);

            }
            if (CellTypeMode == CellType.RangePosition)
            {
                ResultCellLeftRow = p.GetString(PResultCellLeftRow);
                ResultCellLeftColumn = p.GetString(PResultCellLeftColumn);
                ResultCellRightRow = p.GetString(PResultCellRightRow);
                ResultCellRightColumn = p.GetString(PResultCellRightColumn);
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


        }

        /// <summary>
        /// Writes ACTION, then the address group of the mode, then the worksheet, matching what
        /// Load reads.
        /// </summary>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            // Reference is left out because Load restores it when ACTION is missing. For example,
            // RangePosition writes ACTION plus the four corner keys.
            if (CellTypeMode != Default_CellType)
            {
                p.Set(PCellTypeMode, CellTypeMode);
            }

            // The switch has no default branch, so a mode outside these four cases stores no
            // address keys.
            switch (CellTypeMode)
                    {

                        case CellType.Reference:
                            p.Set(PResultCellReference, ResultCellReference);


                            break;



                        case CellType.Position:
                            p.Set(PResultCellRow, ResultCellRow);
                            p.Set(PResultCellColumn, ResultCellColumn);


                            break;


                        case CellType.RangeReference:
                            p.Set(PResultCellLeft, ResultCellLeft);
                            p.Set(PResultCellRight, ResultCellRight);

                            break;

                        case CellType.RangePosition:
                            p.Set(PResultCellLeftRow, ResultCellLeftRow);
                            p.Set(PResultCellLeftColumn, ResultCellLeftColumn);
                            p.Set(PResultCellRightRow, ResultCellRightRow);
                            p.Set(PResultCellRightColumn, ResultCellRightColumn);
                            break;
                    }

            // Only Specific writes WORKSHEET. Active writes nothing, and Load restores Active when
            // the key is absent.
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
