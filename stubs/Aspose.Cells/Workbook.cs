// Stand-in for the Aspose.Cells library (a paid library, not used here): a workbook, how it is
// read and written. In memory it is an EPPlus 4.5.3.3 package; .xlsx and .xlsm are read and written
// by EPPlus, .xls and .ods (and reading .xlsb) are handed on to LibreOffice, .csv is own code.
using System;
using System.IO;
using System.Linq;
using OfficeOpenXml;

namespace Aspose.Cells
{
    /// <summary>How a workbook is read: its format and its open password.</summary>
    public class LoadOptions
    {
        public LoadOptions(LoadFormat loadFormat) { LoadFormat = loadFormat; }

        public LoadFormat LoadFormat { get; }

        public string Password { get; set; }
    }

    /// <summary>Settings of a workbook.</summary>
    public class WorkbookSettings
    {
        /// <summary>The password the workbook is encrypted with when it is saved; null: none.</summary>
        public string Password { get; set; }
    }

    /// <summary>One workbook and its worksheets.</summary>
    public class Workbook
    {
        private int _keyLength = 128;

        /// <summary>A new workbook with one empty worksheet, Sheet1.</summary>
        public Workbook()
        {
            Package = new ExcelPackage();
            Package.Workbook.Worksheets.Add("Sheet1");
            Worksheets = new WorksheetCollection(this);
        }

        /// <summary>Reads a workbook from <paramref name="stream"/> in the format and with the password of <paramref name="options"/>.</summary>
        public Workbook(Stream stream, LoadOptions options)
        {
            MemoryStream content = new MemoryStream();
            stream.CopyTo(content);
            byte[] bytes = content.ToArray();
            LoadFormat format = options.LoadFormat == LoadFormat.Auto ? FileFormatUtil.DetectFileFormat(bytes).LoadFormat : options.LoadFormat;
            bool ooxml = format == LoadFormat.Xlsx || format == LoadFormat.Xlsm || (format == LoadFormat.Unknown && FileFormatUtil.IsEncryptedOoxml(bytes));
            if (!string.IsNullOrEmpty(options.Password) && !ooxml)
            {
                throw new NotSupportedException("An open password is supported on .xlsx and .xlsm workbooks only, not on " + format + ".");
            }
            switch (format)
            {
                case LoadFormat.CSV:
                    Package = CsvFile.Read(bytes);
                    break;
                case LoadFormat.Excel97To2003:
                case LoadFormat.Ods:
                case LoadFormat.Xlsb:
                    Package = PackageOf(LibreOffice.Convert(bytes, format.ToString().ToLowerInvariant(), "xlsx"));
                    break;
                default:
                    Package = ReadOoxml(bytes, options.Password);
                    Settings.Password = string.IsNullOrEmpty(options.Password) ? null : options.Password;
                    break;
            }
            Worksheets = new WorksheetCollection(this);
        }

        /// <summary>The package the workbook is held in.</summary>
        internal ExcelPackage Package { get; private set; }

        public WorksheetCollection Worksheets { get; }

        public WorkbookSettings Settings { get; } = new WorkbookSettings();

        /// <summary>
        /// Sets the key length the next save with a password uses. An .xlsx or .xlsm is always
        /// encrypted with AES, whatever the type; the other types apply to .xls, which is saved
        /// with no password here.
        /// </summary>
        public void SetEncryptionOptions(EncryptionType encryptionType, int keyLength)
        {
            _keyLength = keyLength;
        }

        /// <summary>Removes the password, so that the next save writes the workbook unencrypted.</summary>
        public void Decrypt(string password)
        {
            Settings.Password = null;
        }

        /// <summary>Computes every formula of the workbook.</summary>
        public void CalculateFormula() => Package.Workbook.Calculate();

        /// <summary>Writes the workbook to <paramref name="fileName"/> in <paramref name="saveFormat"/>.</summary>
        public void Save(string fileName, SaveFormat saveFormat)
        {
            if (Package.Workbook.Worksheets.All(s => s.Hidden != eWorkSheetHidden.Visible))
            {
                throw new InvalidOperationException("A workbook must contain at least a visible worksheet");
            }
            if (saveFormat == SaveFormat.Xlsb)
            {
                throw new NotSupportedException("Saving as .xlsb is not supported: no package available here writes that format.");
            }
            bool ooxml = saveFormat == SaveFormat.Xlsx || saveFormat == SaveFormat.Xlsm;
            if (!ooxml && !string.IsNullOrEmpty(Settings.Password))
            {
                throw new NotSupportedException("A password is supported on .xlsx and .xlsm workbooks only, not on " + saveFormat + ".");
            }
            if (saveFormat == SaveFormat.CSV)
            {
                File.WriteAllBytes(fileName, CsvFile.Write(Worksheets[Worksheets.ActiveSheetIndex]));
                return;
            }
            if (saveFormat == SaveFormat.Xlsm && Package.Workbook.VbaProject == null) Package.Workbook.CreateVBAProject();
            if (saveFormat == SaveFormat.Xlsx && Package.Workbook.VbaProject != null) Package.Workbook.VbaProject.Remove();
            Package.Encryption.Password = null;
            Package.Encryption.IsEncrypted = false;
            byte[] plain = Package.GetAsByteArray();
            // EPPlus closes a package it has saved: the workbook goes on in a package read back.
            Package = PackageOf(plain);
            byte[] bytes = plain;
            if (ooxml && !string.IsNullOrEmpty(Settings.Password))
            {
                Package.Encryption.Algorithm = _keyLength >= 256 ? EncryptionAlgorithm.AES256 : _keyLength >= 192 ? EncryptionAlgorithm.AES192 : EncryptionAlgorithm.AES128;
                bytes = Package.GetAsByteArray(Settings.Password);
                Package = PackageOf(plain);
            }
            if (ooxml)
            {
                File.WriteAllBytes(fileName, bytes);
            }
            else
            {
                File.WriteAllBytes(fileName, LibreOffice.Convert(bytes, "xlsx", saveFormat == SaveFormat.Ods ? "ods" : "xls"));
            }
        }

        /// <summary>
        /// Reads an .xlsx or .xlsm package; a file that is not a zip, or a zip cut short, fails with
        /// the library's own words.
        /// </summary>
        private static ExcelPackage ReadOoxml(byte[] bytes, string password)
        {
            if (FileFormatUtil.IsEncryptedOoxml(bytes))
            {
                if (string.IsNullOrEmpty(password)) throw new InvalidOperationException("The workbook is encrypted: it needs its password.");
                return new ExcelPackage(new MemoryStream(bytes), password);
            }
            if (!FileFormatUtil.IsZip(bytes)) throw new InvalidDataException("Cannot read that as a ZipFile");
            try
            {
                using (new System.IO.Compression.ZipArchive(new MemoryStream(bytes))) { }
            }
            catch (InvalidDataException)
            {
                throw new EndOfStreamException("Unexcepted eof.");
            }
            return PackageOf(bytes);
        }

        /// <summary>A package read from <paramref name="bytes"/>, in a stream of its own: EPPlus writes a package it saves back into its stream.</summary>
        internal static ExcelPackage PackageOf(byte[] bytes)
        {
            MemoryStream stream = new MemoryStream();
            stream.Write(bytes, 0, bytes.Length);
            stream.Position = 0;
            return new ExcelPackage(stream);
        }
    }
}
