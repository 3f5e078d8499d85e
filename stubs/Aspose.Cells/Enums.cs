// Stand-in for the Aspose.Cells library (a paid library, not used here): the enums its callers use.
namespace Aspose.Cells
{
    /// <summary>The format a workbook is read as.</summary>
    public enum LoadFormat
    {
        /// <summary>Found from the file's content.</summary>
        Auto,
        /// <summary>Not a format this library reads, or an encrypted file read without its password.</summary>
        Unknown,
        Xlsx,
        Xlsm,
        Xlsb,
        Excel97To2003,
        CSV,
        Ods
    }

    /// <summary>The format a workbook is written as.</summary>
    public enum SaveFormat
    {
        Xlsx,
        Xlsm,
        Xlsb,
        Excel97To2003,
        CSV,
        Ods
    }

    /// <summary>The family of a file's format.</summary>
    public enum FileFormatType
    {
        Unknown,
        /// <summary>Office Open XML: .xlsx, .xlsm, .xlsb, and an encrypted one of these.</summary>
        Ooxml,
        Excel97To2003,
        CSV,
        Ods
    }

    /// <summary>What a search compares: the formula of a cell that has one, or only its value.</summary>
    public enum LookInType
    {
        Formulas,
        Values
    }

    /// <summary>Whether a search matches the whole content of a cell or a part of it.</summary>
    public enum LookAtType
    {
        EntireContent,
        Contains
    }

    /// <summary>The encryption a saved workbook is protected with.</summary>
    public enum EncryptionType
    {
        XOR,
        Compatible,
        EnhancedCryptographicProviderV1,
        StrongCryptographicProvider
    }
}
