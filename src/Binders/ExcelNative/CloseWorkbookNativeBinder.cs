/*
 * Maps a close-workbook step: the session it closes, whether and how the workbook is saved, and,
 * for SaveAs, the destination file and whether it may be overwritten. SAVETYPE is written only
 * when it differs from Save, and the destination keys only for SaveAs. Load restores Save when
 * SAVETYPE is absent, and a SAVE key that asks not to save overrides both.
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
   public class CloseWorkbookNativeBinder : GenericBinder
    {

        #region Properties

       

        private bool _DonotSaveChange;
        public bool DonotSaveChange
        {
            get { return _DonotSaveChange; }
            set { _DonotSaveChange = value; RaisePropertyChanged("DonotSaveChange"); }
        }

        private ExcelEndSessionSave _ExcelEndSessionSave;
        public ExcelEndSessionSave ExcelEndSessionSave
        {
            get { return _ExcelEndSessionSave; }
            set { _ExcelEndSessionSave = value; RaisePropertyChanged("ExcelEndSessionSave"); }
        }

        private string _SaveFile;
        public string SaveFile
        {
            get { return _SaveFile; }
            set { _SaveFile = value; RaisePropertyChanged("SaveFile"); }
        }

        private bool _WorkbookExistOverwrite;
        public bool WorkbookExistOverwrite
        {
            get { return _WorkbookExistOverwrite; }
            set { _WorkbookExistOverwrite = value; RaisePropertyChanged("WorkbookExistOverwrite"); }
        }


        #endregion
        #region Constants
        /// <summary>
        /// Both constants name the same key; on Load, a value that does not ask to save forces
        /// DoNotSave.
        /// </summary>
        private const string PDonotSaveChange = "SAVE";
        private const string PSave = "SAVE";
        /// <summary>
        /// The destination path and overwrite flag matter only for SaveAs and are written only
        /// then.
        /// </summary>
        private const string PSaveFile = "DESTINATION";
        private const string PExcelEndSessionSave = "SAVETYPE";
        private const string PWorkbookExistOverwrite = "OVERWRITEDESTINATION";
        #endregion

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            // Reads the session name through context.Info.Action; Save writes it back the same
            // way.
            SessionName = context.Info.Action.GetSessionName(p);


            // Example: SAVETYPE=SaveAs with DESTINATION set and SAVE="NO" ends as DoNotSave, while
            // SaveFile still holds the destination.
            ExcelEndSessionSave = p.GetEnum<ExcelEndSessionSave>(PExcelEndSessionSave, Actions.ExcelEndSessionSave.Save);
            if (ExcelEndSessionSave == Actions.ExcelEndSessionSave.SaveAs)
            {
                // DESTINATION is read only for SaveAs, so in other modes SaveFile keeps the value
                // this object already held.
                SaveFile = p.GetString(PSaveFile);
            }
            // Read in every mode, although Save writes it only for SaveAs.
            WorkbookExistOverwrite = p.GetBoolean(PWorkbookExistOverwrite);

            // A SAVE key that does not ask to save (SAVE="NO") overrides SAVETYPE. This class
            // never writes it, so it only comes from steps stored elsewhere.
            if (p.Has(PSave) && !p.GetBoolean(PSave))
            {
               ExcelEndSessionSave = Actions.ExcelEndSessionSave.DoNotSave;

            }

        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            context.Info.Action.SetSessionName(p, SessionName);

            // Save is the value Load falls back to, so it is left out.
            if (ExcelEndSessionSave != ExcelEndSessionSave.Save)
            {
                p.Set(PExcelEndSessionSave, ExcelEndSessionSave);
            }

            if (ExcelEndSessionSave == Actions.ExcelEndSessionSave.SaveAs)
            {
                p.Set(PSaveFile, SaveFile);
                p.Set(PWorkbookExistOverwrite, WorkbookExistOverwrite);
            }
            

        }

    }


}
