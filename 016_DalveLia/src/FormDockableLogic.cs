/*
 * A floating XtraForm base that the user drags with the mouse and drops onto translucent corner
 * zones, which snap it to a corner region of a screen. On a press, MouseDown records tolerance
 * squares and a cursor-to-corner offset, and MouseMove moves the form. Once the cursor leaves the
 * inner square, MouseMove switches to Dragging and builds four drop-zone forms per screen. Move
 * then highlights the zone the form overlaps, and MouseUp reads the highlighted zone's name,
 * repositions the form, closes every zone and resets the drag state. AddLeft, AddRight and
 * AddCenter register the window with the shell as an application bar, or remove it, through
 * SHAppBarMessage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using DevExpress.XtraEditors;


namespace DalveLia
{
	/// <summary>
	/// This class handles the docking process.
	/// It handles about everything.
	/// It's more or less self-contained.
	/// </summary>
	public class FormDockableLogic : DevExpress.XtraEditors.XtraForm
	{
		#region API Definitions and Stuff
		// Based on the MSDN help on SHAppBarMessage.

		[DllImport("shell32.dll", EntryPoint = "SHAppBarMessage")]
		private static extern IntPtr SHAppBarMessageNative(uint dwMessage, ref APPBARDATA pData);
		// Without a Windows shell (Mono on Linux) no space is reserved: the window is only placed.
		private static IntPtr SHAppBarMessage(uint dwMessage, ref APPBARDATA pData)
		{
			// If shell32 or the export is missing, pData is left untouched and IntPtr.Zero comes
			// back, so callers carry on with the rectangle they filled in themselves.
			try { return SHAppBarMessageNative(dwMessage, ref pData); }
			catch (DllNotFoundException) { return IntPtr.Zero; }
			catch (EntryPointNotFoundException) { return IntPtr.Zero; }
		}
		/// <summary>
		/// SHAppBarMessage message codes: register a new app bar, unregister it, ask the shell to
		/// adjust a proposed rectangle, and reserve that rectangle.
		/// </summary>
		private const int ABM_NEW = 0;
        private const int ABM_REMOVE = 1;
        private const int ABM_QUERYPOS = 2;
        private const int ABM_SETPOS = 3;

        [DllImport("user32.dll",SetLastError=true,CharSet=CharSet.Auto,EntryPoint="RegisterWindowMessage")]
        private static extern uint RegisterWindowMessageNative(string lpString);
        /// <summary>
        /// Gives a system-wide message id for the string, or 0 when user32 or the export can't be
        /// found.
        /// </summary>
        private static uint RegisterWindowMessage(string lpString)
        {
            try { return RegisterWindowMessageNative(lpString); }
            catch (DllNotFoundException) { return 0; }
            catch (EntryPointNotFoundException) { return 0; }
        }
		#endregion
		
		#region General Declarations
        /// <summary>
        /// None is floating; Left and Right are shell app bars; the four corner values are plain
        /// SetBounds snaps with no app bar.
        /// </summary>
        public enum WindowDockPos { None, Left, Right, TopLeft, TopRight, BottomLeft, BottomRight };
		/// <summary>
		/// None until a press, MouseDown after it, and Dragging once the cursor leaves the 30x30
		/// tolerance square; every mouse up returns it to None.
		/// </summary>
		internal enum WindowDragStates { None, MouseDown, Dragging };
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set to the screen whose drop zone received the form on release; AddCenter positions
        /// relative to it.
        /// </summary>
        private Screen curScreen = Screen.PrimaryScreen;
        /// <summary>
        /// Null while no drag is in progress; MouseMove creates it when the drag starts, and
        /// MouseUp closes its forms and sets it back to null.
        /// </summary>
        private List<Form> dropZones;
        /// <summary>
        /// Negative offset from the cursor to the form's top-left corner, added to the cursor
        /// position on each move.
        /// </summary>
        private Point mouseposition;
        /// <summary>
        /// 30x30 square in screen coordinates centred on the press point; the drag only starts once
        /// the cursor leaves it.
        /// </summary>
        private Rectangle dragToleranceRect = Rectangle.Empty;
        /// <summary>
        /// 100x100 square centred on the press point; releasing outside it returns a corner-snapped
        /// form to the floating state.
        /// </summary>
        private Rectangle dragToleranceRectOut = Rectangle.Empty;
        internal WindowDragStates currentDragState = WindowDragStates.None;
		// Store some last states:
        public WindowDockPos currentDockPos; // This is the current docking / undocking state:
		/// <summary>
		/// Cleared at every mouse up and set only when the form is released over a highlighted drop
		/// zone.
		/// </summary>
		public bool changed;// To store if something has changed..
		#endregion

		#region FormDockableLogic Constructor and Dispose
		/// <summary>
		/// InitializeComponent wires the mouse and Move handlers that drive dragging, before the
		/// border and control box are set.
		/// </summary>
		public FormDockableLogic()
		{
			InitializeComponent();
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.ControlBox = false;
		}

		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
                    components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.ControlBox = false;
            this.Name = "FormDockableLogic";
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormDockable_MouseUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormDockable_MouseDown);
            this.Move += new System.EventHandler(this.FormDockable_Move);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormDockable_MouseMove);
            this.ResumeLayout(false);
		}
		#endregion
        /// <summary>
        /// Assigns only when the screen differs; AddCenter reads it to place the floating window.
        /// </summary>
        public Screen CurrentScreen
        {
            get { return curScreen; }
            set
            {
                if(value != curScreen)
                {
                    curScreen = value;
                }
            }
        }

		#region Constructor, Events, etc.

		protected override void OnLoad( System.EventArgs e )
		{
			base.OnLoad (e);
		}


        /// <summary>
        /// Replaces Form.MinimumSize with an auto-property that stores the value in its own backing
        /// field and never calls the base property.
        /// </summary>
        public override Size MinimumSize { get; set; }

		protected override void OnClosed( System.EventArgs e )
		{
            // Unregisters the handle as an app bar when the form closes, so any screen space
            // reserved by AddLeft or AddRight is released.
            APPBARDATA abd = new APPBARDATA();
            abd.cbSize = (uint)Marshal.SizeOf(typeof(APPBARDATA));
			abd.hWnd = this.Handle;
			SHAppBarMessage(ABM_REMOVE, ref abd);

			base.OnClosed (e);
		}

		/// <summary>
		/// Takes the structure by value; the shell's adjustments land in this local copy, which
		/// then gives the form's location and size.
		/// </summary>
		private void AppBar( APPBARDATA abd )
		{
			// QUERYPOS lets the shell shrink the proposed rectangle to avoid other bars, and
			// SETPOS then reserves the result.
			SHAppBarMessage(ABM_QUERYPOS, ref abd);
			SHAppBarMessage(ABM_SETPOS, ref abd);			// So, this will change the windows app bar size.
			
			this.Location = new System.Drawing.Point(abd.rc.left, abd.rc.top);
			// Width and height are the distance from left to right and from top to bottom, plus
			// 5 and 3 pixels. With left 0, right 240, top 0 and bottom 1080 the window becomes
			// 245 by 1083.
			this.Size = new System.Drawing.Size(abd.rc.right - abd.rc.left + 5, abd.rc.bottom - abd.rc.top + 3);
		}


        /// <summary>
        /// Adds four borderless, 20%-opaque, non-taskbar forms to dropZones, one in each corner of
        /// the working area, each 1/20 of its width and 1/10 of its height. Their names are what
        /// MouseUp matches on, and dropZones must already exist. Example: a 1920x1040 working area
        /// at (0,0) gives 96x104 zones.
        /// </summary>
        public void ShowDropZones(Screen s)
        {
            Form dropLeftTop = new Form();
            dropLeftTop.Opacity = 0.2;
            dropLeftTop.BackColor = Color.OrangeRed;
            dropLeftTop.TopLevel = true;
            dropLeftTop.StartPosition = FormStartPosition.Manual;
            dropLeftTop.FormBorderStyle = FormBorderStyle.None;
            dropLeftTop.ControlBox = false;
            dropLeftTop.MinimumSize = new System.Drawing.Size(1, 1);
            dropLeftTop.SetDesktopBounds(s.WorkingArea.Left, s.WorkingArea.Top, s.WorkingArea.Width / 20, s.WorkingArea.Height / 10);
            dropLeftTop.ShowInTaskbar = false;
            dropLeftTop.Name = "formTopLeft";
            dropLeftTop.Show();
            dropZones.Add(dropLeftTop);

            Form dropRightTop = new Form();
            dropRightTop.Opacity = 0.2;
            dropRightTop.BackColor = Color.OrangeRed;
            dropRightTop.TopLevel = true;
            dropRightTop.StartPosition = FormStartPosition.Manual;
            dropRightTop.FormBorderStyle = FormBorderStyle.None;
            dropRightTop.ControlBox = false;
            dropRightTop.MinimumSize = new System.Drawing.Size(1, 1);
            // With the 1920-wide example, the top-right zone starts at x = 1920 - 96 = 1824.
            dropRightTop.SetDesktopBounds(s.WorkingArea.Left+s.WorkingArea.Width - (s.WorkingArea.Width / 20), s.WorkingArea.Top, s.WorkingArea.Width / 20, s.WorkingArea.Height / 10);
            dropRightTop.ShowInTaskbar = false;
            dropRightTop.Name = "formTopRight";
            dropRightTop.Show();
            dropZones.Add(dropRightTop);

            Form dropLeftBottom = new Form();
            dropLeftBottom.Opacity = 0.2;
            dropLeftBottom.BackColor = Color.OrangeRed;
            dropLeftBottom.TopLevel = true;
            dropLeftBottom.StartPosition = FormStartPosition.Manual;
            dropLeftBottom.FormBorderStyle = FormBorderStyle.None;
            dropLeftBottom.ControlBox = false;
            dropLeftBottom.MinimumSize = new System.Drawing.Size(1, 1);
            // With the 1040-high example, the bottom zones start at y = 1040 - 104 = 936.
            dropLeftBottom.SetDesktopBounds(s.WorkingArea.Left, s.WorkingArea.Top + s.WorkingArea.Height - (s.WorkingArea.Height / 10), s.WorkingArea.Width / 20, s.WorkingArea.Height / 10);
            dropLeftBottom.ShowInTaskbar = false;
            dropLeftBottom.Name = "formBottomLeft";
            dropLeftBottom.Show();
            dropZones.Add(dropLeftBottom);

            Form dropRightBottom = new Form();
            dropRightBottom.Opacity = 0.2;
            dropRightBottom.BackColor = Color.OrangeRed;
            dropRightBottom.TopLevel = true;
            dropRightBottom.StartPosition = FormStartPosition.Manual;
            dropRightBottom.FormBorderStyle = FormBorderStyle.None;
            dropRightBottom.ControlBox = false;
            dropRightBottom.MinimumSize = new System.Drawing.Size(1, 1);
            dropRightBottom.SetDesktopBounds(s.WorkingArea.Left + s.WorkingArea.Width - (s.WorkingArea.Width / 20),
                s.WorkingArea.Top + s.WorkingArea.Height - (s.WorkingArea.Height / 10), s.WorkingArea.Width / 20, s.WorkingArea.Height / 10);
            dropRightBottom.ShowInTaskbar = false;
            dropRightBottom.Name = "formBottomRight";
            dropRightBottom.Show();
            dropZones.Add(dropRightBottom);
        }

        /// <summary>
        /// Acts only while Dragging. Zones the form no longer overlaps drop back to 0.2, and an
        /// overlapped zone is raised to 0.4 only if no zone is already at 0.4. At most one zone is
        /// highlighted at a time: the first overlapped one in list order, which keeps the highlight
        /// until the form leaves it.
        /// </summary>
        private void FormDockable_Move(System.Object sender, System.EventArgs e)
        {
            bool alreadyDragging = false;
            // If we are dragging the form, then do
            if(currentDragState == WindowDragStates.Dragging)
            {
			// Get the colliding drop zone, and make it obvious: 
                foreach (Form dropZone in dropZones)
                {
                    if (dropZone.Bounds.IntersectsWith(this.Bounds))
                    {
                        foreach (Form inner in dropZones)
                        {
                            // Once set, alreadyDragging stays true for the rest of the outer loop,
                            // so no later overlapped zone can be highlighted in this pass.
                            if (inner.Opacity == 0.4)
                            {
                                alreadyDragging = true;
                            }
                        }
                        if (!alreadyDragging)
                        {
                            dropZone.Opacity = 0.4;
                        }
                    }
                    else
                    {
                        dropZone.Opacity = 0.2;
                    }
                }
            }
        }
		#endregion
		
		#region Application Bar - Adding and Removing

        /// <summary>
        /// Registers a new app bar with a fresh callback message and proposes a 240-pixel strip on
        /// the screen's working-area left edge, spanning the full screen height. Example: a
        /// 1920x1080 screen with left 0 proposes (0,0)-(240,1080), giving a 245x1083 window if the
        /// shell leaves it unchanged.
        /// </summary>
        public void AddLeft(Screen s)
        {
            currentDockPos = WindowDockPos.Left;

            APPBARDATA abd = new APPBARDATA();
            abd.cbSize = (uint)Marshal.SizeOf(typeof(APPBARDATA));
            abd.hWnd = this.Handle;
            // A new GUID string each time yields a message id no other window shares; the result
            // is 0 if user32 is unavailable.
            abd.uCallbackMessage = RegisterWindowMessage(Guid.NewGuid().ToString());

            SHAppBarMessage(ABM_NEW, ref abd);
            // The rectangle is rebuilt after ABM_NEW, so only the values set below are proposed.
            abd.rc = new RECT();

            abd.uEdge = 0; // left edge
            abd.rc.top = s.Bounds.Top;
            abd.rc.left = s.WorkingArea.Left;
            abd.rc.bottom = s.Bounds.Bottom;
            abd.rc.right = s.WorkingArea.Left + 240;
            AppBar(abd);
        }

        /// <summary>
        /// Same as AddLeft on the right edge, but the strip runs from y = 0 to the primary
        /// monitor's height. Example: working-area right 1920 proposes left 1680.
        /// </summary>
        public void AddRight(Screen s)
        {
            currentDockPos = WindowDockPos.Right;
            APPBARDATA abd = new APPBARDATA();
            abd.cbSize = (uint)Marshal.SizeOf(typeof(APPBARDATA));
            abd.hWnd = this.Handle;
            abd.uCallbackMessage = RegisterWindowMessage(Guid.NewGuid().ToString());

            SHAppBarMessage(ABM_NEW, ref abd);
            abd.rc = new RECT();

            abd.uEdge = 2; // right edge
            abd.rc.bottom = SystemInformation.PrimaryMonitorSize.Height;
            abd.rc.right = s.WorkingArea.Right;
            abd.rc.top = 0;
            abd.rc.left = s.WorkingArea.Right - 240;
            AppBar(abd);
        }

        /// <summary>
        /// Unregisters the app bar, then still runs AppBar with a 274x663 rectangle 200 pixels in
        /// from the current screen's working-area corner. If the shell leaves it unchanged, the
        /// form becomes 279x666 at (X+200, Y+200). The form is then sizable and floating.
        /// </summary>
        public void AddCenter()
        {
            APPBARDATA abd = new APPBARDATA();
            abd.cbSize = (uint)Marshal.SizeOf(typeof(APPBARDATA));
            abd.hWnd = this.Handle;
            abd.uCallbackMessage = RegisterWindowMessage(Guid.NewGuid().ToString());

            SHAppBarMessage(ABM_REMOVE, ref abd);
            abd.rc = new RECT();

            abd.uEdge = 4;
            abd.rc.top = this.CurrentScreen.WorkingArea.Y + 200;
            abd.rc.left = this.CurrentScreen.WorkingArea.X + 200;
            abd.rc.bottom = abd.rc.top + 663;
            abd.rc.right = abd.rc.left + 274;
            AppBar(abd);
            FormBorderStyle = FormBorderStyle.Sizable;
            currentDockPos = WindowDockPos.None;
        }
		#endregion

        /// <summary>
        /// Starts a possible drag and records both tolerance squares around the press point in
        /// screen coordinates. Example: a press at screen (110,210) gives an inner square from
        /// (95,195) and an outer square from (60,160). The grip offset is recalculated only when
        /// the form is floating or corner-snapped; for Left and Right the previous offset is kept.
        /// </summary>
        public void FormDockable_MouseDown(object sender, MouseEventArgs e)
        {
            currentDragState = WindowDragStates.MouseDown;
            // Make sure that we really are dragging.
            // i.e. check a tolerance around the click point.
            dragToleranceRect = new Rectangle(this.PointToScreen(e.Location), new System.Drawing.Size(30, 30));
            dragToleranceRect.X -= 15;
            dragToleranceRect.Y -= 15;
            dragToleranceRectOut = new Rectangle(this.PointToScreen(e.Location), new System.Drawing.Size(100, 100));
            dragToleranceRectOut.X -= 50;
            dragToleranceRectOut.Y -= 50;

            if ((currentDockPos == WindowDockPos.None)
                ||
                currentDockPos == WindowDockPos.TopLeft
                ||
                currentDockPos == WindowDockPos.TopRight
                ||
                currentDockPos == WindowDockPos.BottomLeft
                ||
                currentDockPos == WindowDockPos.BottomRight)
            {
                // The sender's ToString is compared to this type name, and e.X and e.Y are
                // relative to the sender, which gets a larger vertical offset. Example: a press at
                // (10,10) here gives an offset of (-15,-41).
                if (sender.ToString().CompareTo("DevExpress.XtraNavBar.NavBarControl") == 0)
                {
                    mouseposition = new System.Drawing.Point((-e.X - 5), (-e.Y - 31));
                }
                else
                {
                    // Got this by adding a quick label to my application that 
                    // showed the popup the drag started at
                    mouseposition = new System.Drawing.Point((-e.X-3), (-e.Y - 4));
                }
            }

        }

        /// <summary>
        /// When the mouse is moved after the drag-click down, we move the form
        /// and show the drop zones once the drag tolerance is exceeded.
        /// </summary>
        public void FormDockable_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves the form only with the left button held while floating. Location is set before
            // the drag state changes, so the Move event raised on the first step past tolerance
            // still sees MouseDown and doesn't touch dropZones while it is null.
            if (e.Button == MouseButtons.Left && currentDockPos == WindowDockPos.None)
            {
                // Calculate the mouse position on the screen.
                Point minePos = System.Windows.Forms.Cursor.Position;
                // Example: cursor (500,400) with offset (-13,-14) puts the form at (487,386).
                minePos.Offset(mouseposition.X, mouseposition.Y);
                if (currentDockPos == WindowDockPos.None)
                {
                    this.Location = minePos;
                }
                else if (!dragToleranceRectOut.IntersectsWith(new Rectangle(System.Windows.Forms.Cursor.Position,
                    new Size(1, 1))))
                {
                    this.Location = minePos;
                }
            }
            if (currentDragState == WindowDragStates.None && currentDockPos == WindowDockPos.None)
            {
                return;
            }
            
            else if (currentDragState == WindowDragStates.MouseDown && currentDockPos == WindowDockPos.None)
            {
                // Still inside the 30x30 square, so this counts as a click rather than a drag and
                // nothing changes.
                if (dragToleranceRect.Contains(this.PointToScreen(e.Location)))
                {
                    return;
                }
                currentDragState = WindowDragStates.Dragging;
                // This gets called ONLY when we are dragging (after the tolerance is exceeded)
                if (dropZones == null)
                {
                    // And now this allows us to make the snapping
                    dropZones = new List<System.Windows.Forms.Form>();
                    // Builds four zones for every attached screen, so two monitors give eight
                    // zones.
                    foreach (Screen s in System.Windows.Forms.Screen.AllScreens)
                    {
                        this.ShowDropZones(s);
                    }
                }
            }
        }

        public void FormDockable_MouseUp(object sender, MouseEventArgs e)
        {
            changed = false;
            // Control.MousePosition is in screen coordinates, like the tolerance square. Releasing
            // outside the 100x100 square unlocks a corner snap, so a later release can snap again.
            if (!dragToleranceRectOut.IntersectsWith(new Rectangle(System.Windows.Forms.Control.MousePosition, new Size(1, 1))))
            {
                if ((currentDockPos == WindowDockPos.None)
                    ||
                    currentDockPos == WindowDockPos.TopLeft
                    ||
                    currentDockPos == WindowDockPos.TopRight
                    ||
                    currentDockPos == WindowDockPos.BottomLeft
                    ||
                    currentDockPos == WindowDockPos.BottomRight)
                {
                    currentDockPos = WindowDockPos.None;
                }
            }
            // The outer loop only picks the target screen. Zones of every screen are tested in the
            // pass whose screen matches the form's current screen, and that screen supplies the
            // working area.
            if (currentDragState == WindowDragStates.Dragging)
            {

                foreach (Screen s in Screen.AllScreens)
                {
                    foreach (Form dropZone in dropZones)
                    {
                        if (s.Equals(System.Windows.Forms.Screen.FromControl(this)))
                        {
                            Rectangle bound = dropZone.Bounds;
                            if (bound.IntersectsWith(this.Bounds))
                            {
                                // Only the single zone Move has highlighted counts, even if the
                                // form overlaps several.
                                if (dropZone.Opacity == 0.4)
                                {
                                    if (String.Equals(dropZone.Name, "formLeft"))
                                    {	// so long as we aren't already left docked!
                                        // After one snap, currentDockPos is no longer None, so
                                        // other zones tested later in the same release cannot move
                                        // the form again.
                                        if (currentDockPos == WindowDockPos.None)
                                        {
                                            AddLeft(s);
                                            this.FormBorderStyle = FormBorderStyle.FixedDialog;
                                        }
                                    }

                                    else if (String.Equals(dropZone.Name, "formRight"))
                                    {
                                        if (currentDockPos == WindowDockPos.None) // so long as we aren't already right docked!
                                        {
                                            AddRight(s);
                                            this.FormBorderStyle = FormBorderStyle.FixedDialog;
                                        }
                                    }
                                    else if (String.Equals(dropZone.Name, "formTopLeft"))
                                    {
                                        if (currentDockPos == WindowDockPos.None)
                                        {
                                            currentDockPos = WindowDockPos.TopLeft;
                                            // Corner snaps are 274 wide and two thirds of the
                                            // working-area height. Example: a 1040-high area gives
                                            // (1040/3)*2 = 692.
                                            SetBounds(s.WorkingArea.Left,		// Set to left of the screen
                                                s.WorkingArea.Top, // set to top of available screen
                                                274, // Width of screen snapping region
                                                (s.WorkingArea.Height / 3) * 2);
                                        }
                                    }
                                    else if (String.Equals(dropZone.Name, "formTopRight"))
                                    {
                                        if (currentDockPos == WindowDockPos.None)
                                        {
                                            currentDockPos = WindowDockPos.TopRight;
                                            // Example: a 1920-wide working area at x 0 puts the
                                            // form's left edge at 1646.
                                            SetBounds(s.WorkingArea.Left + s.WorkingArea.Width - 274,		// Set to right of the screen
                                                s.WorkingArea.Top, // set to top of available screen
                                                274, // Width of screen snapping region
                                                (s.WorkingArea.Height / 3) * 2);
                                        }
                                    }
                                    else if (String.Equals(dropZone.Name, "formBottomLeft"))
                                    {
                                        if (currentDockPos == WindowDockPos.None)
                                        {
                                            currentDockPos = WindowDockPos.BottomLeft;
                                            // Bottom snaps start one third down. Example: a
                                            // 1040-high area at y 0 starts at 346 and ends at
                                            // 1038, because of integer division.
                                            SetBounds(s.WorkingArea.Left,		// Set to left of the screen
                                                s.WorkingArea.Top + (s.WorkingArea.Height / 3), // set to lower part of available screen
                                                274, // Width of screen snapping region
                                                (s.WorkingArea.Height / 3) * 2);
                                        }
                                    }
                                    else if (String.Equals(dropZone.Name, "formBottomRight"))
                                    {
                                        if (currentDockPos == WindowDockPos.None)
                                        {
                                            currentDockPos = WindowDockPos.BottomRight;
                                            SetBounds(s.WorkingArea.Left + s.WorkingArea.Width - 274,		// Set to right of the screen
                                                s.WorkingArea.Top + (s.WorkingArea.Height / 3), // set to lower part of available screen
                                                274, // Width of screen snapping region
                                                (s.WorkingArea.Height / 3) * 2);
                                        }
                                    }
                                    // Recorded for every highlighted, overlapped zone, even when
                                    // the dock position was already set and no move happened.
                                    this.curScreen = s;
                                    changed = true;
                                }
                            }
                        }
                        // Each zone is closed during every screen pass, whether or not it was used
                        // for snapping.
                        dropZone.Close();
                    }
                }
                dropZones.Clear();
                // Null makes the next drag in MouseMove build a fresh set of zones.
                dropZones = null; // de-allocate list
                this.Focus();
            }
            // Every release ends the drag cycle, so the next MouseMove does nothing until another
            // MouseDown.
            currentDragState = WindowDragStates.None;
        }
	}
}
