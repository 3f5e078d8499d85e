/*
 * Extends the session binder with settings for reading the active cell. The ACTION key picks one
 * of four result shapes: single reference, row and column, range references, or range rows and
 * columns. Only the variable keys of the chosen shape are loaded and saved. A separate choice
 * records whether the active worksheet or a named one is used, stored as the presence of the
 * WORKSHEET key. Base Load and Save run first, so the file or session keys are handled before
 * these.
 */
using Belvenex.PluginAction;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
	public class GetActiveCellNativeBinder : ExcelNativeSessionBinder
	{
		/// <summary>
		/// Selects which result keys are read and written; the fields of the other modes keep
		/// whatever values they had.
		/// </summary>
		private Actions.CellType _CellTypeMode;
		private string _ResultCellReference;
		private string _ResultCellRow;
		private string _ResultCellColumn;
		private string _ResultCellLeft;
		private string _ResultCellRight;
		private string _ResultCellLeftRow;
		private string _ResultCellLeftColumn;
		private string _ResultCellRightRow;
		private string _ResultCellRightColumn;
		private Actions.WorksheetType _TypeWorksheet;
		private string _Worksheet;

		/// <summary>
		/// Keys under which the result variable names are stored, grouped by the mode that uses
		/// them.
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

		private const string PCellTypeMode = "ACTION";
		/// <summary>
		/// Public defaults equal to the fallbacks Load uses when ACTION or WORKSHEET is absent.
		/// </summary>
		public const Actions.CellType Default_CellType = Actions.CellType.Reference;

		private const string PByWorksheetType = "TYPE";
		public const Actions.WorksheetType Default_WorksheetType = Actions.WorksheetType.Active;

		private const string PWorksheet = "WORKSHEET";
		/// <summary>
		/// Passed as the fallback when Load reads WORKSHEET.
		/// </summary>
		public const string Default_Worksheet = "Sheet1";

		public Actions.CellType CellTypeMode
		{
			get => _CellTypeMode;
			set
			{
				_CellTypeMode = value;
				RaisePropertyChanged(nameof(CellTypeMode));
			}
		}

		public string ResultCellReference
		{
			get => _ResultCellReference;
			set
			{
				_ResultCellReference = value;
				RaisePropertyChanged(nameof(ResultCellReference));
			}
		}

		public string ResultCellRow
		{
			get => _ResultCellRow;
			set
			{
				_ResultCellRow = value;
				RaisePropertyChanged(nameof(ResultCellRow));
			}
		}

		public string ResultCellColumn
		{
			get => _ResultCellColumn;
			set
			{
				_ResultCellColumn = value;
				RaisePropertyChanged(nameof(ResultCellColumn));
			}
		}

		public string ResultCellLeft
		{
			get => _ResultCellLeft;
			set
			{
				_ResultCellLeft = value;
				RaisePropertyChanged(nameof(ResultCellLeft));
			}
		}

		public string ResultCellRight
		{
			get => _ResultCellRight;
			set
			{
				_ResultCellRight = value;
				RaisePropertyChanged(nameof(ResultCellRight));
			}
		}

		public string ResultCellLeftRow
		{
			get => _ResultCellLeftRow;
			set
			{
				_ResultCellLeftRow = value;
				RaisePropertyChanged(nameof(ResultCellLeftRow));
			}
		}

		public string ResultCellLeftColumn
		{
			get => _ResultCellLeftColumn;
			set
			{
				_ResultCellLeftColumn = value;
				RaisePropertyChanged(nameof(ResultCellLeftColumn));
			}
		}

		public string ResultCellRightRow
		{
			get => _ResultCellRightRow;
			set
			{
				_ResultCellRightRow = value;
				RaisePropertyChanged(nameof(ResultCellRightRow));
			}
		}

		public string ResultCellRightColumn
		{
			get => _ResultCellRightColumn;
			set
			{
				_ResultCellRightColumn = value;
				RaisePropertyChanged(nameof(ResultCellRightColumn));
			}
		}

		public Actions.WorksheetType TypeWorksheet
		{
			get => _TypeWorksheet;
			set
			{
				_TypeWorksheet = value;
				RaisePropertyChanged(nameof(TypeWorksheet));
			}
		}

		public string Worksheet
		{
			get => _Worksheet;
			set
			{
				_Worksheet = value;
				RaisePropertyChanged(nameof(Worksheet));
			}
		}
		/// <summary>
		/// Each R property passes its key and current value to GenericBinder.GetString for use at
		/// run time.
		/// </summary>
		public string RResultCellReference => GenericBinder.GetString(PResultCellReference, ResultCellReference);

		public string RResultCellRow => GenericBinder.GetString(PResultCellRow, ResultCellRow);

		public string RResultCellColumn => GenericBinder.GetString(PResultCellColumn, ResultCellColumn);

		public string RResultCellLeft => GenericBinder.GetString(PResultCellLeft, ResultCellLeft);

		public string RResultCellRight => GenericBinder.GetString(PResultCellRight, ResultCellRight);

		public string RResultCellLeftRow => GenericBinder.GetString(PResultCellLeftRow, ResultCellLeftRow);

		public string RResultCellLeftColumn => GenericBinder.GetString(PResultCellLeftColumn, ResultCellLeftColumn);

		public string RResultCellRightRow => GenericBinder.GetString(PResultCellRightRow, ResultCellRightRow);

		public string RResultCellRightColumn => GenericBinder.GetString(PResultCellRightColumn, ResultCellRightColumn);

		public override void Load(AmlParam p, IContext context)
		{
			base.Load(p, context);

			// A missing ACTION gives Reference, which matches Save leaving the key out for
			// Reference.
			CellTypeMode = p.GetEnum(PCellTypeMode, Actions.CellType.Reference);

			// Only the chosen mode's keys are read. For example, with ACTION=RangePosition the
			// four UPPERLEFT and LOWERRIGHT row and column keys are read, and the reference fields
			// stay untouched.
			if (CellTypeMode == Actions.CellType.Reference)
			{
				ResultCellReference = p.GetString(PResultCellReference);
			}

			if (CellTypeMode == Actions.CellType.Position)
			{
				ResultCellRow = p.GetString(PResultCellRow);
				ResultCellColumn = p.GetString(PResultCellColumn);
			}

			if (CellTypeMode == Actions.CellType.RangeReference)
			{
				ResultCellLeft = p.GetString(PResultCellLeft);
				ResultCellRight = p.GetString(PResultCellRight);
			}

			if (CellTypeMode == Actions.CellType.RangePosition)
			{
				ResultCellLeftRow = p.GetString(PResultCellLeftRow);
				ResultCellLeftColumn = p.GetString(PResultCellLeftColumn);
				ResultCellRightRow = p.GetString(PResultCellRightRow);
				ResultCellRightColumn = p.GetString(PResultCellRightColumn);

			}

			// The worksheet choice has no key of its own: a present WORKSHEET means Specific, and
			// its absence means Active.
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

		public override void Save(AmlParam p, IContext context)
		{
			base.Save(p, context);


			//CELL
			if (CellTypeMode != Actions.CellType.Reference)
			{
				p.Set(PCellTypeMode, CellTypeMode);
			}

			if (CellTypeMode == Actions.CellType.Reference)
			{
				p.Set(PResultCellReference, ResultCellReference);
			}
			if (CellTypeMode == Actions.CellType.Position)
			{
				p.Set(PResultCellRow, ResultCellRow);
				p.Set(PResultCellColumn, ResultCellColumn);
			}
			if (CellTypeMode == Actions.CellType.RangeReference)
			{
				p.Set(PResultCellLeft, ResultCellLeft);
				p.Set(PResultCellRight, ResultCellRight);
			}


			if (CellTypeMode == Actions.CellType.RangePosition)
			{
				p.Set(PResultCellLeftRow, ResultCellLeftRow);
				p.Set(PResultCellLeftColumn, ResultCellLeftColumn);
				p.Set(PResultCellRightRow, ResultCellRightRow);
				p.Set(PResultCellRightColumn, ResultCellRightColumn);
			}


			//WORKSHEET
			if (TypeWorksheet != Actions.WorksheetType.Active)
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
