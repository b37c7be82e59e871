/*
 * Runs as a Windows service that hosts two net.tcp WCF endpoints (Service1 for sync and
 * ChatService for chat), a local IPC host for control messages, timed backups, push notifications
 * and up to two optional web servers. The constructor loads both configs and builds the
 * ServiceHosts without opening them. OnStart opens the hosts and starts everything else; OnStop
 * tears it all down through stop. Two timers fire on thread-pool threads: one checks every 30
 * seconds whether a backup is due, and the other rebuilds the IPC host every 5 seconds when it has
 * dropped.
 */
using System;
using System.ComponentModel;
using System.ServiceProcess;
using System.IO;
using System.Timers;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using BLL.Config;
using BLL.Trace;

using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

using SFService;

using PimeroService.IPC;
using System.Security.Principal;
using BLL.Shared;
using BLL;
using WebServer;
using BLL.PimeroMobile;
using WCFChatService;
using System.Windows.Forms;

namespace PimeroService
{
    public class PimeroService : ServiceBase
    {
        /// <summary>
        /// The container is created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in OnStart and replaced by ipcRecoverTimer_Elapsed whenever it reports that it
        /// is disconnected.
        /// </summary>
        private global::PimeroService.IPC.ServerHost ipcServer;
        /// <summary>
        /// Ticks every 30 seconds; the backup interval itself comes from sconfig.
        /// </summary>
        private System.Timers.Timer backupTimer;
        /// <summary>
        /// Ticks every 5 seconds to check the IPC host.
        /// </summary>
        private System.Timers.Timer ipcRecoverTimer;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first tick after start backs up at once when backups
        /// are enabled.
        /// </summary>
        private DateTime lastBackup;
        // held while a timed backup runs, so a tick that comes before it ends starts no second one
        private readonly object backupRunning = new object();
        /// <summary>
        /// Reloaded from disk on UpdateConfig IPC messages, and saved after each backup with the
        /// new BackupCount.
        /// </summary>
        private ServerConfig sconfig;
        /// <summary>
        /// Supplies the ports and the web-server enable flags; it is loaded once, in the
        /// constructor.
        /// </summary>
        private LocalConfig lconfig;

        /// <summary>
        /// The sync host for Service1: built in the constructor, opened in OnStart and closed in
        /// stop.
        /// </summary>
        ServiceHost serviceHost;
        /// <summary>
        /// The chat host for ChatService, with the same lifecycle as serviceHost.
        /// </summary>
        ServiceHost chatServiceHost;
        
        /// <summary>
        /// Created in the constructor, started in OnStart and stopped in stop.
        /// </summary>
        PushNotificationService notifier;

        /// <summary>
        /// Stays null unless its enable flag is set in lconfig, and is set back to null after it
        /// stops.
        /// </summary>
        private WebServer.Server webServerIOS;
        private WebServer.Server webServerGoogle;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "PimeroService";
        }

        #endregion

