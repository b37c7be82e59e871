/*
 * Drives the notes module, whose open notes are forms kept in its private noteForms dictionary,
 * keyed by each note's OID. The module's menu and ribbon buttons act on the note whose form is
 * active, so each test sets IsActive before clicking. Results are checked through a new
 * UnitOfWork, which shows what reached the database. A note's position is saved when the module
 * unloads and is read back by a new module shown with the same settings folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLL;
using BLL.Tests;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Xunit;

namespace StandardModules.Tests
{
    [Collection("modules")]
    public class NotesTests
    {
        public NotesTests(ModulesFixture fixture)
        {
            Assert.True(fixture.Db.Created, "Install.CreateNewData failed");
        }

        [Fact]
        public void NoteMovedToAnotherFolderThroughTheFolderMenu()
        {
            User ann = ModuleHost.LogIn();
            Session session = App.Instance.GetAppSession();
            NoteFolder own = ModuleHost.OwnFolder<NoteFolder>(ann, FolderTypes.NoteFolder);
            // A second folder owned by the user; reloading the access matrix lets the folder menu
            // list it.
            NoteFolder ideas = new NoteFolder(session, "Ann's ideas");
            ideas.Owner = ann;
            ideas.Save();
            App.Instance.LoadFolderAccessMatrix();
            FolderNoteItem note = new FolderNoteItem(session);
            note.Description = "call the plumber";
            note.Folders.Add(own);
            note.Save();

            ModuleNotes module = new ModuleNotes();
            RibbonPage page;
            using (Form form = ModuleHost.Show(module, ModuleHost.SettingsDir(), out page))
            {
                // The active note is the one the folder menu moves.
                ModuleHost.Field<Dictionary<Guid, NoteForm>>(module, "noteForms")[note.OID].IsActive = true;
                PopupMenu folders = ModuleHost.Field<PopupMenu>(module, "popupMenuFolders");
                Func<Folder, BarItem> item = f =>
                {
                    // Showing and hiding the popup fills its item links; each item's Tag is the
                    // folder it moves the note to.
                    folders.ShowPopup(Point.Empty);
                    folders.HidePopup();
                    return folders.ItemLinks.Cast<BarItemLink>().Select(l => l.Item).First(i => ((Folder)i.Tag).OID == f.OID);
                };
                item(ideas).PerformClick();
                item(own).PerformClick();
                // After both clicks the note is expected in the second folder only.
                using (UnitOfWork fresh = new UnitOfWork())
                    Assert.Equal(ideas.OID, fresh.GetObjectByKey<FolderNoteItem>(note.OID).Folders.Cast<Folder>().Single().OID);
            }
            // Removed so later tests in the collection do not see this note.
            note.Delete();
        }

        [Fact]
        public void NotesShowCreateEditCategorizeDeleteAndKeepTheirPlaces()
        {
            User ann = ModuleHost.LogIn();
            Session session = App.Instance.GetAppSession();
            NoteFolder own = ModuleHost.OwnFolder<NoteFolder>(ann, FolderTypes.NoteFolder);
            FolderNoteItem first = new FolderNoteItem(session);
            first.Description = "buy milk";
            first.Folders.Add(own);
            first.Save();
            string settings = ModuleHost.SettingsDir();

            ModuleNotes module = new ModuleNotes();
            RibbonPage page;
            using (Form form = ModuleHost.Show(module, settings, out page))
            {
                Dictionary<Guid, NoteForm> forms = ModuleHost.Field<Dictionary<Guid, NoteForm>>(module, "noteForms");
                Assert.Equal("buy milk", forms[first.OID].ContentText);

                // a new note goes into the user's own note folder
                ModuleHost.Field<BarButtonItem>(module, "bbi_new").PerformClick();
                // The only key besides the first note is the note the button created.
                Guid added = forms.Keys.Single(k => k != first.OID);
                using (UnitOfWork fresh = new UnitOfWork())
                    Assert.Equal(own.OID, fresh.GetObjectByKey<FolderNoteItem>(added).Folders.Cast<Folder>().Single().OID);

                // typed text is saved when the focus leaves the note
                NoteForm note = forms[first.OID];
                note.IsActive = true;
                TextBox box = ModuleHost.Field<TextBox>(note, "noteBox");
                box.Text = "buy milk and bread";
                // OnLeave is protected, so it is invoked by reflection, as a focus change would
                // raise it.
                typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
                using (UnitOfWork fresh = new UnitOfWork())
                    Assert.Equal("buy milk and bread", fresh.GetObjectByKey<FolderNoteItem>(first.OID).Description);

                // one category from the menu colours the note
                BarItem catItem = ModuleHost.Field<PopupMenu>(module, "popupMenuCats").ItemLinks.Cast<BarItemLink>().First().Item;
                catItem.PerformClick();
                Category cat = (Category)catItem.Tag;
                using (UnitOfWork fresh = new UnitOfWork())
                    Assert.Equal(cat.OID, fresh.GetObjectByKey<FolderNoteItem>(first.OID).Categories.Cast<Category>().Single().OID);
                Assert.Equal(cat.Color, note.BaseColor);

                // moved, and the place is kept for the next start
                note.Location = new Point(150, 60);
                // Unloading writes the note positions into the settings folder that the module
                // shown last reads.
                module.UnloadModule(true);

                forms[added].IsActive = true;
                ModuleHost.Field<BarButtonItem>(module, "bbi_delete").PerformClick();
                // A deleted note's form is removed from the dictionary.
                Assert.False(forms.ContainsKey(added));
                using (UnitOfWork fresh = new UnitOfWork())
                {
                    FolderNoteItem gone = fresh.GetObjectByKey<FolderNoteItem>(added);
                    Assert.True(gone == null || gone.IsDeleted);
                }
            }

            ModuleNotes again = new ModuleNotes();
            // A new module with the same settings folder must place the first note where it was
            // moved.
            using (Form form = ModuleHost.Show(again, settings, out page))
                Assert.Equal(new Point(150, 60), ModuleHost.Field<Dictionary<Guid, NoteForm>>(again, "noteForms")[first.OID].Location);
        }
    }
}
