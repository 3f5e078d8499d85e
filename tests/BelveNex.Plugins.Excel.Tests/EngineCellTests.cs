/*
 * Runs the engine client's cell, range, row, column, search, hyperlink and autofit operations
 * against real workbooks in the fixture's temporary folder. Each test starts from a fresh workbook
 * made by Book and calls client methods in sequence. Where a test needs to check what reached the
 * file, it calls Reopen or Close before asserting. Some checks open the saved file with EPPlus
 * directly to see widths, heights, comments and hyperlink parts. Fill seeds a three-by-three grid
 * of labelled values, and the insert and delete tests trace how those labels shift.
 */
using System;
using System.IO;
using System.Linq;
using BelveNex.Plugins.Excel.Actions;
using BelveNex.Plugins.Excel.ExcelClient;
using BelveNex.Plugins.Types;
using OfficeOpenXml;
using Xunit;
using static BelveNex.Plugins.Excel.Tests.EngineFixture;

namespace BelveNex.Plugins.Excel.Tests
{
    /// <summary>The engine's cell jobs on real workbooks.</summary>
    public class EngineCellTests : IClassFixture<EngineFixture>
    {
        /// <summary>
        /// xUnit hands every test in this class the same fixture instance, so all of them share one
        /// folder. That is why each test passes Book its own file name.
        /// </summary>
        private readonly EngineFixture _files;

        public EngineCellTests(EngineFixture files) { _files = files; }

        /// <summary>
        /// Creates and opens a new workbook named name plus ".xlsx" inside the shared folder.
        /// </summary>
        private ExcelNativeClient Book(string name) => Create(_files.PathOf(name + ".xlsx"));

        [Fact]
        public void CellsAreSetTypedComputedClearedAndReadBack()
        {
            ExcelNativeClient client = Book("cells");
            client.AddWorksheet("Data", false);
            client.SetCellByReference("hello", "A1", null, false, false);
            client.SetCellByReference("3.5", "C1", null, false, false);
            client.SetCellByReference("2024-01-31", "D1", null, false, false);
            // The formula refers to C1, which is set to 3.5 on the line above, so the computed
            // value is 3.5 * 2 = 7.
            client.SetCellByReference("=C1*2", "E1", null, false, false);
            // Position arguments are row then column, so row 2, column 1 is A2, which is checked
            // as a boolean at the end of the test.
            client.SetCellByPosition("TRUE", 2, 1, null, false, false);
            // The true flag makes the write go to the named sheet "Data". Null with false means
            // the active sheet, which is still Sheet1 because adding "Data" did not activate it.
            client.SetCellByPosition("there", 3, 2, "Data", true, false);
            client.SetCellByPosition("gone", 4, 4, null, false, false);
            // Writes to the same cell D4 as the line above, but with the last flag true. The cell
            // is cleared and later reads back as an empty string.
            client.SetCellByPosition(null, 4, 4, null, false, true);
            // Checked before the save, so the formula already yields 7 in memory without a reopen.
            Assert.Equal("7", client.GetCellByReference("E1", null, false, CellValueType.Text));
            // Everything after this line reads from a client reopened on the saved file, so these
            // checks prove the values were written to disk.
            client = Reopen(client);

            Assert.Equal("hello", client.GetCellByReference("A1", null, false, CellValueType.Text));
            // The texts "3.5" and "2024-01-31" are stored as a double and a DateTime rather than
            // strings, so SetCellByReference parses the value's type from the text.
            Assert.Equal(3.5, client.workbook.Worksheets[0].Cells["C1"].Value);
            Assert.Equal(new DateTime(2024, 1, 31), client.workbook.Worksheets[0].Cells["D1"].Value);
            Assert.Equal("=C1*2", client.GetCellByReference("E1", null, false, CellValueType.Formula));
            // Row 1, column 5 is E1, so the formatted read returns the formula's result and not
            // the formula text.
            Assert.Equal("7", client.GetCellByPosition(1, 5, null, false, CellValueType.Formatted));
            Assert.Equal(true, client.workbook.Worksheets[0].Cells["A2"].Value);
            Assert.Equal("there", client.GetCellByPosition(3, 2, "Data", true, CellValueType.Text));
            Assert.Equal("", client.GetCellByPosition(4, 4, null, false, CellValueType.Text));
        }

