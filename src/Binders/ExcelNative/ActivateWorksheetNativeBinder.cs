/*
 * Maps an activate-worksheet step that targets a sheet either by name or by position. Both forms
 * share the WORKSHEET key, and BYINDEX records which one is meant. Load therefore reads the same
 * value into both properties and then resets the one not in use to its default. Save writes
 * BYINDEX only for the index form.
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
    public class ActivateWorksheetNativeBinder : ExcelNativeSessionBinder
    {
        #region ByWorksheetIndex

        private string _WorksheetIndex;
        public string WorksheetIndex
        {
            get { return _WorksheetIndex; }
            set { _WorksheetIndex = value; RaisePropertyChanged("WorksheetIndex"); }
        }
        #endregion

        #region ByWorksheetName

        private string _Worksheet;
        public string Worksheet
        {
            get { return _Worksheet; }
            set { _Worksheet = value; RaisePropertyChanged("Worksheet"); }
        }
        #endregion

        #region ModeWorksheet

        private bool _Index;
        public bool Index
        {
            get { return _Index; }
            set { _Index = value; RaisePropertyChanged("Index"); }
        }

        private bool _ByWorksheet;
        public bool ByWorksheet
        {
            get { return _ByWorksheet; }
            set { _ByWorksheet = value; RaisePropertyChanged("ByWorksheet"); }
        }

        private ListItemColumns _Columns;
        public ListItemColumns Columns
        {
            get { return _Columns; }
            set { _Columns = value; RaisePropertyChanged("Columns"); }
        }

        /// <summary>
        /// PWorksheet and PWorksheetIndex are the same key, WORKSHEET, holding either a name or an
        /// index.
        /// </summary>
        private const string PWorksheet = "WORKSHEET";
        private const string PWorksheetIndex = "WORKSHEET";
        private const string PByIndex = "BYINDEX";
        public const string Default_Worksheet = "Sheet1";
        public const string Default_Index = "1";
        public const ListItemColumns Default_WorksheetType = ListItemColumns.ActivateWorkSheetName;
        #endregion

        /// <summary>
        /// Throws MissingRequiredParameterException when the name is null or empty, instead of
        /// falling back to Sheet1.
        /// </summary>
        public string RWorksheet
        {
            get
            {
                if (string.IsNullOrEmpty(Worksheet)) throw new MissingRequiredParameterException(PWorksheet);
                return Worksheet;
            }
        }

        /// <summary>
        /// Resolved through GetInt with the WORKSHEET key and the index text.
        /// </summary>
        public int RWorksheetIndex
        {
            get { return GetInt(PWorksheet, WorksheetIndex); }
        }



        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            // An absent BYINDEX means the name form.
            Columns = p.GetEnum<ListItemColumns>(PByIndex, Default_WorksheetType);

            Worksheet = p.GetString(PWorksheet, Default_Worksheet);
            // Example: WORKSHEET="3" with BYINDEX set to the index form gives WorksheetIndex "3",
            // and Worksheet is then reset to Sheet1. Without BYINDEX, Worksheet is "3" and
            // WorksheetIndex is reset to "1".
            WorksheetIndex = p.GetString(PWorksheet, Default_Index);

            if (Columns == ListItemColumns.ActivateWorkSheetName)
            {
                WorksheetIndex = Default_Index;

            }
            else
            {
                Worksheet = Default_Worksheet;
            }
            

        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            // The name form leaves BYINDEX out, which Load reads back as the name form.
            switch (Columns)
                    {

                        case ListItemColumns.ActivateWorkSheetIndex:
                            p.Set(PByIndex, Columns);
                            p.Set(PWorksheet, WorksheetIndex);


                            break;



                        default:
                            p.Set(PWorksheet, Worksheet);
                            break;
                    }

        }

    }
   

}