        public PimeroService()
        {
            // These App settings come before config loading because App.DataDir, which both
            // loaders read, depends on DataDirMode.
            App.IsWindowsService = true;

            App.DataDirMode = App.DataDirModes.CommonUser;

            Tracer.WriteLine("+++ Creating Pimero Service.", Tracer.MessageTypes.Info);

            Tracer.WriteLine("+++ " + Constants.IdentificationString, Tracer.MessageTypes.Info);

            // Both loads must run before the bindings below, which read ports from lconfig.
            LoadServerConfig();
            LoadLocalConfig();

            try
            {
                Tracer.WriteLine("+++ Init SyncService", Tracer.MessageTypes.Info);

                NetTcpBinding tcpBinding = new NetTcpBinding();
                Tracer.WriteLine("+++ NetTcpBinding contructed...", Tracer.MessageTypes.Info);

                tcpBinding.Name = "SFServerBindig";

                // TimeSpan(24, 0, 0) is 24 hours, for both send and receive.
                tcpBinding.SendTimeout = new TimeSpan(24, 0, 0);
                tcpBinding.ReceiveTimeout = new TimeSpan(24, 0, 0);

                // tunings
                tcpBinding.ListenBacklog = 10;
                // Setting every size limit and reader quota to int.MaxValue removes the
                // per-message caps, so large sync payloads are accepted whole.
                tcpBinding.MaxBufferPoolSize = int.MaxValue;
                tcpBinding.MaxBufferSize = int.MaxValue;
                tcpBinding.MaxReceivedMessageSize = int.MaxValue;
                tcpBinding.MaxConnections = 500;

                tcpBinding.ReaderQuotas.MaxDepth = int.MaxValue;
                tcpBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;
                tcpBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                tcpBinding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
                tcpBinding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;

                if (tcpBinding.ReliableSession != null) // null under Mono, which has no reliable sessions
                {
                    tcpBinding.ReliableSession.Enabled = true;
                    tcpBinding.ReliableSession.Ordered = true;
                    // A reliable session with no traffic for 24 hours is dropped.
                    tcpBinding.ReliableSession.InactivityTimeout = new TimeSpan(24, 0, 0);
                }

                tcpBinding.Security.Mode = SecurityMode.None;
                tcpBinding.Security.Transport.ClientCredentialType = TcpClientCredentialType.Windows;
                tcpBinding.Security.Transport.ProtectionLevel = System.Net.Security.ProtectionLevel.EncryptAndSign;

                Tracer.WriteLine("+++ NetTcpBinding parameters set...", Tracer.MessageTypes.Info);

                Uri baseAddress = new Uri(string.Format("net.tcp://localhost:{0}",
                                                       this.lconfig.ServerPort));

                Tracer.WriteLine("+++ Uri contructed...", Tracer.MessageTypes.Info);

                serviceHost = new ServiceHost(typeof(Service1));

                Tracer.WriteLine("+++ ServiceHost contructed...", Tracer.MessageTypes.Info);

                serviceHost.AddServiceEndpoint(typeof(IService1), tcpBinding, baseAddress);

                Tracer.WriteLine("+++ ServiceHost AddServiceEndpoint returned...", Tracer.MessageTypes.Info);

                // NetTcpBinding has no MaxPendingChannels setting, so each endpoint whose binding
                // holds a reliable-session element is rebuilt as a CustomBinding from the same
                // elements, with that element changed.
                foreach (ServiceEndpoint endpoint in serviceHost.Description.Endpoints)
                {
                    Tracer.WriteLine("+++ --- ServiceEndpoints: " + endpoint.Name + ", " + endpoint.Address, Tracer.MessageTypes.Info);

                    BindingElementCollection elements = endpoint.Binding.CreateBindingElements();

                    // Find returns null when the binding has no reliable-session element, and the
                    // endpoint then keeps its binding unchanged.
                    ReliableSessionBindingElement reliableSession = elements.Find<ReliableSessionBindingElement>();

                    if (reliableSession != null) // also should be if endpoint.Binding == NetTCPBinding, but...
                    {
                        // Up to 100 reliable sessions may wait to be accepted at once.
                        reliableSession.MaxPendingChannels = 100;

                        CustomBinding binding = new CustomBinding(elements);

                        Tracer.WriteLine("+++ --- CustomBinding contructed...", Tracer.MessageTypes.Info);

                        // A new CustomBinding starts with default timeouts and name, so the
                        // original values are copied over; otherwise the 24-hour settings would be
                        // lost.
                        binding.CloseTimeout = endpoint.Binding.CloseTimeout;
                        binding.ReceiveTimeout = endpoint.Binding.ReceiveTimeout;
                        binding.OpenTimeout = endpoint.Binding.OpenTimeout;
                        binding.SendTimeout = endpoint.Binding.SendTimeout;
                        binding.Name = endpoint.Binding.Name;
                        binding.Namespace = endpoint.Binding.Namespace;

                        // The binding is swapped before OnStart opens the host, so the host
                        // listens with the custom binding.
                        endpoint.Binding = binding;

                        Tracer.WriteLine("+++ --- CustomBinding configured...", Tracer.MessageTypes.Info);
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                // Rethrowing makes service construction fail, so no half-built service runs.
                throw;
            }

            Tracer.WriteLine("+++ SyncService initialization completed", Tracer.MessageTypes.Info);

            try
            {
                Tracer.WriteLine("+++ Init ChatService", Tracer.MessageTypes.Info);

                NetTcpBinding tcpBinding = new NetTcpBinding();

                tcpBinding.Name = "ChatServerBindig";

                // Chat uses short limits: 10 seconds to open, and one minute for receive and
                // inactivity.
                tcpBinding.OpenTimeout = new TimeSpan(0, 0, 10);
                tcpBinding.ReceiveTimeout = new TimeSpan(0, 1, 0);

                // tunings
                tcpBinding.MaxBufferPoolSize = int.MaxValue;
                tcpBinding.MaxBufferSize = int.MaxValue;
                tcpBinding.MaxReceivedMessageSize = int.MaxValue;
                tcpBinding.MaxConnections = 500;

                tcpBinding.ReaderQuotas.MaxDepth = int.MaxValue;
                tcpBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;
                tcpBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                tcpBinding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
                tcpBinding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;

                if (tcpBinding.ReliableSession != null) // null under Mono, which has no reliable sessions
                {
                    tcpBinding.ReliableSession.Enabled = true;
                    tcpBinding.ReliableSession.Ordered = true;
                    tcpBinding.ReliableSession.InactivityTimeout = new TimeSpan(0, 1, 0);
                }

                tcpBinding.Security.Mode = SecurityMode.None;

                // Chat listens on its own port, ServerChatPort, separate from sync.
                Uri baseAddress = new Uri(string.Format("net.tcp://localhost:{0}", this.lconfig.ServerChatPort));

                chatServiceHost = new ServiceHost(typeof(ChatService));
                chatServiceHost.AddServiceEndpoint(typeof(IChatService), tcpBinding, baseAddress);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                throw;
            }

            Tracer.WriteLine("+++ ChatService initialization completed", Tracer.MessageTypes.Info);
            // Sets ServiceName, which must equal the name used by ProjectInstaller.
            this.InitializeComponent();
            Tracer.WriteLine("+++ InitializeComponent() completed", Tracer.MessageTypes.Info);

            Tracer.WriteLine(App.Instance.DataInfo, Tracer.MessageTypes.Info, App.Instance.DataInfo);

            notifier = new PushNotificationService(true, false);

        }
       
        /// <summary>
        /// Opens the sync host and logs each channel dispatcher and its endpoints, then does the
        /// same for chat, then starts the IPC host, the timers, the notifier and the enabled web
        /// servers. Any exception is traced and rethrown, so the service fails to start and the
        /// later steps do not run.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            try
            {
                Tracer.WriteLine("+++ Starting Pimero Service.", Tracer.MessageTypes.Info);

                // Opening binds the TCP port, so a port that is already in use throws here.
                serviceHost.Open();

                Tracer.WriteLine("ServiceHost opened, ChannelDispatchers:", Tracer.MessageTypes.Info);

                foreach (ChannelDispatcher cd in serviceHost.ChannelDispatchers)
                {
                    Tracer.WriteLine(string.Format("  + BindingName: {0}, Host: {1}, State: {2}",
                                                            cd.BindingName, cd.Host, cd.State), Tracer.MessageTypes.Info);

                    Tracer.WriteLine("    Endpoints:", Tracer.MessageTypes.Info);

                    foreach (EndpointDispatcher ed in cd.Endpoints)
                    {
                        Tracer.WriteLine("      + " + ed.EndpointAddress.Uri, Tracer.MessageTypes.Info);
                    }
                }

                Tracer.WriteLine("+++ Starting Pimero ChatService.", Tracer.MessageTypes.Info);

                chatServiceHost.Open();

                Tracer.WriteLine("ChatService opened, ChannelDispatchers:", Tracer.MessageTypes.Info);

                foreach (ChannelDispatcher cd in chatServiceHost.ChannelDispatchers)
                {
                    Tracer.WriteLine(string.Format("  + BindingName: {0}, Host: {1}, State: {2}",
                                                            cd.BindingName, cd.Host, cd.State), Tracer.MessageTypes.Info);

                    Tracer.WriteLine("    Endpoints:", Tracer.MessageTypes.Info);

                    foreach (EndpointDispatcher ed in cd.Endpoints)
                    {
                        Tracer.WriteLine("      + " + ed.EndpointAddress.Uri, Tracer.MessageTypes.Info);
                    }
                }

                // A failed IPC setup does not stop startup: the host just reports connected as
                // false, and the recovery timer retries.
                ipcServer = new global::PimeroService.IPC.ServerHost();
                ipcServer.messageReceived += new global::PimeroService.IPC.ServerHost.MessageReceivedDelegate(ipcServer_messageReceived);

                // 30 * 1000 ms is 30 seconds.
                backupTimer = new System.Timers.Timer(30 * 1000);
                backupTimer.Elapsed += new ElapsedEventHandler(backupTimer_Elapsed);
                backupTimer.Start();

                // 5 * 1000 ms is 5 seconds.
                ipcRecoverTimer = new System.Timers.Timer(5 * 1000);
                ipcRecoverTimer.Elapsed += new ElapsedEventHandler(ipcRecoverTimer_Elapsed);
                ipcRecoverTimer.Start();

                notifier.Start();

                if (this.lconfig.EnableSyncService)
                {
                    // Site files are read from a SyncService folder beside the service assembly.
                    string phisicalPath = Path.Combine(Path.GetDirectoryName(typeof(PimeroService).Assembly.Location), "SyncService");

                    // Served under /PimeroSyncService/ on ServerSyncServicePort.
                    this.webServerIOS = new Server(this.lconfig.ServerSyncServicePort, @"/PimeroSyncService/", phisicalPath);
                    Tracer.WriteLine("Starting SyncService. PhysicalPath: " + phisicalPath + ", URL:" + this.webServerIOS.RootUrl, Tracer.MessageTypes.Info);
                     
                    this.webServerIOS.OnServerError += new EventHandler<WebServer.ErrorEventArgs>(webServerIOS_OnServerError);
                    this.webServerIOS.Start();
                    
                }

                if (this.lconfig.EnableGoogleSyncService)
                {
                    // Site files are read from a GoogleSyncService folder beside the assembly and
                    // served under /GoogleSyncService/ on their own port.
                    string phisicalPath = Path.Combine(Path.GetDirectoryName(typeof(PimeroService).Assembly.Location), "GoogleSyncService");

                    this.webServerGoogle = new Server(this.lconfig.ServerGoogleSyncServicePort, @"/GoogleSyncService/", phisicalPath);
                    Tracer.WriteLine("Starting GoogleSyncService. PhysicalPath: " + phisicalPath + ", URL:" + this.webServerGoogle.RootUrl, Tracer.MessageTypes.Info);

                    this.webServerGoogle.OnServerError += new EventHandler<WebServer.ErrorEventArgs>(webServerGoogle_OnServerError);
                    this.webServerGoogle.Start();

                }


                Tracer.WriteLine("Pimero service started successfully.", Tracer.MessageTypes.Info);

            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, "Error while starting service.");
                throw;
            }
        }

