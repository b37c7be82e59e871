using System;
using System.IO;
using System.Net;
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
                using (var wc = new WebClient())
                {
                    Assert.Equal("sum=3 LOGIN_CHECK", wc.DownloadString(server.RootUrl + "Service.aspx?command=LOGIN_CHECK"));
                    // the phone posts its fields
                    var form = new System.Collections.Specialized.NameValueCollection { { "command", "SYNC_APPTS" } };
                    Assert.Equal("sum=3 SYNC_APPTS", System.Text.Encoding.UTF8.GetString(wc.UploadValues(server.RootUrl + "Service.aspx", form)));
                }
            }
            finally
            {
                server.Stop();
                Directory.Delete(dir, true);
            }
        }
    }
}
