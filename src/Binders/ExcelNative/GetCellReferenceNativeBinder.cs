using System;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
    /// <summary>
    /// Binder for the get cell reference action: reads a cell either by reference or by row and
    /// column, and names the variables that receive the result.
    /// </summary>
    public class GetCellReferenceNativeBinder : ExcelNativeSessionBinder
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
        /// ResultCellReference.
        /// </summary>
        private string _ResultCellReference;
        /// <summary>
        /// Gets or sets the ResultCellReference represented by :ResultCellReference
        /// property.
        /// </summary>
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
        private string _ResultCellRow;
        /// <summary>
        /// Gets or sets the ResultCellRow represented by :ResultCellRow
        /// property.
        /// </summary>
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
        private string _ResultCellColumn;
        /// <summary>
        /// Gets or sets the ResultCellColumn represented by :ResultCellColumn
        /// property.
        /// </summary>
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
        /// ResultCellReferenceVariable.
        /// </summary>
        private const string PResultCellReferenceVariable = "CELLREFVARIABLE";
        private string _ResultCellReferenceVariable;
        /// <summary>
        /// Gets or sets the ResultCellReferenceVariable represented by :ResultCellReferenceVariable
        /// property.
        /// </summary>
        public string ResultCellReferenceVariable
        {
            get { return _ResultCellReferenceVariable; }
            set
            {
                _ResultCellReferenceVariable = value;
                RaisePropertyChanged("ResultCellReferenceVariable");
            }
        }

        /// <summary>
        /// ResultCellRowVariable
        /// </summary>
        private const string PResultCellRowVariable = "CELLROWVARIABLE";
        private string _ResultCellRowVariable;
        /// <summary>
        /// Gets or sets the ResultCellRowVariable represented
        /// by :ResultCellRowVariable property.
        /// </summary>
         public string ResultCellRowVariable
        {
            get { return _ResultCellRowVariable; }
            set
            {
                _ResultCellRowVariable = value;
                RaisePropertyChanged("ResultCellRowVariable");
            }
        }

        /// <summary>
        /// ResultCellColumnVariable
        /// </summary>
        private const string PResultCellColumnVariable = "CELLCOLUMNVARIABLE";
        private string _ResultCellColumnVariable;
        /// <summary>
        /// Gets or sets the ResultCellColumnVariable represented
        /// by :ResultCellColumnVariable property.
        /// </summary>
         public string ResultCellColumnVariable
        {
            get { return _ResultCellColumnVariable; }
            set
            {
                _ResultCellColumnVariable = value;
                RaisePropertyChanged("ResultCellColumnVariable");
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
            // All six values are read first so the editor keeps every field; the branch below only
            // picks the mode.
            ResultCellRow = p.GetString(PResultCellRow);
            ResultCellColumn = p.GetString(PResultCellColumn);
            ResultCellReference = p.GetString(PResultCellReference);

            ResultCellRowVariable = p.GetString(PResultCellRowVariable);
            ResultCellColumnVariable = p.GetString(PResultCellColumnVariable);
            ResultCellReferenceVariable = p.GetString(PResultCellReferenceVariable);

             // Position mode needs both CELLROW and CELLCOLUMN. The result then goes to a
             // reference variable, while Reference mode yields row and column variables.
             if (p.Has(PResultCellRow) && p.Has(PResultCellColumn))
             {
                 CellTypeMode = Actions.CellTypeMini.Position;
                 ResultCellRow = p.GetString(PResultCellRow);
                 ResultCellColumn = p.GetString(PResultCellColumn);
                 ResultCellReferenceVariable = p.GetString(PResultCellReferenceVariable);   
             }
             else
             {
                 CellTypeMode = Actions.CellTypeMini.Reference;
                 ResultCellReference = p.GetString(PResultCellReference);
                 ResultCellRowVariable = p.GetString(PResultCellRowVariable);
                 ResultCellColumnVariable = p.GetString(PResultCellColumnVariable);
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
            // Each mode saves its input location plus the variables for the other form, so reading
            // by position stores a reference variable and vice versa.
            if(CellTypeMode != Default_CellType)
            {
                CellTypeMode = Actions.CellTypeMini.Position;
                p.Set(PResultCellRow, ResultCellRow);
                p.Set(PResultCellColumn, ResultCellColumn);
                p.Set(PResultCellReferenceVariable, ResultCellReferenceVariable);
            }
            else
            {
                CellTypeMode = Actions.CellTypeMini.Reference;
                p.Set(PResultCellReference, ResultCellReference);
                p.Set(PResultCellRowVariable, ResultCellRowVariable);
                p.Set(PResultCellColumnVariable, ResultCellColumnVariable);
            }            
        }
    }
}