        void webServerIOS_OnServerError(object sender, WebServer.ErrorEventArgs e)
        {
            // Web server errors are only traced here.
            Tracer.WriteLine("webServerIOS_OnServerError()\n" + e.m_Message + "\n" + e.m_Info + "\n" + e.m_Exception, Tracer.MessageTypes.Error);
        }

        void webServerGoogle_OnServerError(object sender, WebServer.ErrorEventArgs e)
        {
            Tracer.WriteLine("webServerGoogle_OnServerError()\n" + e.m_Message + "\n" + e.m_Info + "\n" + e.m_Exception, Tracer.MessageTypes.Error);
        }

        private void LoadLocalConfig()
        {
            // The directory is created on first run so the path passed to LocalConfig.Load has an
            // existing parent.
            string serverSettingsDir = Path.Combine(App.DataDir, "Local settings");

            if (!Directory.Exists(serverSettingsDir))
            {
                Directory.CreateDirectory(serverSettingsDir);
            }

            lconfig = BLL.Config.LocalConfig.Load(Path.Combine(serverSettingsDir, "localConfig"));

            Tracer.WriteLine("+++ LoadLocalConfig() - completed", Tracer.MessageTypes.Info);
        }

        protected override void OnStop()
        {
            Tracer.WriteLine("Pimero service stopping.", Tracer.MessageTypes.Info);

            this.stop();

            Tracer.WriteLine("Pimero service stopped.", Tracer.MessageTypes.Info);
        }

