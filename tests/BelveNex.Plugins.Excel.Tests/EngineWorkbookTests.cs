/*
 * Tests how the engine client creates, opens, saves and closes workbook files, and how it protects
 * them with a password. Clients come from the fixture's Create and Open, which skip the
 * constructor, since the constructor is refused without a licence. Most tests write through one
 * client, close it so the file is saved, and open the result with a fresh client. That way format,
 * template, encryption and save-as behaviour are judged from the file on disk. Failure cases check
 * the ActivityException's message or its ExcelError code.
 */
using System;
using System.IO;
using System.Linq;
using BelveNex.Plugins.Excel.Actions;
using BelveNex.Plugins.Excel.ExcelClient;
using Xunit;
using static BelveNex.Plugins.Excel.Tests.EngineFixture;

namespace BelveNex.Plugins.Excel.Tests
{
    /// <summary>The engine's workbook jobs on real files: create, open, close, encrypt and decrypt.</summary>
    public class EngineWorkbookTests : IClassFixture<EngineFixture>
    {
        private readonly EngineFixture _files;

        public EngineWorkbookTests(EngineFixture files) { _files = files; }

        [Fact]
        public void TheClientIsRefusedWithoutALicence()
        {
            // Constructing the client directly throws without a licence, which is why every other
            // test builds its clients through the fixture.
            Assert.ThrowsAny<Exception>(() => new ExcelNativeClient(new ExcelConstructs()));
        }

        [Theory]
        [InlineData(".xlsx")]
        [InlineData(".xlsm")]
        [InlineData(".xls")]
        [InlineData(".csv")]
        [InlineData(".ods")]
        public void ANewWorkbookIsSavedInItsFormatAndOpensInTheFormatFoundInItsContent(string extension)
        {
            string path = _files.PathOf("new" + extension);
            ExcelNativeClient client = Create(path);
            client.SetCellByReference("hello", "B2", null, false, false);
            client.SetCellByReference("42", "C3", null, false, false);
            Close(client);
            // The copy gets a ".dat" name, so the format can no longer be inferred from the
            // extension. Opening it shows the format is detected from the file's content.
            string renamed = _files.PathOf("content-of" + extension.Replace('.', '-') + ".dat");
            File.Copy(path, renamed, true);

            ExcelNativeClient again = Open(renamed);
            Assert.Equal("Sheet1", again.GetActiveWorksheetName());
            Assert.Equal("hello", again.GetCellByReference("B2", null, false, CellValueType.Text));
            // "42" was saved as a number and comes back as the double 42.
            Assert.Equal(42d, again.workbook.Worksheets[0].Cells["C3"].Value);
        }

        [Fact]
        public void AWorkbookIsCreatedFromATemplateProtectedOrNot()
        {
            string template = _files.PathOf("template.xlsx");
            ExcelNativeClient maker = Create(template);
            maker.RenameWorksheet("Sheet1", "Budget");
            maker.SetCellByReference("from template", "A1", null, false, false);
            // The template is saved encrypted with "tpw", so creating a workbook from it needs the
            // template password.
            maker.Encryption(EncryptionType.STRONG, 128, "tpw", false);
            Close(maker);

            string copy = _files.PathOf("from-template.xlsx");
            Client(copy, template: template, templatePassword: "tpw").CreateWorkBook();
            // The copy can only be opened with "tpw", so a workbook made from an encrypted
            // template keeps that encryption.
            ExcelNativeClient again = Open(copy, "tpw");
            Assert.Equal("Budget", again.GetActiveWorksheetName());
            Assert.Equal("from template", again.GetCellByReference("A1", "Budget", true, CellValueType.Text));

            // The parent folder does not exist, so creation is refused with the DirectoryNotExist
            // code.
            ActivityException missingFolder = Assert.Throws<ActivityException>(() => Client(_files.PathOf("no/such/folder/new.xlsx")).CreateWorkBook());
            Assert.Equal((int)ExcelError.DirectoryNotExist, missingFolder.Code);
        }

