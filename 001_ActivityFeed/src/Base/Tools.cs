using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using System.Xml;

namespace ActivityFeed.Base
{
    /// <summary>
    /// Helpers of the feed: its folders, the web requests to the networks, pictures, dates and
    /// the small XML and HTML conversions the parsers and the page generator use.
    /// </summary>
    public static class Tools
    {
        /// <summary>Folder of the user's feed data (config, cache, session files).</summary>
        public static string DataPath { get; set; }

        /// <summary>Folder of the shipped Social files (config, pics).</summary>
        public static string SourcePath { get; set; }

        #region Network base addresses
        /// <summary>Base address of Facebook's Graph API (setting FacebookGraphAddress).</summary>
        public static string FacebookGraphAddress { get { return Setting("FacebookGraphAddress", "https://graph.facebook.com"); } }

        /// <summary>Base address of Facebook's REST/FQL API (setting FacebookApiAddress).</summary>
        public static string FacebookApiAddress { get { return Setting("FacebookApiAddress", "https://api.facebook.com"); } }

        /// <summary>Base address of LinkedIn's API (setting LinkedInApiAddress).</summary>
        public static string LinkedInApiAddress { get { return Setting("LinkedInApiAddress", "http://api.linkedin.com"); } }

        /// <summary>Base address of Twitter's API (setting TwitterApiAddress).</summary>
        public static string TwitterApiAddress { get { return Setting("TwitterApiAddress", "https://api.twitter.com"); } }

        /// <summary>
        /// A setting from the program's appSettings, else from the environment variable of the
        /// same name, else the default.
        /// </summary>
        private static string Setting(string key, string defaultValue)
        {
            string value = ConfigurationManager.AppSettings[key];
            if (string.IsNullOrEmpty(value)) value = Environment.GetEnvironmentVariable(key);
            return string.IsNullOrEmpty(value) ? defaultValue : value.TrimEnd('/');
        }

        /// <summary>Host name of an address, as the connection test pings it.</summary>
        public static string HostOf(string address)
        {
            return new Uri(address).Host;
        }
        #endregion

