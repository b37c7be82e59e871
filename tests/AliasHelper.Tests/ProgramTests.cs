/*
 * Runs AliasHelper.exe under mono as a child process and checks its exit code and its effect on
 * the Firebird aliases file. Each test saves the file's text first and writes it back in finally,
 * so the alias lines it adds never outlive the test. One test checks that setting an alias
 * replaces its line and keeps every other line. Another sets the same alias twice in one second
 * and creates a database through the server each time, checking the file appears where the newest
 * mapping points.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DAL;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace AliasHelper.Tests
{
    public class ProgramTests
    {
        static int Run(string args)
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(ProgramTests).Assembly.Location), "AliasHelper.exe");
            // Waits at most 60 seconds for the tool; ExitCode is read afterwards, so a process
            // still running at that point makes it throw instead of returning a code.
            var p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false });
            p.WaitForExit(60000);
            return p.ExitCode;
        }

        [Fact]
        public void SetsTheAliasAndKeepsTheOtherLines()
        {
            string file = FirebirdServerDataLayer.AliasesPath;
            string saved = File.ReadAllText(file);
            // A random suffix gives each run an alias no existing line starts with.
            string alias = "ALIASTEST_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            try
            {
                File.AppendAllText(file, Environment.NewLine + alias + " = /tmp/old.fdb" + Environment.NewLine);
                Assert.Equal(0, Run(alias + " /tmp/new.fdb"));
                string[] lines = File.ReadAllLines(file);
                // Exactly one line may start with the alias, in the "name = path" form, holding
                // the new path.
                Assert.Equal(new[] { alias + " = /tmp/new.fdb" }, lines.Where(l => l.StartsWith(alias)).ToArray());
                // Every non-empty line of the saved text, with its trailing CR trimmed so CRLF
                // files compare, must still be in the file.
                foreach (string line in saved.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0))
                    Assert.Contains(line, lines);
            }
            finally
            {
                File.WriteAllText(file, saved);
            }
        }

        [Fact]
        public void TheServerFollowsAnAliasSetTwiceWithinASecond()
        {
            string file = FirebirdServerDataLayer.AliasesPath;
            string saved = File.ReadAllText(file);
            string alias = "ALIASTEST_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string[] dirs = { Path.Combine(Path.GetTempPath(), alias + "_a"), Path.Combine(Path.GetTempPath(), alias + "_b") };
            try
            {
                while (DateTime.Now.Millisecond > 100) System.Threading.Thread.Sleep(10);
                foreach (string dir in dirs)
                {
                    // the server, which runs as user firebird, writes the database there
                    Directory.CreateDirectory(dir);
                    // Opens the directory to all users, so the server process can create the
                    // database file in it.
                    Process.Start("chmod", "777 " + dir).WaitForExit();
                    Assert.Equal(0, Run(alias + " " + Path.Combine(dir, "a.fdb")));
                    // The connection string names the alias, not a path, so the server must
                    // resolve it through the aliases file; on the second pass the file must appear
                    // in the second directory.
                    FbConnection.CreateDatabase("User=SYSDBA;Password=masterkey;DataSource=127.0.0.1;Database=" + alias);
                    Assert.True(File.Exists(Path.Combine(dir, "a.fdb")));
                }
            }
            finally
            {
                File.WriteAllText(file, saved);
                // Cleanup errors are swallowed, so a directory that cannot be removed does not
                // hide the test's result.
                foreach (string dir in dirs) try { Directory.Delete(dir, true); } catch { }
            }
        }

        [Fact]
        public void FailsWith42WithoutArguments()
        {
            // With no arguments the tool must exit with code 42.
            Assert.Equal(42, Run(""));
        }
    }
}
