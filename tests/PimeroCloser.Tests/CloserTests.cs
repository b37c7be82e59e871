/*
 * Checks end to end that the closer shuts down a client that is already running. The test starts
 * the client under mono with a new, empty config folder and polls until Install reports it
 * running. It then starts the closer and keeps pressing Return in every window titled Pimero
 * Closer until the closer exits. It expects exit code 0 and the client gone within ten seconds,
 * and finally kills any client left over before deleting the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using BLL.Utilities;
using Xunit;

namespace PimeroCloser.Tests
{
    public class CloserTests
    {
        static readonly string bin = Path.GetDirectoryName(typeof(CloserTests).Assembly.Location);

        static Process Start(string exe, string dataHome)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, exe) + "\"") { UseShellExecute = false };
            // MONO_IOMAP all makes mono ignore case and backslash differences in the paths the
            // child uses.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = dataHome;
            return Process.Start(info);
        }

        static void Run(string program, string args)
        {
            var p = Process.Start(new ProcessStartInfo(program, args) { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading standard output to its end before waiting keeps a full pipe from stalling
            // xdotool.
            p.StandardOutput.ReadToEnd();
            p.WaitForExit();
        }

        [Fact]
        public void ClosesTheRunningClientAndExits0()
        {
            string dataHome = Path.Combine(Path.GetTempPath(), "closertest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dataHome);
            // the client with no data yet waits at its message
            Process client = Start("Pimero.exe", dataHome);
            try
            {
                Exception e = null;
                DateTime until = DateTime.Now.AddSeconds(60);
                while (!Install.GartarelProgramRunning(ref e) && DateTime.Now < until)
                    System.Threading.Thread.Sleep(200);
                Assert.True(Install.GartarelProgramRunning(ref e));

                Process closer = Start("PimeroCloser.exe", dataHome);
                // the closer asks whether to close the running client: answered Yes
                until = DateTime.Now.AddSeconds(120);
                // Each wait lasts one second, so Return is sent about once a second for at most
                // 120 s. A window that is not shown yet is not found and is simply tried again on
                // the next round.
                while (!closer.WaitForExit(1000) && DateTime.Now < until)
                    Run("bash", "-c \"for w in $(xdotool search --name '^Pimero Closer$'); do xdotool windowfocus $w key Return; done\"");
                Assert.True(closer.HasExited);
                Assert.Equal(0, closer.ExitCode);
                Assert.True(client.WaitForExit(10000));
            }
            finally
            {
                if (!client.HasExited)
                    client.Kill();
                Directory.Delete(dataHome, true);
            }
        }
    }
}