        [Theory]
        [InlineData(DelimiterType.Comma, "a,b,c", null)]
        [InlineData(DelimiterType.SemiColon, "a;b;c", null)]
        [InlineData(DelimiterType.Space, "a b c", null)]
        [InlineData(DelimiterType.Tabulation, "a\tb\tc", null)]
        [InlineData(DelimiterType.NewLine, "a\nb\nc", null)]
        [InlineData(DelimiterType.CustomDelimiter, "a|b|c", "|")]
        public void AListIsSetAcrossOrDownForEachDelimiter(DelimiterType delimiter, string text, string custom)
        {
            ExcelNativeClient client = Book("list-" + delimiter);
            // The NewLine case splits on Environment.NewLine, so the "\n" in the data is swapped
            // for it to make the text match on any platform.
            text = text.Replace("\n", Environment.NewLine);
            // Horizontal from B2 puts a, b, c into B2, C2 and D2.
            client.SetCellByListReference(new ListTextConstructs { Text = text, DelimiterType = delimiter, CustomDelimiter = custom, CellReference = "B2", CellTypeMini = CellTypeMini.Reference, ListTravers = ListTravers.Horizontal });
            // Vertical from row 5, column 1 puts a, b, c into A5, A6 and A7.
            client.SetCellByListReference(new ListTextConstructs { Text = text, DelimiterType = delimiter, CustomDelimiter = custom, Row = 5, Column = 1, CellTypeMini = CellTypeMini.Position, ListTravers = ListTravers.Vertival });

            // The range getter returns one string per row, with the row's cells joined by commas.
            // B2:D2 is a single row, so it comes back as "a,b,c" whichever delimiter was used to
            // split the input.
            Assert.Equal(new[] { "a,b,c" }, client.GetCellColumnValueByReference("B2", "D2", null, false));
            // The arguments are start row, end row, start column, end column, so this reads A5:A7
            // as three single-cell rows.
            Assert.Equal(new[] { "a", "b", "c" }, client.GetCellColumnValueByPosition(5, 7, 1, 1, null, false));
        }

        [Fact]
        public void ReferencesRowsAndColumnsConvert()
        {
            ExcelNativeClient client = Book("references");
            client.SetCellByReference("x", "C5", null, false, false);

            Assert.Equal("C5", client.GetCellReference(5, 3));
            Assert.Equal(5, client.GetCellRow("C5"));
            Assert.Equal(3, client.GetCellColumn("C5"));
            // The row and column come back as strings, row first.
            Assert.Equal(new[] { "5", "3" }, client.GetCellRowColumnFromRange("C5"));
            Assert.Equal(5, client.GetStartRow("C5", null, false));
            Assert.Equal(3, client.GetStartColumn("C5", null, false));
            Assert.Equal("AB", client.ExcelColumnFromNumber(28));
            Assert.Equal(28, client.ExcelColumnNameToNumber("AB"));
            // XFD is the last column. As a base-26 number with A = 1 it is 24*676 + 6*26 + 4 =
            // 16384, in the same way as AB = 1*26 + 2 = 28.
            Assert.Equal(16384, client.ExcelColumnNameToNumber("XFD"));
        }

        [Fact]
        public void TheActiveCellAndSelectionsAreSetAndRead()
        {
            ExcelNativeClient client = Book("active");
            client.ActivateCellByReference("C4", null, false);
            Assert.Equal("C4", client.GetActivateCellByReference(null, false));
            client.ActivateCellByPosition(2, 5, null, false);
            // The active cell's row and column come back as strings.
            Assert.Equal("2", client.GetActivateCellRowByPosition(null, false));
            Assert.Equal("5", client.GetActivateCellColumnByPosition(null, false));

            client.ActivateCellByRangeReference("B2", "D6", null, false);
            Assert.Equal("B2", client.GetActivateUpperLeftCellByReference(null, false));
            Assert.Equal("D6", client.GetActivateLowerRightCellByReference(null, false));
            // Rows 3 to 7 and columns 2 to 4 select B3:D7. The reads after the reopen show that
            // the selection is stored in the file.
            client.ActivateCellByRangePosition(3, 2, 7, 4, null, false);
            client = Reopen(client);
            Assert.Equal("3", client.GetActivateUpperLeftCellRowByPosition(null, false));
            Assert.Equal("2", client.GetActivateUpperLeftCellColumnByPosition(null, false));
            Assert.Equal("7", client.GetActivateLowerRightCellRowByPosition(null, false));
            Assert.Equal("4", client.GetActivateLowerRightCellColumnByPosition(null, false));
        }

