// Stand-in for Apple's push notification service, which can't be reached from here: a loopback
// HTTP endpoint that takes the reminders BLL's PushNotifier posts (one MsgClass XML document per
// user and send) and writes each notification as one line "token<TAB>text" to standard output and
// to the file given as second argument.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace ApplePushGateway
{
    static class Program
    {
        /// <summary>ApplePushGateway.exe [prefix, default http://127.0.0.1:8090/push/] [log file]</summary>
        static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8090/push/";
            string log = args.Length > 1 ? args[1] : null;
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("push gateway listening on " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    string body;
                    using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        body = reader.ReadToEnd();
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(body);
                    StringBuilder lines = new StringBuilder();
                    foreach (XmlElement msg in doc.GetElementsByTagName("PushNotifyMsg"))
                        lines.Append(Child(msg, "MobileDeviceToken")).Append('\t').Append(Child(msg, "Text")).Append('\n');
                    Console.Write(lines);
                    if (log != null)
                        File.AppendAllText(log, lines.ToString());
                    context.Response.StatusCode = 200;
                }
                catch (XmlException e)
                {
                    Console.Error.WriteLine(e.Message);
                    context.Response.StatusCode = 400;
                }
                context.Response.Close();
            }
        }

        static string Child(XmlElement e, string name)
        {
            XmlNode n = e[name];
            return n != null ? n.InnerText : "";
        }
    }
}
