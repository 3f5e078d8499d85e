/*
 * Binds the settings of a connect-workbook action, which either opens an existing workbook or
 * creates a new one, chosen by CONNECTBY (Open when absent). Load reads only the keys that belong
 * to the chosen mode and Save writes only those, so values set for the other mode are not stored.
 * Passwords are held decrypted in memory, passing through the context's Decrypt on load and
 * Encrypt on save. Visibility is stored as VISIBLE="NO", while INVISIBLE is still accepted on
 * load.
 */
using System;
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.Excel {
	public class ConnectWorkbookBinder : GenericBinder {
		private Connection _ConnectionType;
		private String _Workbook;
		private String _OpenPassword;
		private String _ModifyPassword;
		private String _WorkbookTemplate;
		private Boolean _Invisible;
		private Boolean _WorkbookExist;
		private Boolean _SetWorksheetTemplateVariable;


		private const String PWorkbook = "WORKBOOK";
		private const String POpenPassword = "OpenPassword";
		private const String PModifyPassword = "ModifyPassword";
		private const String PWorkbookTemplate = "TEMPLATENAME";
		private const String PInvisible = "INVISIBLE";
		private const String PVisible = "VISIBLE";
		private const String PWorkbookExist = "OVERWRITE";
		private const String PWorkbookTemplateExist = "TEMPLATE";
		private const String PConnectionType = "CONNECTBY";
		public const Connection Default_ConnectionType = Connection.Open;

		public Connection ConnectionType { get { return _ConnectionType; } set { _ConnectionType = value; RaisePropertyChanged("ConnectionType"); } }

		public String Workbook { get { return _Workbook; } set { _Workbook = value; RaisePropertyChanged("Workbook"); } }
		public String OpenPassword { get { return _OpenPassword; } set { _OpenPassword = value; RaisePropertyChanged(POpenPassword); } }
		public String ModifyPassword { get { return _ModifyPassword; } set { _ModifyPassword = value; RaisePropertyChanged(PModifyPassword); } }
		public String WorkbookTemplate { get { return _WorkbookTemplate; } set { _WorkbookTemplate = value; RaisePropertyChanged("WorkbookTemplate"); } }
		public Boolean Invisible { get { return _Invisible; } set { _Invisible = value; RaisePropertyChanged("Invisible"); } }
		public Boolean WorkbookExist { get { return _WorkbookExist; } set { _WorkbookExist = value; RaisePropertyChanged("WorkbookExist"); } }
		public Boolean SetWorksheetTemplateVariable { get { return _SetWorksheetTemplateVariable; } set { _SetWorksheetTemplateVariable = value; RaisePropertyChanged("SetWorksheetTemplateVariable"); } }
		/// <summary>
		/// Throws MissingRequiredParameterException naming WORKBOOK when no workbook was set; an
		/// empty string passes.
		/// </summary>
		public String RWorkbook { get { if (Workbook == null) throw new MissingRequiredParameterException(PWorkbook); return Workbook; } }

		public override void Load(AmlParam p, IContext context) {
			base.Load(p, context);

			SessionName = context.Info.Action.GetSessionName(p);
			ConnectionType = p.GetEnum<Connection>(PConnectionType, Connection.Open);

			if (ConnectionType == Connection.Open) {
				Workbook = p.GetString(PWorkbook);
				String o = p.GetString(POpenPassword);
				// Empty or missing passwords are skipped, which leaves the property unchanged
				// rather than decrypting an empty value.
				if (!String.IsNullOrEmpty(o)) OpenPassword = context.Decrypt(o);
				String n = p.GetString(PModifyPassword);
				if (!String.IsNullOrEmpty(n)) ModifyPassword = context.Decrypt(n);
				Invisible = p.GetBoolean(PInvisible);
				// Either INVISIBLE being true or VISIBLE equal to "NO" makes the workbook
				// invisible. The comparison is case-sensitive, so "no" does not count.
				if (p.GetString(PVisible).Equals("NO")) {
					Invisible = true;
				}
			}

			if (ConnectionType == Connection.Create) {
				Workbook = p.GetString(PWorkbook);
				Invisible = p.GetBoolean(PInvisible);
				if (p.GetString(PVisible).Equals("NO")) {
					Invisible = true;
				}
				WorkbookExist = p.GetBoolean(PWorkbookExist);
				// The template flag follows the presence of TEMPLATENAME, so Save writes the
				// template back only when it was loaded.
				if (p.Has(PWorkbookTemplate)) {
					SetWorksheetTemplateVariable = true;
					WorkbookTemplate = p.GetString(PWorkbookTemplate);
				}
			}
		}

		public override void Save(AmlParam p, IContext context) {
			base.Save(p, context);
			context.Info.Action.SetSessionName(p, SessionName);
			// Open is the default, so CONNECTBY is written only for other modes. Any mode other
			// than Open or Create stores just the session name and CONNECTBY.
			if (ConnectionType != Default_ConnectionType) {
				p.Set(PConnectionType, ConnectionType);
			}

			if (ConnectionType == Connection.Open) {
				p.Set(PWorkbook, Workbook);
				if (!String.IsNullOrEmpty(OpenPassword)) p.Set(POpenPassword, context.Encrypt(OpenPassword));
				if (!String.IsNullOrEmpty(ModifyPassword)) p.Set(PModifyPassword, context.Encrypt(ModifyPassword));
				// Invisible is always saved as VISIBLE="NO", which Load recognizes, never as
				// INVISIBLE.
				if (Invisible) {
					p.Set(PVisible, "NO");
				}
			}

			if (ConnectionType == Connection.Create) {
				p.Set(PWorkbook, Workbook);
				if (Invisible) {
					p.Set(PVisible, "NO");
				}
				p.Set(PWorkbookExist, WorkbookExist);
				if (SetWorksheetTemplateVariable) {
					p.Set(PWorkbookTemplate, WorkbookTemplate);
				}
			}
		}
	}
}
