/*
 * Pulls the example code and its expected output out of the README's marked code blocks and writes
 * the code to a temporary .cs file. It runs that file with the csharp script runner, referencing
 * the library next to the test assembly. It then compares standard output with the expected text,
 * trimmed and with carriage returns removed. The temporary file is deleted even when the run or
 * the assertion fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace WIN_PROJECT.Tests.LiveLinq
{
    // The README's LiveLinq example, run as the README says (Mono's C# script runner), prints what the README shows.
    public class ReadmeExampleTests
    {
        [Fact]
        public void TheExamplePrintsWhatTheReadmeShows()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up the parent directories from the test output folder to the first one that
            // holds README.md.
            while (!File.Exists(Path.Combine(dir.FullName, "README.md")))
                dir = dir.Parent;
            var readme = File.ReadAllText(Path.Combine(dir.FullName, "README.md"));
            // Singleline lets the dot span lines, and the lazy match stops at the first closing
            // fence. A missing marker gives an empty group, which NotEmpty catches for the code.
            var code = Regex.Match(readme, "<!-- livelinq-example -->\\s*```csharp\\n(.*?)```", RegexOptions.Singleline).Groups[1].Value;
            var expected = Regex.Match(readme, "<!-- livelinq-example-output -->\\s*```\\n(.*?)```", RegexOptions.Singleline).Groups[1].Value;
            Assert.NotEmpty(code);

            // A GUID in the name keeps separate runs from sharing a file.
            var script = Path.Combine(Path.GetTempPath(), "livelinq-example-" + Guid.NewGuid().ToString("N") + ".cs");
            File.WriteAllText(script, code);
            try
            {
                // The library as built beside the tests (not the test runner's shadow copy).
                var start = new ProcessStartInfo("csharp", "-r:\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "C1.LiveLinq.dll") + "\" \"" + script + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                };
                using (var process = Process.Start(start))
                {
                    var output = process.StandardOutput.ReadToEnd();
                    // Standard error is read and discarded; only standard output is compared.
                    process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    Assert.Equal(expected.Replace("\r", "").Trim(), output.Replace("\r", "").Trim());
                }
            }
            finally
            {
                File.Delete(script);
            }
        }
    }
}
