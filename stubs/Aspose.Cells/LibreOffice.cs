// Stand-in for the Aspose.Cells library (a paid library, not used here): the formats EPPlus does
// not read or write (.xls, .ods, reading .xlsb) are handed on to LibreOffice (soffice --headless
// --convert-to), each run with a profile of its own.
using System;
using System.Diagnostics;
using System.IO;

namespace Aspose.Cells
{
    internal static class LibreOffice
    {
        /// <summary>Converts <paramref name="content"/>, a file of extension <paramref name="from"/>, to one of extension <paramref name="to"/>.</summary>
        public static byte[] Convert(byte[] content, string from, string to)
        {
            string folder = Path.Combine(Path.GetTempPath(), "soffice-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string input = Path.Combine(folder, "book." + (from == "excel97to2003" ? "xls" : from));
                string outdir = Path.Combine(folder, "out");
                File.WriteAllBytes(input, content);
                string filter = to == "xls" ? "xls:\"MS Excel 97\"" : to == "xlsx" ? "xlsx:\"Calc MS Excel 2007 XML\"" : to;
                ProcessStartInfo start = new ProcessStartInfo("soffice",
                    "--headless --norestore \"-env:UserInstallation=file://" + Path.Combine(folder, "profile") + "\" --convert-to " + filter + " --outdir \"" + outdir + "\" \"" + input + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };
                using (Process process = Process.Start(start))
                {
                    string errors = process.StandardError.ReadToEnd();
                    process.StandardOutput.ReadToEnd();
                    if (!process.WaitForExit(180000))
                    {
                        process.Kill();
                        throw new IOException("LibreOffice did not convert the workbook in time.");
                    }
                    string output = Path.Combine(outdir, "book." + to);
                    if (!File.Exists(output)) throw new IOException("LibreOffice could not convert the workbook to ." + to + ": " + errors.Trim());
                    return File.ReadAllBytes(output);
                }
            }
            finally
            {
                try { Directory.Delete(folder, true); } catch (IOException) { }
            }
        }
    }
}
