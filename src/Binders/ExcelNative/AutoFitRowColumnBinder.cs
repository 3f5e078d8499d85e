using System;
using System.Windows.Forms;
using System.Text;
using Aspose.Cells;
using BelveNex.Core.Extensions;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
    /// <summary>
    /// Binder for the auto fit row or column action
    /// </summary>
    public class AutoFitRowColumnBinder : ExcelNativeSessionBinder
    {
        /// <summary>
        /// Gets or sets the ByRowColumnType represented
        /// by including row column type.
        /// </summary>
        private const string PRowColumnType = "ROWCOLUMNTYPE";
        /// <summary>
        /// A definition with no ROWCOLUMNTYPE key loads as Row, since Save omits the key for the
        /// default.
        /// </summary>
        public const Actions.RowColumnType Default_RowColumnType = Actions.RowColumnType.Row;

        private Actions.RowColumnType _RowColumnType;
        /// <summary>
        /// Gets or sets the RowColumnType represented by :RowColumnType
        /// property.
        /// </summary>
        public Actions.RowColumnType RowColumnType
        {
            get { return _RowColumnType; }
            set
            {
                _RowColumnType = value;
                RaisePropertyChanged("RowColumnType");
            }
        }

        /// <summary>
        /// WorkbookSheet
        /// </summary>
        private string _WorkbookSheet;
        /// <summary>
        /// Gets or sets the WorkbookSheet represented by :WorkbookSheet
        /// property.
        /// </summary>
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
        /// StartIndex
        /// </summary>
        private const string PStartIndex = "INDEX";
        private string _StartIndex;
        /// <summary>
        /// Gets or sets the StartIndex represented
        /// by :StartIndex property.
        /// </summary>
         public string StartIndex
        {
            get { return _StartIndex; }
            set
            {
                _StartIndex = value;
                RaisePropertyChanged("StartIndex");
            }
        }

        /// <summary>
        /// TotalCount
        /// </summary>
        private const string PTotalCount = "TOTALCOUNT";
        private string _TotalCount;
        /// <summary>
        /// Gets or sets the TotalCount represented
        /// by :TotalCount property.
        /// </summary>
         public string TotalCount
        {
            get { return _TotalCount; }
            set
            {
                _TotalCount = value;
                RaisePropertyChanged("TotalCount");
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
        /// Gets the bound StartIndex argument as specified by
        /// :PStartIndex.
        /// </summary>
        public Int32 RStartIndex
        {
            // StartIndex and TotalCount are held as strings and converted to Int32 only when read
            // through these bound properties.
            get { return GetInt(PStartIndex, StartIndex); }
        }

        /// <summary>
        /// Gets the bound TotalCount argument as specified by
        /// :PTotalCount.
        /// </summary>
        public Int32 RTotalCount
        {
            get { return GetInt(PTotalCount, TotalCount); }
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
            RowColumnType = p.GetEnum<Actions.RowColumnType>(PRowColumnType, Default_RowColumnType, false);
            // INDEX and TOTALCOUNT are read with no fallback value, unlike the cell fields in the
            // other binders.
            StartIndex = p.GetString(PStartIndex);
            TotalCount = p.GetString(PTotalCount);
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
            if (RowColumnType != Default_RowColumnType)
            {
                p.Set(PRowColumnType, RowColumnType);
            }
            // Start index and count are always written, even when empty.
            p.Set(PStartIndex, StartIndex);
            p.Set(PTotalCount, TotalCount);
            // Any non-Active sheet type is normalised to Specific and writes WORKSHEET; for Active
            // nothing is written, so Load restores Active from the missing key.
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
