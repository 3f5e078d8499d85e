// Stand-in for the Aspose.Cells library (a paid library, not used here): .csv files, own code.
// One worksheet; fields with a comma, a quote or a line break are quoted; numbers stay numbers.
using System.Collections.Generic;
using System.IO;
using System.Text;
using OfficeOpenXml;

namespace Aspose.Cells
{
    internal static class CsvFile
    {
        /// <summary>A package of one worksheet holding the fields of <paramref name="bytes"/>, typed as PutValue types text.</summary>
        public static ExcelPackage Read(byte[] bytes)
        {
            ExcelPackage package = new ExcelPackage();
            ExcelWorksheet sheet = package.Workbook.Worksheets.Add("Sheet1");
            string text = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true).ReadToEnd();
            int row = 0, column = 0, i = 0;
            StringBuilder field = new StringBuilder();
            bool quoted = false, any = false;
            while (i <= text.Length)
            {
                char c = i < text.Length ? text[i] : '\n';
                if (quoted)
                {
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
                    else if (c == '"') quoted = false;
                    else field.Append(c);
                }
                else if (c == '"') { quoted = true; any = true; }
                else if (c == ',' || c == '\n')
                {
                    if (field.Length > 0 || any || c == ',') new Cell(sheet, row, column).PutValue(field.ToString(), true, true);
                    field.Clear();
                    any = false;
                    column++;
                    if (c == '\n') { row++; column = 0; }
                }
                else if (c != '\r') field.Append(c);
                i++;
            }
            return package;
        }

        /// <summary>The cells of <paramref name="sheet"/> from A1 to its last used cell, as displayed.</summary>
        public static byte[] Write(Worksheet sheet)
        {
            Range used = sheet.Cells.MaxDisplayRange;
            StringBuilder csv = new StringBuilder();
            for (int row = 0; row < used.RowCount; row++)
            {
                List<string> fields = new List<string>();
                for (int column = 0; column < used.ColumnCount; column++)
                {
                    string value = sheet.Cells[row, column].StringValue;
                    fields.Add(value.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0 ? "\"" + value.Replace("\"", "\"\"") + "\"" : value);
                }
                csv.Append(string.Join(",", fields)).Append("\r\n");
            }
            return new UTF8Encoding(false).GetBytes(csv.ToString());
        }
    }
}
