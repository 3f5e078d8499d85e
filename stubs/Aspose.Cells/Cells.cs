// Stand-in for the Aspose.Cells library (a paid library, not used here): the cells of a worksheet,
// on the cells of the EPPlus package. Indexes are 0-based: Cells[row, column].
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using OfficeOpenXml;

namespace Aspose.Cells
{
    /// <summary>A block of cells: its 0-based first row and column and its size.</summary>
    public class Range
    {
        internal Range(int firstRow, int firstColumn, int rowCount, int columnCount)
        {
            FirstRow = firstRow;
            FirstColumn = firstColumn;
            RowCount = rowCount;
            ColumnCount = columnCount;
        }

        public int FirstRow { get; }
        public int FirstColumn { get; }
        public int RowCount { get; }
        public int ColumnCount { get; }
    }

    /// <summary>How <see cref="Cells.Find"/> compares.</summary>
    public class FindOptions
    {
        public LookInType LookInType { get; set; } = LookInType.Values;
        public LookAtType LookAtType { get; set; } = LookAtType.Contains;
    }

    /// <summary>Between cell names (C5) and 0-based indexes (row 4, column 2).</summary>
    public static class CellsHelper
    {
        private static readonly Regex CellName = new Regex(@"^\$?([A-Za-z]{1,3})\$?([0-9]{1,7})$");

        public static void CellNameToIndex(string cellName, out int row, out int column)
        {
            Match match = CellName.Match(cellName?.Trim() ?? string.Empty);
            if (!match.Success || int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture) < 1)
            {
                throw new ArgumentException("Invalid cell name: " + cellName + ".");
            }
            column = 0;
            foreach (char c in match.Groups[1].Value.ToUpperInvariant()) column = column * 26 + (c - 'A' + 1);
            column--;
            row = int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture) - 1;
        }

        public static string CellIndexToName(int row, int column)
        {
            if (row < 0 || column < 0) throw new ArgumentException("Invalid cell index: row " + row + ", column " + column + ".");
            return ExcelCellBase.GetAddress(row + 1, column + 1);
        }
    }

    /// <summary>The cells of one worksheet.</summary>
    public class Cells
    {
        private readonly ExcelWorksheet _sheet;

        internal Cells(ExcelWorksheet sheet) { _sheet = sheet; }

        public Cell this[int row, int column] => new Cell(_sheet, row, column);

        public Cell this[string cellName]
        {
            get
            {
                CellsHelper.CellNameToIndex(cellName, out int row, out int column);
                return new Cell(_sheet, row, column);
            }
        }

        /// <summary>The used range, from A1 to the last used row and column; A1 alone on an empty sheet.</summary>
        public Range MaxDisplayRange => new Range(0, 0, _sheet.Dimension?.End.Row ?? 1, _sheet.Dimension?.End.Column ?? 1);

        /// <summary>
        /// The next cell after <paramref name="previousCell"/> (row by row; null: from the start) whose
        /// content matches <paramref name="what"/>, in any case; null when there is none.
        /// </summary>
        public Cell Find(string what, Cell previousCell, FindOptions options)
        {
            if (_sheet.Dimension == null) return null;
            int startRow = previousCell?.Row ?? 0, startColumn = previousCell == null ? -1 : previousCell.Column;
            for (int row = startRow; row < _sheet.Dimension.End.Row; row++)
            {
                for (int column = row == startRow ? startColumn + 1 : 0; column < _sheet.Dimension.End.Column; column++)
                {
                    Cell cell = this[row, column];
                    string content = options.LookInType == LookInType.Formulas && cell.Formula != null ? cell.Formula : cell.StringValue;
                    bool match = options.LookAtType == LookAtType.EntireContent
                        ? string.Equals(content, what, StringComparison.OrdinalIgnoreCase)
                        : content.IndexOf(what, StringComparison.OrdinalIgnoreCase) >= 0;
                    if (match && content.Length > 0) return cell;
                }
            }
            return null;
        }

        public void InsertRows(int rowIndex, int totalRows) => _sheet.InsertRow(rowIndex + 1, totalRows);

        public void InsertColumns(int columnIndex, int totalColumns) => _sheet.InsertColumn(columnIndex + 1, totalColumns);

        public void DeleteRows(int rowIndex, int totalRows) => _sheet.DeleteRow(rowIndex + 1, totalRows);

        /// <summary>Removes the columns and moves those after them left; formulas follow in any case.</summary>
        public void DeleteColumns(int columnIndex, int totalColumns, bool updateReference) => _sheet.DeleteColumn(columnIndex + 1, totalColumns);
    }

    /// <summary>One cell.</summary>
    public class Cell
    {
        private readonly ExcelWorksheet _sheet;

        internal Cell(ExcelWorksheet sheet, int row, int column)
        {
            _sheet = sheet;
            Row = row;
            Column = column;
        }

        public int Row { get; }

        public int Column { get; }

        private ExcelRange Range => _sheet.Cells[Row + 1, Column + 1];

        /// <summary>The cell's name, such as B2.</summary>
        public string Name => CellsHelper.CellIndexToName(Row, Column);

        /// <summary>The text as displayed, in the cell's number format.</summary>
        public string StringValue => Range.Text ?? string.Empty;

        /// <summary>The typed value: a string, a double, a bool, a DateTime for a date-formatted number; null when empty.</summary>
        public object Value
        {
            get
            {
                object value = Range.Value;
                if (value is DateTime || !IsDateFormat(Range.Style.Numberformat.Format)) return value;
                return value is double number ? DateTime.FromOADate(number) : value;
            }
        }

        /// <summary>The formula with its leading "=", or null when the cell has none.</summary>
        public string Formula
        {
            get { return string.IsNullOrEmpty(Range.Formula) ? null : "=" + Range.Formula; }
            set { Range.Formula = value?.TrimStart('='); }
        }

        /// <summary>Puts the text as it is; "" empties the cell.</summary>
        public void PutValue(string stringValue) => PutValue(stringValue, false, false);

        /// <summary>
        /// Puts the text; with <paramref name="isConverted"/>, number, date and boolean text become typed
        /// values (in the current culture, then the invariant one), and a date gets a date format.
        /// </summary>
        public void PutValue(string stringValue, bool isConverted, bool setStyle)
        {
            ExcelRange range = Range;
            range.Formula = null;
            if (string.IsNullOrEmpty(stringValue))
            {
                range.Value = null;
                return;
            }
            if (isConverted)
            {
                if (double.TryParse(stringValue, NumberStyles.Float, CultureInfo.CurrentCulture, out double number)
                    || double.TryParse(stringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                    range.Value = number;
                    return;
                }
                if (bool.TryParse(stringValue, out bool flag))
                {
                    range.Value = flag;
                    return;
                }
                if (DateTime.TryParse(stringValue, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime date)
                    || DateTime.TryParse(stringValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    range.Value = date;
                    if (setStyle) range.Style.Numberformat.Format = date.TimeOfDay.TotalSeconds == 0 ? "yyyy-mm-dd" : "yyyy-mm-dd hh:mm:ss";
                    return;
                }
            }
            range.Value = stringValue;
        }

        /// <summary>A number format that shows a date or time: d, m, y, h or s outside quotes and brackets.</summary>
        private static bool IsDateFormat(string format)
        {
            if (string.IsNullOrEmpty(format) || format.Equals("General", StringComparison.OrdinalIgnoreCase)) return false;
            string bare = Regex.Replace(format, "\"[^\"]*\"|\\[[^\\]]*\\]|\\\\.", string.Empty);
            return Regex.IsMatch(bare, "[dmyhsDMYHS]");
        }
    }
}
