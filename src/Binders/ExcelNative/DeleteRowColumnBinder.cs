/*
 * Holds the settings for deleting rows or columns: whether content is cleared or removed, rows or
 * columns, a start index and a count kept as text, and the active sheet or a named one. Load reads
 * the base session settings first, then these options, and takes the sheet mode from whether a
 * WORKSHEET entry exists. Save leaves out the content type and the row/column type at their
 * defaults, and writes the sheet name only outside Active mode, which keeps Load's inference
 * consistent.
 */
using System;
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
    public class DeleteRowColumnBinder : ExcelNativeSessionBinder
    {
        #region Fields

        private DeleteContentType _DeleteContentType;
        private RowColumnType _RowColumnType;
        private string _WorkbookSheet;
        private string _StartIndex;
        private string _TotalCount;

        /*Worksheet Type*/
        private WorksheetType _TypeWorksheet;

        private string _Worksheet;

        #endregion Fields

        #region Delete Options

        /// <summary>
        /// Row is both the load fallback and the value Save leaves out.
        /// </summary>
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

        private const string PDeleteContentType = "CONTENTTYPE";
        public const DeleteContentType Default_DeleteContentType = DeleteContentType.Clear;

        public DeleteContentType DeleteContentType
        {
            get { return _DeleteContentType; }
            set
            {
                _DeleteContentType = value;
                RaisePropertyChanged(nameof(DeleteContentType));
            }
        }

        private const string PWorkbookSheet = "WORKSHEET";

        public string WorkbookSheet
        {
            get { return _WorkbookSheet; }
            set
            {
                _WorkbookSheet = value;
                RaisePropertyChanged(nameof(WorkbookSheet));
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

        #endregion Delete Options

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
        /// Start index and count are stored as text and turned into integers only at run time
        /// through the base GetInt, along with their keys.
        /// </summary>
        public int RStartIndex { get { return GetInt(PStartIndex, StartIndex); } }
        public int RTotalCount { get { return GetInt(PTotalCount, TotalCount); } }

        #endregion Runtime Result

        #region Load/Save

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            // A missing CONTENTTYPE gives Clear and a missing ROWCOLUMNTYPE gives Row, matching
            // what Save leaves out.
            DeleteContentType = p.GetEnum(PDeleteContentType, Default_DeleteContentType);
            RowColumnType = p.GetEnum(PRowColumnType, Default_RowColumnType);
            StartIndex = p.GetString(PStartIndex);
            TotalCount = p.GetString(PTotalCount);

            // Worksheet first takes the stored name or Sheet1. Whether the WORKSHEET key exists
            // then decides Specific or Active.
            Worksheet = p.GetString(PWorksheet, Default_Worksheet);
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

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            // Default values are skipped so that Load's GetEnum fallbacks restore them.
            if (DeleteContentType != Default_DeleteContentType)
            {
                p.Set(PDeleteContentType, DeleteContentType);
            }
            if (RowColumnType != Default_RowColumnType)
            {
                p.Set(PRowColumnType, RowColumnType);
            }
            // Start index and count are always written, including empty text.
            p.Set(PStartIndex, StartIndex);
            p.Set(PTotalCount, TotalCount);

            // Any mode other than Active is stored as Specific with the sheet name. Active writes
            // no WORKSHEET key, so Load takes Active again.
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
