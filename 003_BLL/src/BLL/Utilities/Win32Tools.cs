/*
 * Lists mapped network drives. On Windows NT platforms it asks mpr.dll's WNetGetConnection for
 * each network drive's remote name and returns NetResource records keyed by local name; other
 * platforms get an empty dictionary. NetResource follows the layout of the native structure, but
 * only the local and remote names are filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace BLL.Utilities
{
    public static class Win32Tools
    {
        /// <summary>
        /// Sequential layout and Auto charset keep the field order and string width matching the
        /// native structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public class NetResource
        {
            public int dwScope;
            public int dwType;
            public int dwDisplayType;
            public int dwUsage;
            public string lpLocalName;
            public string lpRemoteName;
            public string lpComment;
            public string lpProvider;
        }

        /// <summary>
        /// The mapped network drives, by local name ("Z:"). On Windows from the network provider
        /// (WNetGetConnection); elsewhere none.
        /// </summary>
        public static Dictionary<string, NetResource> WNetResource()
        {
            Dictionary<string, NetResource> result = new Dictionary<string, NetResource>();
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return result;
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.DriveType != DriveType.Network)
                    continue;
                // "Z:\" becomes "Z:", the form WNetGetConnection takes.
                string local = drive.Name.TrimEnd('\\');
                System.Text.StringBuilder remote = new System.Text.StringBuilder(512);
                // Passes the buffer capacity in; the call reports the needed or used length back
                // through the same variable.
                int length = remote.Capacity;
                // A non-zero result is an error code, for example a buffer that is too small or a
                // drive that is not connected, and the drive is then skipped.
                if (WNetGetConnection(local, remote, ref length) != 0)
                    continue;
                NetResource res = new NetResource();
                res.lpLocalName = local;
                res.lpRemoteName = remote.ToString();
                // The indexer overwrites instead of throwing if a name repeats.
                result[local] = res;
            }
            return result;
        }

        [DllImport("mpr.dll", CharSet = CharSet.Auto)]
        static extern int WNetGetConnection(string localName, System.Text.StringBuilder remoteName, ref int length);
    }
}
