/*
 * Installer that the .NET install tooling uses to register the process as a service named
 * PimeroService, running as LocalSystem and starting automatically at boot.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.Windows.Forms;

namespace PimeroService
{
    /// <summary>
    /// RunInstaller(true) makes installutil run this class.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
            this.pimeroServiceInstaller = new System.ServiceProcess.ServiceInstaller();
            // 
            // serviceProcessInstaller1
            // 
            this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;
            // 
            // pimeroServiceInstaller
            // 
            this.pimeroServiceInstaller.Description = "Pimero network synchronization service.";
            this.pimeroServiceInstaller.DisplayName = "PimeroService";
            this.pimeroServiceInstaller.ServiceName = "PimeroService";
            this.pimeroServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.serviceProcessInstaller1,
            this.pimeroServiceInstaller});
        }

        #endregion

        /// <summary>
        /// The ServiceName set in InitializeComponent must equal PimeroService's own ServiceName,
        /// or the installed entry will not match the running service.
        /// </summary>
        public ProjectInstaller()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs as LocalSystem, so Username and Password stay null.
        /// </summary>
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
        /// <summary>
        /// Carries the service name, description and Automatic start type.
        /// </summary>
        private System.ServiceProcess.ServiceInstaller pimeroServiceInstaller;
    }
}
