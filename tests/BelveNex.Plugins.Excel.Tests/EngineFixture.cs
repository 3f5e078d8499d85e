using System;
using System.IO;
using System.Runtime.Serialization;
using BelveNex.Plugins.Excel.Actions;
using BelveNex.Plugins.Excel.ExcelClient;

namespace BelveNex.Plugins.Excel.Tests
{
    /// <summary>
    /// A temporary folder for workbooks, and engine clients made behind the licence check: the
    /// constructor is refused without a licence, so a client is made uninitialized and given its
    /// settings.
    /// </summary>
    public class EngineFixture : IDisposable
    {
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid().ToString("N"));

        public EngineFixture() { Directory.CreateDirectory(Folder); }

        public string PathOf(string name) => Path.Combine(Folder, name);

        public static ExcelNativeClient Client(string workbook, string openPassword = null, string template = null, string templatePassword = null)
        {
            ExcelNativeClient client = (ExcelNativeClient)FormatterServices.GetUninitializedObject(typeof(ExcelNativeClient));
            client.Construct = new ExcelConstructs { Workbook = workbook, OpenPassword = openPassword, WorkbookTemplate = template, TemplatePassword = templatePassword };
            return client;
        }

        /// <summary>Opens the workbook with a new client.</summary>
        public static ExcelNativeClient Open(string workbook, string openPassword = null)
        {
            ExcelNativeClient client = Client(workbook, openPassword);
            client.OpenWorkBook();
            return client;
        }

        /// <summary>A new workbook at <paramref name="workbook"/>, open in a client.</summary>
        public static ExcelNativeClient Create(string workbook)
        {
            ExcelNativeClient client = Client(workbook);
            client.CreateWorkBook();
            return client;
        }

        /// <summary>Saves the workbook and opens it again in a new client.</summary>
        public static ExcelNativeClient Reopen(ExcelNativeClient client)
        {
            Close(client);
            return Open(client.Construct.Workbook);
        }

        public static void Close(ExcelNativeClient client, ExcelEndSessionSave save = ExcelEndSessionSave.Save, string saveFile = null)
        {
            client.CloseWorkBook(new ExcelClosingConstructs { Workbook = client.Construct.Workbook, ExcelEndSessionSave = save, SaveFile = saveFile });
        }

        public void Dispose()
        {
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
