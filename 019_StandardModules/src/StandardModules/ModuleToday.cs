/*
 * Shows a dashboard of three lists for a window of days held in userLocalConfig.TodayDays: the
 * acting user's appointments, unfinished tasks with deadlines in that window, and contacts whose
 * birthdays fall in it. The constructor fetches the session, the config and the acting user. The
 * host then calls InitializeModule, which fills the strings, adds the ribbon buttons and sets the
 * label texts, and then calls LoadData to fill the three grids. Appointment and task buttons and
 * grid double-clicks raise events for the host to handle, then reload; finishing and deleting a
 * task are done here directly on the focused item. Editing the day count writes TodayDays, and its
 * PropertyChanged handler rewrites the subheads and reloads all three lists.
 */
namespace StandardModules
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;

	using DevExpress.Utils;
	using DevExpress.Xpo;
	using DevExpress.XtraNavBar;
	using DevExpress.XtraEditors;
	using DevExpress.XtraBars;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.BandedGrid;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraScheduler;

	using BLL;
	using BLL.Config;
	using BLL.Resources;
	using BLL.Trace;

	using ModuleBase;

	/// <summary>
	/// Summary description for ModuleToday.
	/// </summary>
	public class ModuleToday : XtraUserControl, IRibbonPage
	{
		#region Events
		/// <summary>
		/// Raised by the new-appointment button, and by a double-click on the appointment grid when
		/// no row is focused. The module creates nothing itself and reloads after the handlers
		/// return.
		/// </summary>
		public event EventHandler CreateAppointment;
		/// <summary>
		/// Carries the appointment Guid and the midnight of the clicked row's day, so a handler can
		/// tell which instance of a recurring series was chosen.
		/// </summary>
		public event EventHandler<TodayAptEventArgs> TodayAptDoubleClicked;
		/// <summary>
		/// Takes the same arguments as TodayAptDoubleClicked. The handler performs the deletion;
		/// this module only reloads afterwards.
		/// </summary>
		public event EventHandler<TodayAptEventArgs> DeleteAppointment;

		/// <summary>
		/// Raised by the new-task button, and by the edit-task path when no task is focused.
		/// </summary>
		public event EventHandler CreateTask;
		/// <summary>
		/// Raised with the focused FolderTaskItem wrapped in a TaskEventArgs.
		/// </summary>
		public event EventHandler<TaskEventArgs> EditTask;
		#endregion

		#region Members
		#region UI Controls
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraLayout.LayoutControl layoutControl3;
		private System.Windows.Forms.Panel panel7;
		private DevExpress.XtraGrid.GridControl gridControlTodayContacts;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewTodayContacts;
		private DevExpress.XtraGrid.Columns.GridColumn colBirthday2;
		private DevExpress.XtraGrid.Columns.GridColumn colFullname;
		private System.Windows.Forms.Panel panel5;
		private DevExpress.XtraEditors.LabelControl labelControlBirthdays;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel4;
		private DevExpress.XtraEditors.LabelControl labelControlTasks;
		private DevExpress.XtraGrid.GridControl gridControlTodayTasks;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewTodayTasks;
		private DevExpress.XtraGrid.Columns.GridColumn colSubject2;
		private DevExpress.XtraGrid.Columns.GridColumn colDaysToDeadline;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private DevExpress.XtraEditors.LabelControl labelControlSchedule;		
		private DevExpress.XtraGrid.GridControl gridControlTodayAppts;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewTodayAppts;		
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem34;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem35;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem39;
		private DevExpress.XtraGrid.Columns.GridColumn AppointmentGuid;
		/// <summary>
		/// The appointment grid groups and sorts by this column. It holds the start date without
		/// time, and gridViewTodayAppts_CustomColumnDisplayText rewrites how it is displayed.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn verdreckteSpalte;
		private DevExpress.XtraGrid.Columns.GridColumn Time;
		private DevExpress.XtraGrid.Columns.GridColumn Subject;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControlShowDays;
		/// <summary>
		/// The designer limits it to 1..31. Each edit writes TodayDays, and the PropertyChanged
		/// handler then reloads everything.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit spinEditShowDays;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemShowDays;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		#endregion

		/// <summary>
		/// Maps keys to texts and is filled by InitializeStrings. It stays null until
		/// InitializeModule runs, so any lookup before that fails.
		/// </summary>
		private Dictionary<string, string> moduleStrings;

		/// <summary>
		/// The ribbon page is supplied by the host, and both button groups are added to it.
		/// </summary>
		private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage;

		/// <summary>
		/// XPO session taken from App.Instance. It is used to look up the config, the acting user,
		/// the task folders, the tasks and the contacts.
		/// </summary>
		private DevExpress.Xpo.Session session;
		/// <summary>
		/// Its TodayDays value is the window in days shared by all three lists and by the subhead
		/// labels.
		/// </summary>
		private UserLocalConfig userLocalConfig;

		private SchedulerStorage schedulerStorage1;
		private Hashtable aptHash;
		/// <summary>
		/// The user whose appointments and owned task folders are listed.
		/// </summary>
		private User actingUser;

		/// <summary>
		/// Kept as fields so the focused-row handlers can enable and disable them later.
		/// </summary>
		private BarButtonItem bbi_new, bbi_edit, bbi_delete, 
			bbi_new_task, bbi_edit_task, bbi_finish_task, bbi_delete_task;
		#endregion

		/// <summary>
		/// The session must come first, because the config and the acting user are looked up
		/// through it. The subscription comes after InitializeComponent, once the labels it
		/// rewrites exist.
		/// </summary>
		public ModuleToday()
		{
			session = App.Instance.GetAppSession();
			userLocalConfig = App.Instance.GetUserLocalConfig(session);
			actingUser = App.Instance.GetActingUser(session);

			InitializeComponent();

			// Any later change to TodayDays, including one made from the spin editor, lands in
			// userLocalConfig_PropertyChanged.
			userLocalConfig.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(userLocalConfig_PropertyChanged);
		}

		#region Skinning
		/// <summary>
		/// Holds the skin name last seen by LookAndFeel_StyleChanged. It lets that handler skip
		/// repainting when the style changes without a skin switch.
		/// </summary>
		private string oldSkin = "";
		/// <summary>
		/// These defaults apply only until SetColors replaces them with skin-translated colors.
		/// </summary>
		private Color backColor = Color.White;
		private Color headerBackground = Color.LightGray;
		private Color normalText = Color.Black;
		private Color shadyText = Color.DimGray;

		/// <summary>
		/// Colors are applied once the base load has run. The handler is attached afterwards so
		/// later skin switches repaint too.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.SetColors();
			this.LookAndFeel.StyleChanged += new EventHandler(LookAndFeel_StyleChanged);
		}
		private void LookAndFeel_StyleChanged(object sender, EventArgs e)
		{
			// StyleChanged also fires for style changes other than a skin switch; comparing names
			// avoids recoloring in that case.
			if (oldSkin != this.LookAndFeel.ActiveSkinName)
			{
				oldSkin = this.LookAndFeel.ActiveSkinName;
				this.SetColors();
			}
		}

		/// <summary>
		/// Passes the system colors through the active skin so headers, subheads and grids match
		/// the theme. The same color set is applied to all three columns of the dashboard.
		/// </summary>
		private void SetColors()
		{
			DevExpress.Skins.Skin currentSkin = DevExpress.Skins.CommonSkins.GetSkin(this.LookAndFeel);

			this.backColor = currentSkin.TranslateColor(SystemColors.Window);
			this.headerBackground = currentSkin.TranslateColor(SystemColors.Control);
			this.normalText = currentSkin.TranslateColor(SystemColors.ControlText);
			this.shadyText = currentSkin.TranslateColor(SystemColors.GrayText);

			// For each of the three headers, the title gets the normal text color, the subhead
			// gets the gray text color and the panel gets the header background.
			this.labelControlSchedule.ForeColor = this.normalText;
			this.labelControl3.ForeColor = this.shadyText;
			this.panel3.BackColor = this.headerBackground;

			this.labelControlTasks.ForeColor = this.normalText;
			this.labelControl1.ForeColor = this.shadyText;
			this.panel4.BackColor = this.headerBackground;

			this.labelControlBirthdays.ForeColor = this.normalText;
			this.labelControl2.ForeColor = this.shadyText;
			this.panel5.BackColor = this.headerBackground;

			// Focused and group rows get the window color, so a focused row stands out only
			// through the underlined font set in the designer rather than a highlight.
			this.gridViewTodayAppts.Appearance.FocusedRow.ForeColor = this.normalText;
			this.gridViewTodayAppts.Appearance.FocusedRow.BackColor = this.backColor;
			this.gridViewTodayAppts.Appearance.GroupRow.BackColor = this.backColor;

			this.gridViewTodayTasks.Appearance.FocusedRow.ForeColor = this.normalText;
			this.gridViewTodayTasks.Appearance.FocusedRow.BackColor = this.backColor;
			this.gridViewTodayTasks.Appearance.GroupRow.BackColor = this.backColor;

			this.gridViewTodayContacts.Appearance.FocusedRow.ForeColor = this.normalText;
			this.gridViewTodayContacts.Appearance.FocusedRow.BackColor = this.backColor;
			this.gridViewTodayContacts.Appearance.GroupRow.BackColor = this.backColor;

			// The outer panels and the control itself share the window color, so there are no
			// visible seams between columns.
			this.panel1.BackColor = this.backColor;
			this.panel2.BackColor = this.backColor;
			this.panel7.BackColor = this.backColor;
			this.BackColor = this.backColor;
		}
		#endregion

		#region IModule Members

		/// <summary>
		/// A fixed identifier, unlike DisplayName, which is localized.
		/// </summary>
		public string ModuleName { get { return "ModuleToday"; } }
		
		/// <summary>
		/// Valid only after InitializeModule has filled moduleStrings.
		/// </summary>
		public string DisplayName { get { return moduleStrings["MOD_DISPLAY_NAME"]; } }

		/// <summary>
		/// Order matters here. ribbonPage must be stored before InitializeFuntions adds groups to
		/// it, and the strings must exist before InitializeFuntions and TranslateDesignerGUI read
		/// them.
		/// </summary>
		public void InitializeModule(string culture, DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage, string pathToUserSettingsDir)
		{
			this.ribbonPage = ribbonPage;

			this.InitializeStrings(culture);

			this.InitializeFuntions();
			this.TranslateDesignerGUI(culture);

			this.LoadLayout(pathToUserSettingsDir);
		}

		/// <summary>
		/// Nothing is persisted, so the settings directory is ignored.
		/// </summary>
		public void LoadLayout(string pathToUserSettingsDir)
		{
			// nothing to do
		}

		public void SaveLayout(string pathToUserSettingsDir)
		{
			// nothing to do
		}

		/// <summary>
		/// The three loaders run in order under one catch. An exception in one skips those after it
		/// for this call and is only traced. LoadTodayAppts catches its own data errors and returns
		/// whatever rows it built.
		/// </summary>
		public void LoadData()
		{
			try
			{
				DisplayTodayAppts();
				LoadTodayTasks();
				LoadTodayBirthdays();
			}
			catch (Exception ex)
			{
				Tracer.WriteLine(ex.ToString());
			}
		}

		public void UnloadModule(bool programExit)
		{
			// nothing to do
		}
		#endregion		
	
		#region Preparation
		/// <summary>
		/// Stores the scheduler storage and appointment hash handed over by the host.
		/// </summary>
		public void SetSchedulerStorage(SchedulerStorage ss, Hashtable aptHash)
		{
			this.schedulerStorage1 = ss;
			this.aptHash          = aptHash;			
		}

		/// <summary>
		/// Any culture starting with "de" (for example de-DE or de-AT) gets German; every other
		/// culture gets English. Both branches must define the same keys, because lookups use the
		/// indexer and would throw on a missing key.
		/// </summary>
		private void InitializeStrings(string culture)
		{
			moduleStrings = new Dictionary<string, string>();

			if (culture.StartsWith("de"))
			{
				moduleStrings.Add("MOD_DISPLAY_NAME", "Heute");

				moduleStrings.Add("MOD_GROUP_APPTS", "Termin");
				moduleStrings.Add("MOD_FUNC_NEWAPPT", "Neuer Termin");
				moduleStrings.Add("MOD_FUNC_TTT_NEWAPPT", "Einen neuen Termin anlegen");
				moduleStrings.Add("MOD_FUNC_TT_NEWAPPT", "Öffnet einen neuen Termindialog");
				moduleStrings.Add("MOD_FUNC_EDITAPPT", "Bearbeiten");
				moduleStrings.Add("MOD_FUNC_TTT_EDITAPPT", "Termin bearbeiten");
				moduleStrings.Add("MOD_FUNC_TT_EDITAPPT", "Öffnet den Termindialog");
				moduleStrings.Add("MOD_FUNC_DELAPPT", "Löschen");
				moduleStrings.Add("MOD_FUNC_TTT_DELAPPT", "Termin löschen");
				moduleStrings.Add("MOD_FUNC_TT_DELAPPT", "Löscht den ausgewählten Termin");

				moduleStrings.Add("MOD_GROUP_TASKS", "Aufgabe");
				moduleStrings.Add("MOD_FUNC_NEWTASK", "Neue Aufgabe");
				moduleStrings.Add("MOD_FUNC_TTT_NEWTASK", "Einen neue Aufgabe anlegen");
				moduleStrings.Add("MOD_FUNC_TT_NEWTASK", "Öffnet einen neuen Aufgabendialog");
				moduleStrings.Add("MOD_FUNC_EDITTASK", "Bearbeiten");
				moduleStrings.Add("MOD_FUNC_TTT_EDITTASK", "Aufgabe bearbeiten");
				moduleStrings.Add("MOD_FUNC_TT_EDITTASK", "Öffnet den Aufgabendialog");
				moduleStrings.Add("MOD_FUNC_FINISHTASK", "Fertigstellen");
				moduleStrings.Add("MOD_FUNC_TTT_FINISHTASK", "Aufgabe Fertigstellen");
				moduleStrings.Add("MOD_FUNC_TT_FINISHTASK", "Markiert die ausgewählte Aufgabe als abgeschlossen");
				moduleStrings.Add("MOD_FUNC_DELTASK", "Löschen");
				moduleStrings.Add("MOD_FUNC_TTT_DELTASK", "Aufgabe löschen");
				moduleStrings.Add("MOD_FUNC_TT_DELTASK", "Löscht die ausgewählte Aufgabe");

				moduleStrings.Add("DAYS_TO_DEADLINE", "Zu erledigen bis");

				// {0} is filled with the end date of the window, as a short date.
				moduleStrings.Add("SUBHEAD_APPT", "Termine bis {0}");
				moduleStrings.Add("SUBHEAD_TASK", "Aufgaben mit Frist vor {0}");
				moduleStrings.Add("SUBHEAD_CONTACT", "Geburtstage bis {0}");
			}
			else
			{
				moduleStrings.Add("MOD_DISPLAY_NAME", "Today");

				moduleStrings.Add("MOD_GROUP_APPTS", "Appointment");
				moduleStrings.Add("MOD_FUNC_NEWAPPT", "New Appointment");
				moduleStrings.Add("MOD_FUNC_TTT_NEWAPPT", "Create a new appointment");
				moduleStrings.Add("MOD_FUNC_TT_NEWAPPT", "Open the appointment dialog");
				moduleStrings.Add("MOD_FUNC_EDITAPPT", "Edit");
				moduleStrings.Add("MOD_FUNC_TTT_EDITAPPT", "Edit appointment");
				moduleStrings.Add("MOD_FUNC_TT_EDITAPPT", "Open the appointment dialog");
				moduleStrings.Add("MOD_FUNC_DELAPPT", "Delete");
				moduleStrings.Add("MOD_FUNC_TTT_DELAPPT", "Delete appointment");
				moduleStrings.Add("MOD_FUNC_TT_DELAPPT", "Delete the selected appointment");

				moduleStrings.Add("MOD_GROUP_TASKS", "Task");
				moduleStrings.Add("MOD_FUNC_NEWTASK", "New Task");
				moduleStrings.Add("MOD_FUNC_TTT_NEWTASK", "Create a new task");
				moduleStrings.Add("MOD_FUNC_TT_NEWTASK", "Open the task dialog");
				moduleStrings.Add("MOD_FUNC_EDITTASK", "Edit");
				moduleStrings.Add("MOD_FUNC_TTT_EDITTASK", "Edit task");
				moduleStrings.Add("MOD_FUNC_TT_EDITTASK", "Open the task dialog");
				moduleStrings.Add("MOD_FUNC_FINISHTASK", "Finish");
				moduleStrings.Add("MOD_FUNC_TTT_FINISHTASK", "Finish Task");
				moduleStrings.Add("MOD_FUNC_TT_FINISHTASK", "Marks the selected task as finished");
				moduleStrings.Add("MOD_FUNC_DELTASK", "Delete");
				moduleStrings.Add("MOD_FUNC_TTT_DELTASK", "Delete task");
				moduleStrings.Add("MOD_FUNC_TT_DELTASK", "Delete the selected task");

				moduleStrings.Add("DAYS_TO_DEADLINE", "Should be done until");

				moduleStrings.Add("SUBHEAD_APPT", "Appointments until {0}");
				moduleStrings.Add("SUBHEAD_TASK", "Tasks with deadline before {0}");
				moduleStrings.Add("SUBHEAD_CONTACT", "Birthdays until {0}");
			}
		}

		/// <summary>
		/// Each subhead shows now plus TodayDays as a short date; for example, TodayDays 7 on the
		/// 10th of a month shows the 17th. Any exception is only traced, which leaves the designer
		/// texts in place.
		/// </summary>
		private void TranslateDesignerGUI(string culture)
		{
			try
			{
				// dynamisch
				this.labelControl3.Text = string.Format(moduleStrings["SUBHEAD_APPT"], DateTime.Now.AddDays(userLocalConfig.TodayDays).ToShortDateString());
				this.labelControl1.Text = string.Format(moduleStrings["SUBHEAD_TASK"], DateTime.Now.AddDays(userLocalConfig.TodayDays).ToShortDateString());
				this.labelControl2.Text = string.Format(moduleStrings["SUBHEAD_CONTACT"], DateTime.Now.AddDays(userLocalConfig.TodayDays).ToShortDateString());

				// statisch
				if (culture.StartsWith("de"))
				{
					this.labelControlSchedule.Text = "Termine";
					this.labelControlTasks.Text = "Aufgaben";
					this.labelControlBirthdays.Text = "Geburtstage";
					
					this.layoutControlItemShowDays.Text = "Zeige die nächsten";
					this.labelControlShowDays.Text = "Tage";
				}
				else
				{
					this.labelControlSchedule.Text = "Schedule";
					this.labelControlTasks.Text = "Tasks";
					this.labelControlBirthdays.Text = "Birthdays";

					this.layoutControlItemShowDays.Text = "Show the next";
					this.labelControlShowDays.Text = "days";
				}
			}
			catch (Exception ex)
			{
				Tracer.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Builds two ribbon groups, one for appointments and one for tasks. The appointment
		/// buttons start enabled. The edit, finish and delete task buttons start disabled until
		/// gridViewTodayTasks_FocusedRowChanged sees a focused task. A true second argument to
		/// ItemLinks.Add starts a new visual group before that link.
		/// </summary>
		private void InitializeFuntions()
		{
			#region 1. Group
			DevExpress.XtraBars.Ribbon.RibbonPageGroup rgroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			rgroup1.Text = moduleStrings["MOD_GROUP_APPTS"];
			this.ribbonPage.Groups.Add(rgroup1);

			this.bbi_new = new BarButtonItem(this.ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_NEWAPPT"]);
			this.bbi_new.Glyph = BLL.Resources.Images.clockadd_16;
			this.bbi_new.LargeGlyph = BLL.Resources.Images.clockadd_32;
			this.bbi_new.SuperTip = new DevExpress.Utils.SuperToolTip();
			this.bbi_new.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_NEWAPPT"]);
			this.bbi_new.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_NEWAPPT"]);
			this.bbi_new.ItemClick += new ItemClickEventHandler(bbi_new_ItemClick);
			rgroup1.ItemLinks.Add(this.bbi_new);

			this.bbi_edit = new BarButtonItem(this.ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_EDITAPPT"]);
			this.bbi_edit.Glyph = BLL.Resources.Images.clockprev_16;
			this.bbi_edit.LargeGlyph = BLL.Resources.Images.clockprev_32;
			this.bbi_edit.SuperTip = new DevExpress.Utils.SuperToolTip();
			this.bbi_edit.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_EDITAPPT"]);
			this.bbi_edit.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_EDITAPPT"]);
			this.bbi_edit.ItemClick += new ItemClickEventHandler(bbi_edit_ItemClick);
			rgroup1.ItemLinks.Add(this.bbi_edit);

			this.bbi_delete = new BarButtonItem(this.ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_DELAPPT"]);
			this.bbi_delete.Glyph = BLL.Resources.Images.clockdel_16;
			this.bbi_delete.LargeGlyph = BLL.Resources.Images.clockdel_32;
			this.bbi_delete.SuperTip = new DevExpress.Utils.SuperToolTip();
			this.bbi_delete.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_DELAPPT"]);
			this.bbi_delete.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_DELAPPT"]);
			this.bbi_delete.ItemClick += new ItemClickEventHandler(bbi_delete_ItemClick);
			rgroup1.ItemLinks.Add(this.bbi_delete, true);
			#endregion

			#region 2. Group
			DevExpress.XtraBars.Ribbon.RibbonPageGroup rgroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			rgroup2.Text = moduleStrings["MOD_GROUP_TASKS"];
			this.ribbonPage.Groups.Add(rgroup2);

			this.bbi_new_task = new BarButtonItem(this.ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_NEWTASK"]);
			this.bbi_new_task.Glyph = BLL.Resources.Images.docadd_16;
			this.bbi_new_task.LargeGlyph = BLL.Resources.Images.docadd_32;
			this.bbi_new_task.SuperTip = new DevExpress.Utils.SuperToolTip();
			this.bbi_new_task.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_NEWTASK"]);
			this.bbi_new_task.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_NEWTASK"]);
			this.bbi_new_task.ItemClick += new ItemClickEventHandler(bbi_new_task_ItemClick);
			rgroup2.ItemLinks.Add(this.bbi_new_task);

			this.bbi_edit_task = new BarButtonItem(this.ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_EDITTASK"]);
			this.bbi_edit_task.Enabled = false;
			this.bbi_edit_task.Glyph = BLL.Resources.Images.copyprev_16;
			this.bbi_edit_task.LargeGlyph = BLL.Resources.Images.copyprev_32;
			this.bbi_edit_task.SuperTip = new DevExpress.Utils.SuperToolTip();
			this.bbi_edit_task.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_EDITTASK"]);
			this.bbi_edit_task.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_EDITTASK"]);
			this.bbi_edit_task.ItemClick += new ItemClickEventHandler(bbi_edit_task_ItemClick);
			rgroup2.ItemLinks.Add(this.bbi_edit_task);

			this.bbi_finish_task = new BarButtonItem(this.ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_FINISHTASK"]);
			this.bbi_finish_task.Enabled = false;
			this.bbi_finish_task.Glyph = BLL.Resources.Images.docok_16;
			this.bbi_finish_task.LargeGlyph = BLL.Resources.Images.docok_32;
			this.bbi_finish_task.SuperTip = new DevExpress.Utils.SuperToolTip();
			this.bbi_finish_task.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_FINISHTASK"]);
			this.bbi_finish_task.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_FINISHTASK"]);
			this.bbi_finish_task.ItemClick += new ItemClickEventHandler(bbi_finish_task_ItemClick);
			rgroup2.ItemLinks.Add(this.bbi_finish_task);

			this.bbi_delete_task = new BarButtonItem(this.ribbonPage.Ribbon.Manager, moduleStrings["MOD_FUNC_DELTASK"]);
			this.bbi_delete_task.Enabled = false;
			this.bbi_delete_task.Glyph = BLL.Resources.Images.docdel_16;
			this.bbi_delete_task.LargeGlyph = BLL.Resources.Images.docdel_32;
			this.bbi_delete_task.SuperTip = new DevExpress.Utils.SuperToolTip();
			this.bbi_delete_task.SuperTip.Items.AddTitle(moduleStrings["MOD_FUNC_TTT_DELTASK"]);
			this.bbi_delete_task.SuperTip.Items.Add(moduleStrings["MOD_FUNC_TT_DELTASK"]);
			this.bbi_delete_task.ItemClick += new ItemClickEventHandler(bbi_delete_task_ItemClick);
			rgroup2.ItemLinks.Add(this.bbi_delete_task, true);
			#endregion

			#region 3. STUFF
			// Setting the value raises EditValueChanged if it differs from the designer default of
			// 1, and that handler writes the same value back to TodayDays.
			this.spinEditShowDays.Value = userLocalConfig.TodayDays;
			#endregion
		}
		#endregion

		#region public Properties
		/// <summary>
		/// Returns null when no data row is focused, because group rows and "no row" both have
		/// negative handles. Errors are traced and also return null, so callers only need a null
		/// check.
		/// </summary>
		public DataRowView FocusedAppointment
		{
			get
			{
				try
				{
					if (this.gridViewTodayAppts.FocusedRowHandle < 0) return null;
					return this.gridViewTodayAppts.GetRow(gridViewTodayAppts.FocusedRowHandle) as DataRowView;
				}
				catch (Exception ex)
				{
					Tracer.WriteLine(ex.ToString());
					return null;
				}
			}
		}
		/// <summary>
		/// Follows the same rule for tasks: null when nothing or only a group row is focused, or
		/// when reading fails.
		/// </summary>
		public FolderTaskItem FocusedTask
		{
			get
			{
				try
				{
					if (this.gridViewTodayTasks.FocusedRowHandle < 0) return null;
					return this.gridViewTodayTasks.GetRow(gridViewTodayTasks.FocusedRowHandle) as FolderTaskItem;
				}
				catch (Exception ex)
				{
					Tracer.WriteLine(ex.ToString());
					return null;
				}
			}
		}
		#endregion
		#region private Methods
		/// <summary>
		/// Prepare todays appointments.
		/// </summary>
		private void DisplayTodayAppts()
		{
			// Clearing the source first makes the grid drop its old binding before the freshly
			// built view is attached.
			this.gridControlTodayAppts.DataSource = null;
			this.gridControlTodayAppts.DataSource = LoadTodayAppts();
			// Expands the day groups so all appointments show without clicking.
			this.gridViewTodayAppts.ExpandAllGroups();
		}
		/// <summary>
		/// Deadline for the setted todays Days from now.
		/// </summary>
		private DataView LoadTodayAppts()
		{
			// Defines the row shape. OrderCol is the start and is used for sorting; Time is
			// display text; verdreckteSpalte is the date used for grouping; AppointmentGuid feeds
			// the event arguments.
			DataTable myTable = new DataTable();
			myTable.Columns.Add("OrderCol", Type.GetType("System.DateTime"));
			myTable.Columns.Add("Time", Type.GetType("System.String"));
			myTable.Columns.Add("Subject", Type.GetType("System.String"));
			myTable.Columns.Add("verdreckteSpalte", Type.GetType("System.DateTime"));
			myTable.Columns.Add("AppointmentGuid", Type.GetType("System.Guid"));
			try
			{
				DateTime startPeriodDate = DateTime.Today;
				// The end is midnight after the last shown day, so that day is covered in full.
				// For example, TodayDays 3 on the 10th gives the 10th 00:00 up to the 14th 00:00.
				DateTime referenceDate = DateTime.Today.AddDays(userLocalConfig.TodayDays + 1);

				// All three tables come from the Firebird data layer through a cast. If the cast
				// or a query throws, the catch below leaves the table empty or partly filled.
				DataTable series = ((DAL.FirebirdServerDataLayer)App.Instance.DataLayer).GetSeriesTable_PublicOwning(this.actingUser.OidString);
				DataTable exceptions = ((DAL.FirebirdServerDataLayer)App.Instance.DataLayer).GetExceptionTable_PublicOwning(this.actingUser.OidString);
				DataTable nonRecurring = ((DAL.FirebirdServerDataLayer)App.Instance.DataLayer).GetNonRecurringTable_PublicOwning(this.actingUser.OidString, startPeriodDate, referenceDate);

				DataRow dr;
				RecurrenceHelper rh = new RecurrenceHelper();
				// Expands each series with its exceptions, and adds the non-recurring
				// appointments, into one row per instance inside the window.
				DataTable aptInstances = rh.GetInstanceTable(series, exceptions, nonRecurring, startPeriodDate, referenceDate);
				foreach (DataRow row in aptInstances.Rows)
				{
					dr = myTable.NewRow();
					DateTime start = (DateTime)row["Start"];
					DateTime end = (DateTime)row["End"];

					// All-day instances show a fixed label instead of a "start - end" time range.
					if ((bool)row["AllDay"])
					{
						dr["Time"] = BLL.Resources.Strings.ALLDAY;
					}
					else
					{
						dr["Time"] = start.ToShortTimeString() + " - " +  end.ToShortTimeString();
					}
					dr["OrderCol"] = start;
					dr["Subject"] = Convert.ToString(row["Subject"]);
					// Only the date is stored, so every instance on the same day lands in the same
					// group.
					dr["verdreckteSpalte"] = start.Date;
					// The OID together with the day identifies one occurrence for the edit and
					// delete events.
					dr["AppointmentGuid"] = row["OID"];

					myTable.Rows.Add(dr);
				}
			}
			catch (Exception ex)
			{
				Tracer.WriteLine(ex.ToString());
			}
			// The view sorts by OrderCol, so rows within each day group appear in start-time
			// order.
			DataView myDataView = myTable.DefaultView;
			myDataView.Sort = "OrderCol";
			return myDataView;
		}
		/// <summary>
		/// Deadline for the setted todays Days from now.
		/// </summary>
		private void LoadTodayTasks()
		{
			// Without a config there is no window, so the task grid keeps its previous contents.
			if (userLocalConfig == null) return;

			XPCollection<Folder> tf = App.Instance.GetTaskFoldersWithReadRight(session);
			List<string> tfs = new List<string>();
			foreach (Folder f in tf)
			{
				// Only readable folders owned by the acting user are kept, compared by OID, so
				// shared folders of other owners are left out.
				if (f.Owner != null && f.Owner.OID == App.Instance.GetActingUser(session).OID)
				{
					tfs.Add(f.OidString);
				}
			}

			ReadOnlyCollection<String> roc = new ReadOnlyCollection<String>(tfs);
			XPCollection<FolderTaskItem> tasks = App.Instance.GetTasks(session, roc, false, false);

			#region Filter
			// Filterung nach Tage
			DateTime todayStart = DateTime.Today;
			int showDays = userLocalConfig.TodayDays;
			int diff = 0;

			// normalisierte Tageszeit
			todayStart = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
			// The deadline is today plus the number of days, so dayToShow comes out equal to
			// TodayDays; for example, 7 gives 7.
			DateTime deadline = todayStart.AddDays(showDays);
			TimeSpan ts = deadline.Subtract(todayStart);
			int dayToShow = ts.Days;

			// Filtern
			List<FolderTaskItem> filteredList = new List<FolderTaskItem>();

			foreach (FolderTaskItem fti in tasks)
			{
				// Tasks with a DateTime.MinValue deadline are never listed.
				if (fti.Deadline != DateTime.MinValue)
				{
					// diff ist die Anzahl der Tage zwischen fti.Deadline und todayStart
					diff = DaysToDeadline(todayStart, fti.Deadline);
					// An overdue task gives a negative diff and always passes the upper bound, so
					// unfinished overdue tasks stay visible; a deadline yesterday gives -1. A
					// deadline exactly TodayDays away is included.
					if (diff <= dayToShow && !fti.Finished)
					{
						// The value is stored on the item for the DaysToDeadlineName column, which
						// the grid sorts by in ascending order.
						fti.DaysToDeadline = diff;
						filteredList.Add(fti);
					}
				}
			}
			#endregion

			this.gridControlTodayTasks.DataSource = filteredList;
			// The caption is replaced after binding so it follows the module culture.
			this.gridViewTodayTasks.Columns["DaysToDeadlineName"].Caption = moduleStrings["DAYS_TO_DEADLINE"];
			this.gridViewTodayTasks.ExpandAllGroups();
		}
		/// <summary>
		/// Birthdays.
		/// </summary>
		private void LoadTodayBirthdays()
		{
			// Without a config there is no window, so the birthday grid keeps its previous
			// contents.
			if (userLocalConfig == null) return;

			XPCollection<FolderContactItem> filteredContacts = App.Instance.GetContactsReadable(session);
			// Sorting by NextBirthday puts the list in the order of the coming birthdays.
			filteredContacts.Sorting.Add(new SortProperty("NextBirthday", DevExpress.Xpo.DB.SortingDirection.Ascending));

			#region Filter
			DateTime today = DateTime.Today;
			int showDays = userLocalConfig.TodayDays;
			DateTime upperDate, todayNormed;

			// normalisierte Tageszeit
			todayNormed = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
			upperDate = todayNormed.AddDays(showDays);
			TimeSpan ts = upperDate.Subtract(todayNormed);

			// Filtern
			List<FolderContactItem> sourceForGrid = new List<FolderContactItem>();

			// Contacts with a birthday before 1 January 1900 are skipped.
			DateTime minimum = new DateTime(1900, 1, 1);
			foreach (FolderContactItem fci in filteredContacts)
			{
				if (fci.Birthday >= minimum)
				{
					DateTime now = DateTime.Now;
					// Moves the birthday into the current year. AddYears turns 29 February into 28
					// February in non-leap years.
					DateTime nextBirthdayOfCurrent = fci.Birthday.Date.AddYears(now.Year - fci.Birthday.Year);
					// If this year's date has already passed, the next year's date is used
					// instead. For example, a birthday on the 5th with today the 10th moves a year
					// ahead and falls outside a 7-day window.
					if (nextBirthdayOfCurrent < todayNormed)
					{
						nextBirthdayOfCurrent = fci.Birthday.Date.AddYears(now.Year + 1 - fci.Birthday.Year);
					}
					// Both bounds are inclusive, so a birthday exactly TodayDays ahead is still
					// shown.
					if (nextBirthdayOfCurrent >= todayNormed && nextBirthdayOfCurrent <= upperDate)
					{
						sourceForGrid.Add(fci);
					}
				}
			}
			#endregion

			// The grid shows the contact's own NextBirthday property, not the date computed here.
			this.gridControlTodayContacts.DataSource = sourceForGrid;
		}
		#region Helper
		/// <summary>
		/// Calculates the days between startSpan and the itemDeadline.
		/// </summary>
		private int DaysToDeadline(DateTime startSpan, DateTime itemDeadline)
		{
			// Strips the time of day from the deadline. With startSpan at midnight, ts.Days is a
			// whole day count; for example, a deadline tomorrow at 15:00 gives 1.
			DateTime normedDeadline = new DateTime(itemDeadline.Year, itemDeadline.Month, itemDeadline.Day);
			TimeSpan ts = normedDeadline.Subtract(startSpan);
			return ts.Days;
		}
		/// <summary>
		/// Compute the next occurrence of a recurring Appointment.
		/// </summary>
		/// <param name="appointment"></param>
		/// <param name="startPeriodDate"></param>
		/// <param name="referenceDate"></param>
		static DateTime GetNextOccurrence(Appointment appointment, DateTime startPeriodDate, DateTime referenceDate)
		{
			DateTime nextOccurrenceData = DateTime.MinValue;
			if (appointment != null && appointment.IsRecurring)
			{
				string logMessage = appointment.Subject;
				OccurrenceCalculator calculator = OccurrenceCalculator.CreateInstance(appointment.RecurrenceInfo);
				AppointmentBaseCollection collection = calculator.CalcOccurrences(new TimeInterval(startPeriodDate, referenceDate), appointment.RecurrencePattern);
				if (collection.Count > 0)
					nextOccurrenceData = collection[0].Start;
			}
			return nextOccurrenceData;
		}
		#endregion
		#endregion

		#region Functions Appointments
		/// <summary>
		/// Reloads only when a handler is attached, because otherwise nothing could have changed.
		/// </summary>
		private void bbi_new_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (this.CreateAppointment != null)
			{
				this.CreateAppointment(this, e);
				LoadData();
			}
		}

		/// <summary>
		/// Does nothing without a handler or a focused data row.
		/// </summary>
		private void bbi_delete_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (this.DeleteAppointment != null)
			{
				DataRowView drv = this.FocusedAppointment;
				if (drv == null) return;
				// Rebuilds midnight of the row's day from its date column, so the event carries a
				// pure date.
				DateTime dt_recurrenceRangeStart = new DateTime(((DateTime)drv.Row["verdreckteSpalte"]).Year, ((DateTime)drv.Row["verdreckteSpalte"]).Month, ((DateTime)drv.Row["verdreckteSpalte"]).Day);
				Guid guid = (Guid)drv.Row["AppointmentGuid"];
				DeleteAppointment(this, new TodayAptEventArgs(guid, dt_recurrenceRangeStart));
				LoadData();
			}
		}

		/// <summary>
		/// Edit uses the same path as a double-click on the appointment grid.
		/// </summary>
		private void bbi_edit_ItemClick(object sender, ItemClickEventArgs e)
		{
			gridControlTodayAppts_DoubleClick(sender, e);
		}
		
		/// <summary>
		/// Edit and delete apply only to a focused data row, so both buttons are disabled when a
		/// group row or nothing is focused.
		/// </summary>
		private void gridViewTodayAppts_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			this.bbi_edit.Enabled = (this.FocusedAppointment != null);
			this.bbi_delete.Enabled = (this.FocusedAppointment != null);
		}

		/// <summary>
		/// Opens the focused occurrence, or raises CreateAppointment when nothing is focused, and
		/// then reloads. CreateAppointment can only fire here when TodayAptDoubleClicked also has a
		/// handler. Errors are traced.
		/// </summary>
		private void gridControlTodayAppts_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				if (this.TodayAptDoubleClicked != null)
				{
					if (this.FocusedAppointment != null)
					{
						int i = ((GridView)gridControlTodayAppts.FocusedView).FocusedRowHandle;
						DataRowView drv = this.FocusedAppointment;

						DateTime dt_recurrenceRangeStart = new DateTime(((DateTime)drv.Row["verdreckteSpalte"]).Year, ((DateTime)drv.Row["verdreckteSpalte"]).Month, ((DateTime)drv.Row["verdreckteSpalte"]).Day);
						Guid guid = (Guid)drv.Row["AppointmentGuid"];
						TodayAptDoubleClicked(this, new TodayAptEventArgs(guid, dt_recurrenceRangeStart));
					}
					else if (this.CreateAppointment != null)
					{
						this.CreateAppointment(this, e);
					}
					LoadData();
				}
			}
			catch (Exception ex)
			{
				Tracer.WriteLine(ex.ToString());
			}
		}
		#endregion

		#region Functions Tasks
		/// <summary>
		/// Deletes the focused task through XPO without raising an event, then reloads.
		/// </summary>
		private void bbi_delete_task_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (this.FocusedTask != null)
			{
				this.FocusedTask.Delete();
				LoadData();
			}
		}
		/// <summary>
		/// Marks the task finished and saves it. LoadTodayTasks drops finished tasks, so it
		/// vanishes on reload.
		/// </summary>
		private void bbi_finish_task_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (this.FocusedTask != null)
			{
				this.FocusedTask.Finished = true;
				this.FocusedTask.Save();
				LoadData();
			}
		}
		/// <summary>
		/// Edits the focused task, or raises CreateTask when none is focused. It reloads only when
		/// EditTask has a handler.
		/// </summary>
		private void bbi_edit_task_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (this.EditTask != null)
			{
				if (this.FocusedTask != null)
				{
					this.EditTask(this, new TaskEventArgs(this.FocusedTask));
				}
				else
				{
					this.CreateTask(this, e);
				}
				LoadData();
			}
		}
		private void bbi_new_task_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (this.CreateTask != null)
			{
				this.CreateTask(this, e);
				LoadData();
			}
		}
		/// <summary>
		/// All three task buttons depend on a focused task row.
		/// </summary>
		private void gridViewTodayTasks_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			this.bbi_edit_task.Enabled = (this.FocusedTask != null);
			this.bbi_finish_task.Enabled = (this.FocusedTask != null);
			this.bbi_delete_task.Enabled = (this.FocusedTask != null);
		}
		/// <summary>
		/// Passes null args; the edit handler forwards them only to CreateTask.
		/// </summary>
		private void gridControlTodayTasks_DoubleClick(object sender, EventArgs e)
		{
			bbi_edit_task_ItemClick(sender, null);
		}
		#endregion
		#region Event Listener
		/// <summary>
		/// Reacts only to TodayDays. It rebuilds the subheads the same way TranslateDesignerGUI
		/// does and then reloads all three lists.
		/// </summary>
		private void userLocalConfig_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "TodayDays")
			{
				this.labelControl3.Text = string.Format(this.moduleStrings["SUBHEAD_APPT"], DateTime.Now.AddDays(userLocalConfig.TodayDays).ToShortDateString());
				this.labelControl1.Text = string.Format(this.moduleStrings["SUBHEAD_TASK"], DateTime.Now.AddDays(userLocalConfig.TodayDays).ToShortDateString());
				this.labelControl2.Text = string.Format(this.moduleStrings["SUBHEAD_CONTACT"], DateTime.Now.AddDays(userLocalConfig.TodayDays).ToShortDateString());
				
				LoadData();
			}
		}

		/// <summary>
		/// Applies the group-row appearance and draws an underline in two segments, the first
		/// ending at x 90 and the second starting 102 pixels from the left edge. It then paints the
		/// default content and marks the event handled, so the grid skips its own drawing.
		/// </summary>
		private void gridViewTodayAppts_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
		{
			e.Appearance.Assign(this.gridViewTodayAppts.Appearance.GroupRow);
			e.Graphics.DrawLine(System.Drawing.Pens.LightSteelBlue, e.Bounds.Left + 2, e.Bounds.Bottom - 1, 90, e.Bounds.Bottom - 1);
			e.Graphics.DrawLine(System.Drawing.Pens.LightSteelBlue, e.Bounds.Left + 102, e.Bounds.Bottom - 1, e.Bounds.Right, e.Bounds.Bottom - 1);
			e.Painter.DrawObject(e.Info);
			e.Handled = true;
		}

		/// <summary>
		/// Labels the day groups. Today and tomorrow get fixed words. Days before today plus 7 keep
		/// the grid's text, which uses the dddd group format and so shows a weekday name. Later
		/// days show a short date; for example, today plus 3 shows a weekday and today plus 9 shows
		/// a date.
		/// </summary>
		private void gridViewTodayAppts_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			if (e.Column == verdreckteSpalte)
			{
				DateTime dt = ((DateTime)e.Value);
				DateTime dt_temp = dt.Date;

				if (dt_temp == DateTime.Today)
				{
					e.DisplayText = BLL.Resources.Strings.TODAY;
				}
				else if (dt_temp == DateTime.Today.AddDays(1))
				{
					e.DisplayText = BLL.Resources.Strings.TOMORROW;
				}
				else if (dt_temp < DateTime.Today.AddDays(7))
				{
					//... no custom format needed ... so leave as it is ...
				}
				else
				{
					e.DisplayText = dt_temp.ToShortDateString();
				}
			}
		}

		/// <summary>
		/// Draws a single underline across the full group row, then the default content, and
		/// suppresses the grid's own drawing.
		/// </summary>
		private void gridViewTodayTasks_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
		{
			e.Appearance.Assign(this.gridViewTodayTasks.Appearance.GroupRow);
			e.Graphics.DrawLine(System.Drawing.Pens.LightSteelBlue, e.Bounds.Left + 2, e.Bounds.Bottom - 1, e.Bounds.Right, e.Bounds.Bottom - 1);
			e.Painter.DrawObject(e.Info);
			e.Handled = true;
		}
		#endregion

		/// <summary>
		/// Converts the decimal value to an int. The designer range keeps it between 1 and 31, and
		/// the write triggers userLocalConfig_PropertyChanged.
		/// </summary>
		private void spinEditShowDays_EditValueChanged(object sender, EventArgs e)
		{
			this.userLocalConfig.TodayDays = (int)this.spinEditShowDays.Value;
		}

		#region Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.layoutControl3 = new DevExpress.XtraLayout.LayoutControl();
			this.labelControlShowDays = new DevExpress.XtraEditors.LabelControl();
			this.spinEditShowDays = new DevExpress.XtraEditors.SpinEdit();
			this.panel7 = new System.Windows.Forms.Panel();
			this.gridControlTodayContacts = new DevExpress.XtraGrid.GridControl();
			this.gridViewTodayContacts = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colBirthday2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFullname = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panel5 = new System.Windows.Forms.Panel();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControlBirthdays = new DevExpress.XtraEditors.LabelControl();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControlTasks = new DevExpress.XtraEditors.LabelControl();
			this.gridControlTodayTasks = new DevExpress.XtraGrid.GridControl();
			this.gridViewTodayTasks = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colSubject2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDaysToDeadline = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControlSchedule = new DevExpress.XtraEditors.LabelControl();
			this.gridControlTodayAppts = new DevExpress.XtraGrid.GridControl();
			this.gridViewTodayAppts = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.AppointmentGuid = new DevExpress.XtraGrid.Columns.GridColumn();
			this.verdreckteSpalte = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Time = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Subject = new DevExpress.XtraGrid.Columns.GridColumn();
			this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem34 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem35 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem39 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemShowDays = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).BeginInit();
			this.layoutControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinEditShowDays.Properties)).BeginInit();
			this.panel7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlTodayContacts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewTodayContacts)).BeginInit();
			this.panel5.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlTodayTasks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewTodayTasks)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlTodayAppts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewTodayAppts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem35)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem39)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemShowDays)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl3
			// 
			this.layoutControl3.Controls.Add(this.labelControlShowDays);
			this.layoutControl3.Controls.Add(this.spinEditShowDays);
			this.layoutControl3.Controls.Add(this.panel7);
			this.layoutControl3.Controls.Add(this.panel2);
			this.layoutControl3.Controls.Add(this.panel1);
			this.layoutControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl3.Location = new System.Drawing.Point(0, 0);
			this.layoutControl3.Margin = new System.Windows.Forms.Padding(0);
			this.layoutControl3.Name = "layoutControl3";
			this.layoutControl3.Root = this.layoutControlGroup3;
			this.layoutControl3.Size = new System.Drawing.Size(850, 720);
			this.layoutControl3.TabIndex = 1;
			this.layoutControl3.Text = "layoutControl3";
			// 
			// labelControlShowDays
			// 
			this.labelControlShowDays.Location = new System.Drawing.Point(139, 8);
			this.labelControlShowDays.Name = "labelControlShowDays";
			this.labelControlShowDays.Size = new System.Drawing.Size(23, 13);
			this.labelControlShowDays.StyleController = this.layoutControl3;
			this.labelControlShowDays.TabIndex = 6;
			this.labelControlShowDays.Text = "days";
			// 
			// spinEditShowDays
			// 
			this.spinEditShowDays.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spinEditShowDays.Location = new System.Drawing.Point(85, 5);
			this.spinEditShowDays.MaximumSize = new System.Drawing.Size(50, 0);
			this.spinEditShowDays.MinimumSize = new System.Drawing.Size(50, 0);
			this.spinEditShowDays.Name = "spinEditShowDays";
			this.spinEditShowDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEditShowDays.Properties.Mask.EditMask = "n0";
			this.spinEditShowDays.Properties.MaxValue = new decimal(new int[] {
            31,
            0,
            0,
            0});
			this.spinEditShowDays.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spinEditShowDays.Size = new System.Drawing.Size(50, 20);
			this.spinEditShowDays.StyleController = this.layoutControl3;
			this.spinEditShowDays.TabIndex = 3;
			this.spinEditShowDays.EditValueChanged += new System.EventHandler(this.spinEditShowDays_EditValueChanged);
			// 
			// panel7
			// 
			this.panel7.BackColor = System.Drawing.Color.White;
			this.panel7.Controls.Add(this.gridControlTodayContacts);
			this.panel7.Controls.Add(this.panel5);
			this.panel7.Location = new System.Drawing.Point(627, 29);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(222, 690);
			this.panel7.TabIndex = 3;
			// 
			// gridControlTodayContacts
			// 
			this.gridControlTodayContacts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.gridControlTodayContacts.Location = new System.Drawing.Point(14, 54);
			this.gridControlTodayContacts.MainView = this.gridViewTodayContacts;
			this.gridControlTodayContacts.Name = "gridControlTodayContacts";
			this.gridControlTodayContacts.Size = new System.Drawing.Size(195, 637);
			this.gridControlTodayContacts.TabIndex = 3;
			this.gridControlTodayContacts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTodayContacts});
			// 
			// gridViewTodayContacts
			// 
			this.gridViewTodayContacts.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.gridViewTodayContacts.Appearance.Row.Options.UseFont = true;
			this.gridViewTodayContacts.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.gridViewTodayContacts.Appearance.SelectedRow.Options.UseFont = true;
			this.gridViewTodayContacts.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.gridViewTodayContacts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colBirthday2,
            this.colFullname});
			this.gridViewTodayContacts.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.gridViewTodayContacts.GridControl = this.gridControlTodayContacts;
			this.gridViewTodayContacts.Name = "gridViewTodayContacts";
			this.gridViewTodayContacts.OptionsBehavior.Editable = false;
			this.gridViewTodayContacts.OptionsCustomization.AllowColumnMoving = false;
			this.gridViewTodayContacts.OptionsCustomization.AllowColumnResizing = false;
			this.gridViewTodayContacts.OptionsCustomization.AllowFilter = false;
			this.gridViewTodayContacts.OptionsCustomization.AllowGroup = false;
			this.gridViewTodayContacts.OptionsCustomization.AllowSort = false;
			this.gridViewTodayContacts.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridViewTodayContacts.OptionsSelection.EnableAppearanceFocusedRow = false;
			this.gridViewTodayContacts.OptionsSelection.EnableAppearanceHideSelection = false;
			this.gridViewTodayContacts.OptionsSelection.UseIndicatorForSelection = false;
			this.gridViewTodayContacts.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
			this.gridViewTodayContacts.OptionsView.ShowColumnHeaders = false;
			this.gridViewTodayContacts.OptionsView.ShowDetailButtons = false;
			this.gridViewTodayContacts.OptionsView.ShowGroupPanel = false;
			this.gridViewTodayContacts.OptionsView.ShowHorzLines = false;
			this.gridViewTodayContacts.OptionsView.ShowIndicator = false;
			this.gridViewTodayContacts.OptionsView.ShowVertLines = false;
			// 
			// colBirthday2
			// 
			this.colBirthday2.Caption = "Birthday";
			this.colBirthday2.FieldName = "NextBirthday";
			this.colBirthday2.MinWidth = 80;
			this.colBirthday2.Name = "colBirthday2";
			this.colBirthday2.OptionsColumn.AllowMove = false;
			this.colBirthday2.OptionsColumn.AllowSize = false;
			this.colBirthday2.OptionsColumn.FixedWidth = true;
			this.colBirthday2.Visible = true;
			this.colBirthday2.VisibleIndex = 0;
			this.colBirthday2.Width = 80;
			// 
			// colFullname
			// 
			this.colFullname.Caption = "Fullname";
			this.colFullname.FieldName = "Fullname";
			this.colFullname.Name = "colFullname";
			this.colFullname.OptionsColumn.ReadOnly = true;
			this.colFullname.Visible = true;
			this.colFullname.VisibleIndex = 1;
			this.colFullname.Width = 220;
			// 
			// panel5
			// 
			this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panel5.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel5.Controls.Add(this.labelControl2);
			this.panel5.Controls.Add(this.labelControlBirthdays);
			this.panel5.Location = new System.Drawing.Point(14, 11);
			this.panel5.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(195, 37);
			this.panel5.TabIndex = 3;
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Gray;
			this.labelControl2.Appearance.Options.UseFont = true;
			this.labelControl2.Appearance.Options.UseForeColor = true;
			this.labelControl2.Location = new System.Drawing.Point(12, 21);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(130, 13);
			this.labelControl2.TabIndex = 2;
			this.labelControl2.Text = "Showing Birthdays until {0}";
			// 
			// labelControlBirthdays
			// 
			this.labelControlBirthdays.Appearance.Font = new System.Drawing.Font("Tahoma", 10.25F, System.Drawing.FontStyle.Bold);
			this.labelControlBirthdays.Appearance.Options.UseFont = true;
			this.labelControlBirthdays.Location = new System.Drawing.Point(12, 3);
			this.labelControlBirthdays.Name = "labelControlBirthdays";
			this.labelControlBirthdays.Size = new System.Drawing.Size(66, 17);
			this.labelControlBirthdays.TabIndex = 0;
			this.labelControlBirthdays.Text = "Birthdays";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.Controls.Add(this.panel4);
			this.panel2.Controls.Add(this.gridControlTodayTasks);
			this.panel2.Location = new System.Drawing.Point(341, 29);
			this.panel2.Margin = new System.Windows.Forms.Padding(0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(286, 690);
			this.panel2.TabIndex = 5;
			// 
			// panel4
			// 
			this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panel4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel4.Controls.Add(this.labelControl1);
			this.panel4.Controls.Add(this.labelControlTasks);
			this.panel4.Location = new System.Drawing.Point(16, 11);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(247, 37);
			this.panel4.TabIndex = 2;
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Gray;
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Appearance.Options.UseForeColor = true;
			this.labelControl1.Location = new System.Drawing.Point(12, 21);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(190, 13);
			this.labelControl1.TabIndex = 1;
			this.labelControl1.Text = "Showing Tasks with deadline before {0}";
			// 
			// labelControlTasks
			// 
			this.labelControlTasks.Appearance.Font = new System.Drawing.Font("Tahoma", 10.25F, System.Drawing.FontStyle.Bold);
			this.labelControlTasks.Appearance.Options.UseFont = true;
			this.labelControlTasks.Location = new System.Drawing.Point(12, 3);
			this.labelControlTasks.Name = "labelControlTasks";
			this.labelControlTasks.Size = new System.Drawing.Size(39, 17);
			this.labelControlTasks.TabIndex = 0;
			this.labelControlTasks.Text = "Tasks";
			// 
			// gridControlTodayTasks
			// 
			this.gridControlTodayTasks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.gridControlTodayTasks.Location = new System.Drawing.Point(16, 54);
			this.gridControlTodayTasks.MainView = this.gridViewTodayTasks;
			this.gridControlTodayTasks.Name = "gridControlTodayTasks";
			this.gridControlTodayTasks.Size = new System.Drawing.Size(247, 633);
			this.gridControlTodayTasks.TabIndex = 1;
			this.gridControlTodayTasks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTodayTasks});
			this.gridControlTodayTasks.DoubleClick += new System.EventHandler(this.gridControlTodayTasks_DoubleClick);
			// 
			// gridViewTodayTasks
			// 
			this.gridViewTodayTasks.Appearance.FocusedRow.BackColor = System.Drawing.Color.White;
			this.gridViewTodayTasks.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gridViewTodayTasks.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
			this.gridViewTodayTasks.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gridViewTodayTasks.Appearance.FocusedRow.Options.UseFont = true;
			this.gridViewTodayTasks.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gridViewTodayTasks.Appearance.GroupRow.BackColor = System.Drawing.Color.White;
			this.gridViewTodayTasks.Appearance.GroupRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.gridViewTodayTasks.Appearance.GroupRow.Options.UseBackColor = true;
			this.gridViewTodayTasks.Appearance.GroupRow.Options.UseFont = true;
			this.gridViewTodayTasks.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.gridViewTodayTasks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSubject2,
            this.colDaysToDeadline});
			this.gridViewTodayTasks.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.gridViewTodayTasks.GridControl = this.gridControlTodayTasks;
			this.gridViewTodayTasks.GroupCount = 1;
			this.gridViewTodayTasks.Name = "gridViewTodayTasks";
			this.gridViewTodayTasks.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewTodayTasks.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewTodayTasks.OptionsBehavior.AutoExpandAllGroups = true;
			this.gridViewTodayTasks.OptionsBehavior.Editable = false;
			this.gridViewTodayTasks.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridViewTodayTasks.OptionsSelection.EnableAppearanceHideSelection = false;
			this.gridViewTodayTasks.OptionsSelection.UseIndicatorForSelection = false;
			this.gridViewTodayTasks.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
			this.gridViewTodayTasks.OptionsView.ShowColumnHeaders = false;
			this.gridViewTodayTasks.OptionsView.ShowDetailButtons = false;
			this.gridViewTodayTasks.OptionsView.ShowGroupExpandCollapseButtons = false;
			this.gridViewTodayTasks.OptionsView.ShowGroupPanel = false;
			this.gridViewTodayTasks.OptionsView.ShowHorzLines = false;
			this.gridViewTodayTasks.OptionsView.ShowIndicator = false;
			this.gridViewTodayTasks.OptionsView.ShowVertLines = false;
			this.gridViewTodayTasks.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDaysToDeadline, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridViewTodayTasks.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewTodayTasks_FocusedRowChanged);
			this.gridViewTodayTasks.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridViewTodayTasks_CustomDrawGroupRow);
			// 
			// colSubject2
			// 
			this.colSubject2.Caption = "Subject";
			this.colSubject2.FieldName = "Subject";
			this.colSubject2.Name = "colSubject2";
			this.colSubject2.Visible = true;
			this.colSubject2.VisibleIndex = 0;
			// 
			// colDaysToDeadline
			// 
			this.colDaysToDeadline.Caption = "Should be done until";
			this.colDaysToDeadline.FieldName = "DaysToDeadlineName";
			this.colDaysToDeadline.Name = "colDaysToDeadline";
			this.colDaysToDeadline.Visible = true;
			this.colDaysToDeadline.VisibleIndex = 1;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Controls.Add(this.gridControlTodayAppts);
			this.panel1.Location = new System.Drawing.Point(1, 29);
			this.panel1.Margin = new System.Windows.Forms.Padding(0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(340, 690);
			this.panel1.TabIndex = 4;
			// 
			// panel3
			// 
			this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panel3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel3.Controls.Add(this.labelControl3);
			this.panel3.Controls.Add(this.labelControlSchedule);
			this.panel3.Location = new System.Drawing.Point(16, 11);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(302, 37);
			this.panel3.TabIndex = 2;
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Gray;
			this.labelControl3.Appearance.Options.UseFont = true;
			this.labelControl3.Appearance.Options.UseForeColor = true;
			this.labelControl3.Location = new System.Drawing.Point(12, 21);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(151, 13);
			this.labelControl3.TabIndex = 2;
			this.labelControl3.Text = "Showing Appointments until {0}";
			// 
			// labelControlSchedule
			// 
			this.labelControlSchedule.Appearance.Font = new System.Drawing.Font("Tahoma", 10.25F, System.Drawing.FontStyle.Bold);
			this.labelControlSchedule.Appearance.Options.UseFont = true;
			this.labelControlSchedule.Location = new System.Drawing.Point(12, 3);
			this.labelControlSchedule.Name = "labelControlSchedule";
			this.labelControlSchedule.Size = new System.Drawing.Size(62, 17);
			this.labelControlSchedule.TabIndex = 0;
			this.labelControlSchedule.Text = "Schedule";
			// 
			// gridControlTodayAppts
			// 
			this.gridControlTodayAppts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.gridControlTodayAppts.Location = new System.Drawing.Point(16, 54);
			this.gridControlTodayAppts.MainView = this.gridViewTodayAppts;
			this.gridControlTodayAppts.Name = "gridControlTodayAppts";
			this.gridControlTodayAppts.ShowOnlyPredefinedDetails = true;
			this.gridControlTodayAppts.Size = new System.Drawing.Size(302, 633);
			this.gridControlTodayAppts.TabIndex = 1;
			this.gridControlTodayAppts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTodayAppts});
			this.gridControlTodayAppts.DoubleClick += new System.EventHandler(this.gridControlTodayAppts_DoubleClick);
			// 
			// gridViewTodayAppts
			// 
			this.gridViewTodayAppts.Appearance.FocusedRow.BackColor = System.Drawing.Color.White;
			this.gridViewTodayAppts.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gridViewTodayAppts.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
			this.gridViewTodayAppts.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gridViewTodayAppts.Appearance.FocusedRow.Options.UseFont = true;
			this.gridViewTodayAppts.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gridViewTodayAppts.Appearance.GroupRow.BackColor = System.Drawing.Color.White;
			this.gridViewTodayAppts.Appearance.GroupRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.gridViewTodayAppts.Appearance.GroupRow.Options.UseBackColor = true;
			this.gridViewTodayAppts.Appearance.GroupRow.Options.UseFont = true;
			this.gridViewTodayAppts.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.gridViewTodayAppts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.AppointmentGuid,
            this.verdreckteSpalte,
            this.Time,
            this.Subject});
			this.gridViewTodayAppts.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.gridViewTodayAppts.GridControl = this.gridControlTodayAppts;
			this.gridViewTodayAppts.GroupCount = 1;
			this.gridViewTodayAppts.GroupFormat = "[#image]{1} {2}";
			this.gridViewTodayAppts.Name = "gridViewTodayAppts";
			this.gridViewTodayAppts.OptionsBehavior.AutoExpandAllGroups = true;
			this.gridViewTodayAppts.OptionsBehavior.Editable = false;
			this.gridViewTodayAppts.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridViewTodayAppts.OptionsSelection.EnableAppearanceHideSelection = false;
			this.gridViewTodayAppts.OptionsSelection.UseIndicatorForSelection = false;
			this.gridViewTodayAppts.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office2003;
			this.gridViewTodayAppts.OptionsView.ShowColumnHeaders = false;
			this.gridViewTodayAppts.OptionsView.ShowDetailButtons = false;
			this.gridViewTodayAppts.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gridViewTodayAppts.OptionsView.ShowGroupExpandCollapseButtons = false;
			this.gridViewTodayAppts.OptionsView.ShowGroupPanel = false;
			this.gridViewTodayAppts.OptionsView.ShowHorzLines = false;
			this.gridViewTodayAppts.OptionsView.ShowIndicator = false;
			this.gridViewTodayAppts.OptionsView.ShowVertLines = false;
			this.gridViewTodayAppts.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.verdreckteSpalte, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridViewTodayAppts.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewTodayAppts_FocusedRowChanged);
			this.gridViewTodayAppts.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridViewTodayAppts_CustomDrawGroupRow);
			this.gridViewTodayAppts.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridViewTodayAppts_CustomColumnDisplayText);
			// 
			// AppointmentGuid
			// 
			this.AppointmentGuid.Caption = "gridColumn1";
			this.AppointmentGuid.FieldName = "AppointmentGuid";
			this.AppointmentGuid.Name = "AppointmentGuid";
			// 
			// verdreckteSpalte
			// 
			this.verdreckteSpalte.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.verdreckteSpalte.AppearanceCell.Options.UseFont = true;
			this.verdreckteSpalte.Caption = "gridColumn2";
			this.verdreckteSpalte.FieldName = "verdreckteSpalte";
			this.verdreckteSpalte.GroupFormat.FormatString = "dddd";
			this.verdreckteSpalte.GroupFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.verdreckteSpalte.Name = "verdreckteSpalte";
			// 
			// Time
			// 
			this.Time.AppearanceCell.ForeColor = System.Drawing.Color.Gray;
			this.Time.AppearanceCell.Options.UseForeColor = true;
			this.Time.Caption = "gridColumn3";
			this.Time.FieldName = "Time";
			this.Time.MinWidth = 40;
			this.Time.Name = "Time";
			this.Time.OptionsColumn.AllowMove = false;
			this.Time.OptionsColumn.AllowSize = false;
			this.Time.OptionsColumn.FixedWidth = true;
			this.Time.Visible = true;
			this.Time.VisibleIndex = 0;
			this.Time.Width = 100;
			// 
			// Subject
			// 
			this.Subject.Caption = "gridColumn1";
			this.Subject.FieldName = "Subject";
			this.Subject.Name = "Subject";
			this.Subject.Visible = true;
			this.Subject.VisibleIndex = 1;
			this.Subject.Width = 202;
			// 
			// layoutControlGroup3
			// 
			this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
			this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem34,
            this.layoutControlItem35,
            this.layoutControlItem39,
            this.layoutControlItemShowDays,
            this.layoutControlItem2,
            this.emptySpaceItem1});
			this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup3.Name = "layoutControlGroup3";
			this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup3.Size = new System.Drawing.Size(850, 720);
			this.layoutControlGroup3.Text = "layoutControlGroup3";
			this.layoutControlGroup3.TextVisible = false;
			// 
			// layoutControlItem34
			// 
			this.layoutControlItem34.Control = this.panel1;
			this.layoutControlItem34.CustomizationFormText = "layoutControlItem34";
			this.layoutControlItem34.Location = new System.Drawing.Point(0, 28);
			this.layoutControlItem34.Name = "layoutControlItem34";
			this.layoutControlItem34.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlItem34.Size = new System.Drawing.Size(340, 690);
			this.layoutControlItem34.Text = "layoutControlItem34";
			this.layoutControlItem34.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem34.TextToControlDistance = 0;
			this.layoutControlItem34.TextVisible = false;
			// 
			// layoutControlItem35
			// 
			this.layoutControlItem35.Control = this.panel2;
			this.layoutControlItem35.CustomizationFormText = "layoutControlItem35";
			this.layoutControlItem35.Location = new System.Drawing.Point(340, 28);
			this.layoutControlItem35.Name = "layoutControlItem35";
			this.layoutControlItem35.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlItem35.Size = new System.Drawing.Size(286, 690);
			this.layoutControlItem35.Text = "layoutControlItem35";
			this.layoutControlItem35.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem35.TextToControlDistance = 0;
			this.layoutControlItem35.TextVisible = false;
			// 
			// layoutControlItem39
			// 
			this.layoutControlItem39.Control = this.panel7;
			this.layoutControlItem39.CustomizationFormText = "layoutControlItem39";
			this.layoutControlItem39.Location = new System.Drawing.Point(626, 28);
			this.layoutControlItem39.Name = "layoutControlItem39";
			this.layoutControlItem39.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlItem39.Size = new System.Drawing.Size(222, 690);
			this.layoutControlItem39.Text = "layoutControlItem39";
			this.layoutControlItem39.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem39.TextToControlDistance = 0;
			this.layoutControlItem39.TextVisible = false;
			// 
			// layoutControlItemShowDays
			// 
			this.layoutControlItemShowDays.Control = this.spinEditShowDays;
			this.layoutControlItemShowDays.CustomizationFormText = "Show the next";
			this.layoutControlItemShowDays.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItemShowDays.Name = "layoutControlItemShowDays";
			this.layoutControlItemShowDays.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 4, 4);
			this.layoutControlItemShowDays.Size = new System.Drawing.Size(136, 28);
			this.layoutControlItemShowDays.Text = "Show the next";
			this.layoutControlItemShowDays.TextSize = new System.Drawing.Size(70, 13);
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.labelControlShowDays;
			this.layoutControlItem2.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.layoutControlItem2.CustomizationFormText = "Days";
			this.layoutControlItem2.Location = new System.Drawing.Point(136, 0);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(27, 28);
			this.layoutControlItem2.Text = "Days";
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextToControlDistance = 0;
			this.layoutControlItem2.TextVisible = false;
			this.layoutControlItem2.TrimClientAreaToControl = false;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new System.Drawing.Point(163, 0);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(685, 28);
			this.emptySpaceItem1.Text = "emptySpaceItem1";
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// ModuleToday
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl3);
			this.Name = "ModuleToday";
			this.Size = new System.Drawing.Size(850, 720);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).EndInit();
			this.layoutControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spinEditShowDays.Properties)).EndInit();
			this.panel7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControlTodayContacts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewTodayContacts)).EndInit();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlTodayTasks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewTodayTasks)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlTodayAppts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewTodayAppts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem35)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem39)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemShowDays)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		#endregion

	}
}
