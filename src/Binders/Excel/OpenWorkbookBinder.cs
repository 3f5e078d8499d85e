/*
 * Binds the settings of an open-workbook action: the workbook path, whether it opens hidden, and
 * the session name. Load reads the plain SESSION key, Save writes it through the action's
 * SetSessionName helper, and INVISIBLE and WORKBOOK are always written back.
 */
using System;
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.Excel {
	public class OpenWorkbookBinder : GenericBinder {
		private String _Workbook;
		private Boolean _Invisible;

		private const String PWorkbook = "WORKBOOK";
		private const String PInvisible = "INVISIBLE";

		public OpenWorkbookBinder() {
			Workbook = String.Empty;
			Invisible = false;
		}

		public String Workbook { get { return _Workbook; } set { _Workbook = value; RaisePropertyChanged("Workbook"); } }
		public Boolean Invisible { get { return _Invisible; } set { _Invisible = value; RaisePropertyChanged("Invisible"); } }
		/// <summary>
		/// Throws MissingRequiredParameterException naming WORKBOOK only when the path is null; the
		/// constructor starts it empty.
		/// </summary>
		public String RWorkbook { get { if (Workbook == null) throw new MissingRequiredParameterException(PWorkbook); return Workbook; } }

		public override void Load(AmlParam p, IContext context) {
			base.Load(p, context);
			Invisible = p.GetBoolean(PInvisible);
			Workbook = p.GetString(PWorkbook);
			SessionName = p.GetString("SESSION");
		}

		public override void Save(AmlParam p, IContext context) {
			base.Save(p, context);
			p.Set(PInvisible, Invisible);
			p.Set(PWorkbook, Workbook);
			context.Info.Action.SetSessionName(p, SessionName);
		}
	}
}
