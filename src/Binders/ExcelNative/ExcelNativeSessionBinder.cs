/*
 * Maps an Excel action's stored parameter markup to editable properties and back. Load decides
 * from the WORKBOOK value and the exact markup whether the action works on a file or on an
 * existing session. It then reads only the keys that this mode and the connection type use. Save
 * writes them back and leaves out values equal to Load's defaults. Every setter raises a
 * property-changed notification, so bound editors see each change. Derived binders call base Load
 * and Save first and then handle their own keys.
 */
using System;

using System.IO;
using Belvenex.PluginAction;
using System.Text;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
	public class ExcelNativeSessionBinder : GenericBinder
	{
		private Actions.ResourceTypeConnection _ResourceTypeConnection;
		private Actions.Connection _ConnectionType;
		/// <summary>
		/// Passwords are held decrypted after Load and encrypted again through the context on Save;
		/// an empty value is neither decrypted nor written.
		/// </summary>
		private string _OpenPassword;
		private string _ModifyPassword;
		private string _TemplatePassword;
		private string _Workbook;
		private string _WorkbookTemplate;
		private bool _Invisible;
		private bool _WorkbookExist;
		private bool _DonotSaveChange;
		private bool _SetWorksheetTemplateVariable;
		private Actions.ExcelEndSessionSave _ExcelEndSessionSave;
		private string _SaveFile;
		private bool _WorkbookExistOverwrite;

		/// <summary>
		/// Because of nameof, these three keys are the property names themselves, such as
		/// "OpenPassword", while the other keys are upper-case literals.
		/// </summary>
		private const string POpenPassword = nameof(OpenPassword);
		private const string PModifyPassword = nameof(ModifyPassword);
		private const string PTemplatePassword = nameof(TemplatePassword);
		/// <summary>
		/// Keys for the end-of-session save choice; DESTINATION and OVERWRITEDESTINATION are
		/// written only when the choice is SaveAs.
		/// </summary>
		private const string PSaveFile = "DESTINATION";
		private const string PExcelEndSessionSave = "SAVETYPE";

		private const string PWorkbookExistOverwrite = "OVERWRITEDESTINATION";

		public Actions.ResourceTypeConnection ResourceTypeConnection
		{
			get => _ResourceTypeConnection;
			set
			{
				_ResourceTypeConnection = value;
				RaisePropertyChanged(nameof(ResourceTypeConnection));
			}
		}

		public Actions.Connection ConnectionType
		{
			get => _ConnectionType;
			set
			{
				_ConnectionType = value;
				RaisePropertyChanged(nameof(ConnectionType));
			}
		}

		public string OpenPassword
		{
			get => _OpenPassword;
			set
			{
				_OpenPassword = value;
				RaisePropertyChanged(POpenPassword);
			}
		}

		public string ModifyPassword
		{
			get => _ModifyPassword;
			set
			{
				_ModifyPassword = value;
				RaisePropertyChanged(PModifyPassword);
			}
		}

		public string TemplatePassword
		{
			get => _TemplatePassword;
			set
			{
				_TemplatePassword = value;
				RaisePropertyChanged(PTemplatePassword);
			}
		}

		public string Workbook
		{
			get => _Workbook;
			set
			{
				_Workbook = value;
				RaisePropertyChanged(nameof(Workbook));
			}
		}

		public string WorkbookTemplate
		{
			get => _WorkbookTemplate;
			set
			{
				_WorkbookTemplate = value;
				RaisePropertyChanged(nameof(WorkbookTemplate));
			}
		}

		public bool Invisible
		{
			get => _Invisible;
			set
			{
				_Invisible = value;
				RaisePropertyChanged(nameof(Invisible));
			}
		}

		public bool WorkbookExist
		{
			get => _WorkbookExist;
			set
			{
				_WorkbookExist = value;
				RaisePropertyChanged(nameof(WorkbookExist));
			}
		}

		public bool DonotSaveChange
		{
			get => _DonotSaveChange;
			set
			{
				_DonotSaveChange = value;
				RaisePropertyChanged(nameof(DonotSaveChange));
			}
		}

		public bool SetWorksheetTemplateVariable
		{
			get => _SetWorksheetTemplateVariable;
			set
			{
				_SetWorksheetTemplateVariable = value;
				RaisePropertyChanged(nameof(SetWorksheetTemplateVariable));
			}
		}

		public Actions.ExcelEndSessionSave ExcelEndSessionSave
		{
			get => _ExcelEndSessionSave;
			set
			{
				_ExcelEndSessionSave = value;
				RaisePropertyChanged(nameof(ExcelEndSessionSave));
			}
		}

		public string SaveFile
		{
			get => _SaveFile;
			set
			{
				_SaveFile = value;
				RaisePropertyChanged(nameof(SaveFile));
			}
		}

		public bool WorkbookExistOverwrite
		{
			get => _WorkbookExistOverwrite;
			set
			{
				_WorkbookExistOverwrite = value;
				RaisePropertyChanged(nameof(WorkbookExistOverwrite));
			}
		}

		/// <summary>
		/// Workbook value for use at run time; a null Workbook throws
		/// MissingRequiredParameterException naming WORKBOOK, while an empty string is returned as
		/// is.
		/// </summary>
		public string RWorkbook => Workbook ?? throw new MissingRequiredParameterException("WORKBOOK");

		public override void Load(AmlParam p, IContext context)
		{
			base.Load(p, context);
			// The session name is read before the mode is known, so it is set even when the action
			// ends up in file mode.
			SessionName = context.Info.Action.GetSessionName(p);

			string workbookValue = p.GetString("WORKBOOK");
			// File mode is chosen when WORKBOOK has a value, or when the lower-cased markup is
			// exactly one of the bare forms listed, such as <amods /> or <amods
			// activity="get_cell" />, or the bare set_cell form; any other markup with an empty
			// WORKBOOK gives session mode. For example, <amods activity="search" /> with no
			// WORKBOOK goes to file mode, but the same tag with another attribute and no WORKBOOK
			// value goes to session mode, because the test is exact string equality.
			if (!(string.IsNullOrEmpty(workbookValue) && !p.Markup.ToLower().Equals("<amods />") && !p.Markup.ToLower().Equals("<amods activity=\"activate_cell\" />") && !p.Markup.ToLower().Equals("<amods activity=\"activate_worksheet\" />") && !p.Markup.ToLower().Equals("<amods activity=\"format\" />") && !p.Markup.ToLower().Equals("<amods activity=\"add_worksheet\" />") && !p.Markup.ToLower().Equals("<amods activity=\"autofit_row_column\" />") && !p.Markup.ToLower().Equals("<amods activity=\"copy_worksheet\" />") && !p.Markup.ToLower().Equals("<amods activity=\"decrypt\" />") && !p.Markup.ToLower().Equals("<amods activity=\"delete_cell\" />") && !p.Markup.ToLower().Equals("<amods activity=\"delete_row_column\" />") && !p.Markup.ToLower().Equals("<amods activity=\"encrypt\" />") && !p.Markup.ToLower().Equals("<amods activity=\"cells_to_dataset\" />") && !p.Markup.ToLower().Equals("<amods activity=\"dataset_to_cells\" />") && !p.Markup.ToLower().Equals("<amods activity=\"active_cell\" />") && !p.Markup.ToLower().Equals("<amods activity=\"get_worksheet\" />") && !p.Markup.ToLower().Equals("<amods activity=\"get_cell\" />") && !p.Markup.ToLower().Equals("<amods activity=\"get_cell_reference\" />") && !p.Markup.ToLower().Equals("<amods activity=\"hide_unhide_worksheet\" />") && !p.Markup.ToLower().Equals("<amods activity=\"insert_cell\" />") && !p.Markup.ToLower().Equals("<amods activity=\"insert_row_column\" />") && !p.Markup.ToLower().Equals("<amods activity=\"list_worksheet\" />") && !p.Markup.ToLower().Equals("<amods activity=\"move_worksheet\" />") && !p.Markup.ToLower().Equals("<amods activity=\"remove_worksheet\" />") && !p.Markup.ToLower().Equals("<amods activity=\"rename_worksheet\" />") && !p.Markup.ToLower().Equals("<amods activity=\"search\" />")) || p.Markup.ToLower().Equals("<amods activity=\"set_cell\" />"))
			{
				ResourceTypeConnection = Actions.ResourceTypeConnection.File;
			}
			else
			{
				SessionName = context.Info.Action.GetSessionName(p);
				ResourceTypeConnection = Actions.ResourceTypeConnection.Session;
			}

			if (ResourceTypeConnection == Actions.ResourceTypeConnection.File)
			{
				// CONNECTBY defaults to Open, which matches Save leaving the key out for Open.
				ConnectionType = p.GetEnum("CONNECTBY", Actions.Connection.Open);
				if (ConnectionType == Actions.Connection.Open)
				{
					if (p.Has("WORKBOOK")) Workbook = p.GetString("WORKBOOK");

					string oPass = p.GetString(POpenPassword);
					if (!string.IsNullOrEmpty(oPass)) OpenPassword = context.Decrypt(oPass);
					// Only the literal "NO" sets the flag; any other value leaves Invisible as it
					// was.
					if (p.GetString("VISIBLE").Equals("NO"))
					{
						Invisible = true;
					}
					if (p.GetString("SAVE").Equals("NO"))
					{
						DonotSaveChange = true;
					}
				}
				if (ConnectionType == Actions.Connection.Create)
				{
					if (p.Has("WORKBOOK")) Workbook = p.GetString("WORKBOOK");

					// In create mode INVISIBLE is read as a boolean first and VISIBLE="NO" then
					// forces it true, so either key can hide the workbook.
					Invisible = p.GetBoolean("INVISIBLE");
					if (p.GetString("VISIBLE").Equals("NO"))
					{
						Invisible = true;
					}
					// TEMPLATENAME sets the template flag, and a present WORKBOOKTEMPLATE key
					// forces it true; since Save writes WORKBOOKTEMPLATE only when the flag is
					// set, a saved template restores the flag on the next Load.
					SetWorksheetTemplateVariable = p.GetBoolean("TEMPLATENAME");
					if (p.GetString("SAVE").Equals("NO"))
					{
						DonotSaveChange = true;
					}
					if (p.Has("WORKBOOKTEMPLATE"))
					{
						SetWorksheetTemplateVariable = true;
						WorkbookTemplate = p.GetString("WORKBOOKTEMPLATE");
						string tPass = p.GetString(PTemplatePassword);
						if (!string.IsNullOrEmpty(tPass)) TemplatePassword = context.Decrypt(tPass);
					}
					// OVERWRITE is read as a boolean; Save writes it back as "yes" only when it is
					// true.
					WorkbookExist = p.GetBoolean("OVERWRITE");
				}

				//Not Session
				ExcelEndSessionSave = p.GetEnum(PExcelEndSessionSave, Actions.ExcelEndSessionSave.Save);
				// SAVETYPE defaults to Save; DESTINATION is read only for SaveAs, but
				// OVERWRITEDESTINATION is read in every file-mode Load.
				if (ExcelEndSessionSave == Actions.ExcelEndSessionSave.SaveAs)
				{
					SaveFile = p.GetString(PSaveFile);
				}
				WorkbookExistOverwrite = p.GetBoolean(PWorkbookExistOverwrite);
				//Not Session end

			}
		}

		/// <summary>
		/// In file mode, writes the keys of the chosen connection and any value that differs from
		/// Load's defaults; in session mode, writes only the session name.
		/// </summary>
		public override void Save(AmlParam p, IContext context)
		{
			base.Save(p, context);
			if (ResourceTypeConnection == Actions.ResourceTypeConnection.File)
			{
				// Open is Load's default, so CONNECTBY is left out for it.
				if (ConnectionType != Actions.Connection.Open)
				{
					p.Set("CONNECTBY", ConnectionType);
				}

				if (ConnectionType == Actions.Connection.Open)
				{
					p.Set("WORKBOOK", Workbook);
					if (!string.IsNullOrEmpty(OpenPassword)) p.Set(POpenPassword, context.Encrypt(OpenPassword));
					if (Invisible)
					{
						p.Set("VISIBLE", "NO");
					}
					if (DonotSaveChange)
					{
						p.Set("SAVE", "NO");
					}
				}
				else
				{
					// Any connection type other than Open takes this branch, which adds the
					// template and overwrite keys to the keys the open branch writes.
					p.Set("WORKBOOK", Workbook);
					if (Invisible)
					{
						p.Set("VISIBLE", "NO");
					}
					if (DonotSaveChange)
					{
						p.Set("SAVE", "NO");
					}
					if (SetWorksheetTemplateVariable)
					{
						p.Set("WORKBOOKTEMPLATE", WorkbookTemplate);
						if (!string.IsNullOrEmpty(TemplatePassword)) p.Set(PTemplatePassword, context.Encrypt(TemplatePassword));
					}
					if (WorkbookExist)
					{
						p.Set("OVERWRITE", "yes");
					}
				}

				//Not Session
				if (ExcelEndSessionSave != Actions.ExcelEndSessionSave.Save)
				{
					// SAVETYPE is written only when it differs from Load's default, Save.
					p.Set(PExcelEndSessionSave, ExcelEndSessionSave);
				}
				// The destination and its overwrite flag are written only for SaveAs, although
				// Load reads OVERWRITEDESTINATION regardless.
				if (ExcelEndSessionSave == Actions.ExcelEndSessionSave.SaveAs)
				{
					p.Set(PSaveFile, SaveFile);
					p.Set(PWorkbookExistOverwrite, WorkbookExistOverwrite);
				}
				//Not Session end
			}
			else
			{
				context.Info.Action.SetSessionName(p, SessionName);
			}
		}
	}
}
