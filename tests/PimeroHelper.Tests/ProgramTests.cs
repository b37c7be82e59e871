/*
 * Runs the helper with /restart under mono and expects exit code 0. It then checks the mailto
 * registration by Windows major version: on 6 the user's UserChoice Progid, on 5 the open command
 * ending in the quoted exe and %1. Any other version checks only the exit code.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace PimeroHelper.Tests
{
    public class ProgramTests
    {
        static int Run(string args)
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(ProgramTests).Assembly.Location), "PimeroHelper.exe");
            var p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false });
            p.WaitForExit(60000);
            return p.ExitCode;
        }

        [Fact]
        public void RestartRegistersTheMailHandler()
        {
            Assert.Equal(0, Run("/restart"));
            int major = Environment.OSVersion.Version.Major;
            if (major == 6)
                Assert.Equal("Pimero.Url.mailto", Registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Windows\Shell\Associations\UrlAssociations\MAILTO\UserChoice", "Progid", null));
            else if (major == 5)
                Assert.EndsWith("Pimero.exe\" \"%1\"", (string)Registry.GetValue(@"HKEY_CLASSES_ROOT\mailto\shell\open\command", "", null));
        }
    }
}