        [Fact]
        public void AnXlsbWorkbookOpens()
        {
            // The .xlsb sample ships in a Data folder next to the test binaries.
            ExcelNativeClient client = Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "book.xlsb"));
            Assert.Equal("Binary", client.GetActiveWorksheetName());
            Assert.Equal("binary", client.GetCellByReference("A1", null, false, CellValueType.Text));
            Assert.Equal("7", client.GetCellByReference("B1", null, false, CellValueType.Text));
        }

        [Fact]
        public void AWorkbookThatCannotBeOpenedGivesAnActivityException()
        {
            string notWorkbook = _files.PathOf("noise.xlsx");
            File.WriteAllBytes(notWorkbook, new byte[] { 0, 1, 2, 3, 0, 255 });
            string truncated = _files.PathOf("truncated.xlsx");
            Client(truncated).CreateWorkBook();
            byte[] whole = File.ReadAllBytes(truncated);
            // Keeps only the first half of a valid workbook's bytes, producing a file that starts
            // right but is cut short.
            File.WriteAllBytes(truncated, new ArraySegment<byte>(whole, 0, whole.Length / 2).ToArray());

            Assert.Throws<ActivityException>(() => Open(_files.PathOf("missing.xlsx")));
            Assert.Throws<ActivityException>(() => Open(notWorkbook));
            // A cut-short workbook gives the specific "File is not supported." message.
            Assert.Equal("File is not supported.", Assert.Throws<ActivityException>(() => Open(truncated)).Message);
        }

        [Fact]
        public void AnEncryptedWorkbookOpensOnlyWithItsPasswordUntilItIsDecrypted()
        {
            string path = _files.PathOf("secret.xlsx");
            ExcelNativeClient client = Create(path);
            client.SetCellByReference("secret", "A1", null, false, false);
            client.Encryption(EncryptionType.STRONG, 256, "pw", true);
            Close(client);

            // Without a password, or with the wrong one, the encrypted file is refused.
            Assert.Throws<ActivityException>(() => Open(path));
            Assert.Throws<ActivityException>(() => Open(path, "wrong"));
            ExcelNativeClient opened = Open(path, "pw");
            Assert.Equal("secret", opened.GetCellByReference("A1", null, false, CellValueType.Text));

            // Decrypting and then saving removes the password, so the plain Open below succeeds.
            opened.Decryption("pw");
            Close(opened);
            Assert.Equal("secret", Open(path).GetCellByReference("A1", null, false, CellValueType.Text));
        }

        [Theory]
        [InlineData(".xlsx")]
        [InlineData(".xlsm")]
        [InlineData(".xls")]
        [InlineData(".csv")]
        [InlineData(".ods")]
        public void SaveAsWritesTheFormatOfTheExtension(string extension)
        {
            // The source is always saved as .xlsx, so only the target's extension decides the
            // format that SaveAs writes.
            string path = _files.PathOf("source-for" + extension.Replace('.', '-') + ".xlsx");
            ExcelNativeClient client = Create(path);
            client.SetCellByReference("saved as", "A1", null, false, false);
            string target = _files.PathOf("saved-as" + extension);
            Close(client, ExcelEndSessionSave.SaveAs, target);

            Assert.Equal("saved as", Open(target).GetCellByReference("A1", null, false, CellValueType.Text));
        }

        [Fact]
        public void ClosingRefusesWhatCannotBeSavedAndDoNotSaveLeavesTheFile()
        {
            string path = _files.PathOf("kept.xlsx");
            ExcelNativeClient client = Create(path);
            client.SetCellByReference("kept", "A1", null, false, false);
            Close(client);

            ExcelNativeClient changed = Open(path);
            changed.SetCellByReference("changed", "A1", null, false, false);
            // An unknown extension is refused with this exact message.
            Assert.Equal("File extension not supported.", Assert.Throws<ActivityException>(() => Close(changed, ExcelEndSessionSave.SaveAs, _files.PathOf("book.txt"))).Message);
            // An .xlsb file can be opened, but SaveAs refuses it as a target.
            Assert.Throws<ActivityException>(() => Close(changed, ExcelEndSessionSave.SaveAs, _files.PathOf("book.xlsb")));
            // DoNotSave drops the change to A1, so reopening still shows "kept".
            Close(changed, ExcelEndSessionSave.DoNotSave);
            Assert.Equal("kept", Open(path).GetCellByReference("A1", null, false, CellValueType.Text));

            ExcelNativeClient hidden = Open(path);
            hidden.HideUnHideWorksheet("Sheet1", true);
            // Hiding the only sheet is allowed while the workbook is open. It is the save on Close
            // that fails.
            Assert.Equal("A workbook must contain at least one visible worksheet.", Assert.Throws<ActivityException>(() => Close(hidden)).Message);
        }
    }
}
