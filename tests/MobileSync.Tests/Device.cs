/*
 * Drives the device directory: the constructor requires /Temp and /temp, clears the files a run
 * leaves and copies DalravikSyncRec.exe in. Run writes command.xml, removes any old response.xml,
 * runs MobileSync.exe under mono and parses the response if one was written.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace MobileSync.Tests
{
    /// <summary>
    /// The stand-in device of scripts/mobile-device.sh (its \Temp is /Temp), emptied before and
    /// after each test, and 009's MobileSync.exe run on it under Mono.
    /// </summary>
    public class Device : IDisposable
    {
        public const string Temp = "/Temp";
        /// <summary>
        /// The test assembly's directory, where MobileSync.exe and DalravikSyncRec.exe are taken
        /// from.
        /// </summary>
        private static readonly string bin = Path.GetDirectoryName(typeof(Device).Assembly.Location);

        public Device()
        {
            // Both spellings must exist as directories; otherwise the tests stop with the setup
            // hint.
            if (!Directory.Exists(Temp) || !Directory.Exists("/temp"))
                throw new InvalidOperationException("Run scripts/mobile-device.sh first: the stand-in device is missing.");
            Clear();
            File.Copy(Path.Combine(bin, "DalravikSyncRec.exe"), Path.Combine(Temp, "DalravikSyncRec.exe"), true);
        }

        /// <summary>Writes the command, runs MobileSync's Main, returns the response (null for none).</summary>
        public XmlElement Run(string command)
        {
            File.WriteAllText(Path.Combine(Temp, "command.xml"), command);
            // Removing the old response lets a run that writes none be told apart from one that
            // does.
            File.Delete(Path.Combine(Temp, "response.xml"));
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "MobileSync.exe") + "\"");
            start.UseShellExecute = false;
            // MONO_IOMAP=all lets Mono match paths regardless of case and backslashes.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(start))
                p.WaitForExit();
            if (!File.Exists(Path.Combine(Temp, "response.xml")))
                return null;
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Temp, "response.xml"));
            return doc.DocumentElement;
        }

        public static void Clear()
        {
            // File.Delete does nothing for a missing file, so clearing an already empty directory
            // does not throw.
            foreach (string f in new[] { "pim.xml", "ahash.txt", "thash.txt", "chash.txt", "nhash.xml", "command.xml", "response.xml", "errors.txt", "DalravikSyncRec.exe",
                "MobileSync.exe", "Microsoft.WindowsMobile.PocketOutlook.dll", "libcoredll.so" })
                File.Delete(Path.Combine(Temp, f));
        }

        public void Dispose()
        {
            Clear();
        }
    }
}