        /// <summary>
        /// Closes both WCF hosts, stops the notifier and any running web server, then stops the IPC
        /// host and both timers. The IPC stop has its own try, so it still runs when an earlier
        /// close throws; an exception in the first block skips the rest of that block.
        /// </summary>
        private void stop()
        {
            try
            {
                this.serviceHost.Close();
                this.chatServiceHost.Close();

                this.notifier.Stop();

                 // Setting the field to null marks the server as stopped, so a second stop call
                 // skips it.
                 if (this.webServerIOS != null) { this.webServerIOS.Stop(); this.webServerIOS = null; }
                 if (this.webServerGoogle != null) { this.webServerGoogle.Stop(); this.webServerGoogle = null; }

            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }

            try
            {
                ipcServer.stop();
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }

            // The timers are stopped outside any try, after the hosts are down.
            backupTimer.Stop();
            ipcRecoverTimer.Stop();
        }

        /// <summary>
        /// Called through ServerHost for each IPC client message; the returned object travels back
        /// across IPC to the client. Exceptions are traced and turned into null, so the client gets
        /// null rather than an error.
        /// </summary>
        private object ipcServer_messageReceived(BLL.Shared.MessageTypes message, string value)
        {
            try
            {
                switch (message)
                {
                    case MessageTypes.GetPartnershipInfos:
                        return Service1.GetPartnershipInfos();

                    case MessageTypes.DeletePartnership:
                        // value names the partnership to delete.
                        Service1.DeletePartnership(value);
                        return null;

                    case MessageTypes.GetDataBaseDir:
                        return App.DataDir;

                    case MessageTypes.UpdateConfig:
                        // Reloads the server settings from disk, so the next backup tick uses the
                        // new interval, directory and generation count.
                        LoadServerConfig();
                        return null;

                    default:
                        Tracer.WriteLine("Unknown message received", Tracer.MessageTypes.Warning);
                        return null;
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex, "Error while receiving IPC message.", Tracer.MessageTypes.Error);
                return null;
            }
        }

