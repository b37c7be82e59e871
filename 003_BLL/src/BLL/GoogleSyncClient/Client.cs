/*
 * Runs a full sync against a sync server on a background thread and reports progress through
 * StatusChanged. SyncAsync records a UI-thread control when it is called from a WinForms context,
 * then starts Sync. Sync derives a session ID, starts an asynchronous download of the sync
 * command, and polls a status page with that ID every 200 ms until the completed handler sets
 * m_completed. The completed handler shows the server's reply in a message box, on the recorded UI
 * thread when there is one. Every run ends with a status of complete=true and 100.
 */
using System;
using System.Net;
using System.Text;
using System.Windows.Forms;

using EWSoftware.PDI.Objects;

using System.Net.Security;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Threading;
using BLL.Trace;

namespace BLL.GoogleSyncClient
{
    public class Client
    {
        /// <summary>
        /// True for the whole of a Sync and cleared in its finally. A Sync that starts while it is
        /// true returns without reporting anything.
        /// </summary>
        private bool m_bBusy = false;
        private Control uiThread; // made on the starting window's UI thread, where the result box shows
        private volatile DownloadDataCompletedEventArgs m_completed; // set by the download's completed handler
        /// <summary>
        /// Raised from Sync on the background thread, so handlers that touch UI controls must
        /// marshal the call themselves.
        /// </summary>
        public event EventHandler<StatusEventArgs> StatusChanged;    
        
