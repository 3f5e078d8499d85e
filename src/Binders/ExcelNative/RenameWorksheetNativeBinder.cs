/*
 * Adds the source worksheet name and its new name to the session binder's parameters. Both keys
 * are read in every Load and written in every Save, after the base workbook or session keys, with
 * no presence check or default.
 */
using Belvenex.PluginAction;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
	public class RenameWorksheetNativeBinder : ExcelNativeSessionBinder
	{
		private string _WorkbookSheet;
		private string _WorkbookSheetNewName;
		private const string PWorkbookSheet = "WORKSHEETNAME";
		private const string PWorkbookSheetNewName = "WORKSHEETNEWNAME";

		public string WorkbookSheet
		{
			get => _WorkbookSheet;
			set
			{
				_WorkbookSheet = value;
				RaisePropertyChanged(nameof(WorkbookSheet));
			}
		}

		public string WorkbookSheetNewName
		{
			get => _WorkbookSheetNewName;
			set
			{
				_WorkbookSheetNewName = value;
				RaisePropertyChanged(nameof(WorkbookSheetNewName));
			}
		}

		/// <summary>
		/// Run-time values are obtained from GenericBinder.GetString using each key and its current
		/// value.
		/// </summary>
		public string RWorkbookSheet => GenericBinder.GetString(PWorkbookSheet, WorkbookSheet);

		public string RWorkbookSheetNewName => GenericBinder.GetString(PWorkbookSheetNewName, WorkbookSheetNewName);

		public override void Load(AmlParam p, IContext context)
		{
			base.Load(p, context);
			WorkbookSheet = p.GetString(PWorkbookSheet);
			WorkbookSheetNewName = p.GetString(PWorkbookSheetNewName);

		}

		public override void Save(AmlParam p, IContext context)
		{
			base.Save(p, context);
			p.Set(PWorkbookSheet, WorkbookSheet);
			p.Set(PWorkbookSheetNewName, WorkbookSheetNewName);
		}
	}
}
