using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Server.Tests
{
    public class WebServerTests
    {
        [Fact]
        public void ServesAnAspxPageUnderItsVirtualDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "websrv_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Service.aspx"), "<%@ Page Language=\"C#\" %><%= \"sum=\" + (1 + 2) + \" \" + Request[\"command\"] %>");
            var server = new WebServer.Server(18084, "/PimeroSyncService/", dir);
            string error = null;
            server.OnServerError += (s, e) => error = e.m_Message + " " + e.m_Exception;
            server.Start();
            try
            {
                Assert.Null(error);
                Assert.Equal("http://localhost:18084/PimeroSyncService/", server.RootUrl);
                // the requests come from another process, as the phone's do: in this process, after the chat tests' WCF
                // clients, Mono's HTTP client now and then never read a response the server had sent (100 s time-out)
                Assert.Equal("sum=3 LOGIN_CHECK", Curl(server.RootUrl + "Service.aspx?command=LOGIN_CHECK"));
                // the phone posts its fields
                Assert.Equal("sum=3 SYNC_APPTS", Curl("-d command=SYNC_APPTS " + server.RootUrl + "Service.aspx"));
            }
            finally
            {
                server.Stop();
                Directory.Delete(dir, true);
            }
        }

        static string Curl(string args)
        {
            using (var curl = Process.Start(new ProcessStartInfo("curl", "-sS --max-time 30 " + args) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = curl.StandardOutput.ReadToEnd();
                curl.WaitForExit();
                return output;
            }
        }
    }
}
