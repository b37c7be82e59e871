/*
 * Closes running application processes (a setup wizard, a server admin tool and a registered
 * service) and then offers to remove an older Firebird server. The form's Shown event calls
 * excecute_Closer, which runs each stage in order on the UI thread. Each stage polls the
 * BLL.Utilities.Install checks in busy loops that call Application.DoEvents so the window keeps
 * repainting. A confirmed abort, or a stage that outlasts its 60-second limit, sets
 * Environment.ExitCode to -1 and closes the form, which ends Application.Run in Main.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PimeroCloser 
{
  public class PimeroInstallCloser_MainView : Form
  {
    /// <summary>
    /// Holds designer components, which Dispose releases.
    /// </summary>
    private IContainer components;
    /// <summary>
    /// Shows the text of the stage currently running.
    /// </summary>
    private Label labelControl1;
    private ProgressBar progressBar1;

    public PimeroInstallCloser_MainView()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Stages run strictly in sequence: program and wizard, server admin, service, old database
    /// server, then a done message; running records whether any of the first three found work, and
    /// the done message shows only then.
    /// </summary>
    private void excecute_Closer()
    {
      // E is passed by ref to every BLL call but is never read in this method.
      Exception E = null;
      DateTime finish = DateTime.MaxValue;
      DateTime pause;
      bool running = false;
      bool abort = false;

      if (BLL.Utilities.Install.SetupWizardRunning(ref E) || BLL.Utilities.Install.GartarelProgramRunning(ref E))
      {
        // Answering No here does not stop the run by itself; only a Yes to the second prompt
        // aborts, and a No there carries on to the closing stage.
        if (MessageBox.Show(Strings.RUNNING_MSG, 
          "Pimero Closer", MessageBoxButtons.YesNo) != DialogResult.Yes)
        {
          if (MessageBox.Show(Strings.ABORT_CONFIRM_MSG, 
            "Pimero Closer", MessageBoxButtons.YesNo) == DialogResult.Yes)
          {
            Environment.ExitCode = (-1);
            abort = true;
          }
        }
      }

      if (abort)
      {
        Close();
        return;
      }

      if (BLL.Utilities.Install.GartarelProgramRunning(ref E) || 
        BLL.Utilities.Install.SetupWizardRunning(ref E))
      {
        running = true;
        // The one-second pause deadline is taken before the loop, so the settle wait after it
        // lasts only whatever part of that second is left.
        pause = DateTime.Now + new TimeSpan(0, 0, 1);

        finish = DateTime.MaxValue;
        labelControl1.Text = Strings.CLOSE_PIMERO_MSG;
        finish = DateTime.Now + new TimeSpan(0, 0, 60);
        // Each pass asks the wizard to close, then escalates by time left: with more than 10
        // seconds remaining it asks the program to close, and below 10 it kills it, e.g. at 55 s
        // left a close, at 8 s left a kill; at exactly 10 s neither runs.
        while ((BLL.Utilities.Install.GartarelProgramRunning(ref E) 
          || BLL.Utilities.Install.SetupWizardRunning(ref E)) && 
          !abort)
        {
          Application.DoEvents();
          BLL.Utilities.Install.closeGartarelSetupWizard(ref E);
          if (finish - DateTime.Now > new TimeSpan(0, 0, 10))
          {
            BLL.Utilities.Install.closeGartarel(ref E);
          }
          if (finish - DateTime.Now < new TimeSpan(0, 0, 10))
          {
            BLL.Utilities.Install.killGartarel(ref E);
          }
          // Past the 60-second limit the user is warned, the exit code becomes -1 and the loop
          // stops at its next test.
          if (DateTime.Now > finish)
          {
            MessageBox.Show(Strings.UNABLE_CLOSE_MSG, 
              "Pimero Closer");
            Environment.ExitCode = (-1);
            abort = true;
          }
        }

        if (abort)
        {
          Close();
          return;
        }

        while (DateTime.Now < pause)
        {
          Application.DoEvents();
        }
      }

      if (BLL.Utilities.Install.ServerAdminRunning(ref E))
      {
        running = true;
        labelControl1.Text = Strings.CLOSE_ADMIN_MSG;
        finish = DateTime.Now + new TimeSpan(0, 0, 60);
        // Same polling as above but with no kill step: only closeServerAdmin is retried until the
        // tool exits or 60 seconds pass.
        while (BLL.Utilities.Install.ServerAdminRunning(ref E) && !abort)
        {
          Application.DoEvents();
          BLL.Utilities.Install.closeServerAdmin(ref E);
          if (DateTime.Now > finish)
          {
            MessageBox.Show(Strings.UNABLE_CLOSE_MSG, 
              "Pimero Closer");
            Environment.ExitCode = (-1);
            abort = true;
          }
        }

        if (abort)
        {
          Close();
          return;
        }
        finish = DateTime.Now + new TimeSpan(0, 0, 1);
        while (DateTime.Now < finish)
        {
          Application.DoEvents();
        }
      }

      if (BLL.Utilities.Install.GartarelServiceRegistered(ref E))
      {
        running = true;
        labelControl1.Text = Strings.SEARCH_SERVICE_MSG;
        // The deadline is set before the service is stopped, so the wait below only fills what
        // remains of that second.
        finish = DateTime.Now + new TimeSpan(0, 0, 1);
        if (BLL.Utilities.Install.GartarelServiceRegistered(ref E))
        {
          labelControl1.Text = Strings.STOP_SERVICE_MSG;
          BLL.Utilities.Install.StopGartarelService(ref E);
        }
        while (DateTime.Now < finish)
        {
          Application.DoEvents();
        }
      }

      // Runs whether or not anything was closed above, and reports its own errors.
      UninstallOldFirebirds();

      if (running)
      {
        labelControl1.Text = Strings.DONE_MSG;
        finish = DateTime.Now + new TimeSpan(0, 0, 1);
        while (DateTime.Now < finish)
        {
          Application.DoEvents();
        }
      }

      Close();
    }

    /// <summary>
    /// An instance whose directory path lacks "2_1" is treated as old; after the user's Yes its
    /// uninstaller runs silently and is awaited, then security2.fdb is copied to the new directory.
    /// Any exception is shown in a message box, not rethrown.
    /// </summary>
    private static void UninstallOldFirebirds()
    {
      try 
      {
        Microsoft.Win32.RegistryKey regKey = 
          Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Firebird Project\Firebird Server\Instances");
        if (regKey == null)
          return;
        // string.Concat turns a missing value into an empty string, which the next check returns
        // on.
        string directoryName = string.Concat(regKey.GetValue("DefaultInstance"));
        regKey.Close();
        if (directoryName == "")
          return;

        if (!directoryName.Contains("2_1"))
        {
          var result = MessageBox.Show(string.Format(Strings.UPDATE_FIREBIRD, "2.0"),
            "Update Firebird Server", MessageBoxButtons.YesNo);
          if (result != DialogResult.Yes)
            return;

          System.Diagnostics.Process p = new System.Diagnostics.Process();
          p.StartInfo.FileName = Path.Combine(directoryName, "unins000.exe");
          p.StartInfo.Arguments = "/VERYSILENT";
          p.StartInfo.CreateNoWindow = true;
          p.StartInfo.RedirectStandardError = true;
          p.StartInfo.RedirectStandardOutput = true;
          p.StartInfo.UseShellExecute = false;
          p.Start();
          p.WaitForExit();

          string newFirebirdDirectory = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Firebird\Firebird_2_1");
          string security2Path = Path.Combine(directoryName, "security2.fdb");
          string newSecurity2Path = Path.Combine(newFirebirdDirectory, "security2.fdb");

          // The copy happens only when the old file exists and the target does not, so an existing
          // security2.fdb is never overwritten.
          if (File.Exists(security2Path) && !File.Exists(newSecurity2Path))
          {
            if (!Directory.Exists(newFirebirdDirectory))
              Directory.CreateDirectory(newFirebirdDirectory);
            File.Copy(security2Path, newSecurity2Path, false);
          }
        }
      }
      catch (Exception unknown)
      {
        MessageBox.Show(unknown.ToString());
      }
    }

    /// <summary>
    /// Work starts on Shown rather than in the constructor, so the form is visible before the
    /// blocking loops begin.
    /// </summary>
    private void MainView_Shown(object sender, EventArgs e)
    {
      excecute_Closer();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout; it also attaches MainView_Shown to Shown, which is what starts the closing
    /// work.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(PimeroInstallCloser_MainView));
      labelControl1 = new Label();
      progressBar1 = new ProgressBar();
      this.SuspendLayout();
      // 
      // labelControl1
      // 
      labelControl1.AutoSize = true;
      labelControl1.Location = new Point(12, 9);
      labelControl1.Name = "labelControl1";
      labelControl1.Size = new Size(35, 13);
      labelControl1.TabIndex = 2;
      labelControl1.Text = "label1";
      // 
      // progressBar1
      // 
      progressBar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      progressBar1.Location = new Point(12, 35);
      progressBar1.Name = "progressBar1";
      progressBar1.Size = new Size(268, 23);
      progressBar1.Style = ProgressBarStyle.Marquee;
      progressBar1.TabIndex = 3;
      // 
      // PimeroInstallCloser_MainView
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(292, 71);
      this.Controls.Add(progressBar1);
      this.Controls.Add(labelControl1);
      this.Icon = (Icon)resources.GetObject("$this.Icon");
      this.Name = "PimeroInstallCloser_MainView";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Pimero Closer";
      this.Shown += new EventHandler(MainView_Shown);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
