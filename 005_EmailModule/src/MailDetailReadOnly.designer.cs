namespace EmailModule {
    using System.ComponentModel;
    public partial class MailDetailReadOnly {
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraEditors.PanelControl clientPanel;
        private DevExpress.XtraBars.BarButtonItem barButtonItemReply;
        private DevExpress.XtraBars.BarButtonItem barButtonItemForward;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPageSetup;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPrintFull;
        private MailView mailView1;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSave;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDelete;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPrintText;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPrinting;
        private DevExpress.XtraBars.BarButtonItem barButtonItemReplyAll;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(MailDetailReadOnly));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.applicationMenu1 = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.barButtonItemReply = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemForward = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPageSetup = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPrintFull = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSave = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPrintText = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPrinting = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemReplyAll = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.clientPanel = new DevExpress.XtraEditors.PanelControl();
            this.mailView1 = new MailView();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((ISupportInitialize)(this.ribbon)).BeginInit();
            ((ISupportInitialize)(this.applicationMenu1)).BeginInit();
            ((ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonDropDownControl = this.applicationMenu1;
            this.ribbon.ApplicationIcon = MailRes.mail_rb_torderel_24;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemReply,
            this.barButtonItemForward,
            this.barButtonItemPageSetup,
            this.barButtonItemPrintFull,
            this.barButtonItem1,
            this.barButtonItemSave,
            this.barButtonItemDelete,
            this.barButtonItemPrintText,
            this.barButtonItemPrinting,
            this.barButtonItemReplyAll});
            resources.ApplyResources(this.ribbon, "ribbon");
            this.ribbon.MaxItemId = 10;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.SelectedPage = this.ribbonPage1;
            this.ribbon.StatusBar = this.ribbonStatusBar;
            // 
            // applicationMenu1
            // 
            this.applicationMenu1.BottomPaneControlContainer = null;
            this.applicationMenu1.ItemLinks.Add(this.barButtonItemReply);
            this.applicationMenu1.ItemLinks.Add(this.barButtonItemForward);
            this.applicationMenu1.ItemLinks.Add(this.barButtonItemPageSetup, true);
            this.applicationMenu1.ItemLinks.Add(this.barButtonItemPrintFull);
            this.applicationMenu1.ItemLinks.Add(this.barButtonItem1, true);
            this.applicationMenu1.Name = "applicationMenu1";
            this.applicationMenu1.Ribbon = this.ribbon;
            this.applicationMenu1.RightPaneControlContainer = null;
            // 
            // barButtonItemReply
            // 
            resources.ApplyResources(this.barButtonItemReply, "barButtonItemReply");
            this.barButtonItemReply.Glyph = MailRes.email_reply_16;
            this.barButtonItemReply.Id = 0;
            this.barButtonItemReply.LargeGlyph = MailRes.email_reply_32;
            this.barButtonItemReply.Name = "barButtonItemReply";
            this.barButtonItemReply.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItemReply_ItemClick);
            // 
            // barButtonItemForward
            // 
            resources.ApplyResources(this.barButtonItemForward, "barButtonItemForward");
            this.barButtonItemForward.Glyph = MailRes.email_forward_16;
            this.barButtonItemForward.Id = 1;
            this.barButtonItemForward.LargeGlyph = MailRes.email_forward_32;
            this.barButtonItemForward.Name = "barButtonItemForward";
            this.barButtonItemForward.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItemForward_ItemClick);
            // 
            // barButtonItemPageSetup
            // 
            resources.ApplyResources(this.barButtonItemPageSetup, "barButtonItemPageSetup");
            this.barButtonItemPageSetup.Glyph = MailRes.printok_16;
            this.barButtonItemPageSetup.Id = 2;
            this.barButtonItemPageSetup.LargeGlyph = MailRes.printok_32;
            this.barButtonItemPageSetup.Name = "barButtonItemPageSetup";
            this.barButtonItemPageSetup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItemPageSetup_ItemClick);
            // 
            // barButtonItemPrintFull
            // 
            resources.ApplyResources(this.barButtonItemPrintFull, "barButtonItemPrintFull");
            this.barButtonItemPrintFull.Glyph = MailRes.PRINTER_16;
            this.barButtonItemPrintFull.Id = 3;
            this.barButtonItemPrintFull.LargeGlyph = MailRes.PRINTER_32;
            this.barButtonItemPrintFull.Name = "barButtonItemPrintFull";
            this.barButtonItemPrintFull.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItemPrint_ItemClick);
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem1.Glyph")));
            this.barButtonItem1.Id = 4;
            this.barButtonItem1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem1.LargeGlyph")));
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem1_ItemClick);
            // 
            // barButtonItemSave
            // 
            resources.ApplyResources(this.barButtonItemSave, "barButtonItemSave");
            this.barButtonItemSave.Glyph = MailRes.save_16;
            this.barButtonItemSave.Id = 5;
            this.barButtonItemSave.LargeGlyph = MailRes.save_32;
            this.barButtonItemSave.Name = "barButtonItemSave";
            this.barButtonItemSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItemSave_ItemClick);
            // 
            // barButtonItemDelete
            // 
            resources.ApplyResources(this.barButtonItemDelete, "barButtonItemDelete");
            this.barButtonItemDelete.Glyph = MailRes.email_delete_16;
            this.barButtonItemDelete.Id = 6;
            this.barButtonItemDelete.LargeGlyph = MailRes.email_delete_32;
            this.barButtonItemDelete.Name = "barButtonItemDelete";
            this.barButtonItemDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItemDelete_ItemClick);
            // 
            // barButtonItemPrintText
            // 
            resources.ApplyResources(this.barButtonItemPrintText, "barButtonItemPrintText");
            this.barButtonItemPrintText.Glyph = MailRes.PRINTER_16;
            this.barButtonItemPrintText.Id = 7;
            this.barButtonItemPrintText.LargeGlyph = MailRes.PRINTER_32;
            this.barButtonItemPrintText.Name = "barButtonItemPrintText";
            this.barButtonItemPrintText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItemPrintText_ItemClick);
            // 
            // barButtonItemPrinting
            // 
            this.barButtonItemPrinting.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barButtonItemPrinting, "barButtonItemPrinting");
            this.barButtonItemPrinting.DropDownControl = this.popupMenu1;
            this.barButtonItemPrinting.Glyph = MailRes.PRINTER_16;
            this.barButtonItemPrinting.Id = 8;
            this.barButtonItemPrinting.LargeGlyph = MailRes.PRINTER_32;
            this.barButtonItemPrinting.Name = "barButtonItemPrinting";
            this.barButtonItemPrinting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItemPrint_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.ItemLinks.Add(this.barButtonItemPrintFull);
            this.popupMenu1.ItemLinks.Add(this.barButtonItemPrintText);
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.Ribbon = this.ribbon;
            // 
            // barButtonItemReplyAll
            // 
            resources.ApplyResources(this.barButtonItemReplyAll, "barButtonItemReplyAll");
            this.barButtonItemReplyAll.Glyph = MailRes.email_reply_all_16;
            this.barButtonItemReplyAll.Id = 9;
            this.barButtonItemReplyAll.LargeGlyph = MailRes.email_reply_all_32;
            this.barButtonItemReplyAll.Name = "barButtonItemReplyAll";
            this.barButtonItemReplyAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItemReplyAll_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2});
            this.ribbonPage1.Name = "ribbonPage1";
            resources.ApplyResources(this.ribbonPage1, "ribbonPage1");
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemReply);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemReplyAll);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemForward);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemSave);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemDelete);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            resources.ApplyResources(this.ribbonPageGroup1, "ribbonPageGroup1");
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItemPageSetup);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItemPrinting);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            resources.ApplyResources(this.ribbonPageGroup2, "ribbonPageGroup2");
            // 
            // ribbonStatusBar
            // 
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            // 
            // clientPanel
            // 
            this.clientPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.clientPanel.Controls.Add(this.mailView1);
            resources.ApplyResources(this.clientPanel, "clientPanel");
            this.clientPanel.Name = "clientPanel";
            // 
            // mailView1
            // 
            this.mailView1.Appearance.BackColor = System.Drawing.Color.GhostWhite;
            this.mailView1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.mailView1, "mailView1");
            this.mailView1.HeaderBackColor = System.Drawing.Color.GhostWhite;
            this.mailView1.Name = "mailView1";
            // 
            // MailDetailReadOnly
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clientPanel);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Name = "MailDetailReadOnly";
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar;
            ((ISupportInitialize)(this.ribbon)).EndInit();
            ((ISupportInitialize)(this.applicationMenu1)).EndInit();
            ((ISupportInitialize)(this.popupMenu1)).EndInit();
            ((ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
