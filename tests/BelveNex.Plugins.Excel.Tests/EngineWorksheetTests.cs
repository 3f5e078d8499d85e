/*
 * Tests the engine client's worksheet operations on real workbooks: adding, listing, activating,
 * hiding, renaming, moving, removing and copying sheets. Each test creates its workbook through
 * the fixture and makes a chain of calls that change the sheet order. The test checks
 * ListWorksheet after the steps that matter. Calls to Reopen show that the order, the active sheet
 * and visibility are written to the file. Error cases compare the ActivityException's ExcelError
 * code.
 */
using System.IO;
using System.Linq;
using BelveNex.Plugins.Excel.Actions;
using BelveNex.Plugins.Excel.ExcelClient;
using BelveNex.Plugins.Types;
using Xunit;
using static BelveNex.Plugins.Excel.Tests.EngineFixture;

namespace BelveNex.Plugins.Excel.Tests
{
    /// <summary>The engine's worksheet jobs on real workbooks.</summary>
    public class EngineWorksheetTests : IClassFixture<EngineFixture>
    {
        private readonly EngineFixture _files;

        public EngineWorksheetTests(EngineFixture files) { _files = files; }

        [Fact]
        public void WorksheetsAreAddedListedAndActivated()
        {
            ExcelNativeClient client = Create(_files.PathOf("sheets.xlsx"));
            client.AddWorksheet("End", false);
            // With true the new sheet goes ahead of the others, while "End" with false was
            // appended. The order becomes Before, Sheet1, End.
            client.AddWorksheet("Before", true);
            // A second sheet with an existing name is refused with WorksheetExist.
            Assert.Equal((int)ExcelError.WorksheetExist, Assert.Throws<ActivityException>(() => client.AddWorksheet("End", false)).Code);
            Assert.Equal(new[] { "Before", "Sheet1", "End" }, client.ListWorksheet());
            Assert.Equal("Sheet1", client.GetActiveWorksheetName());
            // Indices are one-based strings, so Sheet1, which is now second, reports "2". Adding
            // sheets did not change which sheet is active.
            Assert.Equal("2", client.GetActiveWorksheetIndex());

            client.ActivateWorksheetByName("End");
            Assert.Equal("3", client.GetActiveWorksheetIndex());
            // Index 1 is "Before". The reopen shows the active sheet is stored in the file.
            client.ActivateWorksheetByIndex(1);
            client = Reopen(client);
            Assert.Equal("Before", client.GetActiveWorksheetName());

            client.HideUnHideWorksheet("End", true);
            DataSet info = client.ListWorksheetInformation();
            Assert.Equal(new[] { "WorksheetName", "WorksheetIndex", "IsActive", "IsVisible" }, info.Columns);
            // Each information row holds name, index, active flag and visible flag, all as
            // strings.
            Assert.Equal(new object[] { "Before", "1", "True", "True" }, info.Rows[0]);
            // "End" was hidden just above, so its visible flag is "False".
            Assert.Equal(new object[] { "End", "3", "False", "False" }, info.Rows[2]);
            client.HideUnHideWorksheet("End", false);
            Assert.Equal("True", Reopen(client).ListWorksheetInformation().Rows[2][3]);
        }

        [Fact]
        public void WorksheetsAreRenamedMovedAndRemovedKeepingTheActiveOne()
        {
            ExcelNativeClient client = Create(_files.PathOf("order.xlsx"));
            client.RenameWorksheet("Sheet1", "A");
            client.AddWorksheet("B", false);
            client.AddWorksheet("C", false);
            client.AddWorksheet("D", false);
            Assert.Throws<ActivityException>(() => client.RenameWorksheet("Nope", "X"));

            client.MoveWorksheet("D", MoveWorkSheetType.Begin, null);
            Assert.Equal(new[] { "D", "A", "B", "C" }, client.ListWorksheet());
            client.MoveWorksheet("D", MoveWorkSheetType.End, null);
            Assert.Equal(new[] { "A", "B", "C", "D" }, client.ListWorksheet());
            // After "C", the sheet A moves behind C: B, C, A, D.
            client.MoveWorksheet("A", MoveWorkSheetType.After, "C");
            Assert.Equal(new[] { "B", "C", "A", "D" }, client.ListWorksheet());
            // D moves behind B: B, D, C, A.
            client.MoveWorksheet("D", MoveWorkSheetType.After, "B");
            Assert.Equal(new[] { "B", "D", "C", "A" }, client.ListWorksheet());

            client.ActivateWorksheetByName("C");
            // Removing a sheet other than the active one leaves C active. This holds again after A
            // is removed and the workbook is reopened.
            client.RemoveWorksheet("B");
            Assert.Equal("C", client.GetActiveWorksheetName());
            client.RemoveWorksheet("A");
            client = Reopen(client);
            Assert.Equal(new[] { "D", "C" }, client.ListWorksheet());
            Assert.Equal("C", client.GetActiveWorksheetName());
        }

        [Fact]
        public void WorksheetsAreCopiedFromThisOrAnotherWorkbookAndAddedFromATemplate()
        {
            ExcelNativeClient other = Create(_files.PathOf("other.xlsx"));
            other.RenameWorksheet("Sheet1", "Source");
            other.SetCellByReference("from other", "B2", null, false, false);
            Close(other);

            ExcelNativeClient client = Create(_files.PathOf("copies.xlsx"));
            client.SetCellByReference("here", "A1", null, false, false);
            client.AddWorksheet("Same", false);
            client.AddWorksheet("Other", false);
            // Same copies within this workbook: the contents of Sheet1 go into the existing sheet
            // "Same".
            client.CopyWorksheet(CopyWorkSheetType.Same, null, "Sheet1", "Same");
            // Another reads the sheet "Source" from the file at the given path and writes it into
            // the sheet "Other" here.
            client.CopyWorksheet(CopyWorkSheetType.Another, other.Construct.Workbook, "Source", "Other");
            // The sheet added from the other workbook's file lands first, as the list after the
            // reopen shows, and carries that workbook's B2.
            client.AddWorksheetSpecific("Template", other.Construct.Workbook, true);
            client = Reopen(client);

            Assert.Equal(new[] { "Template", "Sheet1", "Same", "Other" }, client.ListWorksheet());
            Assert.Equal("here", client.GetCellByReference("A1", "Same", true, CellValueType.Text));
            Assert.Equal("from other", client.GetCellByReference("B2", "Other", true, CellValueType.Text));
            Assert.Equal("from other", client.GetCellByReference("B2", "Template", true, CellValueType.Text));
            // Adding a sheet from a file under a name already in use gives WorksheetExist.
            Assert.Equal((int)ExcelError.WorksheetExist, Assert.Throws<ActivityException>(() => client.AddWorksheetSpecific("Same", other.Construct.Workbook, false)).Code);

            File.WriteAllText(_files.PathOf("broken.xlsx"), "no workbook");
            // A file that is not a workbook makes the copy fail with the WorksheetExist code.
            Assert.Equal((int)ExcelError.WorksheetExist, Assert.Throws<ActivityException>(() => client.CopyWorksheet(CopyWorkSheetType.Another, _files.PathOf("broken.xlsx"), "Source", "Other")).Code);
            // Writing the file again only succeeds if the failed copy has released it; a lock
            // still held would make this write throw and fail the test.
            File.WriteAllText(_files.PathOf("broken.xlsx"), "written again once the copy has let the file go");
        }
    }
}
