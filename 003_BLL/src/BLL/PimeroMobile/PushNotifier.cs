using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml.Serialization;

namespace BLL.PimeroMobile
{
    /// <summary>
    /// Hands a user's due reminders to the push gateway as one MsgClass XML document, posted in
    /// the background. The gateway's address is the setting "PushGatewayAddress" of the
    /// program's config (default: the loopback stand-in of Apple's push service).
    /// </summary>
    public static class PushNotifier
    {
        public static string GatewayAddress =
            ConfigurationManager.AppSettings["PushGatewayAddress"] ?? "http://127.0.0.1:8090/push/";

        public static void SendApplePushNotificationAsync(List<PushNotifyMsg> messages, int? batchCount)
        {
            MsgClass msg = new MsgClass();
            msg.messages = messages;
            msg.batchCount = batchCount;
            ThreadPool.QueueUserWorkItem(delegate { Send(msg); });
        }

        static void Send(MsgClass msg)
        {
            try
            {
                StringWriter sw = new StringWriter();
                new XmlSerializer(typeof(MsgClass)).Serialize(sw, msg);
                using (WebClient client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                    client.UploadString(GatewayAddress, sw.ToString());
                }
            }
            catch (Exception e)
            {
                Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error, "Push notification not sent");
            }
        }
    }
}
