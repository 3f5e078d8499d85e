/*
 * Binds the settings of a create-workbook action: the workbook path, whether it is hidden, whether
 * an existing file may be overwritten, and an optional template. The constructor fills in an empty
 * path and false flags before any Load. Load reads the session name as the plain SESSION key,
 * while Save writes it through the action's SetSessionName helper.
 */
using System;
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.Excel {
	public class CreateWorkbookBinder : GenericBinder {
		private String _Workbook;
		private String _WorkbookTemplate;
		private Boolean _Invisible;
		private Boolean _WorkbookExist;
		private Boolean _SetWorksheetTemplateVariable;

		private const String PWorkbook = "WORKBOOK";
		private const String PWorkbookTemplate = "TEMPLATENAME";
		private const String PInvisible = "INVISIBLE";
		private const String PWorkbookExist = "OVERWRITE";

		public CreateWorkbookBinder() {
			Workbook = String.Empty;
			Invisible = false;
			SetWorksheetTemplateVariable = false;
			WorkbookExist = false;
		}

		public String Workbook { get { return _Workbook; } set { _Workbook = value; RaisePropertyChanged("Workbook"); } }
		public String WorkbookTemplate { get { return _WorkbookTemplate; } set { _WorkbookTemplate = value; RaisePropertyChanged("WorkbookTemplate"); } }
		public Boolean Invisible { get { return _Invisible; } set { _Invisible = value; RaisePropertyChanged("Invisible"); } }
		public Boolean WorkbookExist { get { return _WorkbookExist; } set { _WorkbookExist = value; RaisePropertyChanged("WorkbookExist"); } }
		public Boolean SetWorksheetTemplateVariable { get { return _SetWorksheetTemplateVariable; } set { _SetWorksheetTemplateVariable = value; RaisePropertyChanged("SetWorksheetTemplateVariable"); } }
		/// <summary>
		/// Throws MissingRequiredParameterException naming WORKBOOK only when the path is null; the
		/// constructor's empty default does not trigger it.
		/// </summary>
		public String RWorkbook { get { if (Workbook == null) throw new MissingRequiredParameterException(PWorkbook); return Workbook; } }

		public override void Load(AmlParam p, IContext context) {
			base.Load(p, context);
			Invisible = p.GetBoolean(PInvisible);
			WorkbookExist = p.GetBoolean(PWorkbookExist);
			Workbook = p.GetString(PWorkbook);
			SessionName = p.GetString("SESSION");
			// The presence of TEMPLATENAME, not its value, turns the template on. Save writes
			// TEMPLATENAME back only while the flag is set.
			SetWorksheetTemplateVariable = p.Has(PWorkbookTemplate);
			if (SetWorksheetTemplateVariable) WorkbookTemplate = p.GetString(PWorkbookTemplate);
		}

		public override void Save(AmlParam p, IContext context) {
			base.Save(p, context);

			// INVISIBLE and OVERWRITE are always written, even when false.
			p.Set(PInvisible, Invisible);
			p.Set(PWorkbookExist, WorkbookExist);
			p.Set(PWorkbook, Workbook);
			context.Info.Action.SetSessionName(p, SessionName);
			if (SetWorksheetTemplateVariable) p.Set(PWorkbookTemplate, WorkbookTemplate);
		}
	}
}
