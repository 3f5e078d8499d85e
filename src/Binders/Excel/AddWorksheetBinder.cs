/*
 * Binds the settings of an add-worksheet action: the new sheet's name, where it is inserted, and
 * whether it is a plain sheet type or built from a named template. It extends SessionBinder, so
 * Load and Save first let the base read or write the session or file connection, then handle their
 * own keys. Load and Save are shaped to round-trip. A TEMPLATENAME key on load forces
 * SpecificTemplate, and Save writes TEMPLATENAME only in that case, in place of SHEETTYPE.
 */
using System;
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.Excel {
	public class AddWorksheetBinder : SessionBinder {
		private String _WorkbookSheet;
		private String _WorkbookTemplate;
		private InsertWorksheetType _Type;
		private SheetType _SheetType;

		private const String PSheetType = "SHEETTYPE";
		public const SheetType Default_SheetType = SheetType.Worksheet;
		private const String PWorkbookSheet = "WORKSHEETNAME";
		private const String PWorkbookTemplate = "TEMPLATENAME";
		private const String PInsertWorksheetType = "LASTWORKSHEET";
		public const InsertWorksheetType Default_InsertWorksheetType = InsertWorksheetType.BeforeActive;

		public String WorkbookSheet { get { return _WorkbookSheet; } set { _WorkbookSheet = value; RaisePropertyChanged("WorkbookSheet"); } }
		/// <summary>
		/// Hides the inherited WorkbookTemplate, so the base keeps the value it reads from
		/// WORKBOOKTEMPLATE while this property holds TEMPLATENAME.
		/// </summary>
		public new String WorkbookTemplate { get { return _WorkbookTemplate; } set { _WorkbookTemplate = value; RaisePropertyChanged("WorkbookTemplate"); } }
		public InsertWorksheetType Type { get { return _Type; } set { _Type = value; RaisePropertyChanged("Type"); } }
		public SheetType SheetType { get { return _SheetType; } set { _SheetType = value; RaisePropertyChanged("SheetType"); } }

		public String RWorkbookSheet { get { return GetString(PWorkbookSheet, WorkbookSheet); } }
		public String RWorkbookTemplate { get { return GetString(PWorkbookTemplate, WorkbookTemplate); } }

		public override void Load(AmlParam p, IContext context) {
			base.Load(p, context);
			WorkbookSheet = p.GetString(PWorkbookSheet);
			Type = p.GetEnum<InsertWorksheetType>(PInsertWorksheetType, Default_InsertWorksheetType);
			SheetType = p.GetEnum<SheetType>(PSheetType, Default_SheetType);
			if (p.Has(PWorkbookTemplate)) {
				SheetType = SheetType.SpecificTemplate;
			}
			WorkbookTemplate = p.GetString(PWorkbookTemplate);
		}
		public override void Save(AmlParam p, IContext context) {
			base.Save(p, context);

			p.Set(PWorkbookSheet, WorkbookSheet);
			if (Type != Default_InsertWorksheetType) {
				p.Set(PInsertWorksheetType, Type);
			}
			// SHEETTYPE is left out for the enum's zero value and for SpecificTemplate, which
			// TEMPLATENAME implies instead.
			if(SheetType != 0 && SheetType != SheetType.SpecificTemplate) {
				p.Set(PSheetType, SheetType);
			}
			if (SheetType == SheetType.SpecificTemplate) {
				p.Set(PWorkbookTemplate, WorkbookTemplate);
			}
		}
	}
}
