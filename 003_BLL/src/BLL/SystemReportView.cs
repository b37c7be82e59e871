/*
 * Builds a diagnostic report about the machine and the running application, and shows it in an
 * embedded browser. Loading the form calls ShowReport. ShowReport runs GenerateReport, writes the
 * assembled HTML to SysLog.html in the application's data directory and points the browser at that
 * file. GenerateReport gathers each section inside its own try block and emits rows through
 * AddRowHeader, AddRowSubHeader and AddRow. These append to the shared html string, and AddRow
 * also appends a plain-text copy to txt. The Html property joins the style header, the rows and
 * the closing footer. The toolbar buttons save that result to a chosen file or start a separate
 * log tool.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Management;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using BLL.Config;
using BLL.Trace;
using DevExpress.XtraEditors;
using System.Net.NetworkInformation;
using System.Xml.Serialization;
using BLL;
using BLL.Management;
using BLL.Utilities;

namespace BLL
{
    /// <summary>
    /// Summary description for SystemReportView.
    /// </summary>
    public class SystemReportView : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.WebBrowser webBrowser1;
        /// <summary>
        /// Style block and table opening; stays empty until GenerateReport fills it, so Html
        /// returns only rows and footer before then.
        /// </summary>
        private string htmlhead = "";
        /// <summary>
        /// Accumulated table rows, appended to by the AddRow helpers in the order GenerateReport
        /// calls them.
        /// </summary>
        private string html = "";
        /// <summary>
        /// Closes the table and document opened at the end of htmlhead.
        /// </summary>
        private string htmlfoot = "</table></body></html>\n";
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Set during GenerateReport and used as the default file name when saving; before that the
        /// suggested name is just ".html".
        /// </summary>
        private string hostname = "";
        /// <summary>
        /// XPO session passed to App.Instance.GetUsers; GenerateReport spins until it is no longer
        /// in a transaction.
        /// </summary>
        private DevExpress.Xpo.Session session1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        /// <summary>
        /// Plain-text mirror of every AddRow call, exposed through get_txt.
        /// </summary>
        private string txt = "";
        /// <summary>
        /// Native adapter enumeration. It is called once with a small buffer and again with the
        /// size it reports back through pOutBufLen.
        /// </summary>
        [DllImport("Iphlpapi.dll", ExactSpelling = false)]
        public static extern uint GetAdaptersAddresses(uint Family, uint flags, IntPtr Reserved, IntPtr PAdaptersAddresses, ref uint pOutBufLen);

        public SystemReportView()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BLL.SystemReportView));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.session1 = new DevExpress.Xpo.Session();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.session1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barButtonItem2});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 2;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2)});
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.AccessibleDescription = null;
            this.barButtonItem1.AccessibleName = null;
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.AccessibleDescription = null;
            this.barButtonItem2.AccessibleName = null;
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 1;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 1;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            this.bar2.Visible = false;
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar3, "bar3");
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.AccessibleDescription = null;
            this.barDockControlTop.AccessibleName = null;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Font = null;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.AccessibleDescription = null;
            this.barDockControlBottom.AccessibleName = null;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Font = null;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.AccessibleDescription = null;
            this.barDockControlLeft.AccessibleName = null;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Font = null;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.AccessibleDescription = null;
            this.barDockControlRight.AccessibleName = null;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Font = null;
            // 
            // webBrowser1
            // 
            this.webBrowser1.AccessibleDescription = null;
            this.webBrowser1.AccessibleName = null;
            resources.ApplyResources(this.webBrowser1, "webBrowser1");
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            // 
            // saveFileDialog1
            // 
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // SystemReportView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "SystemReportView";
            this.Load += new System.EventHandler(this.SystemReportView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.session1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Returns only the row markup, without the style header and footer that Html adds.
        /// </summary>
        public string get_html()
        {
            return html;
        }

        public string get_txt()
        {
            return txt;
        }

        private void SystemReportView_Load(object sender, System.EventArgs e)
        {
            // The report is built on every load, so the browser shows freshly gathered values.
            ShowReport();
        }

        /// <summary>
        /// Collects every section into html and txt. A failure inside one section is logged and
        /// replaced by a "Skipped entries" row, and later sections still run. A failure outside the
        /// inner blocks, for example in Dns.GetHostEntry, jumps to the outer catch and drops every
        /// section after it.
        /// </summary>
        public void GenerateReport()
        {
            try
            {
                htmlhead += "<html><style type=\"text/css\">";

                htmlhead += "<!--";
                htmlhead += ".header {";
                htmlhead += "          font-family: Arial, Helvetica, sans-serif;";
                htmlhead += "          font-size: 13pt;";
                htmlhead += "          font-weight: bold;";
                htmlhead += "        }";
                htmlhead += ".subheader {";
                htmlhead += "          font-family: Arial, Helvetica, sans-serif;";
                htmlhead += "          font-size: 11pt;";
                htmlhead += "          font-weight: bold;";
                htmlhead += "        }";
                htmlhead += ".content {";
                htmlhead += "          font-family: Arial, Helvetica, sans-serif;";
                htmlhead += "          font-size: 9pt;";
                htmlhead += "        }";
                htmlhead += "-->";

                htmlhead += "</style><body><table width=100%>\n";

                try
                {
                    BLL.Management.Info info = BLL.Management.Info.Instance;
                    info.GetProductByDef(BLL.Management.ProductDefs.Pimero);

                    AddRowHeader("System Report");
                    AddRowHeader(Constants.IdentificationString);

                    AddRowSubHeader("This computer");

                    // Local clock converted to UTC, listed beside the networked time so the two
                    // can be compared.
                    AddRow("System time (UTC)", DateTime.Now.ToUniversalTime().ToString());
                    AddRow("Official time (UTC)", BLL.Utilities.Networking.GetOfficialTime().ToString());
                    AddRow("Used Name", Dns.GetHostName());
                    hostname = Dns.GetHostName();
                    AddRow("Operating System", System.Environment.OSVersion.ToString());
                    
                    // Drive Info
                    try
                    {
                        // Any drive that throws, for example one that is not ready when its format
                        // or size is read, ends the whole loop; rows already added for earlier
                        // drives remain.
                        foreach (DriveInfo d in System.IO.DriveInfo.GetDrives())
                        {
                            // Blank row separating one drive's block from the next.
                            AddRow("", "");
                            AddRow("Drive name", d.Name);
                            AddRow("Drive type", d.DriveType.ToString());
                            AddRow("Drive format", d.DriveFormat);
                            // Bytes to whole megabytes by integer division, e.g. 500107862016 /
                            // 1024 / 1024 = 476940 MB.
                            AddRow("Total space", (d.TotalSize / 1024 / 1024).ToString() + " MB");
                            AddRow("Free space", (d.AvailableFreeSpace / 1024 / 1024).ToString() + " MB");
                        }
                    }
                    catch (Exception exc)
                    {
                        string a = exc.Message;
                    }

                    AddRow("", "");

                    // Memory info
                    try
                    {
                        ManagementObjectSearcher tM = new ManagementObjectSearcher("SELECT totalphysicalmemory FROM Win32_ComputerSystem");
                        ManagementObjectCollection phyM = tM.Get();

                        long memSize = 0;

                        foreach (ManagementObject obj in phyM)
                        {
                            // Summed over every returned instance; the WMI value arrives as a
                            // string of bytes, e.g. 8589934592, shown below as 8192 MB.
                            memSize += Int64.Parse(obj["totalphysicalmemory"].ToString());
                        }

                        AddRow("Total memory", (memSize / 1024 / 1024).ToString() + " MB");
                    }
                    catch (Exception exc)
                    {
                        string a = exc.Message;
                    }

                    // Processor Info
                    try
                    {
                        bool cpuExists = true;
                        int cpui = 0;
                        // cpuExists is never cleared. The loop ends when OpenSubKey returns null
                        // for the first missing index and the GetValue call on it throws, which
                        // the catch below absorbs. With two processors, keys 0 and 1 give rows
                        // "CPU 0" and "CPU 1", and index 2 ends the loop.
                        while (cpuExists)
                        {
                            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Hardware\Description\System\CentralProcessor\"+cpui);
                            AddRow("CPU " + cpui.ToString(), rk.GetValue("ProcessorNameString").ToString());
                            cpui++;
                        }
                    }
                    catch (Exception e2)
                    {
                        string a = e2.Message;
                    }

                    // Network
                    System.Net.IPHostEntry ipEntry = Dns.GetHostEntry(Dns.GetHostName());
                    // Lists every address DNS resolves for this host name, which can include IPv6
                    // as well as IPv4 entries.
                    foreach (IPAddress i2 in ipEntry.AddressList)
                    {
                        AddRow("IP Address", i2.ToString());
                    }

                    {
                        IP_Adapter_Addresses AdapterAddresses;
                        try
                        {
                            IntPtr buffer = new IntPtr();
                            bool found = false;
                            uint outBufflen = 100;
                            // First attempt with a 100-byte buffer, which is normally too small
                            // for the adapter list.
                            buffer = Marshal.AllocHGlobal(100);
                            uint RetVal = GetAdaptersAddresses(0, 0, (IntPtr)0, buffer, ref outBufflen);

                            // On return code 111 the call has written the needed size into
                            // outBufflen, so the buffer is reallocated to that size and the call
                            // repeated.
                            if (RetVal == 111)
                            {
                                Marshal.FreeHGlobal(buffer);
                                buffer = Marshal.AllocHGlobal((int)outBufflen);
                                RetVal = GetAdaptersAddresses(0, 0, (IntPtr)0, buffer, ref outBufflen);
                            }
                            AdapterAddresses = new IP_Adapter_Addresses();


                            //https://msdn.microsoft.com/en-us/library/aa365915(v=vs.85).aspx
                            IntPtr pAdapterAddresses = buffer;
                            // The native result is a linked list: each structure's Next pointer
                            // leads to the following adapter, and a zero pointer ends the walk.
                            while (pAdapterAddresses != (IntPtr)0)
                            {
                                // Copies the unmanaged record into the same managed instance on
                                // every pass, so the object is overwritten for each adapter.
                                Marshal.PtrToStructure(pAdapterAddresses, AdapterAddresses);
                                string adapterName = Marshal.PtrToStringAnsi(AdapterAddresses.AdapterName);
                                string friendlyName = Marshal.PtrToStringAuto(AdapterAddresses.FriendlyName);
                                string Mac = "";
                                // Formats the first six hardware-address bytes as colon-separated
                                // hex pairs, e.g. 00:1A:2B:3C:4D:5E.
                                for (int i = 0; i < 6; i++)
                                {
                                    Mac += String.Format("{0:X2}", AdapterAddresses.PhysicalAddress[i]);
                                    if (i < 5) Mac += ":";
                                }

                                Microsoft.Win32.RegistryKey LM = Microsoft.Win32.Registry.LocalMachine;
                                Microsoft.Win32.RegistryKey Interfaces = LM.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\Tcpip\\Parameters\\Interfaces");
                                // The adapter name is used as the subkey under the TCP/IP
                                // interfaces key; an adapter without such a key produces no rows
                                // at all.
                                Microsoft.Win32.RegistryKey SelectedAdapter = Interfaces.OpenSubKey(adapterName);
                                if (SelectedAdapter != null)
                                {
                                    string dhcp = (string)SelectedAdapter.GetValue("DhcpIPAddress");

                                    // A DhcpIPAddress value marks a DHCP-configured adapter. DHCP
                                    // adapters get a sub-header of their own, while static ones
                                    // are listed as a plain row.
                                    if (dhcp != null)
                                    {
                                        string ipAddress = (string)SelectedAdapter.GetValue("DhcpIPAddress", SelectedAdapter);
                                        AddRowSubHeader("Network adapter " + friendlyName.ToString());
                                        AddRow("IP Address (DHCP)", ipAddress);
                                        AddRow("MAC Address", Mac);
                                        found = true;
                                    }
                                    else
                                    {
                                        // Static addresses are stored as a string array; an empty
                                        // array is the fallback when the value is absent.
                                        string[] ipAddress = (string[])SelectedAdapter.GetValue("IPAddress", new string[0]);
                                        AddRow("Network adapter", friendlyName.ToString());
                                        for (int i = 0; i < ipAddress.Length; i++)
                                        {
                                            AddRow("IP Address (STATIC)", ipAddress[i]);
                                            // For static adapters, found is set only when at least
                                            // one address is listed.
                                            found = true;
                                        }
                                        AddRow("MAC Address", Mac);
                                    }
                                }
                                pAdapterAddresses = AdapterAddresses.Next;
                            }
                            // Reached when no adapter matched a registry key with an address,
                            // including the case of an empty list.
                            if (!found) AddRow("No network adapters configured/present", "");
                        }
                        catch (Exception exc)
                        {
                            AddRow("Skipped entries", "See log file");
                            Trace.Tracer.WriteLine("SYSTEMM REPORT ERROR (Skipped entries: See log file)", Tracer.MessageTypes.Error);
                            Trace.Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.Error);
                        }

                        // Running Processess
                        {

                            try
                            {
                                AddRowSubHeader("Running processes");
                                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses();
                                // Rows are numbered from 1, and the counter advances even when a
                                // process fails to report, so numbering stays continuous.
                                int processCount = 1;
                                foreach (System.Diagnostics.Process process in processes)
                                {
                                    try
                                    {
                                        AddRow(processCount.ToString(), process.ProcessName + ", " + process.Id);
                                    }
                                    catch
                                    {
                                        // A process can exit or deny access between enumeration
                                        // and reading its name or id; such entries appear as
                                        // "null".
                                        AddRow("null", "null");
                                    }
                                    processCount++;
                                }
                            }
                            catch (Exception fc)
                            {
                                AddRow("Skipped entries", "See log file");
                                Trace.Tracer.WriteLine("SYSTEMM REPORT ERROR (Skipped entries: See log file)", Tracer.MessageTypes.Error);
                                Trace.Tracer.WriteLine(fc.ToString(), Tracer.MessageTypes.Error);
                            }

                            // License Info
                            try
                            {
                                foreach (Product product in BLL.Management.Info.Instance.InstalledProducts)
                                {
                                    // One sub-header per installed product; license rows follow
                                    // after all products, not under a particular one.
                                    AddRowSubHeader("Product Info");
                                    AddRow("Full Product Name", product.FullName + " " + product.Version);
                                    AddRow("Days Remaining", product.TrialDays.ToString());
                                }

                                foreach (License license in BLL.Management.Info.Instance.InstalledLicenses)
                                {
                                    AddRow("Purchase Date", license.PurchaseDate.ToString());
                                    AddRow("Registration Name", license.RegistrationName);
                                    AddRow("User Count", license.UserCount.ToString());
                                    AddRow("Is Trial", license.IsTrial.ToString());

                                    // The remaining-days row only appears for trial licenses.
                                    if (license.IsTrial)
                                        AddRow("Trial Days Left", license.TrialDaysLeft.ToString());

                                    AddRow("Registration Name", license.RegistrationName);
                                    AddRow("Purchase Date", license.PurchaseDate.ToString());
                                    AddRow("Updateable until", license.UpdateteableUntil.ToString());
                                }
                            }
                            catch (Exception iex)
                            {
                                AddRow("Skipped entries", "See log file");
                                Trace.Tracer.WriteLine("SYSTEMM REPORT ERROR (Skipped entries: See log file)", Tracer.MessageTypes.Error);
                                Trace.Tracer.WriteLine(iex.ToString(), Tracer.MessageTypes.Error);
                            }

                            // Users
                            try
                            {
                                // Without a login session or app instance this returns from
                                // GenerateReport entirely, so the configuration and session
                                // sections and the transaction wait below are skipped as well.
                                if (App.LoginSession == null || App.Instance == null)
                                    return;

                                AddRowSubHeader("Users");

                                DevExpress.Xpo.XPCollection<User> users = App.Instance.GetUsers(session1, false);
                                foreach (User user in users)
                                {
                                    AddRow("User name", user.FullName + " (" + user.Login + ") - " + user.OidString);
                                }
                            }
                            catch (Exception exi)
                            {
                                AddRow("Skipped entries", "See log file");
                                Trace.Tracer.WriteLine("SYSTEMM REPORT ERROR (Skipped entries: See log file)", Tracer.MessageTypes.Error);
                                Trace.Tracer.WriteLine(exi.ToString(), Tracer.MessageTypes.Error);
                            }
                            
                            // LocalConfig, show Global config / synchronization details first
                            try
                            {
                                LocalConfig lconfig = App.Instance.CurrentLocalConfig;
                                AddRowSubHeader("Global Configuration / Synchronization");
                                // Server synchronization settings are omitted in the CommonUser
                                // data directory mode.
                                if (App.DataDirMode != App.DataDirModes.CommonUser)
                                {
                                    AddRow("SyncWithServer", lconfig.SyncWithServer.ToString());
                                    AddRow("Server", lconfig.ServerAddress == null ? "" : lconfig.ServerAddress);
                                    AddRow("Port", lconfig.ServerPort.ToString());
                                }
                                AddRow("App Initialization", App.Instance.InitializationTime.ToString());

                                AddRowSubHeader("Backup");
                                AddRow("Do Backup", lconfig.DoBackups.ToString());
                                AddRow("Count", lconfig.BackupCount.ToString());
                                AddRow("generations", lconfig.BackupGenerations.ToString());
                                AddRow("Interval", lconfig.BackupInterval.ToString());
                                AddRow("Dir", lconfig.BackupDir == null ? "" : lconfig.BackupDir);
                            }
                            catch (Exception exi)
                            {
                                AddRow("Skipped entries", "See log file");
                                Trace.Tracer.WriteLine("SYSTEMM REPORT ERROR (Skipped entries: See log file)", Tracer.MessageTypes.Error);
                                Trace.Tracer.WriteLine(exi.ToString(), Tracer.MessageTypes.Error);
                            }

                            // Login Session
                            try
                            {
                                AddRowSubHeader("Session");
                                // Shows only a short hash of the network password (see Checksum),
                                // never the value itself.
                                AddRow("Checksum", Checksum(BLL.App.LoginSession.NetworkPassword));
                                AddRow("Auto Network Login", BLL.App.LoginSession.AutoNetworkLogin.ToString());
                                AddRow("Auto User Login", BLL.App.LoginSession.AutoUserLogin.ToString());
                                AddRow("User Id", BLL.App.LoginSession.UserId == null ? "" : BLL.App.LoginSession.UserId);
                            }
                            catch (Exception exi)
                            {
                                AddRow("Skipped entries", "See log file");
                                Trace.Tracer.WriteLine("SYSTEMM REPORT ERROR (Skipped entries: See log file)", Tracer.MessageTypes.Error);
                                Trace.Tracer.WriteLine(exi.ToString(), Tracer.MessageTypes.Error);
                            }

                            // End of Syslog
                        }
                    }
                }
                catch (Exception exj)
                {
                    AddRow("Skipped entries", "See log file");
                    Trace.Tracer.WriteLine("SYSTEMM REPORT ERROR (Skipped entries: See log file)", Tracer.MessageTypes.Error);
                    Trace.Tracer.WriteLine(exj.ToString(), Tracer.MessageTypes.Error);
                }
                // Wait for transactions to finish.
                while (session1.InTransaction == true) { }
            }
            catch (Exception e)
            {
                Trace.Tracer.WriteLine(e.ToString(), Tracer.MessageTypes.Error, "Error while generating report.");
            }
        }

        /// <summary>
        /// Hashes the UTF-8 bytes with SHA-256 and keeps the first four bytes as eight uppercase
        /// hex digits. BitConverter gives e.g. "3F-A1-00-7C", which becomes "3FA1007C". Null input
        /// yields an empty string.
        /// </summary>
        private static string Checksum(string value)
        {
            if (value == null)
                return "";
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(value));
                return BitConverter.ToString(hash, 0, 4).Replace("-", "");
            }
        }

        private void ShowReport()
        {
            GenerateReport();

            // Fixed file name in the data directory, overwritten on each load; the browser URL
            // below points at the same file.
            string filePath = App.DataDir + "\\SysLog.html";

            WriteHtmlToFile(filePath);

            string webURL = @"file:///" + App.DataDir + "/SysLog.html";
            webBrowser1.Url = new Uri(webURL);
        }

        /// <summary>
        /// Overwrites the file (append is false) using the system's default ANSI code page, with
        /// the full document from Html.
        /// </summary>
        private void WriteHtmlToFile(string file)
        {
            System.IO.StreamWriter sw = new System.IO.StreamWriter(file, false, Encoding.Default);
            sw.Write(Html);
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Full-width bold title row spanning both columns; not mirrored into txt.
        /// </summary>
        private void AddRowHeader(string itemName)
        {
            html += "<tr>";
            html += "<td colspan=2 class=header>";
            html += itemName;
            html += "</td>";
            html += "</tr>\n";
        }

        /// <summary>
        /// Each sub-header is preceded by a blank spacer row; like headers, it is not written to
        /// txt.
        /// </summary>
        private void AddRowSubHeader(string itemName)
        {
            AddEmptyRow();
            html += "<tr>";
            html += "<td colspan=2 class=subheader>";
            html += itemName;
            html += "</td>";
            html += "</tr>\n";
        }

        private void AddEmptyRow()
        {
            html += "<tr>";
            html += "<td colspan=2>";
            html += "&nbsp;";
            html += "</td>";
            html += "</tr>\n";
        }

        /// <summary>
        /// Adds a two-column row, with the label right-aligned and followed by a colon, and mirrors
        /// the pair into txt. Both strings are HTML-escaped before being inserted into the HTML.
        /// </summary>
        private void AddRow(string itemName, string itemInfo)
        {
            // Left cell holds the escaped label plus a colon; the right cell holds the escaped
            // value.
            html += "<tr>";
            html += "<td align=right valign=top class=content>";
            html += WebUtility.HtmlEncode(itemName) + ":&nbsp;";
            html += "</td>";
            html += "<td align class=content>";
            html += WebUtility.HtmlEncode(itemInfo);
            html += "</td>";
            html += "</tr>\n";
            // txt receives the unescaped strings joined by a single space, so AddRow("", "") adds
            // a line containing only a space.
            this.txt += itemName + " " + itemInfo + System.Environment.NewLine;
        }

        public string Html
        {
            get
            {
                // Rebuilt on each read from the three parts, so it reflects every row added so
                // far.
                return htmlhead + html + htmlfoot;
            }
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // A single HTML filter, with the host name gathered during the report as the
                // default file name.
                saveFileDialog1.Filter = "Html (*.html)|*.html;";
                saveFileDialog1.FilterIndex = 0;
                saveFileDialog1.FileName = this.hostname + ".html";
                DialogResult res = saveFileDialog1.ShowDialog();
                if (res == DialogResult.OK)
                {
                    // FileMode.Create replaces an existing file of the same name; the StreamWriter
                    // uses its default UTF-8 encoding, unlike the copy written to the data
                    // directory.
                    FileStream fs = new System.IO.FileStream(saveFileDialog1.FileName, FileMode.Create, FileAccess.Write);
                    StreamWriter sw = new System.IO.StreamWriter(fs);
                    sw.Write(Html);
                    sw.Close();
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine("Error during System Report Save\n\r" + ex.ToString(), Tracer.MessageTypes.FailureAudit, "An error occured during the saving of the System Report.");
            }
        }

        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Starts LogCreator.exe from the application's startup directory; a missing file
                // or failed start is logged and shown to the user.
                System.Diagnostics.Process.Start(System.IO.Path.Combine(Application.StartupPath, "LogCreator.exe"));
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                XtraMessageBox.Show(ex.Message);
            }
        }
    }
}
