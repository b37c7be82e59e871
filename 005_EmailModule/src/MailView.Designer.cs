namespace EmailModule
{
    partial class MailView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailView));
            this.panelHead = new System.Windows.Forms.Panel();
            this.imageListBoxControlAtt = new DevExpress.XtraEditors.ImageListBoxControl();
            this.contextMenuStripAtt = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListMimeIcons = new System.Windows.Forms.ImageList(this.components);
            this.labelSubject = new System.Windows.Forms.Label();
            this.labelDate = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.contextMenuStripMailBody = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.createGartarelContactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.saveFileDialogAtt = new System.Windows.Forms.SaveFileDialog();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panelViewHolder = new System.Windows.Forms.Panel();
            this.webBrowserPrinting = new System.Windows.Forms.WebBrowser();
            this.label3 = new System.Windows.Forms.Label();
            this.multiAddressLabel1 = new EmailModule.Controls.MultiAddressLabel();
            this.multiAddressLabelFrom = new EmailModule.Controls.MultiAddressLabel();
            this.multiAddressLabelTo = new EmailModule.Controls.MultiAddressLabel();
            this.panelHead.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControlAtt)).BeginInit();
            this.contextMenuStripAtt.SuspendLayout();
            this.contextMenuStripMailBody.SuspendLayout();
            this.panelViewHolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHead
            // 
            this.panelHead.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.panelHead.Controls.Add(this.label3);
            this.panelHead.Controls.Add(this.multiAddressLabel1);
            this.panelHead.Controls.Add(this.multiAddressLabelFrom);
            this.panelHead.Controls.Add(this.multiAddressLabelTo);
            this.panelHead.Controls.Add(this.imageListBoxControlAtt);
            this.panelHead.Controls.Add(this.labelSubject);
            this.panelHead.Controls.Add(this.labelDate);
            this.panelHead.Controls.Add(this.label1);
            this.panelHead.Controls.Add(this.label2);
            resources.ApplyResources(this.panelHead, "panelHead");
            this.panelHead.Name = "panelHead";
            // 
            // imageListBoxControlAtt
            // 
            resources.ApplyResources(this.imageListBoxControlAtt, "imageListBoxControlAtt");
            this.imageListBoxControlAtt.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.imageListBoxControlAtt.Appearance.ForeColor = System.Drawing.Color.Black;
            this.imageListBoxControlAtt.Appearance.Options.UseBackColor = true;
            this.imageListBoxControlAtt.Appearance.Options.UseForeColor = true;
            this.imageListBoxControlAtt.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.imageListBoxControlAtt.ContextMenuStrip = this.contextMenuStripAtt;
            this.imageListBoxControlAtt.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            this.imageListBoxControlAtt.HotTrackItems = true;
            this.imageListBoxControlAtt.ImageList = this.imageListMimeIcons;
            this.imageListBoxControlAtt.Name = "imageListBoxControlAtt";
            this.imageListBoxControlAtt.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.imageListBoxControlAtt.MouseClick += new System.Windows.Forms.MouseEventHandler(this.imageListBoxControl1_MouseClick);
            // 
            // contextMenuStripAtt
            // 
            this.contextMenuStripAtt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem});
            this.contextMenuStripAtt.Name = "contextMenuStripAtt";
            resources.ApplyResources(this.contextMenuStripAtt, "contextMenuStripAtt");
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // imageListMimeIcons
            // 
            this.imageListMimeIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageListMimeIcons, "imageListMimeIcons");
            this.imageListMimeIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // labelSubject
            // 
            this.labelSubject.AutoEllipsis = true;
            this.labelSubject.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            resources.ApplyResources(this.labelSubject, "labelSubject");
            this.labelSubject.ForeColor = System.Drawing.Color.Black;
            this.labelSubject.Name = "labelSubject";
            // 
            // labelDate
            // 
            this.labelDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.labelDate.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelDate, "labelDate");
            this.labelDate.Name = "labelDate";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.label1.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.label1, "label1");
            this.label1.MinimumSize = new System.Drawing.Size(60, 20);
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.label2.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.label2, "label2");
            this.label2.MinimumSize = new System.Drawing.Size(60, 20);
            this.label2.Name = "label2";
            // 
            // contextMenuStripMailBody
            // 
            this.contextMenuStripMailBody.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.toolStripMenuItem1,
            this.createGartarelContactToolStripMenuItem});
            this.contextMenuStripMailBody.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStripMailBody, "contextMenuStripMailBody");
            this.contextMenuStripMailBody.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripMailBody_Opening);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // createGartarelContactToolStripMenuItem
            // 
            this.createGartarelContactToolStripMenuItem.Name = "createGartarelContactToolStripMenuItem";
            resources.ApplyResources(this.createGartarelContactToolStripMenuItem, "createGartarelContactToolStripMenuItem");
            this.createGartarelContactToolStripMenuItem.Click += new System.EventHandler(this.createGartarelContactToolStripMenuItem_Click);
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.ContextMenuStrip = this.contextMenuStripMailBody;
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richTextBox1_LinkClicked);
            // 
            // saveFileDialogAtt
            // 
            this.saveFileDialogAtt.DefaultExt = "*";
            resources.ApplyResources(this.saveFileDialogAtt, "saveFileDialogAtt");
            // 
            // webBrowser1
            // 
            this.webBrowser1.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.webBrowser1, "webBrowser1");
            this.webBrowser1.ContextMenuStrip = this.contextMenuStripMailBody;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            this.webBrowser1.ProgressChanged += new System.Windows.Forms.WebBrowserProgressChangedEventHandler(this.webBrowser1_ProgressChanged);
            this.webBrowser1.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser1_Navigating);
            // 
            // panelViewHolder
            // 
            resources.ApplyResources(this.panelViewHolder, "panelViewHolder");
            this.panelViewHolder.BackColor = System.Drawing.Color.White;
            this.panelViewHolder.Controls.Add(this.webBrowserPrinting);
            this.panelViewHolder.Controls.Add(this.richTextBox1);
            this.panelViewHolder.Controls.Add(this.webBrowser1);
            this.panelViewHolder.Name = "panelViewHolder";
            // 
            // webBrowserPrinting
            // 
            resources.ApplyResources(this.webBrowserPrinting, "webBrowserPrinting");
            this.webBrowserPrinting.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserPrinting.Name = "webBrowserPrinting";
            this.webBrowserPrinting.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.tmpBrowser_DocumentCompleted);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.MinimumSize = new System.Drawing.Size(60, 20);
            this.label3.Name = "label3";
            // 
            // multiAddressLabel1
            // 
            resources.ApplyResources(this.multiAddressLabel1, "multiAddressLabel1");
            this.multiAddressLabel1.Name = "multiAddressLabel1";
            // 
            // multiAddressLabelFrom
            // 
            resources.ApplyResources(this.multiAddressLabelFrom, "multiAddressLabelFrom");
            this.multiAddressLabelFrom.MaximumSize = new System.Drawing.Size(2000, 42);
            this.multiAddressLabelFrom.Name = "multiAddressLabelFrom";
            // 
            // multiAddressLabelTo
            // 
            resources.ApplyResources(this.multiAddressLabelTo, "multiAddressLabelTo");
            this.multiAddressLabelTo.Name = "multiAddressLabelTo";
            // 
            // MailView
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelViewHolder);
            this.Controls.Add(this.panelHead);
            this.Name = "MailView";
            this.panelHead.ResumeLayout(false);
            this.panelHead.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControlAtt)).EndInit();
            this.contextMenuStripAtt.ResumeLayout(false);
            this.contextMenuStripMailBody.ResumeLayout(false);
            this.panelViewHolder.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelHead;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.Label labelSubject;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMailBody;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem createGartarelContactToolStripMenuItem;
        private DevExpress.XtraEditors.ImageListBoxControl imageListBoxControlAtt;
        private System.Windows.Forms.ImageList imageListMimeIcons;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripAtt;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialogAtt;
        private System.Windows.Forms.Panel panelViewHolder;
        private EmailModule.Controls.MultiAddressLabel multiAddressLabelTo;
        private EmailModule.Controls.MultiAddressLabel multiAddressLabelFrom;
        private System.Windows.Forms.WebBrowser webBrowserPrinting;
        private EmailModule.Controls.MultiAddressLabel multiAddressLabel1;
        private System.Windows.Forms.Label label3;
    }
}