        [Fact]
        public void TheLastCellAndRangesAreReadAsListsAndDatasets()
        {
            ExcelNativeClient client = Book("ranges");
            // No DelimiterType is set, so the default delimiter is in effect. The result at C2
            // below shows this row fills A1:C1.
            client.SetCellByListReference(new ListTextConstructs { Text = "name,born,note", CellReference = "A1", ListTravers = ListTravers.Horizontal });
            // With semicolons as the delimiter, "a, b" stays whole in C2. The date text becomes a
            // date value and is read back later as a short date string.
            client.SetCellByListReference(new ListTextConstructs { Text = "Ann;2001-02-03;a, b", DelimiterType = DelimiterType.SemiColon, CellReference = "A2", ListTravers = ListTravers.Horizontal });

            // The last cell is the bottom-right corner of the used area: two rows by three columns
            // ends at C2.
            Assert.Equal("C2", client.GetLastCellByReference(null, false));
            Assert.Equal("2", client.GetLastCellRowByPosition(null, false));
            Assert.Equal("3", client.GetLastCellColumnByPosition(null, false));
            Assert.Equal(new[] { "A", "B", "C" }, client.GetCellColumnByReference("A1", "C2", null, false));
            Assert.Equal(new[] { "A", "B", "C" }, client.GetCellColumnByPosition(1, 2, 1, 3, null, false));

            // Row 0 is the header row written to A1:C1, and row 1 is the data row.
            string[] rows = client.GetCellColumnValueByReference("A1", "C2", null, false).ToArray();
            Assert.Equal("name,born,note", rows[0]);
            // ParseLine yields three fields from the joined row, even though the third cell's text
            // itself contains a comma.
            Assert.Equal(new[] { "Ann", new DateTime(2001, 2, 3).ToShortDateString(), "a, b" }, client.ParseLine(rows[1]));
            Assert.Equal(new[] { "1", "2", "3" }, client.ParseLine("1,2,3"));
            // Trailing empty fields are kept, so "1,," gives three fields.
            Assert.Equal(new[] { "1", "", "" }, client.ParseLine("1,,"));

            // The DataSet overload takes column names and puts the sheet's first row in as data
            // too. That is why there are two rows and "Ann" sits at Rows[1].
            DataSet byReference = client.GetCellColumnValueByReference("A1", "C2", null, false, new DataSet(new[] { "A", "B", "C" }));
            DataSet byPosition = client.GetCellColumnValueByPosition(1, 2, 1, 3, null, false, new DataSet(new[] { "A", "B", "C" }));
            Assert.Equal(2, byReference.Rows.Count);
            Assert.Equal("Ann", byReference.Rows[1][0]);
            // The reference and position overloads must produce the same cells in the same order.
            Assert.Equal(byReference.Rows.SelectMany(r => r), byPosition.Rows.SelectMany(r => r));
        }

        [Fact]
        public void MeasuringTheLastRowKeepsTheSheetsComments()
        {
            string path = _files.PathOf("comments.xlsx");
            // The file is built with EPPlus directly so that it already holds a cell comment
            // before the engine ever opens it.
            using (OfficeOpenXml.ExcelPackage package = new OfficeOpenXml.ExcelPackage())
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add("Sheet1");
                sheet.Cells["B3"].Value = "noted";
                sheet.Comments.Add(sheet.Cells["B3"], "keep me", "tests");
                package.SaveAs(new FileInfo(path));
            }
            ExcelNativeClient client = Open(path);
            // B3 is the only filled cell, so the last row is 3.
            Assert.Equal("3", client.GetLastCellRowByPosition(null, false));
            // Close saves by default, so the read below checks that the comment survived a
            // measure-then-save round trip.
            Close(client);
            using (OfficeOpenXml.ExcelPackage package = new OfficeOpenXml.ExcelPackage(new FileInfo(path)))
            {
                Assert.Equal("keep me", package.Workbook.Worksheets[1].Comments[0].Text);
            }
        }

