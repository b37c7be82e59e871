/*
 * Runs one synchronization against a remote sync service and can repeat it on a timer thread. Sync
 * builds a fresh net.tcp WCF proxy and sync agent through InitWcfClient. It then checks the server
 * GUID stored in the local Firebird database against the one the server reports, and logs in and
 * checks the protocol version and the license before letting the agent synchronize. Each stage
 * sets ClientState, whose setter raises StatusChanged, and the agent's progress events update
 * CurrentSyncTable, so subscribers can read LocalizedReadableState as display text.
 * StartBackgroundSync runs Sync in a loop on a background thread, SuspendBackgroundSync aborts
 * that thread, and ResumeBackgroundSync starts a new one with the same interval.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using BLL;
using BLL.Resources;
using BLL.SyncClient;
using BLL.Trace;
using FirebirdSql.Data.FirebirdClient;
using EvvaBex.WCFTest;

namespace EvvaBex
{
    /// <summary>
    /// Holds the connection settings from the constructor; each Sync call replaces wcfClient and
    /// syncAgent and closes them again in its finally block.
    /// </summary>
    public class Client
    {
        /// <summary>
        /// A public constant that nothing in this class reads; CurrentSyncTableNum counts upward
        /// independently of it.
        /// </summary>
        public const int SyncTableCount = 34;
        /// <summary>
        /// Sync sets these states in order Initializing, Connecting, then one failure or
        /// CompleteSuccess; the agent's progress events set Synchronizing in between.
        /// </summary>
        public enum ClientStates
        {
            Unknown, Initializing, Connecting, Synchronizing, CompleteSuccess,
            /// <summary>
            /// The aliases below share the numeric values of these failures, so a switch on
            /// ClientState reaches them through the original cases in LocalizedReadableState.
            /// </summary>
            FailureCanNotConnect, FailureInvalidCredentials, FailureInsufficientLicenses, FailureInvalidVersion,FailureInvalidServer,
            // the failures under the names the setup page (004) checks
            CANT_STARTJ_OR_NO_JOBMANAGER = FailureCanNotConnect, SERVERS_HANDSHAKE_FAILED = FailureInvalidVersion,
            DOMAIN_AUTHORIZATION_FAILED = FailureInvalidCredentials, CONNECTING_TO_SERVER = FailureInvalidServer,
            ERRORS_OCCURED = FailureInsufficientLicenses
        }

        /// <summary>
        /// Fires when the client status changes
        /// </summary>
        public event EventHandler StatusChanged;

        /// <summary>
        /// Gets/Sets the current <see cref="ClientStates">Clientstate</see>
        /// </summary>
        public ClientStates ClientState
        {
            get { return this.clientState; }
            // Setting the same state again raises nothing and keeps the old StateTime, so two
            // identical failures in a row produce only one StatusChanged.
            set
            {
                if (value == this.clientState)
                    return;

                this.clientState = value;
                // The time stamp is shown in the CompleteSuccess text, so it records when the last
                // state change happened, not when the text is read.
                this.StateTime = DateTime.Now;

                // Handlers run on the thread that set the state, which is the BackgroundSyncer
                // thread when Sync runs from the background loop.
                if (this.StatusChanged != null)
                    this.StatusChanged(this, new EventArgs());
            }
        }// ClientState

        /// <summary>
        /// Gets/Sets the current Table that is getting synch'ed at the moment
        /// </summary>
        public string CurrentSyncTable
        {
            get { return this.currentSyncTable; }
            // Repeated reports of the same table are ignored, so the counter advances once per
            // table change.
            set
            {
                if (value == this.currentSyncTable)
                    return;

                this.currentSyncTable = value;
                // "XPObjectType" restarts the count at 1 and every other new name adds one; for
                // example XPObjectType, User, Folder gives 1, 2, 3.
                if (this.currentSyncTable == "XPObjectType")
                    this.currentSyncTableNum = 1;
                else
                    this.currentSyncTableNum++;

                if (this.StatusChanged != null)
                    this.StatusChanged (this, new EventArgs() );
            }
        }

        /// <summary>
        /// Gets the current Number of the Table that is getting synchronized
        /// </summary>
        public int CurrentSyncTableNum
        {
            get { return this.currentSyncTableNum; }
        }


        /// <summary>
        /// Maps the raw table name to a localized object label; several tables share one label, for
        /// instance all folder-link tables map to OBJNAME_FOLDERREFERENCE.
        /// </summary>
        public string LocalizedReadableSyncTable
        {
            get
            {
                // The Tablenames are currently transferred to the CLient pretty unreadable, so here is the interpreter

                 if ( this.CurrentSyncTable == "XPObjectType" )
                        return Strings.OBJNAME_OBJECTINFO;
                 if ( this.CurrentSyncTable == "SyncronizableItem" )
                     return Strings.OBJNAME_OBJECTINFO;
                 if ( this.CurrentSyncTable == "User" )		
                     return Strings.OBJNAME_USER;		
                 if ( this.CurrentSyncTable == "Folder" )		
                     return Strings.OBJNAME_FOLDER;		
                 if ( this.CurrentSyncTable == "ApptFolder" )		
                     return Strings.OBJNAME_FOLDER;	
                 if ( this.CurrentSyncTable == "ContactFolder" )	
                     return Strings.OBJNAME_FOLDER;	
                 if ( this.CurrentSyncTable == "CustomField" )		
                     return Strings.OBJNAME_CUSTFIELD;		
                 if ( this.CurrentSyncTable == "FolderItem" )		
                     return Strings.OBJNAME_FOLDERITEM;		
                 if ( this.CurrentSyncTable == "FolderRecurItem" )	
                     return Strings.OBJNAME_FOLDERRECURITEM;	
                 if ( this.CurrentSyncTable == "FolderContactItem" )	
                     return Strings.OBJNAME_CONTACT;	
                 if ( this.CurrentSyncTable == "FolderApptItem" )		
                     return Strings.OBJNAME_APPT;		
                 if ( this.CurrentSyncTable == "FolderNoteItem" )	
                     return Strings.OBJNAME_NOTE;	
                 if ( this.CurrentSyncTable == "FolderTaskItem" )		
                     return Strings.OBJNAME_TASK;		
                 if ( this.CurrentSyncTable == "Group" )		
                     return Strings.OBJNAME_GROUP;		
                 if ( this.CurrentSyncTable == "NoteFolder" )	
                     return Strings.OBJNAME_FOLDER;	
                 if ( this.CurrentSyncTable == "TaskFolder" )		
                     return Strings.OBJNAME_FOLDER;		
                 if ( this.CurrentSyncTable == "UserReminder" )	
                     return Strings.OBJNAME_REMINDER;	
                 if ( this.CurrentSyncTable == "PhoneNumberType" )	
                     return Strings.OBJNAME_PHONENUMBER;	
                 if ( this.CurrentSyncTable == "Category" )		
                     return Strings.OBJNAME_CATEGORY;		
                 if ( this.CurrentSyncTable == "CustomValue" )		
                     return Strings.OBJNAME_CUSTVALUE;		
                 if ( this.CurrentSyncTable == "FolderApptItemItems_Ap_DFF0F5F4" )	
                     return Strings.OBJNAME_FOLDERREFERENCE;	
                 if ( this.CurrentSyncTable == "FolderContactItemConta_FE4F38FC" )	
                     return Strings.OBJNAME_FOLDERREFERENCE;
                 if ( this.CurrentSyncTable == "FolderContactItemItems_E07C250E" )	
                     return Strings.OBJNAME_FOLDERREFERENCE;	
                 if ( this.CurrentSyncTable == "FolderItemFolderItems__0D3753B0" )	
                     return Strings.OBJNAME_FOLDERREFERENCE;	
                 if ( this.CurrentSyncTable == "FolderRight" )		
                     return Strings.OBJNAME_USERRIGHT;		
                 if ( this.CurrentSyncTable == "GroupRight" )		
                     return Strings.OBJNAME_USERRIGHT;		
                 if ( this.CurrentSyncTable == "NoteFolderFolders_Fold_801F169E" )	
                     return Strings.OBJNAME_FOLDERREFERENCE;	
                 if ( this.CurrentSyncTable == "PhoneNumber" )		
                     return Strings.OBJNAME_PHONENUMBER;		
                 if ( this.CurrentSyncTable == "TaskFolderFolders_Fold_207F1058" )	
                     return Strings.OBJNAME_FOLDERREFERENCE;	
                 if ( this.CurrentSyncTable == "UserApptReminder" )	
                     return Strings.OBJNAME_REMINDER;	
                 if ( this.CurrentSyncTable == "UserRight" )		
                     return Strings.OBJNAME_USERRIGHT;		
                 if ( this.CurrentSyncTable == "UserTaskReminder" )	
                     return Strings.OBJNAME_REMINDER;	
                 if ( this.CurrentSyncTable == "UserUsers_GroupGroups" )	
                     return Strings.OBJNAME_FOLDERREFERENCE;	
                 if ( this.CurrentSyncTable == "ContactFilter" )
                     return Strings.OBJNAME_FILTER;

               // Any unlisted name, including the initial empty string, falls back to the
               // object-info label.
               return Strings.OBJNAME_OBJECTINFO;
            }
        }


        /// <summary>
        /// Gets the current state as a readable string
        /// </summary>
        public string LocalizedReadableState
        {
            get
            {
                // Connecting, Synchronizing and CantConnect insert serverDisplayName, which is
                // null until InitWcfClient has run once.
                switch (this.ClientState)
                {
                    case ClientStates.Unknown:
                        return Strings.NC_DISCONNECTED;
                    case ClientStates.Initializing:
                        return Strings.NC_INIT;
                    case ClientStates.Connecting:
                        return string.Format(Strings.NC_CONNECTING, this.serverDisplayName);
                    case ClientStates.Synchronizing:
                        return string.Format(Strings.NC_SYNCING, this.LocalizedReadableSyncTable, this.serverDisplayName);
                    case ClientStates.CompleteSuccess:
                        return string.Format(Strings.NC_SYNC_COMPLETE, this.StateTime);
                    case ClientStates.FailureCanNotConnect:
                        return string.Format(Strings.NC_CANTCONNECT, this.serverDisplayName);
                    case ClientStates.FailureInvalidCredentials:
                        return string.Format(Strings.NC_INVALID_CREDS);
                    case ClientStates.FailureInsufficientLicenses:
                        return string.Format(Strings.NC_InsufficientLicenses);
                    case ClientStates.FailureInvalidVersion:
                        return string.Format(Strings.NC_INVALID_VERSION);
                    case ClientStates.FailureInvalidServer:
                        return string.Format(Strings.NC_INVALID_SERVER);

                }
                // Reached only for values outside the enum, for example a cast integer.
                return "-";

            }

        }

        /// <summary>
        /// This field is public, so writing it directly skips the StateTime update and the
        /// StatusChanged event that the property setter performs.
        /// </summary>
        public ClientStates clientState;
        private DateTime StateTime;
        /// <summary>
        /// Starts empty so the first reported table always counts as a change.
        /// </summary>
        private string currentSyncTable = "";
        private int currentSyncTableNum;
        private string serverDisplayName;
        private WCFTest.Service1Client wcfClient;
        private PimeroSyncAgent syncAgent;
        private Microsoft.Synchronization.Data.SyncStatistics syncStats;

        private string serverName;
        private int serverPort;
        private string connStr;
        private string actingUser;

        /// <summary>
        /// Starts as an empty summary and is replaced by per-user statistics only after a sync
        /// completes.
        /// </summary>
        public SynchronizationSummary singleStats = new SynchronizationSummary();

        /// <summary>
        /// Creates a new Syncngclient
        /// </summary>
        public Client(string serverName, int serverPort, string connStr,string actingUser)
        {
            // Only stores the values; the connection is built later by InitWcfClient, on every
            // Sync call.
            try
            {
                this.serverName = serverName;
                this.serverPort = serverPort;
                this.connStr = connStr;
                this.actingUser = actingUser;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
           
        }// ctor

        /// <summary>
        /// Leaves actingUser null, so Sync's login name ends in " ()" and GetCompleteStats passes
        /// null to the data layer.
        /// </summary>
        public Client(string serverName, int serverPort, string connStr)
        {
            try
            {
                this.serverName = serverName;
                this.serverPort = serverPort;
                this.connStr = connStr;

            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }

        }// ctor

        /// <summary>
        /// Returns false instead of throwing; Sync turns that into FailureCanNotConnect.
        /// </summary>
        private bool InitWcfClient()
        {
            try
            {
                this.ClientState = ClientStates.Initializing;

                // Built from the plain host and port, for example "srv:8000".
                this.serverDisplayName = this.serverName+":"+ this.serverPort;
               
                System.ServiceModel.NetTcpBinding wcfBinding =  new System.ServiceModel.NetTcpBinding(); 
                wcfBinding.Name = "SFTcpBinding";
            
                // Opening gives up after 10 seconds, while send and receive allow 24 hours so a
                // long synchronization call is not cut off.
                wcfBinding.CloseTimeout = new TimeSpan(0, 1, 0);
                wcfBinding.OpenTimeout = new TimeSpan(0, 0, 10);

                wcfBinding.SendTimeout = new TimeSpan(24, 0, 0);
                wcfBinding.ReceiveTimeout = new TimeSpan(24, 0, 0);

                wcfBinding.TransactionFlow = false;
                wcfBinding.TransferMode = System.ServiceModel.TransferMode.Buffered;
                wcfBinding.TransactionProtocol = System.ServiceModel.TransactionProtocol.OleTransactions;
                wcfBinding.HostNameComparisonMode = System.ServiceModel.HostNameComparisonMode.StrongWildcard;
                wcfBinding.ListenBacklog = 10;
                // All size and reader limits are raised to int.MaxValue so large data sets from
                // GetChanges and ApplyChanges fit in one buffered message.
                wcfBinding.MaxBufferPoolSize = int.MaxValue;
                wcfBinding.MaxBufferSize = int.MaxValue;
                wcfBinding.MaxReceivedMessageSize = int.MaxValue;
                wcfBinding.MaxConnections = 500;

                wcfBinding.ReaderQuotas.MaxDepth = int.MaxValue;
                wcfBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;
                wcfBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                wcfBinding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
                wcfBinding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
                if (wcfBinding.ReliableSession != null) // null under Mono, which has no reliable sessions
                {
                wcfBinding.ReliableSession.Enabled = true;
                wcfBinding.ReliableSession.Ordered = true;
                wcfBinding.ReliableSession.InactivityTimeout = new TimeSpan(24, 0, 0);
                }

                wcfBinding.Security.Mode = System.ServiceModel.SecurityMode.None;

                wcfBinding.Security.Transport.ClientCredentialType = System.ServiceModel.TcpClientCredentialType.Windows;
                wcfBinding.Security.Transport.ProtectionLevel = System.Net.Security.ProtectionLevel.EncryptAndSign;

                System.ServiceModel.EndpointAddress endpoint = new System.ServiceModel.EndpointAddress(string.Format("net.tcp://{0}:{1}/", this.serverName, this.serverPort));
                
                this.wcfClient = new EvvaBex.WCFTest.Service1Client(wcfBinding, endpoint);
                this.wcfClient.Open();
                System.Transactions.Transaction.Current = null; // Mono's channel open leaves an ambient transaction behind

                // A new agent is created per connection, so the progress handler is attached to
                // each new agent once.
                this.syncAgent = new PimeroSyncAgent(this.wcfClient, this.connStr);
                this.syncAgent.SyncProgressChanged += new EventHandler<SyncProgressEventArgs>(syncAgent_SyncProgressChanged);
            
                return true;
            }

            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
                return false;
            }

        }// InitClient

        public Microsoft.Synchronization.Data.SyncStatistics SyncStats
        {
            get {
                return this.syncStats;
            }
        }

        public event EventHandler<SyncProgressEventArgs> SyncProgressChanged;

        /// <summary>
        /// Every progress report marks the client as synchronizing and records the table, then
        /// forwards the event with the agent as sender.
        /// </summary>
        void syncAgent_SyncProgressChanged(object sender, SyncProgressEventArgs e)
        {
            this.ClientState = ClientStates.Synchronizing;
            this.CurrentSyncTable = e.TableName;

            if (this.SyncProgressChanged != null)
                this.SyncProgressChanged(sender, e);
        }// syncAgent_SyncProgressChanged



        /// <summary>
        /// Asks the data layer with false where Sync uses true, both for actingUser.
        /// </summary>
        public SynchronizationSummary GetCompleteStats()
        {
            return (SynchronizationSummary)App.Instance.DataLayer.GetSyncStats(false, this.actingUser);
        }


        /// <summary>
        /// Starts the syncprocess.
        /// NOTE:
        /// This function gets called *first* on each sync. It connects to the server via wcf and checks the connection / version
        /// The outh is done here.
        /// </summary>
        public bool Sync()
        {
            FbConnection myConnection = null;
            try
            {
                

                // The WCF connection is made before anything else, and the local database is
                // opened only after it succeeds.
                bool connectionSuccessfull = this.InitWcfClient();

                // Identifies this machine to the server as computer name, Windows user, client id
                // and acting user in parentheses.
                string loginComputerName = SystemInformation.ComputerName + " " + SystemInformation.UserName + " " + App.Instance.DataLayer.GetClientId()+" ("+actingUser+")";

                    if (connectionSuccessfull == false)
                    {
                        this.ClientState = ClientStates.FailureCanNotConnect;
                        return false;
                    }

                    this.ClientState = ClientStates.Connecting;

                    myConnection = new FbConnection(this.connStr);
                    myConnection.Open();

                    // Find out what the server says as ServerGuid. It might be the same as our ClientGuid...
                    string sql = "SELECT SERVERGUID FROM METAGUID;";
                    FbCommand cmd = new FbCommand(sql, myConnection);
                    String loginServerGuid = null;
                    // A NULL column leaves loginServerGuid null; an empty METAGUID table returns
                    // null from ExecuteScalar, which is not DBNull and is cast to a null string.
                    if (cmd.ExecuteScalar() != DBNull.Value)
                    {
                        loginServerGuid = (string)cmd.ExecuteScalar();
                    }

                    // A matching GUID skips this block; a mismatch is accepted only when no GUID
                    // was stored yet.
                    if (loginServerGuid != this.wcfClient.CheckServerGuid(loginComputerName))
                    {

                        // The first successful contact stores the server's GUID, so this database
                        // is bound to that server from then on.
                        if (loginServerGuid == null)
                        {
                            sql = " UPDATE METAGUID SET SERVERGUID = @serverGuid;";
                            cmd = new FbCommand(sql, myConnection);
                            cmd.Parameters.AddWithValue("@serverGuid", this.wcfClient.CheckServerGuid(loginComputerName));
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            // A stored GUID that differs from the server's stops the run before
                            // any login.
                            this.ClientState = ClientStates.FailureInvalidServer;
                            return false;
                        }              
                    }

                    // The checks run in a fixed order, server GUID, credentials, protocol,
                    // license, and the first failure decides the reported state.
                    if (this.wcfClient.WCFLogin(loginComputerName, App.LoginSession.NetworkPassword) == false)
                    {
                        this.ClientState = ClientStates.FailureInvalidCredentials;
                        return false;
                    }

                    if (this.wcfClient.CheckSyncProtocoll(loginComputerName,Constants.SyncProtocolVersion) == false)
                    {
                        this.ClientState = ClientStates.FailureInvalidVersion;
                        return false;
                    }

                    // The license check gets the computer and user name without client id and
                    // acting user, and the client id as its own argument.
                    if ( this.wcfClient.CheckLicense(SystemInformation.ComputerName + " " + SystemInformation.UserName , App.Instance.DataLayer.GetClientId()) == false)
                    {
                        this.ClientState = ClientStates.FailureInsufficientLicenses;
                        return false;
                    }

                    // Progress events raised during this call move the state to Synchronizing and
                    // update CurrentSyncTable.
                    this.syncStats = this.syncAgent.Synchronize();

                    // Fetch stats for the current user
                    this.singleStats = (SynchronizationSummary) App.Instance.DataLayer.GetSyncStats(true, this.actingUser);

                    this.ClientState = ClientStates.CompleteSuccess;

                    return true;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
                // Any exception, including a failure inside the agent's Synchronize, is reported
                // as FailureCanNotConnect.
                this.ClientState = ClientStates.FailureCanNotConnect;
                return false;
            }
            finally
            {
                // Runs on every return path and also when the thread is aborted, so the database
                // connection and proxy are closed after each run.
                try
                {
                    if ( myConnection != null && myConnection.State != System.Data.ConnectionState.Closed )
                        myConnection.Close();

                    if (this.wcfClient != null && this.wcfClient.State != System.ServiceModel.CommunicationState.Closed )
                        this.wcfClient.Close();

                    
                }
                catch (Exception ex)
                {
                    Tracer.WriteLine(ex.ToString());
                }
            }
     
        }// Sync

        /// <summary>
        /// Closes the proxy of the most recent Sync; errors are only traced.
        /// </summary>
        public void Close()
        {
            try
            {
                if (this.wcfClient != null )
                    this.wcfClient.Close();
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }

        }// Close

        #region Background synch
        #region UNSAFE CODE
        /// <summary>
        /// Default pause between runs, replaced by StartBackgroundSync's argument.
        /// </summary>
        private int syncIntervallSecs = 120;
        private Thread backgroundSyncer;

        /// <summary>
        /// Starts background synchronization
        /// </summary>
        /// <param name="pauseSecondsAfterSync">Time to next sync in seconds</param>
        public void StartBackgroundSync(int pauseSecondsAfterSync)
        {
            // The interval is stored before the running-thread check, so calling again changes the
            // pause of a loop that is already running.
            this.syncIntervallSecs = pauseSecondsAfterSync;

            // Only one loop may exist; the field is cleared only by SuspendBackgroundSync.
            if (this.backgroundSyncer != null)
            {
                Tracer.WriteLine("Client::StartBackgroundSync() - Thread already started.");
                return;
            }

            this.backgroundSyncer = new Thread(new ThreadStart(this.DoBackgroundSync));
            // A background thread does not keep the process alive on exit.
            this.backgroundSyncer.IsBackground = true;
            this.backgroundSyncer.Name = "BackgroundSyncer";
            this.backgroundSyncer.Start();

        }// StartBackground

        
        /// <summary>
        /// Checked once per thread start, so a thread started by ResumeBackgroundSync skips the
        /// initial delay.
        /// </summary>
        private bool firstBackgroundSync = true;
        private int initialDelaySecs = 15;

        /// <summary>
        /// Starts/Runs the background-syncer
        /// </summary>
        private void DoBackgroundSync()
        {
            try
            {
                if (firstBackgroundSync) // First time we run, call Sync asynchronously - On the server there the server apps gets started and this takes some time
                {
                    firstBackgroundSync = false;
                    System.Threading.Thread.Sleep(this.initialDelaySecs * 1000);
                }

                while (true) // Loop forever
                {
                    Tracer.WriteLine("Client::DoBackgroundSync()", Tracer.MessageTypes.Debug);

                    // Sync reports failures through ClientState and its return value, so a failed
                    // run does not end the loop.
                    bool result = this.Sync();
                    if (result == true && this.syncStats != null)
                    {
                        Tracer.WriteLine(string.Format("Client::DoBackgroundSync(), sucess = {0},\nDownloadChangesApplied = {1}, DownloadChangesFailed = {2}, TotalChangesDownloaded = {3}, TotalChangesUploaded = {4}, UploadChangesApplied = {5}, UploadChangesFailed = {6}, SyncStartTime = {7}, SyncCompleteTime = {8}",
                              result, this.syncStats.DownloadChangesApplied, this.syncStats.DownloadChangesFailed, this.syncStats.TotalChangesDownloaded, this.syncStats.TotalChangesUploaded, this.syncStats.UploadChangesApplied, this.syncStats.UploadChangesFailed, this.syncStats.SyncStartTime, this.syncStats.SyncCompleteTime), Tracer.MessageTypes.Debug);
                    }
                    else
                        Tracer.WriteLine("Client::DoBackgroundSync() - NOPE");

                    // The seconds are multiplied into an int, so intervals above about 2147483
                    // seconds overflow; a negative interval makes Sleep throw, which ends the
                    // loop.
                    Thread.Sleep(this.syncIntervallSecs * 1000);
                }
            }

            catch (ThreadAbortException)
            {
                // Just silently catch and rethrow. We're getting aborted.
            }
            catch (Exception ex)
            {
                // Any other exception ends the loop for good while backgroundSyncer stays set, so
                // StartBackgroundSync refuses a new thread until SuspendBackgroundSync clears it.
                Tracer.WriteLine(ex.ToString());
            }
        }// DoBackgroundSync

        /// <summary>
        /// Stops the Background Sync
        /// </summary>
        public void SuspendBackgroundSync()
        {
            try   
            {
                // close current WCF client if any
                if (this.wcfClient != null)
                    this.wcfClient.Close();

                // Closing the proxy first can make a running Sync fail before the abort reaches
                // its thread.
                try
                {
                    if (this.backgroundSyncer != null)
                    {
                        // Clearing the field is what lets StartBackgroundSync create a new thread
                        // afterwards.
                        this.backgroundSyncer.Abort();
                        this.backgroundSyncer = null;
                    }
                }
                catch (ThreadAbortException)
                {
                    // Just silently catch and rethrow. We're getting aborted.
                }
            }
            catch ( Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }// StopBackground

        /// <summary>
        /// Resumes Background Syncing after syncing got suspended
        /// </summary>
        public void ResumeBackgroundSync()
        {
            try   
            {
                // Reuses the last stored interval; the new thread starts syncing without the
                // initial delay.
                this.StartBackgroundSync(this.syncIntervallSecs);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString());
            }
        }// ResumeBackgroundSync
        #endregion
        #endregion

    }
}