        #region Web requests
        /// <summary>
        /// Runs a web request without the window's synchronization context: Mono's requests
        /// otherwise can wait for the window's thread that waits for them.
        /// </summary>
        internal static T OffWindowThread<T>(Func<T> request)
        {
            System.Threading.SynchronizationContext context = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                return request();
            }
            finally
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        /// <summary>GET; the answer's text, or null on any error.</summary>
        public static string WebRequestRetriveData(string url)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    return OffWindowThread(() => client.DownloadString(url));
                }
            }
            catch (Exception e)
            {
                Logger.ErrorInstance.WriteLog(e.Message, "WebRequestRetriveData(" + url + ")");
                return null;
            }
        }

        /// <summary>POST of the form fields; the answer's text, or null on any error.</summary>
        public static string WebRequestSendData(string url, NameValueCollection parameters)
        {
            try
            {
                ServicePointManager.FindServicePoint(new Uri(url)).Expect100Continue = false;
                using (WebClient client = new WebClient())
                {
                    return Encoding.UTF8.GetString(OffWindowThread(() => client.UploadValues(url, "POST", parameters ?? new NameValueCollection())));
                }
            }
            catch (Exception e)
            {
                Logger.ErrorInstance.WriteLog(e.Message, "WebRequestSendData(" + url + ")");
                return null;
            }
        }

        /// <summary>
        /// Uploads a photo file with its message into the album (the user's own photos when no
        /// album is given), as multipart form data; the answer's text, or null on any error.
        /// </summary>
        public static string UploadImage(string path, string message, string album, string accessToken)
        {
            return OffWindowThread(() => Upload(path, message, album, accessToken));
        }

        private static string Upload(string path, string message, string album, string accessToken)
        {
            try
            {
                string boundary = "----feed" + DateTime.Now.Ticks.ToString("x");
                string url = string.Format("{0}/{1}/photos?access_token={2}", FacebookGraphAddress,
                    string.IsNullOrEmpty(album) ? "me" : album, accessToken);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.ServicePoint.Expect100Continue = false;
                request.Method = "POST";
                request.ContentType = "multipart/form-data; boundary=" + boundary;
                using (Stream body = request.GetRequestStream())
                {
                    byte[] head = Encoding.UTF8.GetBytes(
                        "--" + boundary + "\r\nContent-Disposition: form-data; name=\"message\"\r\n\r\n" + message + "\r\n" +
                        "--" + boundary + "\r\nContent-Disposition: form-data; name=\"source\"; filename=\"" + Path.GetFileName(path) +
                        "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                    body.Write(head, 0, head.Length);
                    byte[] file = File.ReadAllBytes(path);
                    body.Write(file, 0, file.Length);
                    byte[] tail = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
                    body.Write(tail, 0, tail.Length);
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception e)
            {
                Logger.ErrorInstance.WriteLog(e.Message, "UploadImage(" + path + ")");
                return null;
            }
        }

        /// <summary>Picture from a web or file:/// address; null when it can't be had.</summary>
        public static Bitmap GetBitmapFromWeb(string url)
        {
            if (string.IsNullOrEmpty(url)) return null;
            try
            {
                using (WebClient client = new WebClient())
                using (MemoryStream stream = new MemoryStream(OffWindowThread(() => client.DownloadData(url))))
                {
                    return new Bitmap(stream);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorInstance.WriteLog(e.Message, "GetBitmapFromWeb(" + url + ")");
                return null;
            }
        }

        public static void OpenUrlInBrowser(string url)
        {
            if (string.IsNullOrEmpty(url)) return;
            try
            {
                Process.Start(url);
            }
            catch (Exception e)
            {
                Logger.ErrorInstance.WriteLog(e.Message, "OpenUrlInBrowser(" + url + ")");
            }
        }
        #endregion

        #region Pictures
        /// <summary>The address of a user picture as given (empty when none).</summary>
        public static string GetUserPictureURL(string url)
        {
            return string.IsNullOrEmpty(url) ? "" : url.Trim();
        }

        /// <summary>The user picture scaled to 50 x 50; the male placeholder when missing.</summary>
        public static Bitmap GetUserPicture(Bitmap picture)
        {
            if (picture == null) return Properties.Resources.user_male64;
            Bitmap scaled = new Bitmap(50, 50);
            using (Graphics g = Graphics.FromImage(scaled))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(picture, 0, 0, 50, 50);
            }
            return scaled;
        }

        /// <summary>Moves the form so that it lies within the screen's working area.</summary>
        public static void SetControlToWorkingArea(Control control)
        {
            Rectangle area = Screen.FromControl(control).WorkingArea;
            int x = Math.Max(area.Left, Math.Min(control.Left, area.Right - control.Width));
            int y = Math.Max(area.Top, Math.Min(control.Top, area.Bottom - control.Height));
            control.Location = new Point(x, y);
        }
        #endregion

        #region Text, dates, XML
        /// <summary>Text as HTML: encoded, line breaks as &lt;br /&gt;.</summary>
        public static string GetHtmlString(string text)
        {
            if (string.IsNullOrEmpty(text)) return "";
            return WebUtility.HtmlEncode(text).Replace("\r\n", "<br />").Replace("\n", "<br />");
        }

        /// <summary>
        /// Date from its text in the given pattern. Month/day/year patterns ("MM/DD/YYYY") read
        /// the numbers in that order, all others as year, month, day, hour, minute, second; parts
        /// that are missing count as the first month, day or hour. Patterns ending in "+0000"
        /// are UTC and give local time.
        /// </summary>
        public static DateTime GetTimeStampFromTimeString(string value, string format)
        {
            try
            {
                MatchCollection numbers = Regex.Matches(value ?? "", @"\d+");
                int[] n = new int[6];
                for (int k = 0; k < 6; k++) n[k] = k < numbers.Count ? int.Parse(numbers[k].Value) : 0;
                int year = n[0], month = n[1], day = n[2];
                if (format.ToUpperInvariant().StartsWith("MM/DD"))
                {
                    month = n[0]; day = n[1]; year = n[2];
                }
                if (year == 0) year = 1;
                DateTime result = new DateTime(year, Math.Max(month, 1), Math.Max(day, 1), n[3], n[4], n[5],
                    format.EndsWith("+0000") ? DateTimeKind.Utc : DateTimeKind.Local);
                return format.EndsWith("+0000") ? result.ToLocalTime() : result;
            }
            catch (ArgumentException)
            {
                return new DateTime();
            }
        }

        public static int ConvertToUnixTimestamp(DateTime date)
        {
            return (int)(date - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        /// <summary>Date as Facebook's publish calls take it (ISO 8601).</summary>
        public static string GetFBDateTime(DateTime date)
        {
            return date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>Text of the first element of that name in the XML text; "" when none.</summary>
        public static string GetOneNodeFromXML(string xml, string nodeName)
        {
            if (string.IsNullOrEmpty(xml)) return "";
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(xml);
            }
            catch (XmlException)
            {
                doc.LoadXml("<r>" + xml + "</r>");
            }
            XmlNodeList nodes = doc.GetElementsByTagName(nodeName);
            return nodes.Count > 0 ? nodes[0].InnerText : "";
        }

        /// <summary>The texts of all elements of that name below the node, joined by ", ".</summary>
        public static string GetCommaSeperatedStringFromInnerXML(XmlNode node, string nodeName)
        {
            StringBuilder sb = new StringBuilder();
            foreach (XmlNode n in node.SelectNodes(".//" + nodeName))
            {
                if (string.IsNullOrEmpty(n.InnerText)) continue;
                if (sb.Length > 0) sb.Append(", ");
                sb.Append(n.InnerText);
            }
            if (sb.Length == 0 && node.Name == nodeName) return node.InnerText;
            return sb.ToString();
        }
        #endregion
    }
}
