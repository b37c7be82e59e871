// Stand-in for the three social networks 001 ActivityFeed talks to, which can't be reached from
// here: Facebook (Graph API, FQL and the REST mailbox call), LinkedIn (API v1, XML) and Twitter
// (REST API 1.1, JSON), with their sign-in steps, on one loopback HTTP address. The people come
// from people.json (the first one is the signed-in user in every network; a person's "message"
// waits in the user's Facebook inbox); the posts, photos, comments, likes, statuses and messages the
// client sends are kept in memory and handed back in the feeds and the mailbox, so the client
// sees its own data; messages to nobody or to unknown people are refused. Sign-in asks nothing: an authorization page sends the
// browser straight back with a token or verifier. GET /_held lists what is held.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

namespace SocialNetworks
{
    public class Person
    {
        public string First, Last, Fb, Li, Tw, Screen, Birthday, Headline, Message;
        public string Name { get { return First + " " + Last; } }
    }

    public class Server
    {
        private static readonly byte[] Png = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
        private readonly HttpListener listener = new HttpListener();
        private readonly string prefix;
        private readonly object sync = new object();
        private int nextId = 1000;
        private readonly Dictionary<string, string> callbacks = new Dictionary<string, string>();

        public List<Person> People { get; private set; }
        public Person Me { get { return People[0]; } }

        /// <summary>Facebook posts (status, link, note, event, photo), newest last.</summary>
        public List<JObject> FacebookPosts = new List<JObject>();
        /// <summary>Uploaded Facebook photos by their post's id (served as that post's picture).</summary>
        public Dictionary<string, byte[]> FacebookPhotos = new Dictionary<string, byte[]>();
        /// <summary>Facebook mailbox threads: folder_id, thread_id, subject, recipients, messages.</summary>
        public List<JObject> FacebookThreads = new List<JObject>();
        /// <summary>LinkedIn status updates with their comments and likes.</summary>
        public List<JObject> LinkedInUpdates = new List<JObject>();
        /// <summary>LinkedIn mailbox messages (recipients, subject, body).</summary>
        public List<JObject> LinkedInMessages = new List<JObject>();
        /// <summary>Tweets (with favourite flag and reply-to).</summary>
        public List<JObject> Tweets = new List<JObject>();
        /// <summary>Twitter direct messages (recipient, text).</summary>
        public List<JObject> DirectMessages = new List<JObject>();

        public Server(string prefix, string peopleFile)
        {
            this.prefix = prefix.EndsWith("/") ? prefix : prefix + "/";
            People = JArray.Parse(File.ReadAllText(peopleFile)).Select(p => new Person
            {
                First = (string)p["first"], Last = (string)p["last"], Fb = (string)p["fb"], Li = (string)p["li"], Tw = (string)p["tw"],
                Screen = (string)p["screen"], Birthday = (string)p["birthday"], Headline = (string)p["headline"], Message = (string)p["message"]
            }).ToList();
            // A person's message to the signed-in user waits unread in the Facebook inbox (folder 0).
            foreach (Person p in People.Where(x => x.Message != null))
                AddMessage(NewThread("0", p.Fb, true), p.Fb, p.Message);
        }

