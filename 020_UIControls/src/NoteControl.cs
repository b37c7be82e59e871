/*
 * A WinForms user control that shows one note, with a subject box, a description memo, a category
 * picture and a delete button inside a group frame, plus a right-click menu. Pressing the frame's
 * top strip starts a drag-move and pressing its bottom-right corner starts a resize. Each mouse
 * move applies the screen-cursor delta, and mouse-up reports NoteControlMoved or
 * NoteControlResized. Clicks raise NoteClicked and give the memo a focused look, which the host
 * undoes with DrawUnFocusedStyle. When focus leaves the control, the subject and description are
 * written back to the FolderNoteItem held in Tag and saved.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace UIControls
{
	/// <summary>
	/// Control displaying a single note.
	/// </summary>	
	[DefaultBindingProperty("Description")]	
	public class NoteControl : System.Windows.Forms.UserControl
	{
		#region designer	
		/// <summary>
		/// Owns the context menu, which is created with this container, so disposing it in Dispose
		/// also disposes the menu.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.MemoEdit memoEditDesc;
		private DevExpress.XtraEditors.GroupControl groupControlFrame;
		private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
		private DevExpress.XtraEditors.TextEdit textEditSubject;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit6;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit7;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit8;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit9;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit10;

		// NotePrintEventHandler - print
		public event NotePrintEventHandler notePrintEvent;

		// NoteEditEventHandler - edit
		public event NoteEditEventHandler noteEditEvent;		

		// NoteControlMoved
		public event System.EventHandler NoteControlMoved;

		// NoteControlResized
		public event System.EventHandler NoteControlResized;

		// NoteDeleteClicked
		public event System.EventHandler NoteDeleteClicked;

		// NoteClicked
		public event System.EventHandler NoteClicked;

		
		/// <summary>
		/// Description property for DefaultBinding
		/// </summary>	
		public string Description
		{
			// Because of DefaultBindingProperty, data binding reads and writes the memo text
			// through this property.
			get
			{
				return this.memoEditDesc.Text;
			}
			set
			{
				this.memoEditDesc.Text = value;
			}
		}
		/// <summary>
		/// Subject property
		/// </summary>	
		public string Subject
		{
			get
			{
                return textEditSubject.Text;
			}
			set
			{
				this.textEditSubject.Text = value;
			}
		}
		/// <summary>
		/// CategoryColor
		/// </summary>	
		public Image CategoryColor
		{
			// Write-only; the image is shown zoomed in a read-only picture box with its menu
			// turned off.
			set
			{
				this.pictureEdit1.Image = value;
			}
		}
		/// <summary>
		/// Size of the category color image
		/// </summary>	
		public Size TextEditColorSize
		{
			get
			{
				// Reports the picture box's current width and height, not the size of any image
				// assigned to it.
				return new Size(pictureEdit1.Width, pictureEdit1.Height);
			}
		}

		private System.Windows.Forms.ContextMenuStrip contextMenuStripPrintNote;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPrintSimple;
		private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem deleteToolStripMenuItem;


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on explicit disposal; the base call runs in both
			// cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoteControl));
            this.memoEditDesc = new DevExpress.XtraEditors.MemoEdit();
            this.groupControlFrame = new DevExpress.XtraEditors.GroupControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.textEditSubject = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit8 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit9 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit10 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.contextMenuStripPrintNote = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemPrintSimple = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFrame)).BeginInit();
            this.groupControlFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit10)).BeginInit();
            this.contextMenuStripPrintNote.SuspendLayout();
            this.SuspendLayout();
            // 
            // memoEditDesc
            // 
            resources.ApplyResources(this.memoEditDesc, "memoEditDesc");
            this.memoEditDesc.BackgroundImage = null;
            this.memoEditDesc.EditValue = null;
            this.memoEditDesc.Name = "memoEditDesc";
            this.memoEditDesc.Properties.AccessibleDescription = null;
            this.memoEditDesc.Properties.AccessibleName = null;
            this.memoEditDesc.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoEditDesc.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.memoEditDesc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.memoEditDesc_MouseDown);
            // 
            // groupControlFrame
            // 
            this.groupControlFrame.AccessibleDescription = null;
            this.groupControlFrame.AccessibleName = null;
            resources.ApplyResources(this.groupControlFrame, "groupControlFrame");
            this.groupControlFrame.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.groupControlFrame.Appearance.ForeColor = System.Drawing.Color.Maroon;
            this.groupControlFrame.Appearance.Options.UseBackColor = true;
            this.groupControlFrame.Appearance.Options.UseForeColor = true;
            this.groupControlFrame.CaptionLocation = DevExpress.Utils.Locations.Left;
            this.groupControlFrame.Controls.Add(this.pictureEdit1);
            this.groupControlFrame.Controls.Add(this.textEditSubject);
            this.groupControlFrame.Controls.Add(this.simpleButtonDelete);
            this.groupControlFrame.Controls.Add(this.memoEditDesc);
            this.groupControlFrame.Name = "groupControlFrame";
            this.groupControlFrame.MouseMove += new System.Windows.Forms.MouseEventHandler(this.groupControlFrame_MouseMove);
            this.groupControlFrame.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.groupControlFrame_MouseDoubleClick);
            this.groupControlFrame.MouseDown += new System.Windows.Forms.MouseEventHandler(this.groupControlFrame_MouseDown);
            this.groupControlFrame.MouseUp += new System.Windows.Forms.MouseEventHandler(this.groupControlFrame_MouseUp);
            // 
            // pictureEdit1
            // 
            resources.ApplyResources(this.pictureEdit1, "pictureEdit1");
            this.pictureEdit1.BackgroundImage = null;
            this.pictureEdit1.EditValue = null;
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AccessibleDescription = null;
            this.pictureEdit1.Properties.AccessibleName = null;
            this.pictureEdit1.Properties.ReadOnly = true;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // textEditSubject
            // 
            resources.ApplyResources(this.textEditSubject, "textEditSubject");
            this.textEditSubject.BackgroundImage = null;
            this.textEditSubject.EditValue = null;
            this.textEditSubject.Name = "textEditSubject";
            this.textEditSubject.Properties.AccessibleDescription = null;
            this.textEditSubject.Properties.AccessibleName = null;
            this.textEditSubject.Properties.AutoHeight = ((bool)(resources.GetObject("textEditSubject.Properties.AutoHeight")));
            this.textEditSubject.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditSubject.Properties.Mask.AutoComplete")));
            this.textEditSubject.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditSubject.Properties.Mask.BeepOnError")));
            this.textEditSubject.Properties.Mask.EditMask = resources.GetString("textEditSubject.Properties.Mask.EditMask");
            this.textEditSubject.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditSubject.Properties.Mask.IgnoreMaskBlank")));
            this.textEditSubject.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditSubject.Properties.Mask.MaskType")));
            this.textEditSubject.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditSubject.Properties.Mask.PlaceHolder")));
            this.textEditSubject.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditSubject.Properties.Mask.SaveLiteral")));
            this.textEditSubject.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditSubject.Properties.Mask.ShowPlaceHolders")));
            this.textEditSubject.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditSubject.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditSubject.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textEditSubject_MouseDown);
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.AccessibleDescription = null;
            this.simpleButtonDelete.AccessibleName = null;
            resources.ApplyResources(this.simpleButtonDelete, "simpleButtonDelete");
            this.simpleButtonDelete.Appearance.Options.UseTextOptions = true;
            this.simpleButtonDelete.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.simpleButtonDelete.BackgroundImage = null;
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.Click += new System.EventHandler(this.simpleButtonDelete_Click);
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AccessibleDescription = null;
            this.repositoryItemCheckEdit1.AccessibleName = null;
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AccessibleDescription = null;
            this.repositoryItemCheckEdit2.AccessibleName = null;
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // repositoryItemCheckEdit3
            // 
            this.repositoryItemCheckEdit3.AccessibleDescription = null;
            this.repositoryItemCheckEdit3.AccessibleName = null;
            resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            // 
            // repositoryItemCheckEdit4
            // 
            this.repositoryItemCheckEdit4.AccessibleDescription = null;
            this.repositoryItemCheckEdit4.AccessibleName = null;
            resources.ApplyResources(this.repositoryItemCheckEdit4, "repositoryItemCheckEdit4");
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            // 
            // repositoryItemCheckEdit5
            // 
            this.repositoryItemCheckEdit5.AccessibleDescription = null;
            this.repositoryItemCheckEdit5.AccessibleName = null;
            resources.ApplyResources(this.repositoryItemCheckEdit5, "repositoryItemCheckEdit5");
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            // 
            // repositoryItemCheckEdit6
            // 
            this.repositoryItemCheckEdit6.AccessibleDescription = null;
            this.repositoryItemCheckEdit6.AccessibleName = null;
            resources.ApplyResources(this.repositoryItemCheckEdit6, "repositoryItemCheckEdit6");
            this.repositoryItemCheckEdit6.Name = "repositoryItemCheckEdit6";
            // 
            // repositoryItemCheckEdit7
            // 
            this.repositoryItemCheckEdit7.AccessibleDescription = null;
            this.repositoryItemCheckEdit7.AccessibleName = null;
            resources.ApplyResources(this.repositoryItemCheckEdit7, "repositoryItemCheckEdit7");
            this.repositoryItemCheckEdit7.Name = "repositoryItemCheckEdit7";
            // 
            // repositoryItemCheckEdit8
            // 
            this.repositoryItemCheckEdit8.AccessibleDescription = null;
            this.repositoryItemCheckEdit8.AccessibleName = null;
            resources.ApplyResources(this.repositoryItemCheckEdit8, "repositoryItemCheckEdit8");
            this.repositoryItemCheckEdit8.Name = "repositoryItemCheckEdit8";
            // 
            // repositoryItemCheckEdit9
            // 
            this.repositoryItemCheckEdit9.AccessibleDescription = null;
            this.repositoryItemCheckEdit9.AccessibleName = null;
            resources.ApplyResources(this.repositoryItemCheckEdit9, "repositoryItemCheckEdit9");
            this.repositoryItemCheckEdit9.Name = "repositoryItemCheckEdit9";
            // 
            // repositoryItemCheckEdit10
            // 
            this.repositoryItemCheckEdit10.AccessibleDescription = null;
            this.repositoryItemCheckEdit10.AccessibleName = null;
            resources.ApplyResources(this.repositoryItemCheckEdit10, "repositoryItemCheckEdit10");
            this.repositoryItemCheckEdit10.Name = "repositoryItemCheckEdit10";
            // 
            // contextMenuStripPrintNote
            // 
            this.contextMenuStripPrintNote.AccessibleDescription = null;
            this.contextMenuStripPrintNote.AccessibleName = null;
            resources.ApplyResources(this.contextMenuStripPrintNote, "contextMenuStripPrintNote");
            this.contextMenuStripPrintNote.BackgroundImage = null;
            this.contextMenuStripPrintNote.Font = null;
            this.contextMenuStripPrintNote.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemPrintSimple,
            this.toolStripMenuItem1,
            this.deleteToolStripMenuItem});
            this.contextMenuStripPrintNote.Name = "contextMenuStrip1";
            // 
            // toolStripMenuItemPrintSimple
            // 
            this.toolStripMenuItemPrintSimple.AccessibleDescription = null;
            this.toolStripMenuItemPrintSimple.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItemPrintSimple, "toolStripMenuItemPrintSimple");
            this.toolStripMenuItemPrintSimple.BackgroundImage = null;
            this.toolStripMenuItemPrintSimple.Name = "toolStripMenuItemPrintSimple";
            this.toolStripMenuItemPrintSimple.ShortcutKeyDisplayString = null;
            this.toolStripMenuItemPrintSimple.Click += new System.EventHandler(this.toolStripMenuItemPrintSimple_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.AccessibleDescription = null;
            this.toolStripMenuItem1.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.BackgroundImage = null;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.ShortcutKeyDisplayString = null;
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.AccessibleDescription = null;
            this.deleteToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.BackgroundImage = null;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // NoteControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.groupControlFrame);
            this.Font = null;
            this.Name = "NoteControl";
            this.Leave += new System.EventHandler(this.NoteControl_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFrame)).EndInit();
            this.groupControlFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit10)).EndInit();
            this.contextMenuStripPrintNote.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
		
        /// <summary>
		/// Constructor
		/// </summary>
		public NoteControl()
		{
			// Builds the child controls and wires every mouse and menu handler; none of the
			// behaviour below works before this call.
			InitializeComponent();
		}
		/// <summary>
		/// draw focused style
		/// </summary>
		private void DrawFocusedStyle()
		{   this.memoEditDesc.BorderStyle  = DevExpress.XtraEditors.Controls.BorderStyles.Simple;		
			this.memoEditDesc.BackColor = System.Drawing.Color.WhiteSmoke;
		}	

		/// <summary>
		/// draw unfocused style
		/// </summary>
		public void DrawUnFocusedStyle()
		{  this.memoEditDesc.BorderStyle  = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;			
		   // Public so the host can clear the focused look; it does not reset IsFocused.
		   this.memoEditDesc.BackColor = System.Drawing.Color.Transparent;
		}

		/// <summary>
		/// Only the zone within 20 px of the bottom and 5 px of the right edge shows the resize
		/// cursor. With Width 150 and Height 200, a point at (147,190) gets SizeNWSE, while
		/// (140,190) gets Default.
		/// </summary>
		private void SetCursor(System.Windows.Forms.MouseEventArgs e)
		{
			// move position
			if( e.Y < 20 )
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
				//resize bottom right
			else if( e.Y > this.Height - 20 && e.X >  this.Width - 5)
			{
				this.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
			}
			else
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// flag whether if clicked on this control
		/// </summary>
		internal bool IsFocused;

		/// <summary>
		/// flag whether if selected
		/// </summary>
		internal bool IsSelected;

		private void groupControlFrame_MouseDown(object sender, MouseEventArgs e)
		{
			// Raised above overlapping sibling notes so that a drag happens on top of them.
			this.BringToFront();
			
			// raise NoteClicked event
			if( NoteClicked != null )
			{
				// IsFocused is set only when a NoteClicked handler exists, and nothing in this
				// class clears it.
				IsFocused = true;
			
				this.DrawFocusedStyle();

				NoteClicked(this, new EventArgs());
			}	
			
			// show popup menu if right button clicked
			if( e.Button == System.Windows.Forms.MouseButtons.Right) 
			{ 
				// The menu opens at the screen cursor, and the early return stops a right-click
				// from starting a move or resize.
				contextMenuStripPrintNote.Show(Control.MousePosition); 
				return;
			} 
		
			// A press outside both zones leaves mouseAction unchanged, which is None after any
			// earlier MouseUp, so no drag begins.
			if( (e.Y < 20) )
			{
				mouseAction = MouseActions.Move;			
			}
				//resize bottom right
			else if( e.Y > this.Height - 20 && e.X >  this.Width - 5)
			{
				mouseAction = MouseActions.ResizeBottomRight;					
			}
		
			// A screen-coordinate baseline for the deltas computed in MouseMove.
			mouseActionPoint = Cursor.Position;
		}

		private void groupControlFrame_MouseUp(object sender, MouseEventArgs e)
		{
			// The action is cleared before any event fires, and only the copy decides which event
			// is raised. A press that started neither action raises nothing.
			MouseActions temp = this.mouseAction;
			
			this.mouseAction = MouseActions.None;

			if( temp == MouseActions.Move )
			{
				if( NoteControlMoved != null )
				{
					NoteControlMoved(this, new EventArgs());
				}
			}
			else if( temp == MouseActions.ResizeBottomRight )
			{
				if( NoteControlResized != null )
				{
					NoteControlResized(this, new EventArgs());
				}
			}
		}   

		private void groupControlFrame_MouseMove(object sender, MouseEventArgs e)
		{					
			this.SetCursor(e);

			if( mouseAction == MouseActions.Move  )
			{							
				// The baseline moves forward on every event, so each offset is incremental. For
				// example, a baseline of (100,50) and a cursor at (108,47) give an offset of
				// (8,-3), which moves the control right by 8 and up by 3.
				Point offset = new System.Drawing.Point(Cursor.Position.X - mouseActionPoint.X, Cursor.Position.Y - mouseActionPoint.Y);

				this.mouseActionPoint = Cursor.Position;
				
				// The move is applied only when the new cursor position has positive screen X and
				// Y.
				if (mouseActionPoint.X>0 && mouseActionPoint.Y>0)
				{
					this.Left +=  offset.X;
					this.Top +=  offset.Y;
				}
			}
				//resize bottom right
			else if( mouseAction == MouseActions.ResizeBottomRight )
			{
				Point offset = new System.Drawing.Point(Cursor.Position.X - mouseActionPoint.X, Cursor.Position.Y - mouseActionPoint.Y);

				this.mouseActionPoint = Cursor.Position;

				// Each dimension changes only if the result stays above 10 px. With Width 12 and
				// an offset of -5 the width stays 12, yet the baseline has already advanced.
				if( (this.Width + offset.X) > 10 )
				{
					this.Width = this.Width + offset.X;
				}			
				
				if( (this.Height + offset.Y) > 10 )
				{
					this.Height = this.Height + offset.Y;
				}
			}	
		}
		/// <summary>
		/// simpleButtonDelete_Click event handler. 
		/// Raise NoteDeleteClicked event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void simpleButtonDelete_Click(object sender, System.EventArgs e)
		{
			if( this.NoteDeleteClicked != null )
			{
				NoteDeleteClicked(this, new EventArgs());
			}
		}
		/// <summary>
		/// MouseActions
		/// </summary>
		private enum MouseActions { None, Move, ResizeBottomRight }	

		/// <summary>
		/// mouse action points
		/// </summary>
		private System.Drawing.Point mouseActionPoint;
		/// <summary>
		/// mouseAction
		/// </summary>
		private MouseActions mouseAction;
		
		/// <summary>
		/// NoteControl_Leave
		/// </summary>		
		private void NoteControl_Leave(object sender, System.EventArgs e)
		{
			// Edits are saved only when Tag holds a BLL.FolderNoteItem; the categories are
			// reloaded before Save.
			BLL.FolderNoteItem note = this.Tag as BLL.FolderNoteItem;
			
			if(note!=null)
			{
				note.Subject = this.Subject;
				note.Description = this.Description;				
				note.Categories.Reload();
				note.Save();
			}
		}

		private void toolStripMenuItemPrintSimple_Click(object sender, EventArgs e)
		{
			// Raise notePrintEvent
			if(this.notePrintEvent!=null)
			{
				// The print delegate takes no arguments, so the host must know from its own state
				// which note to print.
				notePrintEvent();
			}
		}

		/// <summary>
		/// Unlike the frame handler, this always draws the focused style, whether or not
		/// NoteClicked has handlers, and it leaves IsFocused unchanged.
		/// </summary>
		private void memoEditDesc_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//draw onfocused style
			this.DrawFocusedStyle();
			
			if( this.NoteClicked != null )
			{
				this.NoteClicked(this, new EventArgs());
			}
		}

		private void textEditSubject_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// draw onfocused style
			this.DrawFocusedStyle();

			if( this.NoteClicked != null )
			{
				NoteClicked(this, new EventArgs());
			}
		}

		private void textEditCategoryColor_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//draw onfocused style
			this.DrawFocusedStyle();

			if( this.NoteClicked != null )
			{
				NoteClicked(this, new EventArgs());
			}
		}

		private void groupControlFrame_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// A double-click on the frame and toolStripMenuItem1 both raise this same edit event.
			if(this.noteEditEvent != null)
			{
				this.noteEditEvent();
			}
		}

		private void toolStripMenuItem1_Click(object sender, EventArgs e)
		{
			if(this.noteEditEvent != null)
			{
                this.noteEditEvent();
			}
		}

		private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Mirrors the delete button, so the host handles both through NoteDeleteClicked.
			if( this.NoteDeleteClicked != null )
			{
				NoteDeleteClicked(this, new EventArgs());
			}
		}

		
	}//public class NoteControl : System.Windows.Forms.UserControl
}
