using System;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
    /// <summary>
    /// Binder for the add hyperlink action
    /// </summary>
    public class AddHyperlinkBinder : ExcelNativeSessionBinder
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
        /// Workbook and Sheet name Argument.
        /// </summary>
        private const string PWorkbookSheet = "WORKSHEET";

        /// <summary>
        /// Gets or sets the WorkbookSheet represented by :WorkbookSheet
        /// property.
        /// </summary>
        private string _WorkbookSheet;
        public string WorkbookSheet
        {
            get { return _WorkbookSheet; }
            set
            {
                _WorkbookSheet = value;
                RaisePropertyChanged("WorkbookSheet");
            }
        }

        /// <summary>
        /// URL Argument.
        /// </summary>
        private const string PURL = "URL";

        /// <summary>
        /// Gets or sets the URL represented by :URL
        /// property.
        /// </summary>
        private string _URL;
        public string URL
        {
            get { return _URL; }
            set
            {
                _URL = value;
                RaisePropertyChanged(PURL);
            }
        }

        /// <summary>
        /// TextDisplay Argument.
        /// </summary>
        private const string PTextDisplay = "TextDisplay";

        /// <summary>
        /// Gets or sets the TextDisplay represented by :TextDisplay
        /// property.
        /// </summary>
        private string _TextDisplay;
        public string TextDisplay
        {
            get { return _TextDisplay; }
            set
            {
                _TextDisplay = value;
                RaisePropertyChanged(PTextDisplay);
            }
        }

        /// <summary>
        /// TextTooltipDisplay Argument.
        /// </summary>
        private const string PTextTooltipDisplay = "TextTooltipDisplay";

        /// <summary>
        /// Gets or sets the TextTooltipDisplay represented by :TextTooltipDisplay
        /// property.
        /// </summary>
        private string _TextTooltipDisplay;
        public string TextTooltipDisplay
        {
            get { return _TextTooltipDisplay; }
            set
            {
                _TextTooltipDisplay = value;
                RaisePropertyChanged(PTextTooltipDisplay);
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
        /// Sheet Argument.
        /// </summary>
        private const string PWorksheet = "WORKSHEET";
        public const String Default_Worksheet = "Sheet1";

        /// <summary>
        /// Gets or sets the Worksheet represented by :Worksheet
        /// property.
        /// </summary>
        private string _Worksheet;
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
        /// Gets the bound URL argument as specified by
        /// :PURL.
        /// </summary>
        public string RURL
        {
            get { return GetString(PURL, URL); }
        }

        /// <summary>
        /// Gets the bound TextDisplay argument as specified by
        /// :PTextDisplay.
        /// </summary>
        public string RTextDisplay
        {
            get { return GetString(PTextDisplay, TextDisplay); }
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
            // Row, column and reference all get defaults first, so the fields for the mode not in
            // use still hold row 1, column 1 and "A1" for the editor.
            ResultCellRow = p.GetString(PResultCellRow, "1");
            ResultCellColumn = p.GetString(PResultCellColumn, "1");
            ResultCellReference = p.GetString(PResultCellReference, "A1");
            // Position mode needs both CELLROW and CELLCOLUMN; with either missing the step falls
            // back to Reference mode using CELLREF.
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
            URL = p.GetString(PURL);
            TextDisplay = p.GetString(PTextDisplay);
            TextTooltipDisplay = p.GetString(PTextTooltipDisplay);
            // WORKSHEET is the same key as PWorkbookSheet; its presence alone selects a specific
            // sheet, otherwise the active sheet is used and Worksheet keeps "Sheet1".
            Worksheet = p.GetString(PWorksheet, Default_Worksheet);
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
            // Any mode other than Reference is normalised to Position before saving, so only row
            // and column or only the reference is written, never both.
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
            p.Set(PURL, URL);
            p.Set(PTextDisplay, TextDisplay);
            // The tooltip is written only when non-empty, so a blank tooltip leaves the key
            // absent; URL and display text are always written.
            if(!string.IsNullOrEmpty(TextTooltipDisplay))           
            {
                p.Set(PTextTooltipDisplay, TextTooltipDisplay);
            }
            // Only a specific sheet writes WORKSHEET; for the active sheet nothing is written,
            // which is how Load detects the active-sheet case.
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
