// Stand-in for the Aspose.Cells library (a paid library, not used here): finding a file's format
// from its content (zip parts, the OLE header and streams, else text), not from its extension.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace Aspose.Cells
{
    /// <summary>The format found in a file.</summary>
    public class FileFormatInfo
    {
        internal FileFormatInfo(LoadFormat loadFormat, FileFormatType fileFormatType)
        {
            LoadFormat = loadFormat;
            FileFormatType = fileFormatType;
        }

        /// <summary>The format to read it as; Unknown for an encrypted OOXML file or a file of no known format.</summary>
        public LoadFormat LoadFormat { get; }

        public FileFormatType FileFormatType { get; }
    }

    /// <summary>Finds the format of workbook files.</summary>
    public static class FileFormatUtil
    {
        private static readonly byte[] OleSignature = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

        public static FileFormatInfo DetectFileFormat(string fileName) => DetectFileFormat(File.ReadAllBytes(fileName));

        internal static FileFormatInfo DetectFileFormat(byte[] bytes)
        {
            if (IsEncryptedOoxml(bytes)) return new FileFormatInfo(LoadFormat.Unknown, FileFormatType.Ooxml);
            if (StartsWith(bytes, OleSignature)) return new FileFormatInfo(LoadFormat.Excel97To2003, FileFormatType.Excel97To2003);
            if (IsZip(bytes))
            {
                try
                {
                    using (ZipArchive zip = new ZipArchive(new MemoryStream(bytes)))
                    {
                        string mimetype = Read(zip, "mimetype");
                        if (mimetype != null && mimetype.Trim() == "application/vnd.oasis.opendocument.spreadsheet") return new FileFormatInfo(LoadFormat.Ods, FileFormatType.Ods);
                        string types = Read(zip, "[Content_Types].xml") ?? string.Empty;
                        if (types.Contains("sheet.binary.macroEnabled.main")) return new FileFormatInfo(LoadFormat.Xlsb, FileFormatType.Ooxml);
                        if (types.Contains("sheet.macroEnabled.main")) return new FileFormatInfo(LoadFormat.Xlsm, FileFormatType.Ooxml);
                        if (types.Contains("spreadsheetml")) return new FileFormatInfo(LoadFormat.Xlsx, FileFormatType.Ooxml);
                        return new FileFormatInfo(LoadFormat.Unknown, FileFormatType.Unknown);
                    }
                }
                catch (InvalidDataException)
                {
                    // A zip cut short: read as the package it starts as, which then fails on its end.
                    return new FileFormatInfo(LoadFormat.Xlsx, FileFormatType.Ooxml);
                }
            }
            return bytes.Contains((byte)0) ? new FileFormatInfo(LoadFormat.Unknown, FileFormatType.Unknown) : new FileFormatInfo(LoadFormat.CSV, FileFormatType.CSV);
        }

        internal static bool IsZip(byte[] bytes) => StartsWith(bytes, new byte[] { 0x50, 0x4B, 0x03, 0x04 });

        /// <summary>An OLE file holding an EncryptionInfo stream: an .xlsx or .xlsm saved with a password.</summary>
        internal static bool IsEncryptedOoxml(byte[] bytes)
        {
            if (!StartsWith(bytes, OleSignature)) return false;
            byte[] name = Encoding.Unicode.GetBytes("EncryptionInfo");
            for (int i = 0; i + name.Length <= bytes.Length; i++)
            {
                int j = 0;
                while (j < name.Length && bytes[i + j] == name[j]) j++;
                if (j == name.Length) return true;
            }
            return false;
        }

        private static bool StartsWith(byte[] bytes, byte[] prefix) => bytes.Length >= prefix.Length && prefix.Select((b, i) => bytes[i] == b).All(x => x);

        private static string Read(ZipArchive zip, string entryName)
        {
            ZipArchiveEntry entry = zip.GetEntry(entryName);
            if (entry == null) return null;
            using (StreamReader reader = new StreamReader(entry.Open())) return reader.ReadToEnd();
        }
    }
}
