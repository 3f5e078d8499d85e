// Stand-in for the Aspose.Cells library (a paid library, not used here): worksheets, their order,
// visibility, selection and hyperlinks, on the sheets of the EPPlus package. Indexes are 0-based.
using System;
using System.Collections;
using System.Linq;
using OfficeOpenXml;

namespace Aspose.Cells
{
    /// <summary>The worksheets of a workbook, in tab order.</summary>
    public class WorksheetCollection
    {
        private readonly Workbook _workbook;

        internal WorksheetCollection(Workbook workbook) { _workbook = workbook; }

        private ExcelWorksheets Sheets => _workbook.Package.Workbook.Worksheets;

        public int Count => Sheets.Count;

        public Worksheet this[int index] => new Worksheet(_workbook, Sheets.ElementAt(index));

        /// <summary>The worksheet of that name, or null.</summary>
        public Worksheet this[string name]
        {
            get
            {
                ExcelWorksheet sheet = Sheets.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
                return sheet == null ? null : new Worksheet(_workbook, sheet);
            }
        }

        /// <summary>The position of the active worksheet; setting it also selects that sheet's tab alone.</summary>
        public int ActiveSheetIndex
        {
            get { return Math.Min(_workbook.Package.Workbook.View.ActiveTab, Count - 1); }
            set
            {
                if (value < 0 || value >= Count) throw new ArgumentOutOfRangeException(nameof(value), "There is no worksheet at index " + value + ".");
                _workbook.Package.Workbook.View.ActiveTab = value;
                for (int i = 0; i < Count; i++) Sheets.ElementAt(i).View.TabSelected = i == value;
            }
        }

        /// <summary>Adds an empty worksheet at the end; a name that is taken throws.</summary>
        public Worksheet Add(string name)
        {
            if (this[name] != null) throw new ArgumentException("A worksheet named " + name + " already exists.");
            return new Worksheet(_workbook, Sheets.Add(name));
        }

        public void RemoveAt(string name)
        {
            Worksheet sheet = this[name] ?? throw new ArgumentException("There is no worksheet named " + name + ".");
            int active = ActiveSheetIndex;
            Sheets.Delete(sheet.Sheet);
            _workbook.Package.Workbook.View.ActiveTab = Math.Min(active, Count - 1);
        }
    }

    /// <summary>One worksheet.</summary>
    public class Worksheet
    {
        private readonly Workbook _workbook;

        internal Worksheet(Workbook workbook, ExcelWorksheet sheet)
        {
            _workbook = workbook;
            Sheet = sheet;
        }

        internal ExcelWorksheet Sheet { get; }

        public string Name
        {
            get { return Sheet.Name; }
            set { Sheet.Name = value; }
        }

        /// <summary>The 0-based position of the sheet.</summary>
        public int Index => _workbook.Package.Workbook.Worksheets.ToList().IndexOf(Sheet);

        public bool IsVisible
        {
            get { return Sheet.Hidden == eWorkSheetHidden.Visible; }
            set { Sheet.Hidden = value ? eWorkSheetHidden.Visible : eWorkSheetHidden.Hidden; }
        }

        /// <summary>Whether the sheet's tab is selected: that of the active sheet is.</summary>
        public bool IsSelected => Index == _workbook.Worksheets.ActiveSheetIndex;

        public Cells Cells => new Cells(Sheet);

        public HyperlinkCollection Hyperlinks => new HyperlinkCollection(Sheet);

        /// <summary>Moves the sheet to the 0-based position <paramref name="index"/>; the active sheet stays the same sheet.</summary>
        public void MoveTo(int index)
        {
            ExcelWorksheets sheets = _workbook.Package.Workbook.Worksheets;
            string active = sheets.ElementAt(_workbook.Worksheets.ActiveSheetIndex).Name;
            int from = Index;
            string target = sheets.ElementAt(index).Name;
            if (index < from) sheets.MoveBefore(Sheet.Name, target);
            if (index > from) sheets.MoveAfter(Sheet.Name, target);
            _workbook.Package.Workbook.View.ActiveTab = sheets.ToList().FindIndex(s => s.Name == active);
        }

