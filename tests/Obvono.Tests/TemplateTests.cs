/*
 * Runs the template command into the host's temporary folder, opens the written file as a zip
 * archive and checks that its content-types part declares a spreadsheet template and that it holds
 * the workbook part.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

namespace Obvono.Tests
{
    /// <summary>
    /// The spreadsheet export template.
    /// </summary>
    public class TemplateTests
    {
        [Fact]
        public void TemplateCommandWritesAnExcelTemplate()
        {
            using (var host = new TestHost())
            {
                host.Run("template " + host.PathOf("t.xltx"));

                using (ZipArchive zip = ZipFile.OpenRead(host.PathOf("t.xltx")))
                {
                    // If the content-types entry is missing, GetEntry returns null and the test
                    // fails here with an exception rather than at an assertion.
                    string types = new StreamReader(zip.GetEntry("[Content_Types].xml").Open()).ReadToEnd();
                    Assert.Contains("spreadsheetml.template.main+xml", types);
                    Assert.Contains("xl/workbook.xml", zip.Entries.Select(e => e.FullName));
                }
            }
        }
    }
}