        private void LoadServerConfig()
        {
            // This also runs from IPC calls on remoting threads; setting DataDirMode again makes
            // App.DataDir resolve the same way there.
            App.DataDirMode = App.DataDirModes.CommonUser;

            string serverSettingsDir = Path.Combine(App.DataDir, "Server settings");

            if (!Directory.Exists(serverSettingsDir))
            {
                Directory.CreateDirectory(serverSettingsDir);
            }

            // Replaces sconfig with a fresh object rather than updating the old one.
            sconfig = ServerConfig.Load(Path.Combine(serverSettingsDir, "serverConfig"));

            Tracer.WriteLine("+++ LoadServerConfig() - completed", Tracer.MessageTypes.Info);
        }

        private void backupTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on thread-pool threads without waiting for the
            // previous handler, so a long backup could overlap the next tick; TryEnter skips that
            // tick instead of blocking.
            if (!System.Threading.Monitor.TryEnter(backupRunning))
                return;
            try
            {
                // Example: with BackupInterval 60 and the last backup at 10:00, the tick at
                // 10:59:50 is skipped and the one at 11:00:20 backs up.
                if (lastBackup + TimeSpan.FromMinutes(sconfig.BackupInterval) <= DateTime.Now && sconfig.DoBackups)
                {
                    // CreateFullBackup returns the new count, which is stored back into sconfig.
                    sconfig.BackupCount = App.Instance.CreateFullBackup(sconfig.BackupDir, sconfig.BackupCount, sconfig.BackupGenerations);
                    lastBackup = DateTime.Now;

                    string serverSettingsDir = Path.Combine(App.DataDir, "Server settings");
                    // Saved to the same path LoadServerConfig reads, so a later reload keeps the
                    // count.
                    sconfig.Save(Path.Combine(serverSettingsDir, "serverConfig")); // save increased backup count
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
            finally
            {
                // Exiting in finally keeps a failed backup from blocking later ticks.
                System.Threading.Monitor.Exit(backupRunning);
            }
        }

        /// <summary>
        /// Replaces the IPC host when it is missing or reports connected as false, and subscribes
        /// the dispatcher to the new instance. A setup failure inside ServerHost leaves connected
        /// as false, so the next tick tries again.
        /// </summary>
        public void ipcRecoverTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {

                if (ipcServer != null)
                {
                    if (!ipcServer.connected)
                    {
                        ipcServer = new ServerHost();
                        ipcServer.messageReceived += new ServerHost.MessageReceivedDelegate(ipcServer_messageReceived);
                    }
                }
                else
                {
                    ipcServer = new ServerHost();
                    ipcServer.messageReceived += new ServerHost.MessageReceivedDelegate(ipcServer_messageReceived);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is traced, as a warning.
                Tracer.WriteLine("Error restarting ipc: " + ex.Message, Tracer.MessageTypes.Warning);
            }
        }
    }
}
