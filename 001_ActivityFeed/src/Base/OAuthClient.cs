/*
 * Runs the three-legged OAuth 1.0a exchange and signs later API calls with it. A caller runs
 * getRequestToken, then sends the user to AuthorizationLink or tries AuthorizeWithoutWindow to get
 * Verifier, then calls getAccessToken; after that APIWebRequest works with the access token. Every
 * request goes through Send and SendRequest. They sign with HMAC-SHA1, keyed by ConsumerSecret and
 * the current TokenSecret, so Token and TokenSecret are shared state that each step replaces.
 * Subclasses supply only the address, the paths and the consumer credentials.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace ActivityFeed.Base
{
    /// <summary>
    /// OAuth 1.0a client (HMAC-SHA1) as LinkedIn and Twitter use it: request token, the user's
    /// authorization (verifier), access token and signed API requests.
    /// </summary>
    public abstract class OAuthClient
    {
        /// <summary>The address the service sends the user back to after authorizing.</summary>
        public const string Callback = "http://www.gartarel.com/oauth";

        protected abstract string ApiAddress { get; }
        protected abstract string RequestTokenPath { get; }
        protected abstract string AuthorizePath { get; }
        protected abstract string AccessTokenPath { get; }
        protected abstract string ConsumerKey { get; }
        protected abstract string ConsumerSecret { get; }

        public string Token { get; set; }
        public string TokenSecret { get; set; }
        public string Verifier { get; set; }

        /// <summary>The page where the user authorizes the request token.</summary>
        public string AuthorizationLink
        {
            // ApiAddress and the path are joined by plain concatenation, so one of them has to
            // carry the slash between them.
            get { return ApiAddress + AuthorizePath + "?oauth_token=" + Token; }
        }

        public void getRequestToken()
        {
            // Cleared first so the request is signed without an old token: SendRequest adds
            // oauth_token only when Token is non-empty, and it keys the HMAC with an empty token
            // secret.
            Token = TokenSecret = null;
            NameValueCollection answer = HttpUtility.ParseQueryString(Send("POST", ApiAddress + RequestTokenPath, null,
                new Dictionary<string, string> { { "oauth_callback", Callback } }));
            Token = answer["oauth_token"];
            TokenSecret = answer["oauth_token_secret"];
        }

        public void getAccessToken()
        {
            // The verifier goes in as an extra oauth_ parameter, so it is both signed and sent in
            // the Authorization header; a null Verifier is sent as empty.
            NameValueCollection answer = HttpUtility.ParseQueryString(Send("POST", ApiAddress + AccessTokenPath, null,
                new Dictionary<string, string> { { "oauth_verifier", Verifier ?? "" } }));
            // Checked before anything is assigned, so after a failed exchange the request token
            // and its secret stay in place.
            if (string.IsNullOrEmpty(answer["oauth_token"])) throw new InvalidOperationException("No access token");
            Token = answer["oauth_token"];
            TokenSecret = answer["oauth_token_secret"];
        }

        /// <summary>
        /// Opens the authorization page without a window: when the service sends the user back
        /// at once (authorized before), takes the verifier from that address. False when the
        /// user has to sign in in a window.
        /// </summary>
        public bool AuthorizeWithoutWindow()
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(AuthorizationLink);
                // Redirects are not followed, so the service's Location header can be read instead
                // of loading the callback page.
                request.AllowAutoRedirect = false;
                using (HttpWebResponse response = (HttpWebResponse)Tools.OffWindowThread(request.GetResponse))
                {
                    string location = response.Headers["Location"];
                    // Any answer other than a redirect to Callback, such as a login page, means
                    // the user has to sign in interactively.
                    if (location == null || !location.StartsWith(Callback)) return false;
                    NameValueCollection query = HttpUtility.ParseQueryString(new Uri(location).Query);
                    if (query["oauth_verifier"] == null) return false;
                    // Keeps the current request token when the redirect leaves it out.
                    Token = query["oauth_token"] ?? Token;
                    Verifier = query["oauth_verifier"];
                    return true;
                }
            }
            catch (WebException)
            {
                // GetResponse throws WebException for error statuses and for network failures;
                // both count as needing a window.
                return false;
            }
        }

        /// <summary>A signed request to the API; the answer's text (throws on errors).</summary>
        public string APIWebRequest(string method, string url, string body)
        {
            return Send(method, url, body, new Dictionary<string, string>());
        }

        private string Send(string method, string url, string body, Dictionary<string, string> extra)
        {
            return Tools.OffWindowThread(() => SendRequest(method, url, body, extra));
        }

        private string SendRequest(string method, string url, string body, Dictionary<string, string> extra)
        {
            Uri uri = new Uri(url);
            // Ordinal order keeps the header's parameters in a fixed sequence; the signature base
            // is sorted separately below.
            SortedDictionary<string, string> oauth = new SortedDictionary<string, string>(StringComparer.Ordinal);
            oauth["oauth_consumer_key"] = ConsumerKey;
            oauth["oauth_nonce"] = Guid.NewGuid().ToString("N");
            oauth["oauth_signature_method"] = "HMAC-SHA1";
            oauth["oauth_timestamp"] = Tools.ConvertToUnixTimestamp(DateTime.UtcNow).ToString();
            oauth["oauth_version"] = "1.0";
            if (!string.IsNullOrEmpty(Token)) oauth["oauth_token"] = Token;
            foreach (var pair in extra) oauth[pair.Key] = pair.Value;

            List<string> parameters = oauth.Select(p => Escape(p.Key) + "=" + Escape(p.Value)).ToList();
            // The URL's own query parameters are signed too. ParseQueryString decodes them, so
            // they are escaped again here, and items without "=" land under a null key and are
            // skipped.
            NameValueCollection query = HttpUtility.ParseQueryString(uri.Query);
            foreach (string key in query.AllKeys.Where(k => k != null))
                foreach (string value in query.GetValues(key)) parameters.Add(Escape(key) + "=" + Escape(value));
            parameters.Sort(StringComparer.Ordinal);
            string baseUrl = uri.GetLeftPart(UriPartial.Path);
            string signatureBase = method + "&" + Escape(baseUrl) + "&" + Escape(string.Join("&", parameters));
            // The key is the escaped consumer secret and token secret joined by "&"; before any
            // token exists it ends in a bare "&". The body is not part of the signature.
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.ASCII.GetBytes(Escape(ConsumerSecret) + "&" + Escape(TokenSecret ?? ""))))
                oauth["oauth_signature"] = Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(signatureBase)));

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = method;
            request.KeepAlive = false;
            // The services answer requests that wait for "100 Continue" with an error or not at all.
            request.ServicePoint.Expect100Continue = false;
            // oauth_signature was added to the same dictionary, so the header carries every signed
            // oauth_ value plus the signature, each escaped and quoted.
            request.Headers["Authorization"] = "OAuth " + string.Join(", ", oauth.Select(p => Escape(p.Key) + "=\"" + Escape(p.Value) + "\""));
            if (body != null)
            {
                request.ContentType = "text/xml";
                byte[] data = Encoding.UTF8.GetBytes(body);
                using (Stream s = request.GetRequestStream()) s.Write(data, 0, data.Length);
            }
            else if (method != "GET")
            {
                // A non-GET request with no body still opens and closes the request stream with
                // length zero, so it goes out with Content-Length 0.
                request.ContentLength = 0;
                request.GetRequestStream().Close();
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>RFC 3986 percent-encoding as OAuth signs it.</summary>
        private static string Escape(string value)
        {
            StringBuilder sb = new StringBuilder();
            // Works on UTF-8 bytes. Only ASCII letters, digits and "-._~" stay; every other byte
            // becomes %XX in upper-case hex. For example "a b" gives "a%20b", and "ä" (bytes C3
            // A4) gives "%C3%A4". Null is treated as empty.
            foreach (byte b in Encoding.UTF8.GetBytes(value ?? ""))
            {
                char c = (char)b;
                // b < 128 is needed because a byte above 127, cast to char, can be a Latin-1
                // letter such as 'é', which char.IsLetterOrDigit accepts.
                if (char.IsLetterOrDigit(c) && b < 128 || "-._~".IndexOf(c) >= 0) sb.Append(c);
                else sb.Append('%').Append(b.ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
