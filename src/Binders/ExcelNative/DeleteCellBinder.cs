/*
 * Holds the settings for a delete on a single cell: which cell, chosen by an A1-style reference or
 * by row and column, whether content is cleared or cells are removed, the shift direction, and
 * whether the active sheet or a named sheet is used. Load works out the cell mode and the sheet
 * mode from which keys are present, not from a stored mode value. Save writes only the keys for
 * the chosen mode, so the next Load infers the same mode again. Settings that match their defaults
 * are left out and are restored by the defaults in Load.
 */
using System;
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
    public class DeleteCellBinder : ExcelNativeSessionBinder
    {
        #region Fields

        /*Cell Type*/
        private CellTypeMini _CellTypeMode;

        private string _ResultCellReference;
        private string _ResultCellRow;
        private string _ResultCellColumn;
        private DeleteContentType _DeleteContentType;

        private DeleteCellType _DeleteCellType;

        /*Worksheet Type*/
        private WorksheetType _TypeWorksheet;

        private string _Worksheet;

        #endregion Fields

        #region Cell Type

        /// <summary>
        /// The ACTION key and the TYPE key below are not read or written by Load or Save; the modes
        /// come from which other keys are present.
        /// </summary>
        private const string PCellTypeMode = "ACTION";
        public const CellTypeMini Default_CellType = CellTypeMini.Reference;

        public CellTypeMini CellTypeMode
        {
            get { return _CellTypeMode; }
            set
            {
                _CellTypeMode = value;
                RaisePropertyChanged(nameof(CellTypeMode));
            }
        }

        private const string PResultCellReference = "CELLREF";
        /// <summary>
        /// Fallback for the row and for the column when their keys are absent, so a missing
        /// position loads as row 1, column 1.
        /// </summary>
        public const string Default_Index = "1";

        public string ResultCellReference
        {
            get { return _ResultCellReference; }
            set
            {
                _ResultCellReference = value;
                RaisePropertyChanged(nameof(ResultCellReference));
            }
        }

        private const string PResultCellRow = "CELLROW";

        public string ResultCellRow
        {
            get { return _ResultCellRow; }
            set
            {
                _ResultCellRow = value;
                RaisePropertyChanged(nameof(ResultCellRow));
            }
        }

        private const string PResultCellColumn = "CELLCOLUMN";

        public string ResultCellColumn
        {
            get { return _ResultCellColumn; }
            set
            {
                _ResultCellColumn = value;
                RaisePropertyChanged(nameof(ResultCellColumn));
            }
        }

        /// <summary>
        /// The shift direction is stored under this key. ShiftLeft is used when the key is absent.
        /// </summary>
        private const string PDeleteCellType = "DeleteType";
        public const DeleteCellType Default_DeleteCellType = DeleteCellType.ShiftLeft;

        public DeleteContentType DeleteContentType
        {
            get { return _DeleteContentType; }
            set
            {
                _DeleteContentType = value;
                RaisePropertyChanged(nameof(DeleteContentType));
            }
        }

        private const string PDeleteContentType = "CONTENTTYPE";
        public const DeleteContentType Default_DeleteContentType = DeleteContentType.Clear;

        public DeleteCellType DeleteCellType
        {
            get { return _DeleteCellType; }
            set
            {
                _DeleteCellType = value;
                RaisePropertyChanged(nameof(DeleteCellType));
            }
        }

        #endregion Cell Type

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
        /// The row and column are kept as text and turned into integers only at run time through
        /// the base GetInt, together with their keys.
        /// </summary>
        public string RResultCellReference { get { return GetString(PResultCellReference, ResultCellReference); } }
        public int RResultCellRow { get { return GetInt(PResultCellRow, ResultCellRow); } }
        public int RResultCellColumn { get { return GetInt(PResultCellColumn, ResultCellColumn); } }

        #endregion Runtime Result

        #region Load/Save

        /// <summary>
        /// All three cell values are loaded first with defaults, so the fields of the mode not in
        /// use still hold a value (A1, or row 1 and column 1).
        /// </summary>
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            DeleteContentType = p.GetEnum(PDeleteContentType, Default_DeleteContentType);

            ResultCellRow = p.GetString(PResultCellRow, Default_Index);
            ResultCellColumn = p.GetString(PResultCellColumn, Default_Index);
            ResultCellReference = p.GetString(PResultCellReference, "A1");
            //for retro-compatibility
            if (p.Has(PResultCellRow) && p.Has(PResultCellColumn))
            {
                // Both CELLROW and CELLCOLUMN present means Position mode. If either is missing
                // the mode is Reference, even when the other one was stored.
                CellTypeMode = CellTypeMini.Position;
                ResultCellRow = p.GetString(PResultCellRow, Default_Index);
                ResultCellColumn = p.GetString(PResultCellColumn, Default_Index);
            }
            else
            {
                CellTypeMode = CellTypeMini.Reference;
                ResultCellReference = p.GetString(PResultCellReference, "A1");
            }

            // An absent DeleteType gives ShiftLeft. Save writes this key only when the content
            // type is not Clear, so a Clear setting always reloads with ShiftLeft.
            DeleteCellType = p.GetEnum(PDeleteCellType, Default_DeleteCellType);

            // A stored WORKSHEET entry alone decides Specific mode. Without it the mode is Active
            // and Worksheet keeps the Sheet1 default.
            Worksheet = p.GetString(PWorksheet, Default_Worksheet);
            //for retro-compatibility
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

            // Any mode other than Reference is saved as Position with row and column. Reference
            // saves only CELLREF, which leaves Load on its Reference branch.
            if (CellTypeMode != CellTypeMini.Reference)
            {
                CellTypeMode = CellTypeMini.Position;
                p.Set(PResultCellRow, ResultCellRow);
                p.Set(PResultCellColumn, ResultCellColumn);
            }
            else
            {
                CellTypeMode = CellTypeMini.Reference;
                p.Set(PResultCellReference, ResultCellReference);
            }

            // Clear, the default, writes nothing. Any other content type writes CONTENTTYPE, and
            // then DeleteType too unless it is ShiftLeft.
            if (DeleteContentType != Default_DeleteContentType)
            {
                p.Set(PDeleteContentType, DeleteContentType);

                if (DeleteCellType != Default_DeleteCellType)
                {
                    p.Set(PDeleteCellType, DeleteCellType);
                }
            }

            // The sheet name is saved only outside Active mode. Example: Active with Worksheet
            // "Data" saves no WORKSHEET key, so a reload gives Active with Worksheet "Sheet1".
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