        /// <summary>
        /// Executes a syncronization with the server in a separate thread 
        /// </summary>
        public void SyncAsync()
        {
            // Created only once, and only when the caller is on a WinForms UI thread. Creating the
            // handle here lets the later Invoke run on this thread.
            if (uiThread == null && SynchronizationContext.Current is WindowsFormsSynchronizationContext)
            {
                uiThread = new Control(); // Mono's contexts all post to the thread that made the first one
                uiThread.CreateControl();
            }
            Thread t;
            t = new Thread(new ThreadStart(Sync));
            // A background thread does not keep the process alive when the application exits.
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Executes a synchronization with the server
        /// </summary>
        private void Sync()
        {
            if (m_bBusy) // Sync already in progress
                return;

            try
            {

                m_bBusy = true; // prevent simultanious sync operations

                if (!App.Instance.CurrentLocalConfig.SyncWithServer) // No server configured => no sync
                {
                    // Caught by the outer handler and reported as an "Error: ..." status.
                    throw new Exception("No Pimero server configured."); 
                }

                User user = App.Instance.GetActingUser(App.Instance.GetAppSession());

                string serverURL = string.Format("http://{0}:{1}", App.Instance.CurrentLocalConfig.ServerAddress, App.Instance.CurrentLocalConfig.ServerGoogleSyncServicePort);

                // Carries the last known value forward, so a failed status poll still shows the
                // previous percentage.
                int percent = 1;

                FireStatusChanged(false, String.Format("Connecting to sync server at {0}...", serverURL), percent);


                // create hash value to track progress
                byte[] data = System.Text.Encoding.ASCII.GetBytes(user.Login + DateTime.Now.Ticks.ToString());
                // Hashing the login together with the current ticks gives an ID that ties the sync
                // request to its status polls.
                byte[] hash = new MD5CryptoServiceProvider().ComputeHash(data);

                int i;
                StringBuilder hashResult = new StringBuilder(hash.Length);
                for (i = 0; i < hash.Length; i++)
                {
                    // Each byte becomes two uppercase hex digits, so 0x0A gives "0A" and the
                    // 16-byte MD5 yields a 32-character ID.
                    hashResult.Append(hash[i].ToString("X2")); // doubledigit hexadecimal number
                }

                string sessionIDHash = hashResult.ToString();

                using (WebClient webClient = new WebClient())
                {
                    // Login and password are escaped so that reserved characters cannot break the
                    // query. The hex session ID needs no escaping.
                    string query = string.Format("/GoogleSyncService/Service.aspx?command={0}&pimerouser={1}&pimeropass={2}&sessionid={3}", 
                        "SYNC_ALL", Uri.EscapeDataString(user.Login), Uri.EscapeDataString(user.Password), sessionIDHash);

                 
                    // Starten des asynchronen Aufrufs.
                    webClient.DownloadDataCompleted += new DownloadDataCompletedEventHandler(m_webClient_DownloadDataCompleted);
                    // Cleared before the start so that a result from an earlier run cannot end the
                    // polling loop at once.
                    m_completed = null;
                    // Returns immediately. Completion arrives through the handler, which sets
                    // m_completed.
                    webClient.DownloadDataAsync(new Uri(serverURL + query));


                    // Überprüfen, ob Download noch aktiv
                    while (m_completed == null) // Während der Download 
                    {
                        // Frage nach dem Status
                        try
                        {
                            // A second WebClient is needed because WebClient does not allow a new
                            // request while its asynchronous download is still running.
                            using (WebClient webClientStatus = new WebClient())
                            {
                                string queryStatus = string.Format("/GoogleSyncService/Status.aspx?sessionid={0}", sessionIDHash);
                                byte[] statusResult = webClientStatus.DownloadData(serverURL + queryStatus);
                                string statusString = System.Text.Encoding.Unicode.GetString(statusResult);

                                // The reply, decoded as UTF-16, is expected to be
                                // "percent\nmessage". For example, "42\nSyncing" sets percent to
                                // 42 and reports "Syncing".
                                string[] statusparts = statusString.Split(new string[]{"\n"}, StringSplitOptions.None);
                                percent = System.Convert.ToInt32(statusparts[0]);
                                FireStatusChanged(false, statusparts[1], percent);
                            }

                        }
                        // Keine Verbindung => kein Status
                        catch (Exception)
                        {
                            // Reached on any failure, including no connection, a non-numeric first
                            // part or a missing second part. The previous percent is kept.
                            FireStatusChanged(false, "No status info available.", percent);
                        }
                        // Polls about five times per second until the completed handler runs.
                        Thread.Sleep(200);
                    }
                    // m_completed is always set here. An error or a cancellation becomes an
                    // exception for the outer catch.
                    if (m_completed.Error != null)
                        throw new Exception(m_completed.Error.Message);
                    if (m_completed.Cancelled)
                        throw new Exception("Download from server cancelled.");
                }


                // Verbindung getrennt
                FireStatusChanged(true, "Done", 100);

            }
            catch (Exception e) // Verbindung abgerissen 
            {
                // Failures, including the no-server case, report complete=true and 100 just as
                // success does, so consumers can tell them apart only by the message.
                FireStatusChanged(true, "Error: " + e.Message, 100);
            }
            finally
            {
                // Runs on every path, so a later SyncAsync can start again after an error.
                m_bBusy = false;
            }

        }
 
        private void m_webClient_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            // Set first because Invoke with a modal MessageBox blocks this handler until the box
            // is closed. Setting it early lets the sync thread finish while the box is still open.
            m_completed = e; // the sync thread reports an error or cancel as the sync's end
            if (e.Error != null || e.Cancelled)
                return;

            // The server's reply is decoded as UTF-16 and shown unchanged.
            string result = System.Text.Encoding.Unicode.GetString(e.Result);
            if (uiThread != null) // under Mono a box on this worker thread and the window's thread at X11 at once end the client
                uiThread.Invoke(new MethodInvoker(delegate { MessageBox.Show(result); }));
            else
                MessageBox.Show(result);
        }


        /// <summary>
        /// Fires event to inform consumers about load process progress
        /// </summary>
        /// <param name="complete">complete flag</param>
        /// <param name="msg">status message</param>
        /// <param name="progress">progress</param>
        private void FireStatusChanged(bool complete, string msg, int progress)
        {
            if (StatusChanged != null)
            {
                StatusChanged(this, new StatusEventArgs(complete, msg, progress));
            }
        }


    }

}