        [Fact]
        public void ValuesAreFoundOnTheActiveASpecificOrEverySheet()
        {
            ExcelNativeClient client = Book("search");
            client.AddWorksheet("Other", false);
            client.SetCellByReference("total", "B2", null, false, false);
            client.SetCellByReference("TOTAL", "A5", null, false, false);
            client.SetCellByReference("total", "C1", "Other", true, false);
            client.SetCellByReference("subtotal", "C2", "Other", true, false);

            // Both B2 "total" and A5 "TOTAL" match, so the search ignores case. Rows come back in
            // the order the cells were found.
            DataSet active = client.SearchCellValue(SearchWorkSheetType.Active, null, "total");
            Assert.Equal(new[] { "CellReference", "CellValue", "WorksheetName" }, active.Columns);
            Assert.Equal(new[] { "B2", "A5" }, active.Rows.Select(r => r[0]));
            // "subtotal" in C2 is not returned, so a cell must match the whole search text, not
            // just contain it.
            Assert.Equal(new[] { "C1" }, client.SearchCellValue(SearchWorkSheetType.Specific, "Other", "total").Rows.Select(r => r[0]));
            // The All search visits Sheet1 before Other and gives each hit's sheet name in column
            // 2.
            Assert.Equal(new[] { "Sheet1", "Sheet1", "Other" }, client.SearchCellValue(SearchWorkSheetType.All, null, "total").Rows.Select(r => r[2]));
        }

        [Fact]
        public void AHyperlinkIsSavedWithItsTextAndTooltip()
        {
            ExcelNativeClient client = Book("links");
            client.AddHyperlink("B2", "https://example.com/", "Example", "Go there", null, false);
            Close(client);
            // The client is closed, so the saved file is reopened with EPPlus to read the link's
            // address, display text and tooltip.
            using (OfficeOpenXml.ExcelPackage package = new OfficeOpenXml.ExcelPackage(new FileInfo(client.Construct.Workbook)))
            {
                ExcelRange cell = package.Workbook.Worksheets[1].Cells["B2"];
                Assert.Equal("https://example.com/", cell.Hyperlink.AbsoluteUri);
                Assert.Equal("Example", cell.Text);
                Assert.Equal("Go there", ((ExcelHyperLink)cell.Hyperlink).ToolTip);
            }
        }

        [Fact]
        public void CellsAreInsertedAndDeletedInEachWay()
        {
            ExcelNativeClient client = Book("shift");
            Fill(client);
            // Shifting right at B2 moves b2 and c2 to C2 and D2. Shifting down at A1 then moves
            // column A down one row. Row 1 reads ",b1,c1", row 2 reads "a1,,b2" and row 3 reads
            // "a2,b3,c3".
            client.InsertCell("B2", InsertCellType.ShiftRight, null, false);
            client.InsertCell("A1", InsertCellType.ShiftDown, null, false);
            Assert.Equal(new[] { ",b1,c1", "a1,,b2", "a2,b3,c3" }, client.GetCellColumnValueByReference("A1", "C3", null, false));
            // Deleting A1 with shift up restores column A to a1..a3. Deleting B1 with shift left
            // pulls c1 into B1. Row 1 becomes "a1,c1,," and row 2 keeps its gap as "a2,,b2,c2".
            client.DeleteCell("A1", DeleteCellType.ShiftUp, null, false);
            client.DeleteCell("B1", DeleteCellType.ShiftLeft, null, false);
            Assert.Equal(new[] { "a1,c1,,", "a2,,b2,c2" }, client.GetCellColumnValueByReference("A1", "D2", null, false));

            client = Book("rows-columns");
            Fill(client);
            // Whole-row and whole-column inserts at B2 push rows 2 and 3 down and columns B and C
            // right. That leaves an empty row 2 and an empty column B.
            client.InsertCell("B2", InsertCellType.EntireRow, null, false);
            client.InsertCell("B2", InsertCellType.EntireColumn, null, false);
            Assert.Equal(new[] { "a1,,b1,c1", ",,,", "a2,,b2,c2" }, client.GetCellColumnValueByReference("A1", "D3", null, false));
            // Deleting the same whole row and column puts the grid back as it was.
            client.DeleteCell("B2", DeleteCellType.EntireRow, null, false);
            client.DeleteCell("B2", DeleteCellType.EntireColumn, null, false);
            Assert.Equal(new[] { "a1,b1,c1", "a2,b2,c2" }, client.GetCellColumnValueByReference("A1", "C2", null, false));
        }

