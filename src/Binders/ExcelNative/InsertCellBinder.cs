using System;
using System.Windows.Forms;
using System.Text;
using Aspose.Cells;
using BelveNex.Core.Extensions;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
    /// <summary>
    /// Binder for the insert cell action
    /// </summary>
    public class InsertCellBinder : ExcelNativeSessionBinder
    {
        /// <summary>
        /// Action Argument.
        /// </summary>
        private const string PCellTypeMode = "ACTION";
        /// <summary>
        /// Default value for :CellTypeMode.
        /// </summary>
        public const Actions.CellTypeMini Default_CellType = Actions.CellTypeMini.Reference;

        private Actions.CellTypeMini _CellTypeMode;
        /// <summary>
        /// Gets or sets the CellTypeMode represented by :CellTypeMode
        /// property.
        /// </summary>
        public Actions.CellTypeMini CellTypeMode
        {
            get { return _CellTypeMode; }
            set
            {
                _CellTypeMode = value;
                RaisePropertyChanged("CellTypeMode");
            }
        }

        /// <summary>
        /// Reference Argument.
        /// </summary>
        private const string PResultCellReference = "CELLREF";
        /// <summary>
        /// Default index value.
        /// </summary>
        public const string Default_Index = "1";

        /// <summary>
        /// Gets or sets the ResultCellReference represented by :ResultCellReference
        /// property.
        /// </summary>
        private string _ResultCellReference;
        public string ResultCellReference
        {
            get { return _ResultCellReference; }
            set
            {
                _ResultCellReference = value;
                RaisePropertyChanged("ResultCellReference");
            }
        }

        /// <summary>
        /// Row Argument.
        /// </summary>
        private const string PResultCellRow = "CELLROW";

        /// <summary>
        /// Gets or sets the ResultCellRow represented by :ResultCellRow
        /// property.
        /// </summary>
        private string _ResultCellRow;
        public string ResultCellRow
        {
            get { return _ResultCellRow; }
            set
            {
                _ResultCellRow = value;
                RaisePropertyChanged("ResultCellRow");
            }
        }

        /// <summary>
        /// Column Argument.
        /// </summary>
        private const string PResultCellColumn = "CELLCOLUMN";

        /// <summary>
        /// Gets or sets the ResultCellColumn represented by :ResultCellColumn
        /// property.
        /// </summary>
        private string _ResultCellColumn;
        public string ResultCellColumn
        {
            get { return _ResultCellColumn; }
            set
            {
                _ResultCellColumn = value;
                RaisePropertyChanged("ResultCellColumn");
            }
        }

        /// <summary>
        /// RInsertCellType.
        /// </summary>
        private const string PInsertCellType = "InsertType";
        public const Actions.InsertCellType Default_InsertCellType = Actions.InsertCellType.ShiftDown; 

        private Actions.InsertCellType _InsertCellType;
        /// <summary>
        /// Gets or sets the InsertCellType represented by :InsertCellType
        /// property.
        /// </summary>
        public Actions.InsertCellType InsertCellType
        {
            get { return _InsertCellType; }
            set
            {
                _InsertCellType = value;
                RaisePropertyChanged("InsertCellType");
            }
        }

        /// <summary>
        /// Worksheet type argument.
        /// </summary>
        private const string PByWorksheetType = "TYPE";
        public const Actions.WorksheetType Default_WorksheetType = Actions.WorksheetType.Active;

        private Actions.WorksheetType _TypeWorksheet;
        /// <summary>
        /// Gets or sets the WorksheetType represented by :WorksheetType
        /// property.
        /// </summary>
        public Actions.WorksheetType TypeWorksheet
        {
            get { return _TypeWorksheet; }
            set
            {
                _TypeWorksheet = value;
                RaisePropertyChanged("TypeWorksheet");
            }
        }

        /// <summary>
        /// :PWorksheet.
        /// </summary>
        private const string PWorksheet = "WORKSHEET";
        public const String Default_Worksheet = "Sheet1";

        private string _Worksheet;
        /// <summary>
        /// Gets or sets the WorksheetName represented by :WorksheetName
        /// property.
        /// </summary>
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
        /// Gets the bound ResultCellReference argument as specified by
        /// :PResultCellReference.
        /// </summary>
        public string RResultCellReference
        {
            get { return GetString(PResultCellReference, ResultCellReference); }
        }
        /// <summary>
        /// Gets the bound ResultCellRow argument as specified by
        /// :PResultCellRow.
        /// </summary>
        public Int32 RResultCellRow
        {
            get { return GetInt(PResultCellRow, ResultCellRow); }
        }

        /// <summary>
        /// Gets the bound ResultCellColumn argument as specified by
        /// :PResultCellColumn.
        /// </summary>
        public Int32 RResultCellColumn
        {
            get { return GetInt(PResultCellColumn, ResultCellColumn); }
        }

        /// <summary>
        /// Loads the binder state from aml parameter. This method assumes that
        /// the caller had sanitized the AML Parameter.
        /// </summary>
        /// <param name="p">aml parameter to be loaded from and binder to be
        /// set state of.</param>
        /// <param name="context">
        /// The encompassing context for the binder action.
        /// </param>
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            // Defaults of row 1, column 1 and "A1" fill both forms so switching modes in the
            // editor starts from a valid cell.
            ResultCellRow = p.GetString(PResultCellRow, "1");
            ResultCellColumn = p.GetString(PResultCellColumn, "1");
            ResultCellReference = p.GetString(PResultCellReference, "A1");
            // Position mode is chosen only when both CELLROW and CELLCOLUMN are present; otherwise
            // CELLREF is used.
            if (p.Has(PResultCellRow) && p.Has(PResultCellColumn))
            {
                CellTypeMode = Actions.CellTypeMini.Position;
                ResultCellRow = p.GetString(PResultCellRow, "1");
                ResultCellColumn = p.GetString(PResultCellColumn, "1");
            }
            else
            {
                CellTypeMode = Actions.CellTypeMini.Reference;
                ResultCellReference = p.GetString(PResultCellReference, "A1");
            }
            // A missing InsertType loads as ShiftDown, matching Save, which omits the key for the
            // default.
            InsertCellType = p.GetEnum<Actions.InsertCellType>(PInsertCellType, Default_InsertCellType, false);
            Worksheet = p.GetString(PWorksheet, Default_Worksheet);
            // Presence of WORKSHEET alone selects a specific sheet; when absent the active sheet
            // is used and Worksheet keeps "Sheet1".
            if (p.Has(PWorksheet))
            {
                TypeWorksheet = Actions.WorksheetType.Specific;
                Worksheet = p.GetString(PWorksheet, Default_Worksheet);
            }
            else
            {
                TypeWorksheet = Actions.WorksheetType.Active;
            }          
        }

        /// <summary>
        /// Saves the binder state from aml parameter.
        /// </summary>
        /// <param name="p">aml parameter to be saved to and binder to read the
        /// state from.</param>
        /// <param name="context">
        /// The encompassing context for the binder action.
        /// </param>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            // Any non-Reference mode is normalised to Position, and only that mode's keys are
            // written, so Load can infer the mode from which keys exist.
            if (CellTypeMode != Default_CellType)
            {
                CellTypeMode = Actions.CellTypeMini.Position;
                p.Set(PResultCellRow, ResultCellRow);
                p.Set(PResultCellColumn, ResultCellColumn);
            }
            else
            {
                CellTypeMode = Actions.CellTypeMini.Reference;
                p.Set(PResultCellReference, ResultCellReference);
            }
            if (InsertCellType != Default_InsertCellType)
            {
                p.Set(PInsertCellType, InsertCellType);
            }
            // Only a specific sheet writes WORKSHEET; the active sheet writes nothing, which Load
            // reads back as Active.
            if (TypeWorksheet != Default_WorksheetType)
            {
                TypeWorksheet = Actions.WorksheetType.Specific;
                p.Set(PWorksheet, Worksheet);
            }
            else
            {
                TypeWorksheet = Actions.WorksheetType.Active;
            }
        }
    }
}
