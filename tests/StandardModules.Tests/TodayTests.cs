/*
 * Checks the Today module against the shared database. With TodayDays set to 3, it creates a daily
 * recurring appointment, tasks due tomorrow and in 30 days, and a contact whose birthday is two
 * days away, then reads the module's grid data sources. It checks that the series expands to today
 * plus three days, and that deleting an occurrence is handed to the host through the
 * DeleteAppointment event. It also checks that only tasks and birthdays inside the window are
 * listed, and that finishing and deleting a task reach the database. Rows are found by OID through
 * FindRow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BLL;
using BLL.Tests;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Xml;
using Xunit;

namespace StandardModules.Tests
{
    [Collection("modules")]
    public class TodayTests
    {
        public TodayTests(ModulesFixture fixture)
        {
            Assert.True(fixture.Db.Created, "Install.CreateNewData failed");
        }

        [Fact]
        public void TodayListsTheComingDaysAndFinishesAndDeletesATask()
        {
            User ann = ModuleHost.LogIn();
            Session session = App.Instance.GetAppSession();
            // The window is today plus three days, so a daily series gives four occurrences: days
            // 0, 1, 2 and 3.
            App.Instance.UserLocalConfig.TodayDays = 3;

            DateTime nine = DateTime.Today.AddHours(9);
            FolderApptItem daily = new FolderApptItem(session);
            daily.Subject = "standup";
            daily.Start = nine;
            daily.End = nine.AddMinutes(15);
            // The series starts today at nine; RecurrenceRange.NoEndDate means the series does not
            // end at the given end value.
            RecurrenceInfo info = new RecurrenceInfo(nine, nine.AddDays(30));
            info.Type = RecurrenceType.Daily;
            info.Range = RecurrenceRange.NoEndDate;
            // The pattern is stored as the scheduler's XML, with times kept as given
            // (DateSavingType.Original).
            daily.RecurPattern = new RecurrenceInfoXmlPersistenceHelper(info, DateSavingType.Original).ToXml();
            daily.AppointmentType = 1;
            daily.Folders.Add(ModuleHost.OwnFolder<ApptFolder>(ann, FolderTypes.AppointmentFolder));
            daily.Save();

            TaskFolder tasks = ModuleHost.OwnFolder<TaskFolder>(ann, FolderTypes.TaskFolder);
            FolderTaskItem due = new FolderTaskItem(session);
            due.Subject = "due tomorrow";
            due.Deadline = DateTime.Today.AddDays(1);
            due.Folders.Add(tasks);
            due.Save();
            FolderTaskItem later = new FolderTaskItem(session);
            later.Subject = "due next month";
            later.Deadline = DateTime.Today.AddDays(30);
            later.Folders.Add(tasks);
            later.Save();

            FolderContactItem birthday = new FolderContactItem(session);
            birthday.Firstname = "Bea";
            birthday.Lastname = "Birthday";
            // Born thirty years before the day after tomorrow, so the birthday falls two days
            // ahead, inside the three-day window.
            birthday.Birthday = DateTime.Today.AddDays(2).AddYears(-30);
            birthday.Folders.Add(App.Instance.GetPublicContactFolder(session));
            birthday.Save();

            ModuleToday today = new ModuleToday();
            RibbonPage page;
            using (Form form = ModuleHost.Show(today, ModuleHost.SettingsDir(), out page))
            {
                // the daily series gives today and the three coming days
                DataView appts = (DataView)ModuleHost.Field<GridControl>(today, "gridControlTodayAppts").DataSource;
                // The appointments grid is bound to a DataView, with one "standup" row per day in
                // the window.
                Assert.Equal(4, appts.Cast<DataRowView>().Count(r => (string)r["Subject"] == "standup"));
                // Each occurrence's day is read from the verdreckteSpalte column and must be
                // midnight of today plus 0, 1, 2 and 3 days, in that order.
                Assert.Equal(Enumerable.Range(0, 4).Select(d => DateTime.Today.AddDays(d)),
                    appts.Cast<DataRowView>().Where(r => (string)r["Subject"] == "standup").Select(r => (DateTime)r["verdreckteSpalte"]));

                // deleting an occurrence asks the host, with the series and the occurrence's day
                TodayAptEventArgs asked = null;
                // The handler only records the arguments, so nothing is actually deleted and the
                // series stays for the later checks.
                today.DeleteAppointment += (s, e) => asked = e;
                GridView apptView = ModuleHost.Field<GridView>(today, "gridViewTodayAppts");
                // Focuses tomorrow's occurrence, because the delete button acts on the focused
                // row.
                for (int i = 0; i < apptView.DataRowCount; i++)
                    if ((DateTime)((DataRowView)apptView.GetRow(i))["verdreckteSpalte"] == DateTime.Today.AddDays(1))
                        apptView.FocusedRowHandle = i;
                ModuleHost.Field<BarButtonItem>(today, "bbi_delete").PerformClick();
                // The arguments carry the series' OID together with the occurrence's day, rather
                // than an occurrence object.
                Assert.Equal(daily.OID, asked.AppointmentOid);
                Assert.Equal(DateTime.Today.AddDays(1), asked.Day);

                List<FolderTaskItem> shownTasks = (List<FolderTaskItem>)ModuleHost.Field<GridControl>(today, "gridControlTodayTasks").DataSource;
                Assert.Contains(shownTasks, t => t.OID == due.OID);
                // The task due in 30 days lies outside the three-day window.
                Assert.DoesNotContain(shownTasks, t => t.OID == later.OID);
                List<FolderContactItem> birthdays = (List<FolderContactItem>)ModuleHost.Field<GridControl>(today, "gridControlTodayContacts").DataSource;
                Assert.Contains(birthdays, c => c.OID == birthday.OID);

                // finish the focused task: saved, and gone from the list
                GridView taskView = ModuleHost.Field<GridView>(today, "gridViewTodayTasks");
                taskView.FocusedRowHandle = FindRow(taskView, due);
                ModuleHost.Field<BarButtonItem>(today, "bbi_finish_task").PerformClick();
                using (UnitOfWork fresh = new UnitOfWork())
                    Assert.True(fresh.GetObjectByKey<FolderTaskItem>(due.OID).Finished);
                // Read again after finishing: the data source now holds a list without the
                // finished task.
                shownTasks = (List<FolderTaskItem>)ModuleHost.Field<GridControl>(today, "gridControlTodayTasks").DataSource;
                Assert.DoesNotContain(shownTasks, t => t.OID == due.OID);

                // delete a task due today
                FolderTaskItem gone = new FolderTaskItem(session);
                gone.Subject = "to delete";
                gone.Deadline = DateTime.Today;
                gone.Folders.Add(tasks);
                gone.Save();
                // The new task is due today, inside the window; LoadData refills the grids so it
                // gets a row.
                today.LoadData();
                taskView.FocusedRowHandle = FindRow(taskView, gone);
                ModuleHost.Field<BarButtonItem>(today, "bbi_delete_task").PerformClick();
                using (UnitOfWork fresh = new UnitOfWork())
                {
                    FolderTaskItem read = fresh.GetObjectByKey<FolderTaskItem>(gone.OID);
                    // The deleted task may be gone entirely or only marked deleted; both count as
                    // removed.
                    Assert.True(read == null || read.IsDeleted);
                }
            }
        }

        /// <summary>
        /// Returns the data row index whose item has the given OID, or GridControl.InvalidRowHandle
        /// when no row holds it.
        /// </summary>
        static int FindRow(GridView view, FolderItem item)
        {
            for (int i = 0; i < view.DataRowCount; i++)
                if (((FolderItem)view.GetRow(i)).OID == item.OID)
                    return i;
            return GridControl.InvalidRowHandle;
        }
    }
}
