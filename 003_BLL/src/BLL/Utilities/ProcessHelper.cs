/*
 * Runs a companion executable and blocks until it ends, and defines a small designer-built notice
 * form. StartProcess picks the exe path depending on whether a debugger is attached, starts the
 * program with a hidden window, keeps the caller's message loop running while it polls for exit,
 * and returns the exit code. Failures are traced and rethrown.
 */
using System;
using System.Windows.Forms;
using BLL;
using BLL.Trace;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Diagnostics;


namespace BLL.Utilities
{
    public class ProcessHelper
    {
        public static int StartProcess(string programName, string args)
        {
            try
            {
                // Under a debugger the path is taken relative to the current directory: "Tool"
                // becomes ..\..\..\Tool\bin\Release\Tool.exe, which is then made absolute.
                if (System.Diagnostics.Debugger.IsAttached)
                {//During debugging, take ther release exe from bin\Release
                    string configuration = "Release";
                    programName = "..\\..\\..\\" + programName + "\\bin\\" + configuration + "\\" + programName + ".exe";
                    programName = Path.GetFullPath(programName);
                }
                else
                {//In normal execution, take the program exe
                    // Otherwise the exe must sit in the running application's startup folder.
                    programName = Path.Combine(Application.StartupPath, programName + ".exe");
                }

                Process newProc = new Process();
                newProc.StartInfo.FileName = programName;
                newProc.StartInfo.Arguments = args;
                newProc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                newProc.Start();


                // Polling every 50 ms with DoEvents lets a WinForms caller keep painting and
                // responding while it waits. ExitCode is read only after the process has exited.
                while (!newProc.HasExited)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }

                return newProc.ExitCode;
            }
            catch (Exception exc)
            {
                // Logs the resolved program path and the arguments before the exception details,
                // then passes the exception on to the caller.
                Tracer.WriteLine("FAIL: StartProcess(" + programName + ", " + args + ")", Tracer.MessageTypes.Error);
                Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.Error);
                throw exc;
            }
        }
    }

    public class frmServiceDesktopAdvice : Form
    {
        /// <summary>
        /// Disposes the designer component container when one exists, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmServiceDesktopAdvice));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // frmServiceDesktopAdvice
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = null;
            this.Name = "frmServiceDesktopAdvice";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmServiceDesktopAdvice_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        public frmServiceDesktopAdvice()
        {
            InitializeComponent();
        }





        /// <summary>
        /// InitializeComponent sets TopMost, and Load resets it, so the form is not kept above
        /// other windows once loaded.
        /// </summary>
        private void frmServiceDesktopAdvice_Load(object sender, EventArgs e)
        {
            this.TopMost = false;
        }
    }
}