        [Fact]
        public void RowsAndColumnsAreInsertedClearedAndDeleted()
        {
            ExcelNativeClient client = Book("rows");
            Fill(client);
            // Two rows are inserted at row 2, and then one column is inserted at B, giving five
            // rows with an empty column B.
            client.InsertRow(2, 2, null, false);
            client.InsertColumn("B", 1, null, false);
            Assert.Equal(new[] { "a1,,b1,c1", ",,,", ",,,", "a2,,b2,c2", "a3,,b3,c3" }, client.GetCellColumnValueByReference("A1", "D5", null, false));
            // With the last flag false, rows and columns are removed and the rest shifts back. The
            // column can also be given as its number in a string, so "2" here is column B.
            client.DeleteRow(2, 2, null, false, false);
            client.DeleteColumn("2", 1, null, false, false);
            Assert.Equal(new[] { "a1,b1,c1", "a2,b2,c2", "a3,b3,c3" }, client.GetCellColumnValueByReference("A1", "C3", null, false));
            // With the last flag true, only the contents are cleared. Row 1 and column C stay in
            // place but empty.
            client.DeleteRow(1, 1, null, false, true);
            client.DeleteColumn("C", 1, null, false, true);
            Assert.Equal(new[] { ",,", "a2,b2,", "a3,b3," }, client.GetCellColumnValueByReference("A1", "C3", null, false));
            // A real delete of column A shifts B and C left, so the checked range narrows to
            // A1:B3.
            client.DeleteColumn("A", 1, null, false, false);
            Assert.Equal(new[] { ",", "b2,", "b3," }, client.GetCellColumnValueByReference("A1", "B3", null, false));
        }

        [Fact]
        public void RowsAndColumnsFitTheirContent()
        {
            ExcelNativeClient client = Book("autofit");
            client.SetCellByReference("a rather long text that needs a wide column", "B1", null, false, false);
            client.SetCellByReference("x", "C1", null, false, false);
            // Three lines in A2 make row 2 taller than the single-line row 1 after autofit.
            client.SetCellByReference("one" + "\n" + "two" + "\n" + "three", "A2", null, false, false);
            client.AutoFitColumn("B", "C", null, false);
            client.AutoFitRow(1, 2, null, false);
            // A start after its end is refused before anything is fitted, and the same message is
            // used for rows and columns.
            Assert.Equal("The start row or column must not come after the end row or column.", Assert.Throws<ActivityException>(() => client.AutoFitRow(3, 1, null, false)).Message);
            Assert.Equal("The start row or column must not come after the end row or column.", Assert.Throws<ActivityException>(() => client.AutoFitColumn("C", "A", null, false)).Message);
            Close(client);

            using (OfficeOpenXml.ExcelPackage package = new OfficeOpenXml.ExcelPackage(new FileInfo(client.Construct.Workbook)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets[1];
                // Compares the saved widths: column B, which holds the long text, must come out
                // more than three times as wide as column C, which holds "x".
                Assert.True(sheet.Column(2).Width > 3 * sheet.Column(3).Width);
                Assert.True(sheet.Row(2).Height > 2.5 * sheet.Row(1).Height);
            }
        }

        [Fact]
        public void CellsOutsideTheSheetAndUnknownWorksheetsAreRefused()
        {
            ExcelNativeClient client = Book("limits");
            // 1048576 rows and 16384 columns are the sheet's limits, so row 1048577 and column
            // 16385 each lie one past the edge. The same holds for XFF and row 1048578 below.
            Assert.Throws<ActivityException>(() => client.SetCellByPosition("x", 1048577, 1, null, false, false));
            Assert.Throws<ActivityException>(() => client.SetCellByPosition("x", 1, 16385, null, false, false));
            Assert.Throws<ActivityException>(() => client.GetCellByReference("XFF1", null, false, CellValueType.Text));
            Assert.Throws<ActivityException>(() => client.GetCellColumnValueByReference("A1", "B1048578", null, false));
            Assert.Throws<ActivityException>(() => client.GetCellColumnValueByReference("A1", "B1048578", null, false, new DataSet(new[] { "A", "B" })));
            // The true flag asks for the sheet named "Nope", and the workbook has no sheet by that
            // name.
            Assert.Throws<ActivityException>(() => client.SetCellByReference("x", "A1", "Nope", true, false));
            Assert.Throws<ActivityException>(() => client.GetLastCellByReference("Nope", true));
        }

        /// <summary>Writes a1..c3 into A1:C3.</summary>
        private static void Fill(ExcelNativeClient client)
        {
            foreach (int row in new[] { 1, 2, 3 })
            {
                // Each row starts at column A and uses the default delimiter, so row n holds an,
                // bn, cn in A to C.
                client.SetCellByListReference(new ListTextConstructs { Text = "a" + row + ",b" + row + ",c" + row, CellReference = "A" + row, ListTravers = ListTravers.Horizontal });
            }
        }
    }
}
