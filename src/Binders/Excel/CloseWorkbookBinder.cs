/*
 * Binds the settings of a close-workbook action: the session to close and how the workbook is
 * saved when it ends. Load reads SAVETYPE, which defaults to Save when absent, and reads the
 * destination only for SaveAs. It then lets SAVE="NO" override the result with DoNotSave. Save
 * writes back only what differs from those defaults.
 */
using System;
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.Excel {
	public class CloseWorkbookBinder : GenericBinder {
		private Boolean _DonotSaveChange;
		private ExcelEndSessionSave _ExcelEndSessionSave;
		private String _SaveFile;
		private Boolean _WorkbookExistOverwrite;

		private const String PDonotSaveChange = "SAVE";
		private const String PSave = "SAVE";
		private const String PSaveFile = "DESTINATION";
		private const String PExcelEndSessionSave = "SAVETYPE";
		public const ExcelEndSessionSave Default_ExcelEndSessionSave = Actions.ExcelEndSessionSave.Save;
		private const String PWorkbookExistOverwrite = "OVERWRITEDESTINATION";

		public Boolean DonotSaveChange { get { return _DonotSaveChange; } set { _DonotSaveChange = value; RaisePropertyChanged("DonotSaveChange"); } }
		public ExcelEndSessionSave ExcelEndSessionSave { get { return _ExcelEndSessionSave; } set { _ExcelEndSessionSave = value; RaisePropertyChanged("ExcelEndSessionSave"); } }
		public String SaveFile { get { return _SaveFile; } set { _SaveFile = value; RaisePropertyChanged("SaveFile"); } }
		public Boolean WorkbookExistOverwrite { get { return _WorkbookExistOverwrite; } set { _WorkbookExistOverwrite = value; RaisePropertyChanged("WorkbookExistOverwrite"); } }

		public override void Load(AmlParam p, IContext context) {
			base.Load(p, context);
			// The session name is read and written through the action's helpers on the context,
			// not as a plain key.
			SessionName = context.Info.Action.GetSessionName(p);
			ExcelEndSessionSave = p.GetEnum<ExcelEndSessionSave>(PExcelEndSessionSave, Actions.ExcelEndSessionSave.Save);

			if (ExcelEndSessionSave == Actions.ExcelEndSessionSave.SaveAs) {
				SaveFile = p.GetString(PSaveFile);
			}
			// This is read whatever SAVETYPE is, though Save writes it back only for SaveAs.
			WorkbookExistOverwrite = p.GetBoolean(PWorkbookExistOverwrite);

			// A SAVE key that does not ask to save (SAVE="NO") overrides SAVETYPE with DoNotSave.
			// It is checked last so that it wins.
			if (p.Has(PSave) && !p.GetBoolean(PSave)) {
				ExcelEndSessionSave = Actions.ExcelEndSessionSave.DoNotSave;
			}
		}

		public override void Save(AmlParam p, IContext context) {
			base.Save(p, context);
			context.Info.Action.SetSessionName(p, SessionName);

			// Save is the default, so it is left out. A loaded SAVE="NO" comes back here as
			// SAVETYPE=DoNotSave rather than as a SAVE key.
			if (ExcelEndSessionSave != Default_ExcelEndSessionSave) {
				p.Set(PExcelEndSessionSave, ExcelEndSessionSave);
			}

			if (ExcelEndSessionSave == Actions.ExcelEndSessionSave.SaveAs) {
				p.Set(PSaveFile, SaveFile);
				p.Set(PWorkbookExistOverwrite, WorkbookExistOverwrite);
			}
		}
	}
}
