/*
 * Holds the settings for moving a worksheet: a source sheet, a target position and, for the After
 * position only, a destination sheet. Load reads the base session settings, the source and the
 * position, and reads the destination only for After. Save writes the source every time, writes
 * the position only when it is not Begin, and writes the destination only for After. Each property
 * raises a change notification when it is set.
 */
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
    public class MoveWorksheetNativeBinder : ExcelNativeSessionBinder
    {
        #region Fields
        private string _WorkbookSheetSource;
        private MoveWorkSheetType _MoveWorkSheetType;
        private string _WorkbookSheetDestination;
        #endregion

        #region Properties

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

        private const string PMoveWorkSheetType = "MOVETO";
        /// <summary>
        /// Begin is the fallback when MOVETO is absent and the value Save leaves out.
        /// </summary>
        public const MoveWorkSheetType Default_MoveWorkSheetType = MoveWorkSheetType.Begin;

        public MoveWorkSheetType MoveWorkSheetType
        {
            get { return _MoveWorkSheetType; }
            set
            {
                _MoveWorkSheetType = value;
                RaisePropertyChanged(nameof(MoveWorkSheetType));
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
        /// Both sheet names are resolved at run time through the base GetString with their keys.
        /// </summary>
        public string RWorkbookSheetSource { get { return GetString(PWorkbookSheetSource, WorkbookSheetSource); } }
        public string RWorkbookSheetDestination { get { return GetString(PWorkbookSheetDestination, WorkbookSheetDestination); } }

        #endregion

        #region Load / Save

        public override void Load(AmlParam p, IContext context)
        {

            base.Load(p, context);

            WorkbookSheetSource = p.GetString(PWorkbookSheetSource);
            // The position must be loaded before the destination, because only After reads
            // DESTINATIONWORKSHEET. For other positions WorkbookSheetDestination keeps its current
            // value.
            MoveWorkSheetType = p.GetEnum(PMoveWorkSheetType, Default_MoveWorkSheetType);
            if( MoveWorkSheetType == MoveWorkSheetType.After)
            {
                WorkbookSheetDestination = p.GetString(PWorkbookSheetDestination);
            } 
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PWorkbookSheetSource, WorkbookSheetSource);
            // Begin writes no MOVETO key. Within the non-default branch, only After also writes
            // the destination sheet.
            if (MoveWorkSheetType != Default_MoveWorkSheetType)
            {
                p.Set(PMoveWorkSheetType, MoveWorkSheetType);

                if (MoveWorkSheetType == MoveWorkSheetType.After)
                {
                    p.Set(PWorkbookSheetDestination, WorkbookSheetDestination);
                }
            }
        }

        #endregion
    }
}
