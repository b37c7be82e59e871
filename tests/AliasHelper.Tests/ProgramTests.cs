using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DAL;
using Xunit;

namespace AliasHelper.Tests
{
    public class ProgramTests
    {
        static int Run(string args)
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(ProgramTests).Assembly.Location), "AliasHelper.exe");
            var p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false });
            p.WaitForExit(60000);
            return p.ExitCode;
        }

        [Fact]
        public void SetsTheAliasAndKeepsTheOtherLines()
        {
            string file = FirebirdServerDataLayer.AliasesPath;
            string saved = File.ReadAllText(file);
            string alias = "ALIASTEST_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            try
            {
                File.AppendAllText(file, Environment.NewLine + alias + " = /tmp/old.fdb" + Environment.NewLine);
                Assert.Equal(0, Run(alias + " /tmp/new.fdb"));
                string[] lines = File.ReadAllLines(file);
                Assert.Equal(new[] { alias + " = /tmp/new.fdb" }, lines.Where(l => l.StartsWith(alias)).ToArray());
                foreach (string line in saved.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0))
                    Assert.Contains(line, lines);
            }
            finally
            {
                File.WriteAllText(file, saved);
            }
        }

        [Fact]
        public void FailsWith42WithoutArguments()
        {
            Assert.Equal(42, Run(""));
        }
    }
}
