/*
 * Adds to the session binder two optional result variables for the active worksheet, its name and
 * its index, each enabled by a flag. Load sets each flag from whether its key is present and reads
 * the value only when it is. Save writes a key only when its flag is set, so absent keys stay
 * absent after a round trip.
 */
using Belvenex.PluginAction;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
	public class GetActiveWorksheetNativeBinder : ExcelNativeSessionBinder
	{
		private bool _SetWorksheetVariable;
		private bool _SetIndexVariable;
		private string _ResultIndex;
		private string _ResultWorksheet;

		private const string PResultWorksheet = "WORKSHEETNAMEVARIABLE";
		private const string PResultIndex = "WORKSHEETINDEXVARIABLE";

		public bool SetWorksheetVariable
		{
			get => _SetWorksheetVariable;
			set
			{
				_SetWorksheetVariable = value;
				RaisePropertyChanged(nameof(SetWorksheetVariable));
			}
		}

		public bool SetIndexVariable
		{
			get => _SetIndexVariable;
			set
			{
				_SetIndexVariable = value;
				RaisePropertyChanged(nameof(SetIndexVariable));
			}
		}

		public string ResultIndex
		{
			get => _ResultIndex;
			set
			{
				_ResultIndex = value;
				RaisePropertyChanged(nameof(ResultIndex));
			}
		}

		public string ResultWorksheet
		{
			get => _ResultWorksheet;
			set
			{
				_ResultWorksheet = value;
				RaisePropertyChanged(nameof(ResultWorksheet));
			}
		}

		/// <summary>
		/// Passes the key and current value to GenericBinder.GetString for use at run time.
		/// </summary>
		public string RResultWorksheet => GenericBinder.GetString(PResultWorksheet, ResultWorksheet);

		public string RResultIndex => GenericBinder.GetString(PResultIndex, ResultIndex);

		public override void Load(AmlParam p, IContext context)
		{
			base.Load(p, context);
			// The assignment inside the condition sets the flag to whether the key exists, and the
			// value is read only in that case; a missing key leaves the old value in place.
			if (SetWorksheetVariable = p.Has(PResultWorksheet)) ResultWorksheet = p.GetString(PResultWorksheet);
			if (SetIndexVariable = p.Has(PResultIndex)) ResultIndex = p.GetString(PResultIndex);
		}

		public override void Save(AmlParam p, IContext context)
		{
			base.Save(p, context);
			if (SetIndexVariable) p.Set(PResultIndex, ResultIndex);
			if (SetWorksheetVariable) p.Set(PResultWorksheet, ResultWorksheet);
		}
	}
}
