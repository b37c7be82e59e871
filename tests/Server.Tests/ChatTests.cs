using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using WCFChatClient.ChatService;
using Xunit;

namespace Server.Tests
{
    public class ChatTests
    {
        class Peer : IChatServiceCallback
        {
            public readonly List<string> Events = new List<string>();
            public void UserEnter(string u) { lock (Events) Events.Add("enter " + u); }
            public void UserLeave(string u) { lock (Events) Events.Add("leave " + u); }
            public void ReceiveMessage(string m, string u) { lock (Events) Events.Add(m + " from " + u); }
            public bool WaitFor(string e)
            {
                for (int i = 0; i < 100; i++) { lock (Events) if (Events.Contains(e)) return true; Thread.Sleep(50); }
                return false;
            }
        }

        static NetTcpBinding Binding()
        {
            var b = new NetTcpBinding();
            b.Security.Mode = SecurityMode.None;
            return b;
        }

        [Fact]
        public void TwoUsersEnterMessageEachOtherAndAllThenLeave()
        {
            string a = Guid.NewGuid().ToString(), b = Guid.NewGuid().ToString();
            var host = new ServiceHost(typeof(WCFChatService.ChatService));
            host.AddServiceEndpoint(typeof(WCFChatService.IChatService), Binding(), new Uri("net.tcp://localhost:18083"));
            host.Open();
            try
            {
                Peer pa = new Peer(), pb = new Peer();
                var ca = new ChatServiceClient(new InstanceContext(pa), Binding(), new EndpointAddress("net.tcp://localhost:18083/"));
                var cb = new ChatServiceClient(new InstanceContext(pb), Binding(), new EndpointAddress("net.tcp://localhost:18083/"));
                Assert.Contains(a, ca.EnterChat(a));
                object[] online = cb.EnterChat(b);
                Assert.Contains(a, online);
                Assert.True(pa.WaitFor("enter " + b));

                ca.sendMessage("hi b", b);
                Assert.True(pb.WaitFor("hi b from " + a));
                cb.sendMessage("hi all", null);
                Assert.True(pa.WaitFor("hi all from " + Guid.Empty));
                Assert.True(pb.WaitFor("hi all from " + Guid.Empty));

                cb.LeaveChat(false);
                Assert.True(pa.WaitFor("leave " + b));
                ca.LeaveChat(false);
            }
            finally
            {
                host.Close();
                System.Transactions.Transaction.Current = null; // Mono's channel open leaves an ambient transaction behind
            }
        }
    }
}
