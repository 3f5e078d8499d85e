using System;
using System.Collections.Generic;
using BelveNex.Plugins.Excel.Activities.Excel;
using BelveNex.Plugins.Excel.Binders.Excel;
using BelveNex.Resources.Plugins.Excel;
using BelveNex.Utilities;
using BelveNex.Utilities.UI.Attributes;

namespace BelveNex.Plugins.Excel.Actions
{
    /// <summary>
    /// This action carries its own tag and license id, separate from the native-file action.
    /// </summary>
    [ActionMetadata(TitleResource = "ActionTitleExcel", DescriptionResource = "ActionDescriptionExcel1", HelpId = 1002500, KeywordsResource = "KeywordsExcel", LicenseId = "E9387583-4AE8-4B51-8168-344099EC0FB1", Category = ActionCategory.Input, ResourceClass = typeof(R))]
    [Action(Tag = "amexcel", DefaultActivity = typeof(ConnectWorkbookActivity))]


    public class ExcelAction : ActionInfo
    {
        /// <summary>
        /// Performs validation and places all thrown exceptions in the list argument
        /// </summary>
        /// <param name="exceptions">List holding exceptions from validation</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
            exceptions.Add(new ActionNotSupportedException());
            exceptions.Add(new VariableNotFoundException());
            exceptions.Add(new VariableUpdateException());
            exceptions.Add(new ActivityException(ExcelError.ExcelnotCreated, R.ExcelnotCreated));
            exceptions.Add(new ActivityException(ExcelError.FileNotFind, R.FileNotFind));
            exceptions.Add(new ActivityException(ExcelError.InvalidSession, R.InvalidSession));
            exceptions.Add(new ActivityException(ExcelError.OpenReadMode, R.OpenReadMode));
            exceptions.Add(new ActivityException(ExcelError.OpenworkbookFailed, R.OpenworkbookFailed));
            exceptions.Add(new ActivityException(ExcelError.COMnotInitialized, R.COMnotInitialized));
            exceptions.Add(new ActivityException(ExcelError.SessionnameUsed, R.SessionnameUsed));
        }

        /// <summary>
        /// This method to check for excel installation
        /// </summary>
        public static void CheckForExcelInstallation()
        {
            // The ProgID key under HKEY_CLASSES_ROOT is taken as the sign that the spreadsheet
            // program is installed; the key is only opened, never read, and is disposed by the
            // using block.
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("Excel.Application"))
            {
                // A missing key throws ExcelNotExist instead of returning false, so callers need a
                // catch.
                if (key == null)
                {
                    throw new ActivityException(ExcelError.ExcelNotExist, R.ExcelNotExist);
                }
            }

        }

        /// <summary>
        /// List of activities in order for display in the composer
        /// </summary>
        /// <remarks>
        /// To display activities in a certain, use below code. Else order is determined by the simulator
        ///  return new []{typeof(OnErrorBlockActivity),
        ///                 typeof(BeginTransactionActivity),
        ///                 typeof(CommitTransactionActivity)
        ///                 typeof(DoExecuteActivity)};
        /// </remarks>
        protected override Type[] GetActivityOrder()
        {
            // This array fixes the order in which the steps are listed in the composer.
            return new Type[]
                        {   typeof(ConnectWorkbookActivity),
                            typeof(OpenWorkbookActivity),
                            typeof(CloseWorkbookActivity), 
                            typeof(CreateWorkbookActivity),
                            typeof(AddWorksheetActivity),
                            typeof(ActivateWorksheetActivity),
                            typeof(GetActiveWorksheetActivity),
                            typeof(ActivateCellActivity),
                            typeof(GetActiveCellActivity),
                            typeof(GetCellActivity),
                            typeof(SetCellActivity),
                            typeof(CellsToDatasetActivity),
                            typeof(DatasetToCellsActivity),
                            typeof(RunMacroActivity)
                        };
        }

        /// <summary>
        /// This is to upgrade the activity
        /// </summary>
        /// <param name="strTagline">Raw XML of an activity to upgrade</param>
        /// <param name="MajorVersion">Major version</param>
        /// <param name="MinorVersion">Minor version</param>
        /// <param name="ReleaseVersion">Release version</param>
        /// <returns>string</returns>
        public override string UpgradeAML(string strTagline, int MajorVersion, int MinorVersion, int ReleaseVersion)
        {
            string strTaglineStarter = String.Empty;
            // The search ignores case but Replace matches case, so a differently cased attribute
            // is found yet left unchanged.
            if (strTagline.IndexOf(" ACTIVITY=\"cells_to_dataset\"", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                // Any occurrence of STARTCELLREF in the text selects the reference range;
                // otherwise the position range is used.
                if (strTagline.Contains("STARTCELLREF"))
                    // case ref
                    strTaglineStarter = strTagline.Replace(" ACTIVITY=\"cells_to_dataset\"", " ACTIVITY=\"get_Cell\" ACTION=\"rangebyreference\"");
                else
                    strTaglineStarter = strTagline.Replace(" ACTIVITY=\"cells_to_dataset\"", " ACTIVITY=\"get_Cell\" ACTION=\"rangebyposition\"");
            }

            if (strTagline.IndexOf(" ACTIVITY=\"dataset_to_cells\"", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                // Each later match overwrites strTaglineStarter from the original strTagline, so
                // only the last matching rewrite survives.
                strTaglineStarter = strTagline.Replace(" ACTIVITY=\"dataset_to_cells\"", " ACTIVITY=\"set_cell\" SETTERTYPE=\"dataset\"");
            }

            // Open, create and close steps saved without SESSION get the default session name
            // ExcelSess1.
            if (strTagline.Contains("AMEXCELOPENWORKBOOK"))
            {
                // Contains matches SESSION anywhere, including inside another attribute or value,
                // which skips the insert.
                if (!strTagline.Contains("SESSION"))
                {  //handling for excel activities when update to ENT update
                    strTaglineStarter = strTagline.Replace("<AMEXCELOPENWORKBOOK", "<AMEXCELOPENWORKBOOK SESSION=\"ExcelSess1\"");
                }
            }

            if (strTagline.Contains("AMEXCELCREATEWORKBOOK"))
            {
                if (!strTagline.Contains("SESSION"))
                {  //handling for excel activities when update to ENT update
                    strTaglineStarter = strTagline.Replace("<AMEXCELCREATEWORKBOOK", "<AMEXCELCREATEWORKBOOK SESSION=\"ExcelSess1\"");
                }
            }

            if (strTagline.Contains("AMEXCELCLOSEWORKBOOK"))
            {
                if (!strTagline.Contains("SESSION"))
                {  //handling for excel activities when update to ENT update
                    strTaglineStarter = strTagline.Replace("<AMEXCELCLOSEWORKBOOK", "<AMEXCELCLOSEWORKBOOK SESSION=\"ExcelSess1\"");
                }
            }


            // When nothing matched, the input is returned unchanged.
            if (!string.IsNullOrEmpty(strTaglineStarter))
                return strTaglineStarter;
            else
                return strTagline;
        }


    }

}
