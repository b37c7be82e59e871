using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BLL;
using DevExpress.Xpo;
using StandardModules;
using Xunit;
using static Client.Tests.ClientTests;
using static Client.Tests.ContactsPageTests;

namespace Client.Tests
{
    /// <summary>The notes page's commands as the main window joins them.</summary>
    [Collection("client")]
    public class NotesPageTests
    {
        [Fact]
        public void CopyAndPasteMakeASecondNoteAndCutAndPastePutTheNoteBackOnce()
        {
            Session session = App.Instance.GetAppSession();
            if (App.Instance.GetActingUser(session) == null)
                LogInAs("zoe", "pw");
            Folder folder = App.Instance.GetActingUser(session).GetFirstFolderOfType(FolderTypes.NoteFolder);
            Category home = new Category(session) { Name = "Home", FolderType = FolderTypes.NoteFolder, Color = Color.Khaki };
            home.Save();
            FolderNoteItem plumber = new FolderNoteItem(session) { OID = Guid.NewGuid(), Description = "Call plumber about the tap" };
            plumber.Folders.Add((NoteFolder)folder);
            plumber.Categories.Add(home);
            plumber.Save();
            OnPage(2, (window, page) =>
            {
                Func<NoteForm[]> shown = () => All(window).OfType<NoteForm>().Where(n => n.ContentText == plumber.Description).ToArray();
                // the note focused by a click, copied and pasted: a second one, in the category's colour
                shown().Single().IsActive = true;
                Command(page, "Copy").PerformClick();
                Command(page, "Paste").PerformClick();
                Assert.Equal(2, shown().Length);
                Assert.All(shown(), n => Assert.Equal(Color.Khaki.ToArgb(), n.BaseColor.ToArgb()));
                // the copy, in front and focused, cut: it goes; pasted: it is back once
                NoteForm copy = shown().Single(n => n.Oid != plumber.OID);
                Assert.Equal(0, copy.Parent.Controls.GetChildIndex(copy));
                Command(page, "Cut").PerformClick();
                Assert.Single(shown());
                Command(page, "Paste").PerformClick();
                Assert.Equal(2, shown().Length);
                // plain text on the clipboard adds no note
                Clipboard.SetText(plumber.Description);
                Command(page, "Paste").PerformClick();
                Assert.Equal(2, shown().Length);
            });
            FolderNoteItem[] stored = new XPCollection<FolderNoteItem>(new UnitOfWork(session.DataLayer)).Where(n => n.Description == plumber.Description).ToArray();
            Assert.Equal(2, stored.Length);
            Assert.All(stored, n => Assert.Equal(new[] { home.OID, folder.OID }, new[] { n.Categories.Single().OID, n.Folders.Single().OID }));
        }
    }
}
