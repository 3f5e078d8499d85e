/*
 * Holds the settings for inserting rows or columns: the row/column type, a start index and a count
 * kept as text, and the active sheet or a named one. Load reads the base session settings, then
 * these options, and takes the sheet mode from whether a WORKSHEET entry exists. Save leaves out
 * Row, the default type, and writes the sheet name only outside Active mode, which keeps Load's
 * inference consistent. IndexLabel is a bindable property that Load and Save do not touch.
 */
using System;
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
    public class InsertRowColumnBinder : ExcelNativeSessionBinder
    {
        #region Fields

        private RowColumnType _RowColumnType;
        private string _IndexLabel;
        private string _StartIndex;
        private string _TotalCount;

        /*Worksheet Type*/
        private WorksheetType _TypeWorksheet;

        private string _Worksheet;

        #endregion Fields

        #region Insert Options

        private const string PRowColumnType = "ROWCOLUMNTYPE";
        public const RowColumnType Default_RowColumnType = RowColumnType.Row;

        public RowColumnType RowColumnType
        {
            get { return _RowColumnType; }
            set
            {
                _RowColumnType = value;
                RaisePropertyChanged(nameof(RowColumnType));
            }
        }

        /// <summary>
        /// Not backed by any parameter key, so its value is never saved or loaded.
        /// </summary>
        public string IndexLabel
        {
            get { return _IndexLabel; }
            set
            {
                _IndexLabel = value;
                RaisePropertyChanged(nameof(IndexLabel));
            }
        }

        private const string PStartIndex = "INDEX";

        public string StartIndex
        {
            get { return _StartIndex; }
            set
            {
                _StartIndex = value;
                RaisePropertyChanged(nameof(StartIndex));
            }
        }

        private const string PTotalCount = "TOTALCOUNT";

        public string TotalCount
        {
            get { return _TotalCount; }
            set
            {
                _TotalCount = value;
                RaisePropertyChanged(nameof(TotalCount));
            }
        }

        #endregion Insert Options

        #region Worksheet Type

        private const string PByWorksheetType = "TYPE";
        public const WorksheetType Default_WorksheetType = WorksheetType.Active;

        public WorksheetType TypeWorksheet
        {
            get { return _TypeWorksheet; }
            set
            {
                _TypeWorksheet = value;
                RaisePropertyChanged(nameof(TypeWorksheet));
            }
        }

        private const string PWorksheet = "WORKSHEET";
        public const string Default_Worksheet = "Sheet1";

        public string Worksheet
        {
            get { return _Worksheet; }
            set
            {
                _Worksheet = value;
                RaisePropertyChanged(nameof(Worksheet));
            }
        }

        #endregion Worksheet Type

        #region Runtime Result

        /// <summary>
        /// Start index and count are turned into integers only at run time through the base GetInt,
        /// along with their keys.
        /// </summary>
        public int RStartIndex { get { return GetInt(PStartIndex, StartIndex); } }
        public int RTotalCount { get { return GetInt(PTotalCount, TotalCount); } }

        #endregion Runtime Result

        #region Load/Save

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            // A missing ROWCOLUMNTYPE gives Row, the value Save leaves out.
            RowColumnType = p.GetEnum(PRowColumnType, Default_RowColumnType);
            // Index and count are read without fallbacks and are always written back by Save.
            StartIndex = p.GetString(PStartIndex);
            TotalCount = p.GetString(PTotalCount);

            // Worksheet first gets the stored name or Sheet1. The presence check below then sets
            // the sheet mode.
            Worksheet = p.GetString(PWorksheet, Default_Worksheet);
            //for retro-compatibility
            if (p.Has(PWorksheet))
            {
                // A stored WORKSHEET entry means Specific. Without it the mode is Active and
                // Worksheet stays Sheet1.
                TypeWorksheet = WorksheetType.Specific;
                Worksheet = p.GetString(PWorksheet, Default_Worksheet);
            }
            else
            {
                TypeWorksheet = WorksheetType.Active;
            }
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            // Row is skipped so that Load's fallback restores it.
            if (RowColumnType != Default_RowColumnType)
            {
                p.Set(PRowColumnType, RowColumnType);
            }
            p.Set(PStartIndex, StartIndex);
            p.Set(PTotalCount, TotalCount);

            // Any mode other than Active is saved as Specific with its sheet name. Active writes
            // no WORKSHEET key, which Load reads back as Active.
            if (TypeWorksheet != WorksheetType.Active)
            {
                TypeWorksheet = WorksheetType.Specific;
                p.Set(PWorksheet, Worksheet);
            }
            else
            {
                TypeWorksheet = WorksheetType.Active;
            }
        }

        #endregion Load/Save
    }
}
