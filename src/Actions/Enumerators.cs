using BelveNex.Utilities.UI.Attributes;
using BelveNex.Resources.Plugins.Excel;

namespace BelveNex.Plugins.Excel.Actions
{
    /// <summary>
    /// Cell types collections
    /// </summary>
    public enum CellType
    {
        /// <summary>
        /// cell reference options
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "cell_reference")]
        Reference,

        /// <summary>
        /// cell position options
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "cellbyposition")]
        Position,

        /// <summary>
        /// range reference options
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "rangebyreference")]
        RangeReference,

        /// <summary>
        /// range position options
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "rangebyposition")]
        RangePosition
    }

    /// <summary>
    /// The Parameter strings are the attribute values saved in step XML; renaming one stops older
    /// steps from loading that value.
    /// </summary>
    public enum CellTypeMini
    {
        /// <summary>
        /// cell reference
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLableReferenceMini", Parameter = "cell_reference")]
        Reference,

        /// <summary>
        /// cell position
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLablePositionMini" , Parameter = "cell_position")]
        Position
    }

    /// <summary>
    /// Cell value types (text, formatted, formula)
    /// </summary>
    public enum CellValueType
    {

        /// <summary>
        /// text value
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLableTextValue", Parameter = "text_value")]
        Text,

        /// <summary>
        /// formatted value
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLableFormattedValue", Parameter = "formatted_value")]
        Formatted,

        /// <summary>
        /// formula
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLableFormula", Parameter = "formula")]
        Formula
    }

    /// <summary>
    /// Parameter values are saved in step XML and must stay stable.
    /// </summary>
    public enum Connection
    {
        /// <summary>
        /// open options
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "open_workbook")]
        Open,

        /// <summary>
        /// create action
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "create_workbook")]
        Create
    }

    /// <summary>
    /// Same is saved as "current" and Another as "specific"; the saved names differ from the member
    /// names.
    /// </summary>
    public enum CopyWorkSheetType
    {
        /// <summary>
        /// same as action
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelSame", Parameter = "current")]
        Same,

        /// <summary>
        /// another (Specific Prototype worksheet) options
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), LabelResource = "EnumLabelSpecific", Parameter = "specific")]
        Another
    }

}
