/*
 * Base binder for Excel actions that work either on a workbook file or on an existing named
 * session, recorded in ResourceTypeConnection. Load decides the mode first. In File mode only, it
 * then reads how to connect (open or create), passwords, visibility, save and template options,
 * and how the workbook is saved when the session ends. Save mirrors that split: File mode writes
 * the connection keys back, mostly only when they differ from defaults, while Session mode writes
 * only the session name. Subclasses such as AddWorksheetBinder call base.Load and base.Save before
 * handling their own keys.
 */
using System;
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.Excel {
	public class SessionBinder : GenericBinder {
		private ResourceTypeConnection _ResourceTypeConnection;
		private Connection _ConnectionType;
		private String _OpenPassword;
		private String _ModifyPassword;
		private String _Workbook;
		private String _WorkbookTemplate;
		private Boolean _Invisible;
		private Boolean _WorkbookExist;
		private Boolean _DonotSaveChange;
		private Boolean _SetWorksheetTemplateVariable;
		private ExcelEndSessionSave _ExcelEndSessionSave;
		private String _SaveFile;
		private Boolean _WorkbookExistOverwrite;

		private const String POpenPassword = "OpenPassword";
		private const String PModifyPassword = "ModifyPassword";

		private const String PSaveFile = "DESTINATION";
		private const String PExcelEndSessionSave = "SAVETYPE";
		public const ExcelEndSessionSave Default_ExcelEndSessionSave = Actions.ExcelEndSessionSave.Save;
		private const String PWorkbookExistOverwrite = "OVERWRITEDESTINATION";

		public ResourceTypeConnection ResourceTypeConnection { get { return _ResourceTypeConnection; } set { _ResourceTypeConnection = value; RaisePropertyChanged("ResourceTypeConnection"); } }
		public Connection ConnectionType { get { return _ConnectionType; } set { _ConnectionType = value; RaisePropertyChanged("ConnectionType"); } }
		public String OpenPassword { get { return _OpenPassword; } set { _OpenPassword = value; RaisePropertyChanged(POpenPassword); } }
		public String ModifyPassword { get { return _ModifyPassword; } set { _ModifyPassword = value; RaisePropertyChanged(PModifyPassword); } }
		public String Workbook { get { return _Workbook; } set { _Workbook = value; RaisePropertyChanged("Workbook"); } }
		public String WorkbookTemplate { get { return _WorkbookTemplate; } set { _WorkbookTemplate = value; RaisePropertyChanged("WorkbookTemplate"); } }
		public Boolean Invisible { get { return _Invisible; } set { _Invisible = value; RaisePropertyChanged("Invisible"); } }
		public Boolean WorkbookExist { get { return _WorkbookExist; } set { _WorkbookExist = value; RaisePropertyChanged("WorkbookExist"); } }
		public Boolean DonotSaveChange { get { return _DonotSaveChange; } set { _DonotSaveChange = value; RaisePropertyChanged("DonotSaveChange"); } }
		public Boolean SetWorksheetTemplateVariable { get { return _SetWorksheetTemplateVariable; } set { _SetWorksheetTemplateVariable = value; RaisePropertyChanged("SetWorksheetTemplateVariable"); } }
		public ExcelEndSessionSave ExcelEndSessionSave { get { return _ExcelEndSessionSave; } set { _ExcelEndSessionSave = value; RaisePropertyChanged("ExcelEndSessionSave"); } }
		public String SaveFile { get { return _SaveFile; } set { _SaveFile = value; RaisePropertyChanged("SaveFile"); } }
		public Boolean WorkbookExistOverwrite { get { return _WorkbookExistOverwrite; } set { _WorkbookExistOverwrite = value; RaisePropertyChanged("WorkbookExistOverwrite"); } }

		/// <summary>
		/// Throws MissingRequiredParameterException naming WORKBOOK when no workbook was set; a
		/// Session-mode Load never sets Workbook.
		/// </summary>
		public String RWorkbook { get { if (Workbook == null) throw new MissingRequiredParameterException("WORKBOOK"); return Workbook; } }

		public override void Load(AmlParam p, IContext context) {
			base.Load(p, context);
			SessionName = context.Info.Action.GetSessionName(p);

			// File mode is chosen when WORKBOOK has a value, or when the whole markup, lowercased,
			// equals one of the bare tags listed below. The match is exact, so an extra attribute
			// or different spacing falls through to Session mode. For example, <AMEXCEL
			// ACTIVITY="GET_CELL" /> lowercases to a listed form and is File mode, while the same
			// tag with any other attribute added is Session mode unless WORKBOOK is non-empty.
			var workbook = p.GetString("WORKBOOK");
			//AmExcel AMaction Active Cell Tag doesn't have workbook thus no connectby or workbook parameters
			if (!String.IsNullOrEmpty(workbook) || p.Markup.ToLower().Equals("<amexcel />")
				|| p.Markup.ToLower().Equals("<amexcel activity=\"activate_cell\" />")
				|| p.Markup.ToLower().Equals("<amexcel activity=\"activate_worksheet\" />")
				|| p.Markup.ToLower().Equals("<amexcel activity=\"add_worksheet\" />")
				|| p.Markup.ToLower().Equals("<amexcel activity=\"cells_to_dataset\" />")
				|| p.Markup.ToLower().Equals("<amexcel activity=\"dataset_to_cells\" />")
				|| p.Markup.ToLower().Equals("<amexcel activity=\"active_cell\" />")
				|| p.Markup.ToLower().Equals("<amexcel activity=\"get_worksheet\" />")
				|| p.Markup.ToLower().Equals("<amexcel activity=\"get_cell\" />")
				|| p.Markup.ToLower().Equals("<amexcel activity=\"set_cell\" />")
				){
				ResourceTypeConnection = ResourceTypeConnection.File;
			} else {
				// The session name is read again here, and "ExcelSess1" is replaced by
				// "ExcelSession1" before the mode is set to Session.
				SessionName = context.Info.Action.GetSessionName(p);
				if (SessionName.Equals("ExcelSess1")) {
					SessionName = "ExcelSession1";
				}
				ResourceTypeConnection = ResourceTypeConnection.Session;
			}
			if (ResourceTypeConnection == ResourceTypeConnection.File) {
				// CONNECTBY defaults to Open. Only the Open and Create branches below read
				// connection details, so any other value reads only the end-of-session save
				// settings that follow.
				ConnectionType = p.GetEnum<Connection>("CONNECTBY", Connection.Open);

				if (ConnectionType == Connection.Open) {
					// WORKBOOK is assigned only when the key exists, so a File-mode tag from the
					// bare list leaves Workbook as it was.
					if (p.Has("WORKBOOK")) Workbook = p.GetString("WORKBOOK");
					String o = p.GetString(POpenPassword);
					if (!String.IsNullOrEmpty(o)) OpenPassword = context.Decrypt(o);
					String n = p.GetString(PModifyPassword);
					if (!String.IsNullOrEmpty(n)) ModifyPassword = context.Decrypt(n);
					// VISIBLE="NO" sets Invisible to true.
					if (p.GetString("VISIBLE").Equals("NO")) {
						Invisible = true;
					}
					// SAVE equal to "NO" (case-sensitive) sets DonotSaveChange; any other value
					// leaves it unchanged.
					if (p.GetString("SAVE").Equals("NO")) {
						DonotSaveChange = true;
					}
				}

				if (ConnectionType == Connection.Create) {
					if (p.Has("WORKBOOK")) Workbook = p.GetString("WORKBOOK");
					Invisible = p.GetBoolean("INVISIBLE");
					if (p.GetString("VISIBLE").Equals("NO")) {
						Invisible = true;
					}
					// The flag starts from TEMPLATENAME read as a boolean, then a WORKBOOKTEMPLATE
					// key forces it on and supplies the template. Save writes only
					// WORKBOOKTEMPLATE, so a later reload turns the flag on through that key's
					// presence.
					SetWorksheetTemplateVariable = p.GetBoolean("TEMPLATENAME");
					if (p.GetString("SAVE").Equals("NO")) {
						DonotSaveChange = true;
					}
					if (p.Has("WORKBOOKTEMPLATE")) {
						SetWorksheetTemplateVariable = true;
						WorkbookTemplate = p.GetString("WORKBOOKTEMPLATE");
					}
					WorkbookExist = p.GetBoolean("OVERWRITE");
				}
				// These end-of-session settings are read in File mode whatever CONNECTBY is.
				// SAVETYPE defaults to Save, and DESTINATION is read only for SaveAs.
				ExcelEndSessionSave = p.GetEnum<ExcelEndSessionSave>(PExcelEndSessionSave, Actions.ExcelEndSessionSave.Save);

				if (ExcelEndSessionSave == Actions.ExcelEndSessionSave.SaveAs) {
					SaveFile = p.GetString(PSaveFile);
				}
				WorkbookExistOverwrite = p.GetBoolean(PWorkbookExistOverwrite);
			}
		}

		public override void Save(AmlParam p, IContext context) {
			base.Save(p, context);

			if (ResourceTypeConnection == ResourceTypeConnection.File) {
				// Open is the default, so CONNECTBY is written only for other modes, and every
				// non-Open mode takes the Create-style branch below.
				if (ConnectionType != Connection.Open) {
					p.Set("CONNECTBY", ConnectionType);
				}

				if (ConnectionType == Connection.Open) {
					p.Set("WORKBOOK", Workbook);
					if (!String.IsNullOrEmpty(OpenPassword)) p.Set(POpenPassword, context.Encrypt(OpenPassword));
					if (!String.IsNullOrEmpty(ModifyPassword)) p.Set(PModifyPassword, context.Encrypt(ModifyPassword));
					if (Invisible) {
						p.Set("VISIBLE", "NO");
					}
					if (DonotSaveChange) {
						p.Set("SAVE", "NO");
					}
				} else {
					p.Set("WORKBOOK", Workbook);
					if (Invisible) {
						p.Set("VISIBLE", "NO");
					}
					if (DonotSaveChange) {
						p.Set("SAVE", "NO");
					}
					if (SetWorksheetTemplateVariable) {
						p.Set("WORKBOOKTEMPLATE", WorkbookTemplate);
					}
					if (WorkbookExist) {
						// OVERWRITE is written as "yes" only when true and is omitted otherwise.
						p.Set("OVERWRITE", "yes");
					}
				}
				if (ExcelEndSessionSave != Default_ExcelEndSessionSave) {
					p.Set(PExcelEndSessionSave, ExcelEndSessionSave);
				}

				if (ExcelEndSessionSave == Actions.ExcelEndSessionSave.SaveAs) {
					p.Set(PSaveFile, SaveFile);
					p.Set(PWorkbookExistOverwrite, WorkbookExistOverwrite);
				}
			} else {
				// Session mode stores only the session name; in File mode the session name is not
				// written here.
				context.Info.Action.SetSessionName(p, SessionName);
			}
		}
	}
}