        public void Start()
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); } catch (HttpListenerException) { return; } catch (ObjectDisposedException) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Handle(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            listener.Close();
        }

        private string NewId() { return (Interlocked.Increment(ref nextId)).ToString(); }

        private static string Now() { return DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss+0000"); }

        private static long Unix(DateTime utc) { return (long)(utc - new DateTime(1970, 1, 1)).TotalSeconds; }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string body = "";
            if (request.HasEntityBody && !(request.ContentType ?? "").StartsWith("multipart"))
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
            NameValueCollection form = (request.ContentType ?? "").StartsWith("application/x-www-form-urlencoded") ? HttpUtility.ParseQueryString(body) : new NameValueCollection();
            if ((request.ContentType ?? "").StartsWith("multipart")) form = ReadMultipart(request);
            string path = Uri.UnescapeDataString(request.Url.AbsolutePath);
            int status = 200;
            string type = "text/plain", answer = "", location = null;
            byte[] bytes = null;
            try
            {
                lock (sync)
                {
                    if (path == "/_held")
                    {
                        type = "application/json";
                        answer = new JObject { { "facebookPosts", new JArray(FacebookPosts) }, { "facebookThreads", new JArray(FacebookThreads) },
                            { "linkedInUpdates", new JArray(LinkedInUpdates) }, { "linkedInMessages", new JArray(LinkedInMessages) },
                            { "tweets", new JArray(Tweets) }, { "directMessages", new JArray(DirectMessages) } }.ToString();
                    }
                    else if (path.EndsWith("/picture"))
                    {
                        type = "image/png";
                        if (!FacebookPhotos.TryGetValue(path.Split('/')[1], out bytes)) bytes = Png;
                    }
                    else if (path == "/oauth/authorize" && request.QueryString["redirect_uri"] != null)
                    { status = 302; location = request.QueryString["redirect_uri"] + "#access_token=fb-" + NewId() + "&expires_in=0"; }
                    else if (path == "/logout.php") { status = 302; location = request.QueryString["next"] ?? prefix; }
                    else if (path == "/uas/oauth/requestToken" || path == "/oauth/request_token")
                    {
                        string token = "rt-" + NewId();
                        callbacks[token] = OAuthParameter(request, "oauth_callback");
                        answer = "oauth_token=" + token + "&oauth_token_secret=rs-" + token + "&oauth_callback_confirmed=true";
                    }
                    else if (path == "/uas/oauth/authorize" || path == "/oauth/authorize")
                    {
                        string token = request.QueryString["oauth_token"] ?? "";
                        status = 302;
                        location = (callbacks.ContainsKey(token) ? callbacks[token] : prefix) + "?oauth_token=" + token + "&oauth_verifier=v-" + NewId();
                    }
                    else if (path == "/uas/oauth/accessToken" || path == "/oauth/access_token")
                        answer = "oauth_token=at-" + NewId() + "&oauth_token_secret=as-" + NewId();
                    else if (path == "/method/fql.query") { type = "text/xml"; answer = Fql(request.QueryString["query"] ?? ""); }
                    else if (path == "/restserver.php") { type = "text/xml"; answer = MailboxSend(form); }
                    else if (path.StartsWith("/v1/")) { type = "text/xml"; answer = LinkedIn(request.HttpMethod, path.Substring(4), request.QueryString, body, ref status); }
                    else if (path.StartsWith("/1.1/")) { type = "application/json"; answer = Twitter(request.HttpMethod, path.Substring(5), request.QueryString, ref status); }
                    else { type = "application/json"; answer = Graph(request.HttpMethod, path.Trim('/').Split('/'), request.QueryString, form, ref status); }
                }
            }
            catch (Exception e)
            {
                // Any failure, such as an unknown post id, a Twitter user_id that matches nobody
                // or a malformed form, becomes a 400 with the bare exception text as text/plain.
                // The real services answer in their own JSON or XML error formats, and Twitter
                // answers an unknown user with 404.
                status = 400;
                answer = e.Message;
            }
            HttpListenerResponse response = context.Response;
            response.StatusCode = status;
            response.KeepAlive = false;
            response.ContentType = type;
            if (location != null) response.RedirectLocation = location;
            bytes = bytes ?? Encoding.UTF8.GetBytes(answer);
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        private static string OAuthParameter(HttpListenerRequest request, string name)
        {
            Match m = Regex.Match(request.Headers["Authorization"] ?? "", name + "=\"([^\"]*)\"");
            return m.Success ? Uri.UnescapeDataString(m.Groups[1].Value) : "";
        }

        /// <summary>The fields of a multipart form (a file's bytes in Base64).</summary>
        private static NameValueCollection ReadMultipart(HttpListenerRequest request)
        {
            NameValueCollection form = new NameValueCollection();
            string text;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.GetEncoding("ISO-8859-1"))) text = reader.ReadToEnd();
            foreach (Match m in Regex.Matches(text, "Content-Disposition: form-data; name=\"([^\"]+)\"(; filename=\"[^\"]*\")?[^\\r]*\\r\\n(?:[^\\r]+\\r\\n)*\\r\\n(.*?)\\r\\n--", RegexOptions.Singleline))
                form[m.Groups[1].Value] = m.Groups[2].Success && m.Groups[2].Length > 0 ? Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(m.Groups[3].Value)) : Encoding.UTF8.GetString(Encoding.GetEncoding("ISO-8859-1").GetBytes(m.Groups[3].Value));
            return form;
        }

        #region Facebook
        private JObject FacebookUser(Person p)
        {
            JObject user = new JObject { { "id", p.Fb }, { "first_name", p.First }, { "last_name", p.Last }, { "name", p.Name },
                { "link", "http://www.facebook.com/profile.php?id=" + p.Fb } };
            if (!string.IsNullOrEmpty(p.Birthday)) user["birthday"] = p.Birthday;
            user["updated_time"] = Now();
            return user;
        }

        private static JObject From(Person p) { return new JObject { { "name", p.Name }, { "id", p.Fb } }; }

        private Person FacebookPerson(string id) { return id == "me" ? Me : People.FirstOrDefault(p => p.Fb == id); }

        private JObject FindPost(string id) { return FacebookPosts.FirstOrDefault(p => (string)p["id"] == id); }

        private string Graph(string method, string[] parts, NameValueCollection query, NameValueCollection form, ref int status)
        {
            string id = parts[0], action = parts.Length > 1 ? parts[1] : "";
            if (method == "GET")
            {
                if (id == "search")
                {
                    string[] words = (query["q"] ?? "").ToLowerInvariant().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    return new JObject { { "data", new JArray(People.Where(p => words.Any(w => p.Name.ToLowerInvariant().Contains(w.Trim())))
                        .Select(p => new JObject { { "id", p.Fb }, { "first_name", p.First }, { "last_name", p.Last } })) } }.ToString();
                }
                // Every person but the first is returned as a friend whatever id is asked, where
                // Facebook returns the friends of that user.
                if (action == "friends") return new JObject { { "data", new JArray(People.Skip(1).Select(FacebookUser)) } }.ToString();
                // home and feed give the same list for any id: all held posts whose unix time is
                // at or after since, newest first. On Facebook, home is the user's news feed and
                // feed is one profile's wall.
                if (action == "home" || action == "feed")
                {
                    long since = long.Parse(query["since"] ?? "0");
                    return new JObject { { "data", new JArray(FacebookPosts.Where(p => (long)p["unix"] >= since).Reverse().Select(Shown)) } }.ToString();
                }
                // Groups are always empty here, unlike Facebook, which lists the groups the user
                // belongs to.
                if (action == "groups") return new JObject { { "data", new JArray() } }.ToString();
                if (action == "albums")
                    return new JObject { { "data", new JArray(new JObject { { "id", "album-" + FacebookPerson(id).Fb }, { "from", From(FacebookPerson(id)) },
                        { "name", "Wall photos" }, { "link", "http://www.facebook.com/" }, { "count", FacebookPosts.Count(p => (string)p["type"] == "photo") } }) } }.ToString();
                JObject post = FindPost(id);
                if (post != null) return new JObject { { "id", post["id"] }, { "comments", post["comments"] } }.ToString();
                Person person = FacebookPerson(id);
                if (person == null) { status = 404; return "{\"error\":{\"message\":\"Unknown object " + id + "\"}}"; }
                return FacebookUser(person).ToString();
            }
            // POST: publish, comment, like, delete
            if (action == "comments")
            {
                JObject post = FindPost(id);
                JObject comment = new JObject { { "id", id + "_" + NewId() }, { "from", From(Me) }, { "message", form["message"] }, { "created_time", Now() } };
                ((JArray)post["comments"]["data"]).Add(comment);
                post["updated_time"] = Now();
                return new JObject { { "id", comment["id"] } }.ToString();
            }
            if (action == "likes")
            {
                JObject post = FindPost(id);
                post["likes"] = Math.Max(0, (int)post["likes"] + (form["method"] == "delete" ? -1 : 1));
                return "true";
            }
            if (action == "delete" || form["method"] == "delete")
            {
                int removed = FacebookPosts.RemoveAll(p => (string)p["id"] == id);
                foreach (JObject p in FacebookPosts)
                    foreach (JToken c in ((JArray)p["comments"]["data"]).Where(c => (string)c["id"] == id).ToList()) { c.Remove(); removed++; }
                return removed > 0 ? "true" : "false";
            }
            Person owner = FacebookPerson(id) ?? Me;
            string type = action == "links" || form["link"] != null ? "link" : action == "notes" ? "note" : action == "events" ? "event" : action == "photos" ? "photo" : "status";
            JObject created = new JObject { { "id", owner.Fb + "_" + NewId() }, { "from", From(Me) } };
            if (owner != Me) created["to"] = new JObject { { "data", new JArray(From(owner)) } };
            created["message"] = form["message"] ?? form["description"] ?? "";
            if (type == "photo" && form["source"] != null)
            {
                FacebookPhotos[(string)created["id"]] = Convert.FromBase64String(form["source"]);
                created["picture"] = prefix + created["id"] + "/picture";
            }
            foreach (string key in new[] { "picture", "link", "name", "caption", "description", "location", "start_time", "end_time", "subject" })
                if (form[key] != null) created[key] = form[key];
            if (type == "note" && form["subject"] != null) created["name"] = form["subject"];
            created["type"] = type;
            created["created_time"] = Now();
            created["updated_time"] = Now();
            created["likes"] = 0;
            created["comments"] = new JObject { { "data", new JArray() } };
            created["unix"] = Unix(DateTime.UtcNow);
            FacebookPosts.Add(created);
            return new JObject { { "id", created["id"] } }.ToString();
        }

        /// <summary>The post as Graph shows it (without the stand-in's own fields).</summary>
        private static JObject Shown(JObject post)
        {
            JObject copy = (JObject)post.DeepClone();
            copy.Remove("unix");
            return copy;
        }

        private string Fql(string q)
        {
            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><fql_query_response list=\"true\">");
            Match from = Regex.Match(q, @"from\s+(\w+)", RegexOptions.IgnoreCase);
            string table = from.Success ? from.Groups[1].Value.ToLowerInvariant() : "";
            if (table == "mailbox_folder")
            {
                string folder = Regex.Match(q, @"folder_id\s*=\s*(\d+)").Groups[1].Value;
                xml.AppendFormat("<mailbox_folder><unread_count>{0}</unread_count></mailbox_folder>",
                    FacebookThreads.Count(t => (string)t["folder_id"] == folder && (bool)t["unread"]));
            }
            else if (table == "thread")
            {
                foreach (JObject t in FacebookThreads)
                {
                    xml.AppendFormat("<thread><folder_id>{0}</folder_id><thread_id>{1}</thread_id><subject>{2}</subject><recipients list=\"true\">{3}</recipients>" +
                        "<updated_time>{4}</updated_time><message_count>{5}</message_count><object_id>0</object_id><unread>{6}</unread></thread>",
                        t["folder_id"], t["thread_id"], SecurityElement.Escape((string)t["subject"]), string.Concat(t["recipients"].Select(r => "<uid>" + r + "</uid>")),
                        t["updated_time"], ((JArray)t["messages"]).Count, (bool)t["unread"] ? 1 : 0);
                }
            }
            else if (table == "message")
            {
                string thread = Regex.Match(q, @"thread_id\s+IN\s*\((\d+)\)", RegexOptions.IgnoreCase).Groups[1].Value;
                foreach (JObject t in FacebookThreads.Where(t => (string)t["thread_id"] == thread))
                    foreach (JObject m in t["messages"])
                        xml.AppendFormat("<message><message_id>{0}</message_id><author_id>{1}</author_id><body>{2}</body><created_time>{3}</created_time></message>",
                            m["message_id"], m["author_id"], SecurityElement.Escape((string)m["body"]), m["created_time"]);
            }
            return xml.Append("</fql_query_response>").ToString();
        }

        /// <summary>
        /// REST mailbox.send: the message joins the thread the user already has with that person,
        /// else starts one in the sender's outbox (folder 1).
        /// </summary>
        private string MailboxSend(NameValueCollection form)
        {
            if (form["method"] != "mailbox.send") throw new ArgumentException("unknown method " + form["method"]);
            string to = form["to"];
            if (FacebookPerson(to ?? "") == null || to == Me.Fb) throw new ArgumentException("unknown recipient " + to);
            JObject thread = FacebookThreads.FirstOrDefault(t => t["recipients"].Select(r => (string)r).OrderBy(r => r).SequenceEqual(new[] { Me.Fb, to }.OrderBy(r => r)))
                ?? NewThread("1", to, false, form["subject"]);
            AddMessage(thread, Me.Fb, form["body"] ?? "");
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><message_send_response>" + thread["thread_id"] + "</message_send_response>";
        }

        private JObject NewThread(string folder, string other, bool unread, string subject = "")
        {
            JObject thread = new JObject { { "folder_id", folder }, { "thread_id", NewId() }, { "subject", subject ?? "" }, { "recipients", new JArray(Me.Fb, other) },
                { "unread", unread }, { "messages", new JArray() } };
            FacebookThreads.Add(thread);
            return thread;
        }

        private void AddMessage(JObject thread, string author, string body)
        {
            JArray messages = (JArray)thread["messages"];
            thread["updated_time"] = Unix(DateTime.UtcNow);
            messages.Add(new JObject { { "message_id", thread["thread_id"] + "_" + (messages.Count + 1) }, { "author_id", author }, { "body", body }, { "created_time", thread["updated_time"] } });
        }
        #endregion

        #region LinkedIn
        private static string X(string s) { return SecurityElement.Escape(s ?? ""); }

        private string LinkedInPerson(Person p, bool full)
        {
            string person = "<person><id>" + X(p.Li) + "</id><first-name>" + X(p.First) + "</first-name><last-name>" + X(p.Last) + "</last-name>";
            if (full)
            {
                JObject status = LinkedInUpdates.LastOrDefault(u => (string)u["person"] == p.Li);
                person += "<headline>" + X(p.Headline) + "</headline>";
                if (status != null) person += "<current-status>" + X((string)status["status"]) + "</current-status>";
            }
            return person + "<site-standard-profile-request><url>http://www.linkedin.com/profile?id=" + X(p.Li) + "</url></site-standard-profile-request></person>";
        }

        private string LinkedIn(string method, string path, NameValueCollection query, string body, ref int status)
        {
            const string head = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>";
            if (method == "GET" && path.StartsWith("people/~:(connections)"))
                return head + "<person><connections total=\"" + (People.Count - 1) + "\">" + string.Concat(People.Skip(1).Select(p => LinkedInPerson(p, false))) + "</connections></person>";
            if (method == "GET" && path.StartsWith("people/~/network"))
            {
                long after = long.Parse(query["after"] ?? "0");
                StringBuilder xml = new StringBuilder(head + "<network><updates>");
                foreach (JObject u in LinkedInUpdates.Where(u => (long)u["timestamp"] > after).Reverse())
                {
                    Person p = People.First(x => x.Li == (string)u["person"]);
                    xml.Append("<update><timestamp>" + u["timestamp"] + "</timestamp><update-key>" + X((string)u["key"]) + "</update-key><update-type>STAT</update-type><update-content>"
                        + LinkedInPerson(p, false).Replace("<site-standard", "<current-status>" + X((string)u["status"]) + "</current-status><site-standard")
                        + "</update-content><is-commentable>true</is-commentable><update-comments total=\"" + ((JArray)u["comments"]).Count + "\">");
                    foreach (JObject c in u["comments"])
                        xml.Append("<update-comment><id>" + c["id"] + "</id><comment>" + X((string)c["comment"]) + "</comment><timestamp>" + c["timestamp"] + "</timestamp>"
                            + LinkedInPerson(Me, false) + "</update-comment>");
                    xml.Append("</update-comments></update>");
                }
                return xml.Append("</updates></network>").ToString();
            }
            if (method == "GET" && path.StartsWith("people/~"))
                return head + LinkedInPerson(Me, false);
            if (method == "GET" && path.StartsWith("people::("))
            {
                string[] ids = Regex.Matches(path, @"id=([^,)]+)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
                return head + "<people total=\"" + ids.Length + "\">" + string.Concat(People.Where(p => ids.Contains(p.Li)).Select(p => LinkedInPerson(p, true))) + "</people>";
            }
            if (method == "GET" && path.StartsWith("people/id="))
            {
                string id = Regex.Match(path, @"people/id=([^:]+)").Groups[1].Value;
                Person p = People.FirstOrDefault(x => x.Li == id);
                if (p == null) { status = 404; return head + "<error><status>404</status></error>"; }
                return head + LinkedInPerson(p, true);
            }
            if (method == "PUT" && path == "people/~/current-status")
            {
                LinkedInUpdates.Add(new JObject { { "key", "STAT-" + NewId() }, { "person", Me.Li }, { "status", Tag(body, "current-status") },
                    { "timestamp", Unix(DateTime.UtcNow) * 1000 }, { "liked", false }, { "comments", new JArray() } });
                status = 204;
                return "";
            }
            Match update = Regex.Match(path, @"people/~/network/updates/key=([^/]+)/(update-comments|is-liked)");
            if (update.Success)
            {
                JObject u = LinkedInUpdates.First(x => (string)x["key"] == update.Groups[1].Value);
                if (update.Groups[2].Value == "is-liked") u["liked"] = Tag(body, "is-liked") == "true";
                else ((JArray)u["comments"]).Add(new JObject { { "id", NewId() }, { "comment", Tag(body, "comment") }, { "timestamp", Unix(DateTime.UtcNow) * 1000 } });
                status = 201;
                return "";
            }
            if (method == "POST" && path == "people/~/mailbox")
            {
                string[] recipients = Regex.Matches(body, @"/people/([^<""'/]+)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
                // A message goes to at least one recipient, each the user ("~") or a known person.
                if (recipients.Length == 0 || recipients.Any(r => r != "~" && People.All(p => p.Li != r)))
                {
                    status = 400;
                    return head + "<error><status>400</status><message>Invalid recipients</message></error>";
                }
                LinkedInMessages.Add(new JObject { { "recipients", new JArray(recipients) }, { "subject", Tag(body, "subject") }, { "body", Tag(body, "body") } });
                status = 201;
                return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><mailbox-item-response><status>201</status></mailbox-item-response>";
            }
            status = 404;
            return head + "<error><status>404</status><message>" + X(path) + "</message></error>";
        }

        private static string Tag(string xml, string tag)
        {
            Match m = Regex.Match(xml ?? "", "<" + tag + ">(.*?)</" + tag + ">", RegexOptions.Singleline);
            return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : "";
        }
        #endregion

        #region Twitter
        private JObject TwitterUser(Person p)
        {
            return new JObject { { "id_str", p.Tw }, { "name", p.Name }, { "screen_name", p.Screen }, { "profile_image_url", prefix + p.Tw + "/picture" },
                { "description", p.Headline }, { "location", "" } };
        }

        private string Twitter(string method, string path, NameValueCollection query, ref int status)
        {
            if (path == "account/verify_credentials.json") return TwitterUser(Me).ToString();
            if (path.StartsWith("friends/list.json")) return new JObject { { "users", new JArray(People.Skip(1).Select(TwitterUser)) } }.ToString();
            if (path == "users/show.json") return TwitterUser(People.First(p => p.Tw == query["user_id"])).ToString();
            // Paging parameters such as count, since_id and max_id are ignored, so every matching
            // tweet comes back, newest first. Without user_id, home_timeline holds every held
            // tweet, not only those of followed accounts.
            if (path == "statuses/home_timeline.json" || path == "statuses/user_timeline.json")
                return new JArray(Tweets.Where(t => query["user_id"] == null || (string)t["user"]["id_str"] == query["user_id"]).Reverse()).ToString();
            // Any text is accepted here, including a repeat of an earlier tweet or one over the
            // length limit, whereas Twitter refuses duplicate and too long statuses.
            if (method == "POST" && path == "statuses/update.json")
            {
                JObject tweet = new JObject { { "id_str", NewId() }, { "text", query["status"] },
                    { "created_at", DateTime.UtcNow.ToString("ddd MMM dd HH:mm:ss +0000 yyyy", System.Globalization.CultureInfo.InvariantCulture) },
                    { "user", TwitterUser(Me) }, { "in_reply_to_status_id_str", query["in_reply_to_status_id"] }, { "favorited", false } };
                Tweets.Add(tweet);
                return tweet.ToString();
            }
            if (method == "POST" && (path == "favorites/create.json" || path == "favorites/destroy.json"))
            {
                JObject tweet = Tweets.First(t => (string)t["id_str"] == query["id"]);
                // Favouriting an already favourited tweet, or unfavouriting one that is not, just
                // sets the flag here, where Twitter answers with an error.
                tweet["favorited"] = path == "favorites/create.json";
                return tweet.ToString();
            }
            if (method == "POST" && path == "direct_messages/new.json")
            {
                Person to = People.First(p => p.Tw == query["user_id"]);
                JObject message = new JObject { { "id_str", NewId() }, { "text", query["text"] }, { "sender", TwitterUser(Me) }, { "recipient", TwitterUser(to) } };
                DirectMessages.Add(message);
                return message.ToString();
            }
            status = 404;
            return "{\"errors\":[{\"message\":\"Sorry, that page does not exist\"}]}";
        }
        #endregion
    }
}
