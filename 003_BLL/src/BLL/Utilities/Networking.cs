using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace BLL.Utilities
{
    public static class Networking
    {
        /// <summary>
        /// The SNTP server GetOfficialTime asks (setting "TimeServer" of the program's config).
        /// </summary>
        public static string TimeServer = System.Configuration.ConfigurationManager.AppSettings["TimeServer"] ?? "localhost";

        /// <summary>
        /// UTC time from the time server (SNTP, port 123); DateTime.MinValue when none answers
        /// within two seconds.
        /// </summary>
        public static DateTime GetOfficialTime()
        {
            try
            {
                byte[] data = new byte[48];
                data[0] = 0x1B;
                using (UdpClient udp = new UdpClient())
                {
                    udp.Client.ReceiveTimeout = 2000;
                    udp.Connect(TimeServer, 123);
                    udp.Send(data, data.Length);
                    IPEndPoint ep = null;
                    data = udp.Receive(ref ep);
                }
                ulong seconds = (ulong)data[40] << 24 | (ulong)data[41] << 16 | (ulong)data[42] << 8 | data[43];
                ulong fraction = (ulong)data[44] << 24 | (ulong)data[45] << 16 | (ulong)data[46] << 8 | data[47];
                double ms = seconds * 1000.0 + fraction * 1000.0 / 0x100000000L;
                return new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(ms);
            }
            catch (Exception e)
            {
                Trace.Tracer.WriteLine(e.Message, Trace.Tracer.MessageTypes.Warning, "No answer from time server " + TimeServer);
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Opens an address in the default browser without holding up the caller.
        /// </summary>
        public static void OpenWebsiteAsync(string url)
        {
            if (string.IsNullOrEmpty(url))
                return;
            if (!url.Contains("://") && !url.StartsWith("mailto:"))
                url = "http://" + url;
            ThreadPool.QueueUserWorkItem(delegate
            {
                try { Process.Start(url); }
                catch (Exception e) { Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Warning, "Can't open " + url); }
            });
        }
    }
}
