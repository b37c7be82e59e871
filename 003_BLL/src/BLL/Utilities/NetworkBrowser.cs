/*
 * Finds machines on the local network that accept TCP connections on a given port. FindServers
 * stores the port and starts a background thread. That thread asks the Windows Net API for
 * workstation and server names and tries a short TCP connect to each name. It raises ServerFound
 * once per host that answers and is not yet in the server list, then raises SearchDone from a
 * finally block even when enumeration fails. Both events fire on the background thread, so
 * handlers that touch UI must marshal back themselves.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Net.Sockets;
using System.Net;
using System.Collections;
using System.Threading;

namespace BLL.Utilities
{
    #region EventArgs Classes

    /// <summary>
    ///     Аргументи з ім'ям знайденого комп'ютера
    /// </summary>
    public class BrowserEventArgs : EventArgs
    {
        public string ServerName { get; set; }

        public BrowserEventArgs(string name)
        {
            ServerName = name;
        }
    }

    #endregion

    public sealed class NetworkBrowser
    {
        /// <summary>
        /// Raised on the search thread for each newly found host, carrying the name exactly as
        /// NetServerEnum returned it.
        /// </summary>
        public event EventHandler<BrowserEventArgs> ServerFound;

        /// <summary>
        /// Raised once per search, after all probing ends or after an exception ends it early.
        /// </summary>
        public event EventHandler SearchDone;

        // Net API calls

        #region Api calls

        [DllImport("Netapi32", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
        public static extern int NetServerEnum(
            string ServerNane, // must be null
            int dwLevel,
            ref IntPtr pBuf,
            int dwPrefMaxLen,
            out int dwEntriesRead,
            out int dwTotalEntries,
            int dwServerType,
            string domain, // null for login domain
            out int dwResumeHandle
            );

        [DllImport("Netapi32", SetLastError = true), SuppressUnmanagedCodeSecurity]
        public static extern int NetApiBufferFree(
            IntPtr pBuf);

        /// <summary>
        /// Matches the level-100 entries NetServerEnum is asked for: a platform id followed by a
        /// pointer to a UTF-16 name, which the marshaller turns into a string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct _SERVER_INFO_100
        {
            internal int sv100_platform_id;
            [MarshalAs(UnmanagedType.LPWStr)]
            internal string sv100_name;
        }

        #endregion

        /// <summary>
        /// Written by FindServers before the thread starts and read by DoFindServers, which is how
        /// the port reaches the thread.
        /// </summary>
        private int searchPort;

        /// <summary>
        /// Names already reported; it is never cleared, so a host found in one search is not
        /// reported again by later searches on the same instance.
        /// </summary>
        private ArrayList server = new ArrayList();

        //Constructors

        #region Constructors

        public NetworkBrowser() { }

        #endregion

        #region public functions

        /// <summary>
        ///  Пошук комп'ютерів в локальній мережі
        /// </summary>
        /// <param name="port">Порт, через який пошук проходить</param>
        public void FindServers(int port)
        {
            try
            {
                searchPort = port;
                // do it in another thread
                Thread thread = new Thread(new ThreadStart(DoFindServers));
                // A background thread does not keep the process alive if the application exits
                // mid-search.
                thread.IsBackground = true;
                thread.Start();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Внутрішній метод для пошуку комп'ютерів
        /// </summary>
        private void DoFindServers()
        {
            try
            {
                ArrayList list = getNetworkComputers();
                // If getNetworkComputers returned null, this loop throws, the catch swallows it,
                // and SearchDone still fires.
                foreach (string o in list)
                {
                    if (IsServer(o, searchPort)
                        &&
                        !server.Contains(o))
                    {
                        server.Add(o);
                        if (ServerFound != null)
                        {
                            ServerFound(this, new BrowserEventArgs(o));
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (SearchDone != null)
                {
                    SearchDone(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Внутрішній метод, визначає, чи це комп'ютер з сервером
        /// </summary>
        /// <param name="netPc">ім'я комп'ютера</param>
        /// <param name="port">порт, через який перевіряється зв'язок</param>
        /// <returns></returns>
        private bool IsServer(string netPc, int port)
        {
            try
            {
                Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // Resolves the name to its addresses; a lookup failure lands in the catch and
                // counts as not a server.
                IPHostEntry IPhostEntry = Dns.GetHostByName(netPc);
                IPAddress[] serverIPAdress = IPhostEntry.AddressList;
                for (int i = 0; i < serverIPAdress.Length; i++)
                {
                    SocketAsyncEventArgs scoket = new SocketAsyncEventArgs();
                    scoket.RemoteEndPoint = new IPEndPoint(serverIPAdress[i], port);
                    // Starts a connect without waiting for it; the socket is checked after a fixed
                    // 100 ms pause, so a host that takes longer to accept is treated as absent.
                    s.ConnectAsync(scoket);
                    Thread.Sleep(100);
                    if (s.Connected)
                    {
                        s.Disconnect(true);
                        return true;
                    }
                }

            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }
        /// <summary>
        /// This method returns network computers as an arraylist of strings
        /// The strings are the names of the computers
        /// </summary>
        /// <returns></returns>
        public ArrayList getNetworkComputers()
        {
            // local fields //
            ArrayList networkComputers = new ArrayList();
            const int MAX_PREFERRED_LENGTH = -1;
            // The two type flags are OR-ed into 3 so both workstations and servers are listed.
            int SV_TYPE_WORKSTATION = 1;
            int SV_TYPE_SERVER = 2;
            IntPtr buffer = IntPtr.Zero;
            IntPtr tmpBuffer = IntPtr.Zero;
            int entriesRead = 0;
            int totalEntries = 0;
            int resHandle = 0;
            // Byte stride between entries in the returned array, used to step the pointer from one
            // entry to the next.
            int sizeofINFO = Marshal.SizeOf(typeof(
                                              _SERVER_INFO_100));

            try
            {

                // call the NetServerEnum native api //
                int ret = NetServerEnum(null,
                    100,
                    ref buffer,
                    MAX_PREFERRED_LENGTH,
                    out entriesRead,
                    out totalEntries,
                    SV_TYPE_WORKSTATION | SV_TYPE_SERVER,
                    null,
                    out resHandle);

                // if the returned with a NERR_Success (C++ term), => 0 is success, continue
                if (ret == 0)
                {
                    // loop through all SV_TYPE_WORKSTATION and SV_TYPE_SERVER server that are shared.
                    for (int i = 0; i < totalEntries; i++)
                    {
                        // get the current buffer
                        tmpBuffer = new System.IntPtr(buffer.ToInt64() + (i *
                            sizeofINFO));

                        // Each entry is copied into a managed struct, and its name is read into a
                        // string before the finally block frees the native buffer.
                        _SERVER_INFO_100 svrInfo =
                            (_SERVER_INFO_100)Marshal.PtrToStructure(tmpBuffer,
                            typeof(_SERVER_INFO_100));
                        networkComputers.Add(svrInfo.sv100_name);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception during the call or marshalling yields null rather than a partial
                // list; a nonzero return code instead yields an empty list.
                return null;
            }
            finally
            {
                //The NetApiBufferFree function frees 
                //the memory that the NetApiBufferAllocate function allocates 
                NetApiBufferFree(buffer);
            }
            return (networkComputers);
        }

        #endregion
    }
}