        /// <summary>Makes this sheet's content a copy of <paramref name="source"/>, of this workbook or another.</summary>
        public void Copy(Worksheet source)
        {
            if (Sheet.Dimension != null) Sheet.Cells[Sheet.Dimension.Address].Clear();
            if (source.Sheet.Dimension == null) return;
            source.Sheet.Cells[1, 1, source.Sheet.Dimension.End.Row, source.Sheet.Dimension.End.Column].Copy(Sheet.Cells[1, 1]);
            for (int column = 1; column <= source.Sheet.Dimension.End.Column; column++) Sheet.Column(column).Width = source.Sheet.Column(column).Width;
        }

        /// <summary>Selects <paramref name="totalRows"/> by <paramref name="totalColumns"/> cells from the 0-based first cell, which becomes the active cell.</summary>
        public void SelectRange(int startRow, int startColumn, int totalRows, int totalColumns, bool removeOthers)
        {
            string first = CellsHelper.CellIndexToName(startRow, startColumn);
            Sheet.View.ActiveCell = first;
            Sheet.View.SelectedRange = first + ":" + CellsHelper.CellIndexToName(startRow + totalRows - 1, startColumn + totalColumns - 1);
        }

        /// <summary>The active cell, such as B3.</summary>
        public string ActiveCell => Sheet.View.ActiveCell;

        /// <summary>The selected ranges, each a <see cref="Range"/>.</summary>
        public ArrayList GetSelectedRanges()
        {
            ArrayList ranges = new ArrayList();
            foreach (string address in Sheet.View.SelectedRange.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                ExcelAddressBase range = new ExcelAddressBase(address);
                ranges.Add(new Range(range.Start.Row - 1, range.Start.Column - 1, range.Rows, range.Columns));
            }
            return ranges;
        }

        /// <summary>Fits the width of the 0-based columns to their content.</summary>
        public void AutoFitColumns(int firstColumn, int lastColumn)
        {
            int rows = Math.Max(Sheet.Dimension?.End.Row ?? 1, 1);
            Sheet.Cells[1, firstColumn + 1, rows, lastColumn + 1].AutoFitColumns();
        }

        /// <summary>Fits the height of the 0-based rows to their lines of text in their fonts.</summary>
        public void AutoFitRows(int firstRow, int lastRow)
        {
            int columns = Math.Max(Sheet.Dimension?.End.Column ?? 1, 1);
            for (int row = firstRow + 1; row <= lastRow + 1; row++)
            {
                double height = 15;
                for (int column = 1; column <= columns; column++)
                {
                    ExcelRange cell = Sheet.Cells[row, column];
                    int lines = string.IsNullOrEmpty(cell.Text) ? 1 : cell.Text.Split('\n').Length;
                    height = Math.Max(height, lines * cell.Style.Font.Size * 4 / 3 + 0.75);
                }
                Sheet.Row(row).Height = height;
                Sheet.Row(row).CustomHeight = true;
            }
        }
    }

    /// <summary>The hyperlinks of a worksheet.</summary>
    public class HyperlinkCollection
    {
        private readonly ExcelWorksheet _sheet;

        internal HyperlinkCollection(ExcelWorksheet sheet) { _sheet = sheet; }

        /// <summary>Links the cells from <paramref name="firstCellName"/> to <paramref name="lastCellName"/> to <paramref name="address"/>, showing <paramref name="textToDisplay"/>.</summary>
        public void Add(string firstCellName, string lastCellName, string address, string textToDisplay, string screenTip)
        {
            ExcelRange cells = _sheet.Cells[firstCellName + ":" + lastCellName];
            cells.Hyperlink = new ExcelHyperLink(address) { Display = textToDisplay, ToolTip = screenTip };
            cells.Value = string.IsNullOrEmpty(textToDisplay) ? address : textToDisplay;
        }
    }
}
