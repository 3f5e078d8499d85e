/*
 * Binds the settings of a run-macro action: the source workbook, the macro name, an optional cell
 * reference, the worksheet to use, visibility, and where and whether to save the result. Load sets
 * TypeWorksheet to Specific when a WORKSHEET key is present and to Active otherwise. Save keeps
 * that link by writing WORKSHEET only for a non-Active type. The R-prefixed properties resolve
 * each value through the inherited GetString, using its key and the bound value.
 */
using System;
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.Excel {
	public class RunMacroBinder : GenericBinder {
		private String _OpenFile;
		private Boolean _Invisible;
		private Boolean _WorkbookExist;
		private String _SaveFile;
		private String _MacroName;
		private String _CellRef;
		private WorksheetType _TypeWorksheet;
		private String _Worksheet;

		private const String PMacroName = "MACRO";
		private const String PInvisible = "INVISIBLE";
		private const String PVisible = "VISIBLE";
		private const String PWorkbookExist = "OVERWRITE";
		private const String PSaveFile = "DESTINATION";
		private const String POpenFile = "SOURCE";
		private const String PCellRef = "CELLREF";
		private const String PByWorksheetType = "TYPE";
		public const WorksheetType Default_WorksheetType = WorksheetType.Active;
		private const String PWorksheet = "WORKSHEET";
		public const String Default_Worksheet = "Sheet1";

		public String OpenFile { get { return _OpenFile; } set { _OpenFile = value; RaisePropertyChanged("OpenFile"); } }
		public Boolean Invisible { get { return _Invisible; } set { _Invisible = value; RaisePropertyChanged("Invisible"); } }
		public Boolean WorkbookExist { get { return _WorkbookExist; } set { _WorkbookExist = value; RaisePropertyChanged("WorkbookExist"); } }
		public String SaveFile { get { return _SaveFile; } set { _SaveFile = value; RaisePropertyChanged("SaveFile"); } }
		public String MacroName { get { return _MacroName; } set { _MacroName = value; RaisePropertyChanged("MacroName"); } }
		public String CellRef { get { return _CellRef; } set { _CellRef = value; RaisePropertyChanged("CellRef"); } }

		public WorksheetType TypeWorksheet { get { return _TypeWorksheet; } set { _TypeWorksheet = value; RaisePropertyChanged("TypeWorksheet"); } }
		public String Worksheet { get { return _Worksheet; } set { _Worksheet = value; RaisePropertyChanged("Worksheet"); } }

		public String RMacroName { get { return GetString(PMacroName, MacroName); } }
		public String RSaveFile { get { return GetString(PSaveFile, SaveFile); } }
		public String RPOpenFile { get { return GetString(POpenFile, OpenFile); } }
		public String RCellRef { get { return GetString(PCellRef, CellRef); } }
		public String RWorksheet { get { return GetString(PWorksheet, Worksheet); } }

		public override void Load(AmlParam p, IContext context) {
			base.Load(p, context);
			OpenFile = p.GetString(POpenFile);
			Invisible = p.GetBoolean(PInvisible);
			// VISIBLE alone decides the final value, replacing what INVISIBLE set: "NO" gives true
			// and anything else gives false.
			if (p.GetString(PVisible).Equals("NO")) {
				Invisible = true;
			} else {
				Invisible = false;
			}
			SaveFile = p.GetString(PSaveFile);
			WorkbookExist = p.GetBoolean(PWorkbookExist);

			MacroName = p.GetString(PMacroName);

			CellRef = p.GetString(PCellRef);
			// A missing WORKSHEET falls back to "Sheet1". For example, markup with no WORKSHEET
			// key loads as Worksheet "Sheet1" with TypeWorksheet Active.
			Worksheet = p.GetString(PWorksheet, Default_Worksheet);

			if (p.Has(PWorksheet)) {
				TypeWorksheet = WorksheetType.Specific;
				Worksheet = p.GetString(PWorksheet, Default_Worksheet);
			} else {
				TypeWorksheet = WorksheetType.Active;
			}
		}

		public override void Save(AmlParam p, IContext context) {
			base.Save(p, context);
			p.Set(POpenFile, OpenFile);
			if (Invisible) {
				p.Set(PVisible, "NO");
			}

			// DESTINATION and OVERWRITE are written every time, even when empty or false.
			p.Set(PSaveFile, SaveFile);
			p.Set(PWorkbookExist, WorkbookExist);

			p.Set(PMacroName, MacroName);

			// An empty or null cell reference is left out rather than written as an empty key.
			if (!String.IsNullOrEmpty(CellRef)) {
				p.Set(PCellRef, CellRef);
			}

			// Save also normalizes TypeWorksheet. Any value other than Active becomes Specific and
			// has its worksheet name written, matching what Load would rebuild from the key.
			if (TypeWorksheet != Default_WorksheetType) {
				TypeWorksheet = WorksheetType.Specific;
				p.Set(PWorksheet, Worksheet);
			} else {
				TypeWorksheet = WorksheetType.Active;
			}
		}
	}
}
