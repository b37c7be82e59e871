/*
 * Runs the built configurator under mono and checks its exit code: a full argument list must give
 * 0 and create the database and session files in a fresh temp directory, while a non-numeric
 * argument must give 2.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace WindowsServerConfigurator.Tests
{
    public class ProgramTests
    {
        static int Run(string args)
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(ProgramTests).Assembly.Location), "WindowsServerConfigurator.exe");
            // Only the exe path is quoted, so each space-separated word of args becomes one
            // argument.
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            var p = Process.Start(info);
            // Waits at most 300000 ms, five minutes.
            p.WaitForExit(300000);
            return p.ExitCode;
        }

        [Fact]
        public void CreatesTheServerDatabase()
        {
            // Firebird runs as user firebird: the data dir must be writable for it
            string dir = Path.Combine(Path.GetTempPath(), "wsctest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Process.Start("chmod", "777 " + dir).WaitForExit();
            try
            {
                Assert.Equal(0, Run("false " + dir + " adminpw 8081 8083 127.0.0.1 8084 false 8085 false"));
                Assert.True(File.Exists(Path.Combine(dir, "PIMEROSERVER_55.FDB")));
                Assert.True(File.Exists(Path.Combine(dir, "session")));
            }
            finally
            {
                // Cleanup errors are swallowed so they cannot replace the assertion result.
                try { Directory.Delete(dir, true); } catch { }
            }
        }

        [Fact]
        public void ExitsWith2OnABadArgument()
        {
            // Mirrors the success call except that the fourth argument is not a number.
            Assert.Equal(2, Run("false /tmp adminpw notanumber 8083 127.0.0.1 8084 false 8085 false"));
        }
    }
}
