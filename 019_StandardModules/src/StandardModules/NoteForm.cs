/*
 * A note widget that the user can drag and resize, drawn as a gradient body under a solid top bar,
 * with a close button, a menu-arrow button and a multiline text box. A mouse press on the body
 * records an offset that later MouseMove events use: a press on the bottom-right grip starts a
 * resize, and a press elsewhere outside the button areas starts a drag. Clicks on the body, the
 * text box or the menu button set IsActive, which recolours the text and buttons, brings the note
 * to the front and raises Activated. ContentChanged is raised only when the text box loses focus
 * with text that differs from the last stored value.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using UIControls;

namespace StandardModules
{
    public class NoteForm : UserControl
    {
        private System.ComponentModel.IContainer components;
        private OpaqueTextBox noteBox;
        private Button buttonClose;
        private Button buttonMenu;

        /// <summary>
        /// Snapshot that noteBox_Leave compares against; the ContentText setter also updates it, so
        /// text set from code never raises ContentChanged.
        /// </summary>
        string lastTextContent;
        Guid oid;
        bool isActive;

        Color activeForeColor = Color.FromArgb(40,40,40);
        Color inactiveForeColor = Color.FromArgb(100, 100, 100);
        Color brighterColor;
        Color baseColor;
        SolidBrush topBrush;
        Rectangle backRect;
        LinearGradientBrush backBrush;
        /// <summary>
        /// Press offsets in client coordinates; Point.Empty switches a mode off, and each press
        /// that starts one mode clears the other, so a press at exactly (0,0) starts neither.
        /// </summary>
        Point clickDrag, clickResize;
        Size originalSize;
        Rectangle buttonRectMenu;
        /// <summary>
        /// Assigned only in Form1_SizeChanged; MouseDown uses it to keep presses on the close
        /// button from starting a drag.
        /// </summary>
        Rectangle buttonRectClose;
        Rectangle buttonRectSize;

        #region Events

        public event EventHandler FormClosed;
        public event EventHandler ContentChanged;
        public event EventHandler MenuButtonClicked;
        public event EventHandler Activated;

        #endregion

        #region Properties

        public Guid Oid
        {
            get { return oid; }
        }

        public bool IsActive
        {
            get { return isActive; }
            set
            {
                // Returning early stops repeated clicks on an active note from calling
                // BringToFront again and raising Activated again.
                if (value == isActive) return;

                isActive = value;
                if (isActive)
                {
                    ForeColor = activeForeColor;
                    noteBox.ForeColor = activeForeColor;
                    buttonClose.ForeColor = activeForeColor;
                    BringToFront();
                    if (Activated != null) Activated(this, new EventArgs());
                }
                else
                {
                    ForeColor = inactiveForeColor;
                    noteBox.ForeColor = inactiveForeColor;
                    buttonClose.ForeColor = inactiveForeColor;
                }
            }
        }

        public bool DeleteEnabled
        {
            get { return buttonClose.Enabled; }
            set { buttonClose.Enabled = value; }
        }

        public bool EditEnabled
        {
            get { return noteBox.Enabled; }
            set { noteBox.Enabled = value; }
        }

        public Color BaseColor
        {
            get { return baseColor; }
            set
            {
                if (baseColor == value) return;

                baseColor = value;
                // Each channel is scaled by 1.2 and clamped, e.g. (100,150,230) becomes
                // (120,180,255); the three-argument FromArgb gives full opacity.
                brighterColor = Color.FromArgb(Math.Min(255, (int)(baseColor.R * 1.2)),
                    Math.Min(255, (int)(baseColor.G * 1.2)), Math.Min(255, (int)(baseColor.B * 1.2)));
                noteBox.BackColor = baseColor;
                buttonClose.BackColor = baseColor;
                
                // The brushes capture their colours when created, so they are rebuilt here; the
                // gradient runs top to bottom from brighterColor to baseColor.
                backRect = backRect = new Rectangle(0, TopBarHeight, Width, Height - TopBarHeight);
                backBrush = new LinearGradientBrush(backRect, brighterColor, baseColor, 90f, false);
                topBrush = new SolidBrush(baseColor);
            }
        }

        public string ContentText
        {
            get { return noteBox.Text; }
            set 
            {
                if (value == noteBox.Text) return;

                noteBox.Text = value;
                lastTextContent = value;
            }
        }

        #endregion

        int TopBarHeight
        {
            get
            {
                // Follows the control's Font (Arial 14.25pt from InitializeComponent), so every
                // bar rectangle derived from it changes with the font.
                return Font.Height + 3;
            }
        }

        #region Methods

        public NoteForm(Guid oid, Control noteContainer)
        {
            this.oid = oid;
            this.noteContainer = noteContainer;
            // Must run before anything below, because the BaseColor setter and the bounds line use
            // noteBox and buttonClose.
            InitializeComponent();

            // Note TextBox Position
            noteBox.Bounds = new Rectangle(5, TopBarHeight+5, Width - 10, Height - TopBarHeight - 15);

            // baseColor starts as the default empty Color, so this value passes the equality check
            // and builds brighterColor and both brushes.
            BaseColor = Color.WhiteSmoke;
            backRect = backRect = new Rectangle(0, TopBarHeight, Width, Height - TopBarHeight);
            backBrush = new LinearGradientBrush(backRect, brighterColor, baseColor, 90f, false);

            // Computed once, since the menu button stays at the top-left corner.
            buttonRectMenu = new Rectangle(0, 3, TopBarHeight - 9, TopBarHeight - 6);
            buttonRectSize = new Rectangle(Width - 12, Height - 12, 10, 10);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonClose = new Button();
            this.buttonMenu = new Button();
            this.noteBox = new OpaqueTextBox();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonClose.FlatAppearance.BorderSize = 0;
            this.buttonClose.FlatAppearance.MouseDownBackColor = Color.FromArgb(224, 224, 224);
            this.buttonClose.FlatAppearance.MouseOverBackColor = Color.White;
            this.buttonClose.FlatStyle = FlatStyle.Flat;
            this.buttonClose.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.ForeColor = Color.DimGray;
            this.buttonClose.Location = new Point(204, 1);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(24, 23);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "X";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // 
            // buttonMenu
            // 
            this.buttonMenu.FlatAppearance.BorderSize = 0;
            this.buttonMenu.FlatStyle = FlatStyle.Flat;
            this.buttonMenu.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonMenu.Location = new Point(0, 1);
            this.buttonMenu.Name = "buttonMenu";
            this.buttonMenu.Size = new Size(24, 23);
            this.buttonMenu.TabIndex = 5;
            this.buttonMenu.TextAlign = ContentAlignment.BottomCenter;
            this.buttonMenu.UseVisualStyleBackColor = true;
            this.buttonMenu.Paint += new PaintEventHandler(this.buttonMenu_Paint);
            this.buttonMenu.Click += new EventHandler(this.buttonMenu_Click);
            this.buttonMenu.MouseUp += new MouseEventHandler(this.buttonMenu_MouseUp);
            // 
            // noteBox
            // 
            this.noteBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.noteBox.BackColor = Color.FromArgb(0, 0, 0);
            this.noteBox.BorderStyle = BorderStyle.None;
            this.noteBox.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.noteBox.ForeColor = Color.DimGray;
            this.noteBox.Location = new Point(11, 38);
            this.noteBox.Margin = new Padding(5, 1, 5, 1);
            this.noteBox.Multiline = true;
            this.noteBox.Name = "noteBox";
            this.noteBox.Size = new Size(211, 219);
            this.noteBox.TabIndex = 1;
            this.noteBox.Click += new EventHandler(this.noteBox_Click);
            this.noteBox.Leave += new EventHandler(this.noteBox_Leave);
            this.noteBox.MouseDown += new MouseEventHandler(this.noteBox_MouseDown);
            // 
            // NoteForm
            // 
            this.AutoScaleDimensions = new SizeF(11F, 22F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.Controls.Add(this.buttonMenu);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.noteBox);
            this.DoubleBuffered = true;
            this.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(5, 1, 5, 1);
            this.MinimumSize = new Size(60, 60);
            this.Name = "NoteForm";
            this.Size = new Size(231, 285);
            this.Paint += new PaintEventHandler(this.Form1_Paint);
            this.Click += new EventHandler(this.NoteForm_Click);
            this.MouseMove += new MouseEventHandler(this.Form1_MouseMove);
            this.MouseDown += new MouseEventHandler(this.Form1_MouseDown);
            this.SizeChanged += new EventHandler(this.Form1_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Right-click behaves like the menu button; presses on the close or menu areas only clear
        /// focus, and a grip press stores the start point and size for resizing.
        /// </summary>
        private void Form1_MouseDown(object sender, MouseEventArgs e)
        {
            this.ActiveControl = null;
            if (e.Button == MouseButtons.Right)
                buttonMenu_Click(sender, e);
            else if(buttonRectClose.Contains(e.Location) || buttonRectMenu.Contains(e.Location) 
                || buttonRectSize.Contains(e.Location))
            {
                if (buttonRectSize.Contains(e.Location))
                {
                    clickResize = new Point(e.X, e.Y);
                    clickDrag = Point.Empty;
                    originalSize = this.Size;
                }
            }
            else
            {
                clickDrag = new Point(e.X, e.Y);
                clickResize = Point.Empty;
            }
        }

        private void Form1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (clickDrag != Point.Empty)
                {
                    // The move is skipped for this event when the cursor, taken in the container's
                    // client coordinates, lies outside noteContainer.Bounds.
                    Point cursorInNoteContainer = noteContainer.PointToClient(Cursor.Position);
                    if (!noteContainer.Bounds.Contains(cursorInNoteContainer)) return;
                    // Pressed at (30,10) and now at (45,12), the note moves 15 right and 2 down;
                    // since the control moves with the cursor, e.X returns to about clickDrag.X.
                    int left = this.Left + e.X - clickDrag.X;
                    this.Left = left;
                    this.Top = this.Top + e.Y - clickDrag.Y;

                }
                else if (clickResize != Point.Empty)
                {
                    // Size is the original plus the travel since the press: 231x285 pressed at
                    // (221,275) and moved to (241,280) gives 251x290, and MinimumSize still limits
                    // it to 60x60.
                    this.Width = originalSize.Width + e.X - clickResize.X;
                    this.Height = originalSize.Height + e.Y - clickResize.Y;

                    // Repaints at once so that the gradient and the grip follow the new size while
                    // dragging.
                    Refresh();
                }
            }
            else
            {
                // With no left button held, the cursor only indicates whether it is over the grip.
                if (buttonRectSize.Contains(e.Location))
                {
                    Cursor = Cursors.SizeNWSE;
                }
                else
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            Form1_MouseDown(sender, e);
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            Form1_MouseMove(sender, e);
        }

        private void Form1_Paint(object sender, PaintEventArgs e)
        {
            // The body is painted first and the top bar over it; when the note is inactive, the
            // grip is drawn in baseColor and blends into the bar colour.
            e.Graphics.FillRectangle(backBrush, backRect);

            e.Graphics.FillRectangle(topBrush, 0, 0, Width, TopBarHeight);

            if (IsActive)
                ControlPaint.DrawSizeGrip(e.Graphics, activeForeColor, buttonRectSize);
            else
                ControlPaint.DrawSizeGrip(e.Graphics, baseColor, buttonRectSize);
        }

        private void Form1_SizeChanged(object sender, EventArgs e)
        {
            // Skips the rebuild when the control is collapsed to zero width or height.
            if (Width == 0 || Height == 0) return;

            buttonRectClose = new Rectangle(Width - 20, 1, TopBarHeight - 9, TopBarHeight - 6);
            buttonRectSize = new Rectangle(Width - 12, Height - 12, 10, 10);
            // Unlike the BaseColor setter, the body starts at the close button's bottom edge, and
            // this brush is built with isAngleScaleable set to true.
            backRect = new Rectangle(0, buttonClose.Bottom, Width, Height - buttonClose.Bottom - 1);
            backBrush = new LinearGradientBrush(backRect, brighterColor, baseColor, 90f, true);
        }

        private void noteBox_Leave(object sender, EventArgs e)
        {
            // Compares against the snapshot, so leaving without an edit, or after restoring the
            // original text, raises nothing.
            if (lastTextContent != ContentText)
            {
                if (ContentChanged != null) ContentChanged(this, new EventArgs());
                lastTextContent = ContentText;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Only notifies subscribers; removing or disposing the note is up to the handler.
            if (FormClosed != null)
                FormClosed(this, new EventArgs());
        }

        private void buttonMenu_Click(object sender, EventArgs e)
        {
            // The note is activated first, so Activated fires before MenuButtonClicked.
            IsActive = true;
            if (MenuButtonClicked != null)
                MenuButtonClicked(this, new EventArgs());
        }

        private void buttonMenu_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(0, 0, buttonMenu.Width, buttonMenu.Height);

            // The arrow colour follows the active state over a baseColor background.
            if (IsActive)
                ControlPaint.DrawMenuGlyph(e.Graphics, rect, MenuGlyph.Arrow, activeForeColor, baseColor);
            else
                ControlPaint.DrawMenuGlyph(e.Graphics, rect, MenuGlyph.Arrow, inactiveForeColor, baseColor);
        }

        private void noteBox_Click(object sender, EventArgs e)
        {
            IsActive = true;
        }

        private void NoteForm_Click(object sender, EventArgs e)
        {
            IsActive = true;
        }

        private void noteBox_MouseDown(object sender, MouseEventArgs e)
        {
            // A press in the text box activates the note even when the Click event does not
            // follow.
            IsActive = true;
        }


        private void buttonMenu_MouseUp(object sender, MouseEventArgs e)
        {
            // Makes a right-click on the menu button act the same as a left click.
            if (e.Button == MouseButtons.Right)
                buttonMenu_Click(sender, e);
        }
        #endregion






        /// <summary>
        /// Set in the constructor; its coordinates limit where dragging can move the note.
        /// </summary>
        private Control noteContainer;
    }
}
