/*
 * Holds the settings for copying a worksheet: a source sheet, a destination sheet, a copy mode
 * and, for modes other than Same, a source workbook. Each property raises a change notification
 * when it is set. Load reads the settings from an AmlParam after the base session settings. Save
 * writes them back and leaves out the mode and the source workbook while the mode is the default,
 * so a reload restores the default through GetEnum.
 */
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
    public class CopyWorksheetNativeBinder : ExcelNativeSessionBinder
    {
        #region Fields
        private CopyWorkSheetType _CopyWorkSheetType;
        private string _WorkbookSheetSource;
        private string _SourceWorkbook;
        private string _WorkbookSheetDestination;
        #endregion

        #region Properties

        /// <summary>
        /// Parameter key under which the copy mode is stored. Default_CopyWorkSheetType is both the
        /// fallback on load and the value Save leaves out.
        /// </summary>
        private const string PCopyWorkSheetType = "COPYTO";
        public const CopyWorkSheetType Default_CopyWorkSheetType = CopyWorkSheetType.Same;

        public CopyWorkSheetType CopyWorkSheetType
        {
            get { return _CopyWorkSheetType; }
            set
            {
                _CopyWorkSheetType = value;
                RaisePropertyChanged(nameof(CopyWorkSheetType));
            }
        }

        private const string PWorkbookSheetSource = "SOURCEWORKSHEET";

        public string WorkbookSheetSource
        {
            get { return _WorkbookSheetSource; }
            set
            {
                _WorkbookSheetSource = value;
                RaisePropertyChanged(nameof(WorkbookSheetSource));
            }
        }

        private const string PSourceWorkbook = "SOURCEWORKBOOK";

        public string SourceWorkbook
        {
            get { return _SourceWorkbook; }
            set
            {
                _SourceWorkbook = value;
                RaisePropertyChanged(nameof(SourceWorkbook));
            }
        }


        private const string PWorkbookSheetDestination = "DESTINATIONWORKSHEET";

        public string WorkbookSheetDestination
        {
            get { return _WorkbookSheetDestination; }
            set
            {
                _WorkbookSheetDestination = value;
                RaisePropertyChanged(nameof(WorkbookSheetDestination));
            }
        }
        #endregion

        #region Runtime

        /// <summary>
        /// Runtime views pass the parameter key together with the configured text to the base
        /// GetString, which gives the value used when the action runs.
        /// </summary>
        public string RWorkbookSheetSource { get { return GetString(PWorkbookSheetSource, WorkbookSheetSource); } }
        public string RWorkbookSheetDestination { get { return GetString(PWorkbookSheetDestination, WorkbookSheetDestination); } }

        #endregion

        #region Load / Save

        public override void Load(AmlParam p, IContext context)
        {

            base.Load(p, context);

            // A missing COPYTO entry gives Same, which matches Save leaving the mode out for Same.
            CopyWorkSheetType = p.GetEnum(PCopyWorkSheetType, Default_CopyWorkSheetType);
            WorkbookSheetSource = p.GetString(PWorkbookSheetSource);
            SourceWorkbook = p.GetString(PSourceWorkbook);
            WorkbookSheetDestination = p.GetString(PWorkbookSheetDestination);
        }

        public override void Save(AmlParam p, IContext context)
        {

            base.Save(p, context);

            // The mode and the source workbook are written together only for a non-default mode.
            // With Same, neither key is saved, and on reload SourceWorkbook gets whatever
            // GetString returns for an absent key.
            if (CopyWorkSheetType != Default_CopyWorkSheetType)
            {
                p.Set(PCopyWorkSheetType, CopyWorkSheetType);
                p.Set(PSourceWorkbook, SourceWorkbook);
            }
            // The source and destination sheets are written for every mode.
            p.Set(PWorkbookSheetSource, WorkbookSheetSource);

            p.Set(PWorkbookSheetDestination, WorkbookSheetDestination);
        }

        #endregion
    }
}
