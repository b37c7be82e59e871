/*
 * Serves an ASP.NET application from inside the process. Server copies its own assembly into the
 * application's bin folder, creates the application domain through ApplicationHost and calls
 * Host.Start inside it. Host owns an HttpListener whose callback re-arms itself and hands each
 * context to HttpRuntime wrapped in a ListenerWorkerRequest. That request answers the runtime's
 * questions from the listener context and writes the response back to it. Errors from both domains
 * go through Server.RaiseError, which is reachable from the application domain because Server is a
 * MarshalByRefObject. Start must run before Stop; Stop closes the listener and unloads the domain.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebServer
{
    /// <summary>
    /// Error raised by a running <see cref="Server"/>.
    /// </summary>
    [Serializable]
    public class ErrorEventArgs : EventArgs
    {
        public string m_Message;
        public string m_Info;
        public Exception m_Exception;

        public ErrorEventArgs(string message, string info, Exception exception)
        {
            m_Message = message;
            m_Info = info;
            m_Exception = exception;
        }
    }

    /// <summary>
    /// Embedded ASP.NET server: serves the application in physicalPath under virtualDir on the given port.
    /// The application runs in its own domain (System.Web.Hosting.ApplicationHost), its requests come from an HttpListener.
    /// </summary>
    public class Server : MarshalByRefObject
    {
        private readonly int port;
        private readonly string virtualDir;
        private readonly string physicalPath;
        private Host host;

        public event EventHandler<ErrorEventArgs> OnServerError;

        public Server(int port, string virtualDir, string physicalPath)
        {
            this.port = port;
            // The virtual dir is normalized to a leading and a trailing slash, so "app" and
            // "/app/" both give "/app/".
            this.virtualDir = "/" + virtualDir.Trim('/') + "/";
            // A relative path is resolved against the current directory at construction.
            this.physicalPath = Path.GetFullPath(physicalPath);
        }

        public string RootUrl
        {
            get { return string.Format("http://localhost:{0}{1}", port, virtualDir); }
        }

        public void Start()
        {
            try
            {
                // the application's domain loads this assembly from its bin folder
                string bin = Path.Combine(physicalPath, "bin");
                string self = typeof(Server).Assembly.Location;
                string copy = Path.Combine(bin, Path.GetFileName(self));
                Directory.CreateDirectory(bin);
                // The file is copied only when the copy is missing or its write time differs, so
                // an unchanged copy is left alone.
                if (!File.Exists(copy) || File.GetLastWriteTimeUtc(copy) != File.GetLastWriteTimeUtc(self))
                {
                    File.Copy(self, copy, true);
                }

                // This creates the domain and returns a proxy to a Host inside it. The cast works
                // because that domain loads this same assembly from bin. The virtual path drops
                // its trailing slash, and "/" is used for the root.
                host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), virtualDir.TrimEnd('/') == "" ? "/" : virtualDir.TrimEnd('/'), physicalPath);
                host.Start(this, port, virtualDir, physicalPath);
            }
            catch (Exception ex)
            {
                // Because host is reset here, Stop does nothing. The error is reported through the
                // event instead of being thrown, and it is dropped when no handler is attached.
                host = null;
                RaiseError("Server could not be started.", RootUrl, ex);
            }
        }

        public void Stop()
        {
            try
            {
                if (host != null)
                {
                    // the domain is unloaded from here, once the call into it has returned: an unload
                    // that the application queues itself can abort the caller on its way back
                    AppDomain domain = host.Domain;
                    host.Stop();
                    AppDomain.Unload(domain);
                }
            }
            catch (Exception ex)
            {
                RaiseError("Server could not be stopped.", RootUrl, ex);
            }
            // The reset happens even after an error, so a second Stop does nothing.
            host = null;
        }

        /// <summary>
        /// The event is copied to a local first, so a handler removed after the check is not called
        /// as null. The method is internal so that Host can call it through its proxy.
        /// </summary>
        internal void RaiseError(string message, string info, Exception ex)
        {
            EventHandler<ErrorEventArgs> handler = OnServerError;
            if (handler != null)
            {
                handler(this, new ErrorEventArgs(message, info, ex));
            }
        }

        /// <summary>
        /// A null lease gives the object an unlimited lifetime, so the proxy held by the other
        /// domain does not expire.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    /// <summary>
    /// Lives in the application's domain: takes the listener's requests and hands them to HttpRuntime.
    /// </summary>
    public class Host : MarshalByRefObject
    {
        private HttpListener listener;
        private Server server;
        private string virtualDir;
        private string physicalPath;

        public void Start(Server server, int port, string virtualDir, string physicalPath)
        {
            this.server = server;
            this.virtualDir = virtualDir;
            this.physicalPath = physicalPath;
            listener = new HttpListener();
            // With "+", the listener accepts any host name on this port and path.
            listener.Prefixes.Add(string.Format("http://+:{0}{1}", port, virtualDir));
            listener.Start();
            // Starts the accept loop; each completed context re-arms it in OnContext.
            listener.BeginGetContext(OnContext, null);
        }

        public AppDomain Domain
        {
            // This is evaluated inside Host's domain, so Server gets back the application's domain
            // to unload.
            get { return AppDomain.CurrentDomain; }
        }

        public void Stop()
        {
            // Closing the listener completes the pending accept, and EndGetContext then throws,
            // which ends the loop.
            listener.Close();
        }

        private void OnContext(IAsyncResult ar)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = listener.EndGetContext(ar);
                // The loop re-arms before processing, so the next request can be accepted while
                // this one runs.
                listener.BeginGetContext(OnContext, null);
            }
            catch (Exception)
            {
                return; // listener closed
            }

            try
            {
                HttpRuntime.ProcessRequest(new ListenerWorkerRequest(ctx, virtualDir, physicalPath));
            }
            catch (Exception ex)
            {
                server.RaiseError("Request failed.", ctx.Request.RawUrl, ex);
                // The abort has its own try because the response may already be closed.
                try { ctx.Response.Abort(); } catch (Exception) { }
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    internal class ListenerWorkerRequest : SimpleWorkerRequest
    {
        private readonly HttpListenerContext ctx;
        private readonly string virtualDir;
        private readonly string physicalPath;

        /// <summary>
        /// The base class gets empty page and query strings and a null writer; the overrides below
        /// read everything from the context instead.
        /// </summary>
        public ListenerWorkerRequest(HttpListenerContext ctx, string virtualDir, string physicalPath)
            : base(string.Empty, string.Empty, null)
        {
            this.ctx = ctx;
            this.virtualDir = virtualDir;
            this.physicalPath = physicalPath;
        }

        public override string GetUriPath() { return ctx.Request.Url.AbsolutePath; }
        /// <summary>
        /// The leading question mark is removed, so "?a=1" gives "a=1".
        /// </summary>
        public override string GetQueryString() { return ctx.Request.Url.Query.TrimStart('?'); }
        public override string GetRawUrl() { return ctx.Request.RawUrl; }
        public override string GetHttpVerbName() { return ctx.Request.HttpMethod; }
        public override string GetHttpVersion() { return "HTTP/" + ctx.Request.ProtocolVersion; }
        public override string GetRemoteAddress() { return ctx.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return ctx.Request.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return ctx.Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return ctx.Request.LocalEndPoint.Port; }
        public override string GetServerName() { return ctx.Request.Url.Host; }
        /// <summary>
        /// "/app/" gives "/app".
        /// </summary>
        public override string GetAppPath() { return virtualDir.TrimEnd('/'); }
        public override string GetAppPathTranslated() { return physicalPath; }
        public override string GetFilePath() { return GetUriPath(); }
        public override string GetFilePathTranslated() { return MapPath(GetUriPath()); }
        public override string GetPathInfo() { return string.Empty; }

        /// <summary>
        /// Example with "/app/": "/app/css/site.css" gives css\site.css under the physical path.
        /// "/app" has the same trimmed length as the virtual dir and maps to the physical path
        /// itself. Any other path only loses its leading slashes.
        /// </summary>
        public override string MapPath(string path)
        {
            string rel = path.StartsWith(virtualDir, StringComparison.OrdinalIgnoreCase) ? path.Substring(virtualDir.Length)
                : path.TrimStart('/').Length == virtualDir.Trim('/').Length ? "" : path.TrimStart('/');
            return Path.Combine(physicalPath, rel.Replace('/', Path.DirectorySeparatorChar));
        }

        public override string GetKnownRequestHeader(int index)
        {
            return ctx.Request.Headers[GetKnownRequestHeaderName(index)];
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return ctx.Request.Headers[name];
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            // Every request header goes in as a name/value pair, known ones included.
            string[][] headers = new string[ctx.Request.Headers.Count][];
            for (int i = 0; i < headers.Length; i++)
            {
                headers[i] = new string[] { ctx.Request.Headers.GetKey(i), ctx.Request.Headers.Get(i) };
            }
            return headers;
        }

        public override byte[] GetPreloadedEntityBody() { return null; }
        /// <summary>
        /// Nothing is preloaded, so the runtime reads the body through ReadEntityBody straight from
        /// the input stream.
        /// </summary>
        public override bool IsEntireEntityBodyIsPreloaded() { return false; }

        public override int ReadEntityBody(byte[] buffer, int size)
        {
            return ctx.Request.InputStream.Read(buffer, 0, size);
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            ctx.Response.StatusCode = statusCode;
            ctx.Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            // Headers that the listener controls through properties are set on those properties.
            // Server and date are dropped, and transfer-encoding only turns chunking on. A
            // content-length that is not a number throws.
            switch (name.ToLowerInvariant())
            {
                case "content-length": ctx.Response.ContentLength64 = long.Parse(value); break;
                case "content-type": ctx.Response.ContentType = value; break;
                case "transfer-encoding": ctx.Response.SendChunked = true; break;
                case "connection": ctx.Response.KeepAlive = value.ToLowerInvariant() == "keep-alive"; break;
                case "server": case "date": break;
                default: ctx.Response.AppendHeader(name, value); break;
            }
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            ctx.Response.OutputStream.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream f = File.OpenRead(filename))
            {
                f.Seek(offset, SeekOrigin.Begin);
                // A negative length means the rest of the file from the offset.
                byte[] buf = new byte[length < 0 ? f.Length - offset : length];
                int n = f.Read(buf, 0, buf.Length);
                SendResponseFromMemory(buf, n);
            }
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            throw new NotSupportedException();
        }

        public override void FlushResponse(bool finalFlush)
        {
            ctx.Response.OutputStream.Flush();
        }

        public override void EndOfRequest()
        {
            // Closing the response completes the request for the client.
            ctx.Response.Close();
        }
    }
}
