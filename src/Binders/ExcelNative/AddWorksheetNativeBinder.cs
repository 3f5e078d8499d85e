/*
 * Maps an add-worksheet step: the new sheet's name, where it is inserted, and what kind of sheet
 * it is, which may be a named template. Save leaves keys out when they hold the value Load would
 * fall back to. A template is marked by the presence of TEMPLATENAME rather than by the SHEETTYPE
 * value.
 */
using System;
using System.Text;
using BelveNex.Core;
using BelveNex.Core.Binders;
using BelveNex.Core.Binders.Controls;
using BelveNex.Core.Exceptions;
using BelveNex.Latte;
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
   public  class AddWorksheetNativeBinder : ExcelNativeSessionBinder
    {
        #region Properties

        private string _WorkbookSheet;
        public string WorkbookSheet
        {
            get { return _WorkbookSheet; }
            set { _WorkbookSheet = value; RaisePropertyChanged("WorkbookSheet"); }
        }

        private string _WorkbookNativeTemplate;
        public string WorkbookNativeTemplate
        {
            get { return _WorkbookNativeTemplate; }
            set { _WorkbookNativeTemplate = value; RaisePropertyChanged("WorkbookNativeTemplate"); }
        }

        private InsertWorksheetType _Type;
        public InsertWorksheetType Type
        {
            get { return _Type; }
            set { _Type = value; RaisePropertyChanged("Type"); }
        }

        private SheetNativeType _SheetType;
        public SheetNativeType SheetType
        {
            get { return _SheetType; }
            set { _SheetType = value; RaisePropertyChanged("SheetType"); }
        }
        #endregion
        /// <summary>
        /// SHEETTYPE is never written for SpecificTemplate; TEMPLATENAME marks that case instead.
        /// </summary>
        private const string PSheetType = "SHEETTYPE";

        #region Constants
        public const SheetNativeType Default_SheetType = SheetNativeType.Worksheet;

        private const string PWorkbookSheet = "WORKSHEETNAME";
        private const string PWorkbookTemplate = "TEMPLATENAME";

        /// <summary>
        /// Insert-position key; when it is absent, Load uses BeforeActive.
        /// </summary>
        private const string PInsertWorksheetType = "LASTWORKSHEET";
        public const InsertWorksheetType Default_InsertWorksheetType = InsertWorksheetType.BeforeActive;
        #endregion

        #region Runtimes

        /// <summary>
        /// Runtime values: each getter passes its key and the edited text to the base class's
        /// GetString.
        /// </summary>
        public string RWorkbookSheet
        {
            get { return GetString(PWorkbookSheet, WorkbookSheet); }
        }

        public string RWorkbookTemplate
        {
            get { return GetString(PWorkbookTemplate, WorkbookNativeTemplate); }
        }

        #endregion

        #region Load/Save

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            // Read with no default given, and written on every Save.
            WorkbookSheet = p.GetString(PWorkbookSheet);

            Type = p.GetEnum<InsertWorksheetType>(PInsertWorksheetType, Default_InsertWorksheetType);
            SheetType = p.GetEnum<SheetNativeType>(PSheetType, Default_SheetType);

            // TEMPLATENAME overrides SHEETTYPE. A step with SHEETTYPE set to another type and a
            // TEMPLATENAME present loads as SpecificTemplate.
            if (p.Has(PWorkbookTemplate))
            {
                SheetType = SheetNativeType.SpecificTemplate;
            }
            // Read whether or not the key is present, with no default given.
            WorkbookNativeTemplate = p.GetString(PWorkbookTemplate);

        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PWorkbookSheet, WorkbookSheet);

            // The default is left out; Load fills it back in from Default_InsertWorksheetType.
            if (Type != Default_InsertWorksheetType)
            {
                p.Set(PInsertWorksheetType, Type);
            }

            // Writes SHEETTYPE only for types that are neither Worksheet nor SpecificTemplate.
            // Load restores Worksheet as its default, and SpecificTemplate from TEMPLATENAME.
            if (SheetType!= Default_SheetType)
            {
                if (SheetType != SheetNativeType.SpecificTemplate)
                {
                    p.Set(PSheetType, SheetType);
                }
            }

            // Writing TEMPLATENAME is what makes Load choose SpecificTemplate again.
            if (SheetType == SheetNativeType.SpecificTemplate)
            {
                p.Set(PWorkbookTemplate, WorkbookNativeTemplate);
            }
            
          
        }
        #endregion 
    }

}
