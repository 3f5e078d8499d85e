/*
 * Declares the choice lists that the plugin's Excel actions take as options. Each member carries
 * an EnumMarkup attribute with a Parameter string, and many also set a LabelResource key; all use
 * ResourceClass typeof(R). Several are parameter types of IExcelNative methods: MoveWorksheet
 * takes MoveWorkSheetType, InsertCell and DeleteCell take InsertCellType and DeleteCellType,
 * Encryption takes EncryptionType, and SearchCellValue takes SearchWorkSheetType. No member sets
 * an explicit number, so each takes its position counted from zero. Reordering or inserting
 * members shifts the values of those after it.
 */
using BelveNex.Utilities.UI.Attributes;

namespace BelveNex.Plugins.Excel.Actions
{
    using BelveNex.Resources.Plugins.Excel;

    public enum Provider
    {
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "custom")]
        Custom,

        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelSessionBased", Parameter = "session_based")]
        Session_Based,
    }
    public enum ExcelEndSessionSave
    {
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLableSave", Parameter = "save")]
        Save,
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLableSaveAs", Parameter = "save_as")]
        SaveAs,
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLableDoNotSave", Parameter = "do_not_save")]
        DoNotSave
    }

    public enum ListItemColumns
    {
        /// <summary>
        /// ActivateWorkSheetName is 0 and ActivateWorkSheetIndex is 1; the attribute after the
        /// comma on the next line applies to ActivateWorkSheetIndex, not to the member before it.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "name")]
        ActivateWorkSheetName, [EnumMarkup(ResourceClass = typeof(R), Parameter = "YES")]
        ActivateWorkSheetIndex

    }

    public enum ListTravers
    {
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "Horizontal", Parameter = "horizontal")]
        Horizontal,
        /// <summary>
        /// Code naming the second member must use its declared name Vertival, while its Parameter
        /// string is 'vertical'.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "Vertical", Parameter = "vertical")]
        Vertival

    }

    public enum ResourceTypeConnection
    {
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "file")]
        File,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "session")]
        Session
    }
    public enum SearchWorkSheetType
    {
        /// <summary>
        /// All, Active and Specific are 0, 1 and 2; IExcelNative.SearchCellValue takes this type
        /// together with a worksheetName.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelAll", Parameter = "all")]
        All,
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelActive", Parameter = "active")]
        Active,
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelSpecific", Parameter = "specific")]
        Specific,
    }
    public enum SheetNativeType
    {
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "worksheet")]
        Worksheet, [EnumMarkup(ResourceClass = typeof(R), Parameter = "specific_template")]
        SpecificTemplate
    }

    public enum InsertCellType
    {
        /// <summary>
        /// ShiftRight is 0, ShiftDown 1, EntireRow 2 and EntireColumn 3; IExcelNative.InsertCell
        /// takes this type after the cell reference.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelShiftRight", Parameter = "shift_right")]
        ShiftRight,
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelShiftDown", Parameter = "shift_down")]
        ShiftDown,
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelEntireRow", Parameter = "row")]
        EntireRow,
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelEntireColumn", Parameter = "column")]
        EntireColumn
    }

    public enum HideUnHideAction
    {
        /// <summary>
        /// Hide is 0 and UnHide is 1, while IExcelNative.HideUnHideWorksheet takes a plain bool
        /// hide instead of this type.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "hide")]
        Hide, [EnumMarkup(ResourceClass = typeof(R), Parameter = "unhide")]
        UnHide
    }

    public enum InsertWorksheetType
    {
        /// <summary>
        /// AddWorksheet and its variants in IExcelNative take a bool before rather than this type.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "before_active")]
        BeforeActive,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "YES")]
        End,
    }

    public enum RowColumnType
    {
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelRow", Parameter = "row")]
        Row,
        /// <summary>
        /// This Parameter is written 'Column' with a capital C, while Row's is lower case.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelColumn", Parameter = "Column")]
        Column
    }

    public enum RowColumnAutoFitType
    {
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelAll", Parameter = "all")]
        All, [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelCustom", Parameter = "custom")]
        Custom
    }



    public enum SheetType
    {
        /// <summary>
        /// Values run from Worksheet at 0 to SpecificTemplate at 4; the first and last Parameter
        /// strings match SheetNativeType's, and the middle three correspond by name to
        /// AddWorksheetChart, AddWorksheetMacro and AddWorksheetDialog.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "worksheet")]
        Worksheet, [EnumMarkup(ResourceClass = typeof(R), Parameter = "chart")]
        Chart, [EnumMarkup(ResourceClass = typeof(R), Parameter = "macro")]
        Macro,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "dialog")]
        Dialog,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "specific_template")]
        SpecificTemplate
    }

    public enum SetterType
    {
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelValue", Parameter = "value")]
        Value,
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelDataset", Parameter = "dataset")]
        Dataset, [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelList", Parameter = "list")]
        List
    }

    public enum DeleteCellType
    {
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelShiftLeft", Parameter = "shift_left")]
        ShiftLeft, [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelShiftUp", Parameter = "shift_up")]
        ShiftUp,
        /// <summary>
        /// EntireRow and EntireColumn reuse the label keys and the 'row' and 'column' Parameter
        /// strings of InsertCellType, so a Parameter string alone does not tell the two enums
        /// apart.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelEntireRow", Parameter = "row")]
        EntireRow,
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelEntireColumn", Parameter = "column")]
        EntireColumn
    }

    public enum DeleteContentType
    {
        /// <summary>
        /// Both Parameter strings start with a capital letter, unlike most in this file;
        /// IExcelNative.DeleteRow and DeleteColumn take a bool clear rather than this type.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelClear", Parameter = "Clear")]
        Clear, [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelDelete", Parameter = "Delete")]
        Delete
    }

    public enum WorksheetType
    {
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "active")]
        Active, [EnumMarkup(ResourceClass = typeof(R), Parameter = "specific_worksheet")]
        Specific
    }

    public enum MoveWorkSheetType
    {
        /// <summary>
        /// Begin is 0, End 1 and After 2; IExcelNative.MoveWorksheet takes this type between the
        /// source and destination worksheet names.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelBegin", Parameter = "begin")]
        Begin,
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelEndSheet", Parameter = "end")]
        End,
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelAfter", Parameter = "after")]
        After
    }

    public enum DelimiterType
    {
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "Comma", Parameter = "comma")]
        Comma,
        /// <summary>
        /// Comma is 0, and the members run up to CustomDelimiter at 5; three attributes sit after
        /// commas and belong to the member on the following line.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "NewLine", Parameter = "new_line")]
        NewLine, [EnumMarkup(ResourceClass = typeof(R), LabelResource = "SemiColon", Parameter = "semi_colon")]
        SemiColon, [EnumMarkup(ResourceClass = typeof(R), LabelResource = "Space", Parameter = "space")]
        Space, [EnumMarkup(ResourceClass = typeof(R), LabelResource = "Tabulation", Parameter = "tabulation")]
        Tabulation,
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "CustomDelimiter", Parameter = "custom")]
        CustomDelimiter
    }

    public enum EncryptionType
    {
        /// <summary>
        /// STRONG is 0, ENHANCED 1 and XOR 2; IExcelNative.Encryption takes this type first,
        /// followed by a key length, a password and an oldOffice flag.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelSTRONG", Parameter = "strong_cryptographic")]
        STRONG,
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelENHANCED", Parameter = "enhanced_cryptographic")]
        ENHANCED,
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelXOR", Parameter = "xor")]
        XOR
    }
}
