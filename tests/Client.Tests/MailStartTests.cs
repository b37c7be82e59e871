using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLL;
using EmailModule;
using Xunit;

namespace Client.Tests
{
    /// <summary>The client started with an argument, as 015 registers it for mailto: links (and as a .eml opens).</summary>
    [Collection("client")]
    public class MailStartTests
    {
        public MailStartTests()
        {
            LogInWithAccount();
        }

        /// <summary>Logged in, with a mail account (the E-mail page's imports are named after it).</summary>
        internal static void LogInWithAccount()
        {
            if (App.Instance.GetActingUser(App.Instance.GetAppSession()) == null)
                ClientTests.LogInAs("zoe", "pw");
            if (EmailApp.Instance.AccountList.Count == 0)
            {
                new MailAccount { AccountNr = 1001, AccountName = "zoe", OwnerName = "Zoe", MailAddress = "zoe@mail.test",
                    PopServer = "127.0.0.1", PopPort = 110, SmtpServer = "127.0.0.1", SmtpPort = 2525 }.WriteAccountFile();
                EmailApp.Instance.ReloadAccountList();
            }
        }

        /// <summary>Starts the window with the argument and hands back the form of type T that it opened.</summary>
        static T Start<T>(string argument) where T : Form
        {
            using (MainWindow window = new MainWindow { Argument = argument })
            {
                window.Show();
                Application.DoEvents();
                T opened = Application.OpenForms.OfType<T>().Single(f => f.Visible);
                opened.Hide();
                window.Close();
                return opened;
            }
        }

        static string Text(Form form, string name)
        {
            return ((Control)form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form)).Text;
        }

        /// <summary>With a signature used for new mails whose text ends without a line break, as the account dialog stores
        /// one edited there, the link's body starts on a line of its own.</summary>
        [Fact]
        public void AMailtoLinkOpensANewMailToIt()
        {
            foreach (MailAccount account in EmailApp.Instance.AccountList)
            {
                account.Sig = @"{\rtf1 [SIG]Regards,\par Zoe[\\SIG]}";
                account.UseSigNew = true;
            }
            using (MailDetail mail = Start<MailDetail>("mailto:ada@example.org,bob@example.org?subject=Engine%20notes&cc=charles@example.org&body=Dear%20Ada%0D%0A"))
            {
                Assert.Equal("ada@example.org,bob@example.org", Text(mail, "teTo"));
                Assert.Equal("charles@example.org", Text(mail, "teCC"));
                Assert.Equal("Engine notes", Text(mail, "teSubject"));
                Assert.Contains("Regards,\nZoe\nDear Ada", Text(mail, "body"));
            }
        }

        [Fact]
        public void AnEmlFileOpensInTheViewerAndIsImported()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".eml");
            File.WriteAllText(path, "From: Grace <grace@example.org>\r\nTo: zoe@mail.test\r\nSubject: Compiler draft\r\n\r\nSee attached.\r\n");
            try
            {
                using (MailDetailReadOnly mail = Start<MailDetailReadOnly>(path))
                    Assert.Contains("Compiler draft", Texts(mail));
            }
            finally
            {
                File.Delete(path);
            }
            string import = Path.Combine(EmailApp.Instance.MailDataLocalFolders, EmailModule.Res.Strings.IMPORT_FOLDER_NAME);
            Assert.Contains(Directory.GetFiles(import, "*.eml"), f => File.ReadAllText(f).Contains("Subject: Compiler draft"));
        }

        static string[] Texts(Control c)
        {
            return new[] { c.Text }.Concat(c.Controls.Cast<Control>().SelectMany(Texts)).ToArray();
        }
    }
}
