/*
 * Runs SCLValidateTool.exe under mono on a temporary file and checks its console output for three
 * cases: a valid SCL document, one without its Header, and an unknown version option. Run closes
 * the tool's standard input right away and reads all output before WaitForExit, then deletes the
 * file.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Pilot.Tests.SCLValidateTool
{
    public class ValidatorTests
    {
        /// <summary>
        /// Good carries a Header, an IED, and a Substation with an attribute from the coordinates
        /// namespace.
        /// </summary>
        const string Good = @"<SCL xmlns=""http://www.iec.ch/61850/2003/SCL"" xmlns:sxy=""http://www.iec.ch/61850/2003/SCLcoordinates"">
  <Header id=""T""/>
  <Substation name=""S1"" sxy:x=""1""/>
  <IED name=""IED1""/>
</SCL>";
        /// <summary>
        /// Bad leaves out the Header, so the Substation stands where the Header is expected.
        /// </summary>
        const string Bad = @"<SCL xmlns=""http://www.iec.ch/61850/2003/SCL"">
  <Substation name=""S1""/>
</SCL>";

        static string Run(string content, params string[] options)
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, content);
            var psi = new ProcessStartInfo("mono", "SCLValidateTool.exe \"" + file + "\" " + string.Join(" ", options))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using (var p = Process.Start(psi))
            {
                p.StandardInput.Close();
                var output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                File.Delete(file);
                return output;
            }
        }

        [Fact]
        public void GoodFilePasses()
        {
            var output = Run(Good);
            Assert.Contains("Preparing schemas V21-2007B... OK", output);
            Assert.Contains("Validation succeeded.", output);
            Assert.Contains("Errors: 0", output);
        }

        [Fact]
        public void MissingHeaderFailsWithLineAndColumn()
        {
            var output = Run(Bad, "-V21", "-RU");
            Assert.Contains("1 [L2:C4]", output);
            Assert.Contains("Проверка не пройдена.", output);
            Assert.Contains("Ошибок: 1", output);
        }

        [Fact]
        public void UnknownVersionKeyStops()
        {
            // An unknown version key stops the tool before schema preparation begins.
            var output = Run(Good, "-V99");
            Assert.Contains("Unknown schema version: -V99", output);
            Assert.DoesNotContain("Preparing", output);
        }
    }
}
