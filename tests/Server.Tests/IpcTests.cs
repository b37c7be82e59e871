using System;
using System.Reflection;
using BLL.Shared;
using Xunit;

namespace Server.Tests
{
    public class IpcTests
    {
        static object AdminSends(MessageTypes message, string value)
        {
            // ServerAdmin.IPC.Client is internal to the admin program
            Type client = typeof(ServerAdmin.ServiceController).Assembly.GetType("ServerAdmin.IPC.Client");
            return client.GetMethod("SendMessage", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { message, value });
        }

        [Fact]
        public void AdminMessageReachesTheServiceHost()
        {
            var host = new PimeroService.IPC.ServerHost();
            Assert.True(host.connected);
            host.messageReceived += (m, v) => m + ":" + v;
            try
            {
                Assert.Equal("Unknown:x", AdminSends(MessageTypes.Unknown, "x"));
            }
            finally
            {
                host.stop();
            }
        }
    }
}
