#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Rebex.Mail;
using Rebex.Net;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using Microsoft.Win32;
using DevExpress.XtraEditors.DXErrorProvider;
using BLL;
using DevExpress.XtraEditors.Repository;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Filtering.Templates;
using DevExpress.Data.Filtering;
using DevExpress.XtraTab;
using System.Resources;

#endregion

namespace EmailModule
{
    public partial class Konto : DevExpress.XtraEditors.XtraForm
    {
        #region Initialize Component

        /// <summary>
        /// Sets up the signature toolbar and the receipt and server-folder tabs. Pages are added as
        /// 1, 2, 3, 5, 4, so the receipt tab shows before the folder tab.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Konto));
            // 
            // changeFontColorItem1
            // 
            this.changeFontColorItem1.Glyph = ((System.Drawing.Image)(resources.GetObject("changeFontColorItem1.Glyph")));
            resources.ApplyResources(this.changeFontColorItem1, "changeFontColorItem1");
            this.changeFontColorItem1.Id = 11;
            this.changeFontColorItem1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("changeFontColorItem1.LargeGlyph")));
            this.changeFontColorItem1.Name = "changeFontColorItem1";
            // 
            // changeFontBackColorItem1
            // 
            this.changeFontBackColorItem1.AccessibleDescription = null;
            this.changeFontBackColorItem1.AccessibleName = null;
            this.changeFontBackColorItem1.Glyph = ((System.Drawing.Image)(resources.GetObject("changeFontBackColorItem1.Glyph")));
            resources.ApplyResources(this.changeFontBackColorItem1, "changeFontBackColorItem1");
            this.changeFontBackColorItem1.Id = 12;
            this.changeFontBackColorItem1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("changeFontBackColorItem1.LargeGlyph")));
            this.changeFontBackColorItem1.Name = "changeFontBackColorItem1";
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.AccessibleDescription = null;
            this.standaloneBarDockControl1.AccessibleName = null;
            resources.ApplyResources(this.standaloneBarDockControl1, "standaloneBarDockControl1");
            this.standaloneBarDockControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.standaloneBarDockControl1.Appearance.Options.UseBackColor = true;
            this.standaloneBarDockControl1.Font = null;
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            // 
            // paragraphBar1
            // 
            this.paragraphBar1.DockCol = 1;
            this.paragraphBar1.DockRow = 0;
            this.paragraphBar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.paragraphBar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleParagraphAlignmentLeftItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleParagraphAlignmentCenterItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleParagraphAlignmentRightItem1)});
            this.paragraphBar1.Offset = 306;
            this.paragraphBar1.OptionsBar.AllowQuickCustomization = false;
            this.paragraphBar1.OptionsBar.DrawDragBorder = false;
            this.paragraphBar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            // 
            // toggleParagraphAlignmentLeftItem1
            // 
            this.toggleParagraphAlignmentLeftItem1.AccessibleDescription = null;
            this.toggleParagraphAlignmentLeftItem1.AccessibleName = null;
            this.toggleParagraphAlignmentLeftItem1.Glyph = ((System.Drawing.Image)(resources.GetObject("toggleParagraphAlignmentLeftItem1.Glyph")));
            resources.ApplyResources(this.toggleParagraphAlignmentLeftItem1, "toggleParagraphAlignmentLeftItem1");
            this.toggleParagraphAlignmentLeftItem1.Id = 23;
            this.toggleParagraphAlignmentLeftItem1.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L))));
            this.toggleParagraphAlignmentLeftItem1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("toggleParagraphAlignmentLeftItem1.LargeGlyph")));
            this.toggleParagraphAlignmentLeftItem1.Name = "toggleParagraphAlignmentLeftItem1";
            // 
            // toggleParagraphAlignmentCenterItem1
            // 
            this.toggleParagraphAlignmentCenterItem1.AccessibleDescription = null;
            this.toggleParagraphAlignmentCenterItem1.AccessibleName = null;
            this.toggleParagraphAlignmentCenterItem1.Glyph = ((System.Drawing.Image)(resources.GetObject("toggleParagraphAlignmentCenterItem1.Glyph")));
            resources.ApplyResources(this.toggleParagraphAlignmentCenterItem1, "toggleParagraphAlignmentCenterItem1");
            this.toggleParagraphAlignmentCenterItem1.Id = 24;
            this.toggleParagraphAlignmentCenterItem1.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E))));
            this.toggleParagraphAlignmentCenterItem1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("toggleParagraphAlignmentCenterItem1.LargeGlyph")));
            this.toggleParagraphAlignmentCenterItem1.Name = "toggleParagraphAlignmentCenterItem1";
            // 
            // toggleParagraphAlignmentRightItem1
            // 
            this.toggleParagraphAlignmentRightItem1.AccessibleDescription = null;
            this.toggleParagraphAlignmentRightItem1.AccessibleName = null;
            this.toggleParagraphAlignmentRightItem1.Glyph = ((System.Drawing.Image)(resources.GetObject("toggleParagraphAlignmentRightItem1.Glyph")));
            resources.ApplyResources(this.toggleParagraphAlignmentRightItem1, "toggleParagraphAlignmentRightItem1");
            this.toggleParagraphAlignmentRightItem1.Id = 25;
            this.toggleParagraphAlignmentRightItem1.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R))));
            this.toggleParagraphAlignmentRightItem1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("toggleParagraphAlignmentRightItem1.LargeGlyph")));
            this.toggleParagraphAlignmentRightItem1.Name = "toggleParagraphAlignmentRightItem1";
            // 
            // illustrationsBar1
            // 
            this.illustrationsBar1.DockCol = 2;
            this.illustrationsBar1.DockRow = 0;
            this.illustrationsBar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.illustrationsBar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.insertPictureItem1)});
            this.illustrationsBar1.Offset = 435;
            this.illustrationsBar1.OptionsBar.AllowQuickCustomization = false;
            this.illustrationsBar1.OptionsBar.DrawDragBorder = false;
            this.illustrationsBar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            // 
            // insertPictureItem1
            // 
            this.insertPictureItem1.AccessibleDescription = null;
            this.insertPictureItem1.AccessibleName = null;
            this.insertPictureItem1.Glyph = ((System.Drawing.Image)(resources.GetObject("insertPictureItem1.Glyph")));
            resources.ApplyResources(this.insertPictureItem1, "insertPictureItem1");
            this.insertPictureItem1.Id = 26;
            this.insertPictureItem1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("insertPictureItem1.LargeGlyph")));
            this.insertPictureItem1.Name = "insertPictureItem1";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.AccessibleDescription = null;
            this.barDockControlTop.AccessibleName = null;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Font = null;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.AccessibleDescription = null;
            this.barDockControlBottom.AccessibleName = null;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Font = null;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.AccessibleDescription = null;
            this.barDockControlLeft.AccessibleName = null;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Font = null;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.AccessibleDescription = null;
            this.barDockControlRight.AccessibleName = null;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Font = null;
            // 
            // toggleMultiLevelListItem1
            // 
            this.toggleMultiLevelListItem1.AccessibleDescription = null;
            this.toggleMultiLevelListItem1.AccessibleName = null;
            this.toggleMultiLevelListItem1.Glyph = ((System.Drawing.Image)(resources.GetObject("toggleMultiLevelListItem1.Glyph")));
            resources.ApplyResources(this.toggleMultiLevelListItem1, "toggleMultiLevelListItem1");
            this.toggleMultiLevelListItem1.Id = 27;
            this.toggleMultiLevelListItem1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("toggleMultiLevelListItem1.LargeGlyph")));
            this.toggleMultiLevelListItem1.Name = "toggleMultiLevelListItem1";
            // 
            // chkSigFwd
            // 
            resources.ApplyResources(this.chkSigFwd, "chkSigFwd");
            this.chkSigFwd.BackgroundImage = null;
            this.chkSigFwd.Name = "chkSigFwd";
            this.chkSigFwd.Properties.AccessibleDescription = null;
            this.chkSigFwd.Properties.AccessibleName = null;
            this.chkSigFwd.Properties.AutoHeight = ((bool)(resources.GetObject("chkSigFwd.Properties.AutoHeight")));
            this.chkSigFwd.Properties.Caption = resources.GetString("chkSigFwd.Properties.Caption");
            this.chkSigFwd.Properties.DisplayValueChecked = resources.GetString("chkSigFwd.Properties.DisplayValueChecked");
            this.chkSigFwd.Properties.DisplayValueGrayed = resources.GetString("chkSigFwd.Properties.DisplayValueGrayed");
            this.chkSigFwd.Properties.DisplayValueUnchecked = resources.GetString("chkSigFwd.Properties.DisplayValueUnchecked");
            this.chkSigFwd.StyleController = this.layoutControl3;
            // 
            // chkSigReply
            // 
            resources.ApplyResources(this.chkSigReply, "chkSigReply");
            this.chkSigReply.BackgroundImage = null;
            this.chkSigReply.Name = "chkSigReply";
            this.chkSigReply.Properties.AccessibleDescription = null;
            this.chkSigReply.Properties.AccessibleName = null;
            this.chkSigReply.Properties.AutoHeight = ((bool)(resources.GetObject("chkSigReply.Properties.AutoHeight")));
            this.chkSigReply.Properties.Caption = resources.GetString("chkSigReply.Properties.Caption");
            this.chkSigReply.Properties.DisplayValueChecked = resources.GetString("chkSigReply.Properties.DisplayValueChecked");
            this.chkSigReply.Properties.DisplayValueGrayed = resources.GetString("chkSigReply.Properties.DisplayValueGrayed");
            this.chkSigReply.Properties.DisplayValueUnchecked = resources.GetString("chkSigReply.Properties.DisplayValueUnchecked");
            this.chkSigReply.StyleController = this.layoutControl3;
            // 
            // chkSigNew
            // 
            resources.ApplyResources(this.chkSigNew, "chkSigNew");
            this.chkSigNew.BackgroundImage = null;
            this.chkSigNew.Name = "chkSigNew";
            this.chkSigNew.Properties.AccessibleDescription = null;
            this.chkSigNew.Properties.AccessibleName = null;
            this.chkSigNew.Properties.AutoHeight = ((bool)(resources.GetObject("chkSigNew.Properties.AutoHeight")));
            this.chkSigNew.Properties.Caption = resources.GetString("chkSigNew.Properties.Caption");
            this.chkSigNew.Properties.DisplayValueChecked = resources.GetString("chkSigNew.Properties.DisplayValueChecked");
            this.chkSigNew.Properties.DisplayValueGrayed = resources.GetString("chkSigNew.Properties.DisplayValueGrayed");
            this.chkSigNew.Properties.DisplayValueUnchecked = resources.GetString("chkSigNew.Properties.DisplayValueUnchecked");
            this.chkSigNew.StyleController = this.layoutControl3;
            // 
            // lblUseSig
            // 
            this.lblUseSig.AccessibleDescription = null;
            this.lblUseSig.AccessibleName = null;
            resources.ApplyResources(this.lblUseSig, "lblUseSig");
            this.lblUseSig.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblUseSig.Appearance.Options.UseFont = true;
            this.lblUseSig.Name = "lblUseSig";
            this.lblUseSig.StyleController = this.layoutControl3;
            // 
            // layoutControlGroup3
            // 
            resources.ApplyResources(this.layoutControlGroup3, "layoutControlGroup3");
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem33,
            this.layoutControlItem28,
            this.layoutControlItem34,
            this.layoutControlItem35,
            this.emptySpaceItem18,
            this.layoutControlItem64,
            this.layoutControlItem65,
            this.emptySpaceItem13,
            this.layoutControlItem29});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(633, 501);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItem33
            // 
            this.layoutControlItem33.Control = this.lblUseSig;
            resources.ApplyResources(this.layoutControlItem33, "layoutControlItem33");
            this.layoutControlItem33.Location = new System.Drawing.Point(0, 39);
            this.layoutControlItem33.Name = "layoutControlItem33";
            this.layoutControlItem33.Size = new System.Drawing.Size(613, 17);
            this.layoutControlItem33.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem33.TextToControlDistance = 0;
            this.layoutControlItem33.TextVisible = false;
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.Control = this.chkSigNew;
            resources.ApplyResources(this.layoutControlItem28, "layoutControlItem28");
            this.layoutControlItem28.Location = new System.Drawing.Point(0, 56);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(613, 23);
            this.layoutControlItem28.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem28.TextToControlDistance = 0;
            this.layoutControlItem28.TextVisible = false;
            // 
            // layoutControlItem34
            // 
            this.layoutControlItem34.Control = this.chkSigReply;
            resources.ApplyResources(this.layoutControlItem34, "layoutControlItem34");
            this.layoutControlItem34.Location = new System.Drawing.Point(0, 79);
            this.layoutControlItem34.Name = "layoutControlItem34";
            this.layoutControlItem34.Size = new System.Drawing.Size(613, 23);
            this.layoutControlItem34.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem34.TextToControlDistance = 0;
            this.layoutControlItem34.TextVisible = false;
            // 
            // layoutControlItem35
            // 
            this.layoutControlItem35.Control = this.chkSigFwd;
            resources.ApplyResources(this.layoutControlItem35, "layoutControlItem35");
            this.layoutControlItem35.Location = new System.Drawing.Point(0, 102);
            this.layoutControlItem35.Name = "layoutControlItem35";
            this.layoutControlItem35.Size = new System.Drawing.Size(613, 23);
            this.layoutControlItem35.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem35.TextToControlDistance = 0;
            this.layoutControlItem35.TextVisible = false;
            // 
            // emptySpaceItem18
            // 
            resources.ApplyResources(this.emptySpaceItem18, "emptySpaceItem18");
            this.emptySpaceItem18.Location = new System.Drawing.Point(0, 23);
            this.emptySpaceItem18.Name = "emptySpaceItem18";
            this.emptySpaceItem18.Size = new System.Drawing.Size(613, 16);
            this.emptySpaceItem18.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem64
            // 
            this.layoutControlItem64.Control = this.richEditSig;
            resources.ApplyResources(this.layoutControlItem64, "layoutControlItem64");
            this.layoutControlItem64.Location = new System.Drawing.Point(0, 175);
            this.layoutControlItem64.Name = "layoutControlItem64";
            this.layoutControlItem64.Size = new System.Drawing.Size(613, 306);
            this.layoutControlItem64.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem64.TextToControlDistance = 0;
            this.layoutControlItem64.TextVisible = false;
            // 
            // layoutControlItem65
            // 
            this.layoutControlItem65.Control = this.standaloneBarDockControl1;
            resources.ApplyResources(this.layoutControlItem65, "layoutControlItem65");
            this.layoutControlItem65.Location = new System.Drawing.Point(0, 145);
            this.layoutControlItem65.Name = "layoutControlItem65";
            this.layoutControlItem65.Size = new System.Drawing.Size(613, 30);
            this.layoutControlItem65.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem65.TextToControlDistance = 0;
            this.layoutControlItem65.TextVisible = false;
            // 
            // emptySpaceItem13
            // 
            resources.ApplyResources(this.emptySpaceItem13, "emptySpaceItem13");
            this.emptySpaceItem13.Location = new System.Drawing.Point(0, 125);
            this.emptySpaceItem13.Name = "emptySpaceItem13";
            this.emptySpaceItem13.Size = new System.Drawing.Size(613, 20);
            this.emptySpaceItem13.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.chkUseHtml;
            resources.ApplyResources(this.layoutControlItem29, "layoutControlItem29");
            this.layoutControlItem29.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Size = new System.Drawing.Size(613, 23);
            this.layoutControlItem29.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem29.TextToControlDistance = 0;
            this.layoutControlItem29.TextVisible = false;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.AccessibleDescription = null;
            this.xtraTabControl1.AccessibleName = null;
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.BackgroundImage = null;
            this.xtraTabControl1.Font = null;
            this.xtraTabControl1.Images = null;
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage5,
            this.xtraTabPage4});
            this.xtraTabControl1.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.xtraTabControl1_SelectedPageChanging);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.AccessibleDescription = null;
            this.xtraTabPage1.AccessibleName = null;
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.BackgroundImage = null;
            this.xtraTabPage1.Controls.Add(this.layoutControl1);
            this.xtraTabPage1.Font = null;
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.AccessibleDescription = null;
            this.xtraTabPage2.AccessibleName = null;
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            this.xtraTabPage2.BackgroundImage = null;
            this.xtraTabPage2.Controls.Add(this.layoutControl2);
            this.xtraTabPage2.Font = null;
            this.xtraTabPage2.Name = "xtraTabPage2";
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.AccessibleDescription = null;
            this.xtraTabPage3.AccessibleName = null;
            resources.ApplyResources(this.xtraTabPage3, "xtraTabPage3");
            this.xtraTabPage3.BackgroundImage = null;
            this.xtraTabPage3.Controls.Add(this.layoutControl3);
            this.xtraTabPage3.Font = null;
            this.xtraTabPage3.Name = "xtraTabPage3";
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.AccessibleDescription = null;
            this.xtraTabPage5.AccessibleName = null;
            resources.ApplyResources(this.xtraTabPage5, "xtraTabPage5");
            this.xtraTabPage5.BackgroundImage = null;
            this.xtraTabPage5.Controls.Add(this.layoutControl5);
            this.xtraTabPage5.Font = null;
            this.xtraTabPage5.Name = "xtraTabPage5";
            // 
            // layoutControl5
            // 
            this.layoutControl5.AccessibleDescription = null;
            this.layoutControl5.AccessibleName = null;
            resources.ApplyResources(this.layoutControl5, "layoutControl5");
            this.layoutControl5.BackgroundImage = null;
            this.layoutControl5.Controls.Add(this.panel2);
            this.layoutControl5.Controls.Add(this.labelControl7);
            this.layoutControl5.Controls.Add(this.chkRequestDeliveryReceipt);
            this.layoutControl5.Controls.Add(this.chkRequestReadReceipt);
            this.layoutControl5.Controls.Add(this.labelControl6);
            this.layoutControl5.Controls.Add(this.labelControl5);
            this.layoutControl5.Font = null;
            this.layoutControl5.Name = "layoutControl5";
            this.layoutControl5.Root = this.layoutControlGroup5;
            // 
            // panel2
            // 
            this.panel2.AccessibleDescription = null;
            this.panel2.AccessibleName = null;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackgroundImage = null;
            this.panel2.Controls.Add(this.radioAsk);
            this.panel2.Controls.Add(this.radioNever);
            this.panel2.Controls.Add(this.radioAlways);
            this.panel2.Font = null;
            this.panel2.Name = "panel2";
            // 
            // radioAsk
            // 
            this.radioAsk.AccessibleDescription = null;
            this.radioAsk.AccessibleName = null;
            resources.ApplyResources(this.radioAsk, "radioAsk");
            this.radioAsk.BackgroundImage = null;
            this.radioAsk.Font = null;
            this.radioAsk.Name = "radioAsk";
            this.radioAsk.TabStop = true;
            this.radioAsk.UseVisualStyleBackColor = true;
            // 
            // radioNever
            // 
            this.radioNever.AccessibleDescription = null;
            this.radioNever.AccessibleName = null;
            resources.ApplyResources(this.radioNever, "radioNever");
            this.radioNever.BackgroundImage = null;
            this.radioNever.Font = null;
            this.radioNever.Name = "radioNever";
            this.radioNever.TabStop = true;
            this.radioNever.UseVisualStyleBackColor = true;
            // 
            // radioAlways
            // 
            this.radioAlways.AccessibleDescription = null;
            this.radioAlways.AccessibleName = null;
            resources.ApplyResources(this.radioAlways, "radioAlways");
            this.radioAlways.BackgroundImage = null;
            this.radioAlways.Font = null;
            this.radioAlways.Name = "radioAlways";
            this.radioAlways.TabStop = true;
            this.radioAlways.UseVisualStyleBackColor = true;
            // 
            // labelControl7
            // 
            this.labelControl7.AccessibleDescription = null;
            this.labelControl7.AccessibleName = null;
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.StyleController = this.layoutControl5;
            // 
            // chkRequestDeliveryReceipt
            // 
            resources.ApplyResources(this.chkRequestDeliveryReceipt, "chkRequestDeliveryReceipt");
            this.chkRequestDeliveryReceipt.BackgroundImage = null;
            this.chkRequestDeliveryReceipt.Name = "chkRequestDeliveryReceipt";
            this.chkRequestDeliveryReceipt.Properties.AccessibleDescription = null;
            this.chkRequestDeliveryReceipt.Properties.AccessibleName = null;
            this.chkRequestDeliveryReceipt.Properties.AutoHeight = ((bool)(resources.GetObject("chkRequestDeliveryReceipt.Properties.AutoHeight")));
            this.chkRequestDeliveryReceipt.Properties.Caption = resources.GetString("chkRequestDeliveryReceipt.Properties.Caption");
            this.chkRequestDeliveryReceipt.Properties.DisplayValueChecked = resources.GetString("chkRequestDeliveryReceipt.Properties.DisplayValueChecked");
            this.chkRequestDeliveryReceipt.Properties.DisplayValueGrayed = resources.GetString("chkRequestDeliveryReceipt.Properties.DisplayValueGrayed");
            this.chkRequestDeliveryReceipt.Properties.DisplayValueUnchecked = resources.GetString("chkRequestDeliveryReceipt.Properties.DisplayValueUnchecked");
            this.chkRequestDeliveryReceipt.StyleController = this.layoutControl5;
            // 
            // chkRequestReadReceipt
            // 
            resources.ApplyResources(this.chkRequestReadReceipt, "chkRequestReadReceipt");
            this.chkRequestReadReceipt.BackgroundImage = null;
            this.chkRequestReadReceipt.Name = "chkRequestReadReceipt";
            this.chkRequestReadReceipt.Properties.AccessibleDescription = null;
            this.chkRequestReadReceipt.Properties.AccessibleName = null;
            this.chkRequestReadReceipt.Properties.AutoHeight = ((bool)(resources.GetObject("chkRequestReadReceipt.Properties.AutoHeight")));
            this.chkRequestReadReceipt.Properties.Caption = resources.GetString("chkRequestReadReceipt.Properties.Caption");
            this.chkRequestReadReceipt.Properties.DisplayValueChecked = resources.GetString("chkRequestReadReceipt.Properties.DisplayValueChecked");
            this.chkRequestReadReceipt.Properties.DisplayValueGrayed = resources.GetString("chkRequestReadReceipt.Properties.DisplayValueGrayed");
            this.chkRequestReadReceipt.Properties.DisplayValueUnchecked = resources.GetString("chkRequestReadReceipt.Properties.DisplayValueUnchecked");
            this.chkRequestReadReceipt.StyleController = this.layoutControl5;
            // 
            // labelControl6
            // 
            this.labelControl6.AccessibleDescription = null;
            this.labelControl6.AccessibleName = null;
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.StyleController = this.layoutControl5;
            // 
            // labelControl5
            // 
            this.labelControl5.AccessibleDescription = null;
            this.labelControl5.AccessibleName = null;
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.StyleController = this.layoutControl5;
            // 
            // layoutControlGroup5
            // 
            resources.ApplyResources(this.layoutControlGroup5, "layoutControlGroup5");
            this.layoutControlGroup5.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup5.GroupBordersVisible = false;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem44,
            this.emptySpaceItem44,
            this.layoutControlItem59,
            this.emptySpaceItem32,
            this.emptySpaceItem45,
            this.layoutControlItem60,
            this.layoutControlItem61,
            this.emptySpaceItem47,
            this.layoutControlItem62,
            this.emptySpaceItem46,
            this.layoutControlItem63});
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Size = new System.Drawing.Size(633, 501);
            this.layoutControlGroup5.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup5.TextVisible = false;
            // 
            // layoutControlItem44
            // 
            this.layoutControlItem44.Control = this.labelControl5;
            resources.ApplyResources(this.layoutControlItem44, "layoutControlItem44");
            this.layoutControlItem44.Location = new System.Drawing.Point(52, 58);
            this.layoutControlItem44.MinSize = new System.Drawing.Size(67, 17);
            this.layoutControlItem44.Name = "layoutControlItem44";
            this.layoutControlItem44.Size = new System.Drawing.Size(561, 17);
            this.layoutControlItem44.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem44.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem44.TextToControlDistance = 0;
            this.layoutControlItem44.TextVisible = false;
            // 
            // emptySpaceItem44
            // 
            resources.ApplyResources(this.emptySpaceItem44, "emptySpaceItem44");
            this.emptySpaceItem44.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem44.MaxSize = new System.Drawing.Size(52, 481);
            this.emptySpaceItem44.MinSize = new System.Drawing.Size(52, 481);
            this.emptySpaceItem44.Name = "emptySpaceItem44";
            this.emptySpaceItem44.Size = new System.Drawing.Size(52, 481);
            this.emptySpaceItem44.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem44.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem59
            // 
            this.layoutControlItem59.Control = this.labelControl6;
            resources.ApplyResources(this.layoutControlItem59, "layoutControlItem59");
            this.layoutControlItem59.Location = new System.Drawing.Point(52, 75);
            this.layoutControlItem59.MaxSize = new System.Drawing.Size(561, 28);
            this.layoutControlItem59.MinSize = new System.Drawing.Size(561, 28);
            this.layoutControlItem59.Name = "layoutControlItem59";
            this.layoutControlItem59.Size = new System.Drawing.Size(561, 28);
            this.layoutControlItem59.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem59.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem59.TextToControlDistance = 0;
            this.layoutControlItem59.TextVisible = false;
            // 
            // emptySpaceItem32
            // 
            resources.ApplyResources(this.emptySpaceItem32, "emptySpaceItem32");
            this.emptySpaceItem32.Location = new System.Drawing.Point(52, 0);
            this.emptySpaceItem32.MaxSize = new System.Drawing.Size(544, 58);
            this.emptySpaceItem32.MinSize = new System.Drawing.Size(544, 58);
            this.emptySpaceItem32.Name = "emptySpaceItem32";
            this.emptySpaceItem32.Size = new System.Drawing.Size(561, 58);
            this.emptySpaceItem32.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem32.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem45
            // 
            resources.ApplyResources(this.emptySpaceItem45, "emptySpaceItem45");
            this.emptySpaceItem45.Location = new System.Drawing.Point(52, 103);
            this.emptySpaceItem45.MaxSize = new System.Drawing.Size(20, 0);
            this.emptySpaceItem45.MinSize = new System.Drawing.Size(20, 24);
            this.emptySpaceItem45.Name = "emptySpaceItem45";
            this.emptySpaceItem45.Size = new System.Drawing.Size(20, 77);
            this.emptySpaceItem45.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem45.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem60
            // 
            this.layoutControlItem60.Control = this.chkRequestReadReceipt;
            resources.ApplyResources(this.layoutControlItem60, "layoutControlItem60");
            this.layoutControlItem60.Location = new System.Drawing.Point(72, 103);
            this.layoutControlItem60.Name = "layoutControlItem60";
            this.layoutControlItem60.Size = new System.Drawing.Size(541, 23);
            this.layoutControlItem60.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem60.TextToControlDistance = 0;
            this.layoutControlItem60.TextVisible = false;
            // 
            // layoutControlItem61
            // 
            this.layoutControlItem61.Control = this.chkRequestDeliveryReceipt;
            resources.ApplyResources(this.layoutControlItem61, "layoutControlItem61");
            this.layoutControlItem61.Location = new System.Drawing.Point(72, 126);
            this.layoutControlItem61.Name = "layoutControlItem61";
            this.layoutControlItem61.Size = new System.Drawing.Size(541, 23);
            this.layoutControlItem61.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem61.TextToControlDistance = 0;
            this.layoutControlItem61.TextVisible = false;
            // 
            // emptySpaceItem47
            // 
            resources.ApplyResources(this.emptySpaceItem47, "emptySpaceItem47");
            this.emptySpaceItem47.Location = new System.Drawing.Point(72, 149);
            this.emptySpaceItem47.MaxSize = new System.Drawing.Size(541, 31);
            this.emptySpaceItem47.MinSize = new System.Drawing.Size(541, 31);
            this.emptySpaceItem47.Name = "emptySpaceItem47";
            this.emptySpaceItem47.Size = new System.Drawing.Size(541, 31);
            this.emptySpaceItem47.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem47.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem62
            // 
            this.layoutControlItem62.Control = this.labelControl7;
            resources.ApplyResources(this.layoutControlItem62, "layoutControlItem62");
            this.layoutControlItem62.Location = new System.Drawing.Point(52, 180);
            this.layoutControlItem62.MaxSize = new System.Drawing.Size(561, 28);
            this.layoutControlItem62.MinSize = new System.Drawing.Size(561, 28);
            this.layoutControlItem62.Name = "layoutControlItem62";
            this.layoutControlItem62.Size = new System.Drawing.Size(561, 28);
            this.layoutControlItem62.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem62.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem62.TextToControlDistance = 0;
            this.layoutControlItem62.TextVisible = false;
            // 
            // emptySpaceItem46
            // 
            resources.ApplyResources(this.emptySpaceItem46, "emptySpaceItem46");
            this.emptySpaceItem46.Location = new System.Drawing.Point(52, 208);
            this.emptySpaceItem46.MaxSize = new System.Drawing.Size(20, 0);
            this.emptySpaceItem46.MinSize = new System.Drawing.Size(20, 24);
            this.emptySpaceItem46.Name = "emptySpaceItem46";
            this.emptySpaceItem46.Size = new System.Drawing.Size(20, 273);
            this.emptySpaceItem46.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem46.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem63
            // 
            this.layoutControlItem63.Control = this.panel2;
            resources.ApplyResources(this.layoutControlItem63, "layoutControlItem63");
            this.layoutControlItem63.Location = new System.Drawing.Point(72, 208);
            this.layoutControlItem63.Name = "layoutControlItem63";
            this.layoutControlItem63.Size = new System.Drawing.Size(541, 273);
            this.layoutControlItem63.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem63.TextToControlDistance = 0;
            this.layoutControlItem63.TextVisible = false;
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.AccessibleDescription = null;
            this.xtraTabPage4.AccessibleName = null;
            resources.ApplyResources(this.xtraTabPage4, "xtraTabPage4");
            this.xtraTabPage4.BackgroundImage = null;
            this.xtraTabPage4.Controls.Add(this.layoutControl4);
            this.xtraTabPage4.Font = null;
            this.xtraTabPage4.Name = "xtraTabPage4";
            // 
            // layoutControl4
            // 
            this.layoutControl4.AccessibleDescription = null;
            this.layoutControl4.AccessibleName = null;
            resources.ApplyResources(this.layoutControl4, "layoutControl4");
            this.layoutControl4.BackgroundImage = null;
            this.layoutControl4.Controls.Add(this.lblHint);
            this.layoutControl4.Controls.Add(this.lblSave);
            this.layoutControl4.Controls.Add(this.lblSaveOnServer);
            this.layoutControl4.Controls.Add(this.chkImapOffline);
            this.layoutControl4.Controls.Add(this.tbImapTrashFolder);
            this.layoutControl4.Controls.Add(this.labelControl4);
            this.layoutControl4.Controls.Add(this.tbImapSentFolder);
            this.layoutControl4.Controls.Add(this.labelControl3);
            this.layoutControl4.Controls.Add(this.chkImapSaveSentOnServer);
            this.layoutControl4.Controls.Add(this.chkImapSaveDraftsOnServer);
            this.layoutControl4.Controls.Add(this.labelControl2);
            this.layoutControl4.Controls.Add(this.tbImapDraftsFolder);
            this.layoutControl4.Font = null;
            this.layoutControl4.Name = "layoutControl4";
            this.layoutControl4.Root = this.layoutControlGroup4;
            // 
            // lblHint
            // 
            this.lblHint.AccessibleDescription = null;
            this.lblHint.AccessibleName = null;
            this.lblHint.AllowHtmlString = true;
            resources.ApplyResources(this.lblHint, "lblHint");
            this.lblHint.Name = "lblHint";
            this.lblHint.StyleController = this.layoutControl4;
            // 
            // lblSave
            // 
            this.lblSave.AccessibleDescription = null;
            this.lblSave.AccessibleName = null;
            resources.ApplyResources(this.lblSave, "lblSave");
            this.lblSave.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblSave.Appearance.Options.UseFont = true;
            this.lblSave.Name = "lblSave";
            this.lblSave.StyleController = this.layoutControl4;
            // 
            // lblSaveOnServer
            // 
            this.lblSaveOnServer.AccessibleDescription = null;
            this.lblSaveOnServer.AccessibleName = null;
            resources.ApplyResources(this.lblSaveOnServer, "lblSaveOnServer");
            this.lblSaveOnServer.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblSaveOnServer.Appearance.Options.UseFont = true;
            this.lblSaveOnServer.Name = "lblSaveOnServer";
            this.lblSaveOnServer.StyleController = this.layoutControl4;
            // 
            // chkImapOffline
            // 
            resources.ApplyResources(this.chkImapOffline, "chkImapOffline");
            this.chkImapOffline.BackgroundImage = null;
            this.chkImapOffline.Name = "chkImapOffline";
            this.chkImapOffline.Properties.AccessibleDescription = null;
            this.chkImapOffline.Properties.AccessibleName = null;
            this.chkImapOffline.Properties.AutoHeight = ((bool)(resources.GetObject("chkImapOffline.Properties.AutoHeight")));
            this.chkImapOffline.Properties.Caption = resources.GetString("chkImapOffline.Properties.Caption");
            this.chkImapOffline.Properties.DisplayValueChecked = resources.GetString("chkImapOffline.Properties.DisplayValueChecked");
            this.chkImapOffline.Properties.DisplayValueGrayed = resources.GetString("chkImapOffline.Properties.DisplayValueGrayed");
            this.chkImapOffline.Properties.DisplayValueUnchecked = resources.GetString("chkImapOffline.Properties.DisplayValueUnchecked");
            this.chkImapOffline.StyleController = this.layoutControl4;
            this.chkImapOffline.CheckedChanged += new System.EventHandler(this.chkImapOffline_CheckedChanged);
            // 
            // tbImapTrashFolder
            // 
            resources.ApplyResources(this.tbImapTrashFolder, "tbImapTrashFolder");
            this.tbImapTrashFolder.BackgroundImage = null;
            this.tbImapTrashFolder.EditValue = null;
            this.tbImapTrashFolder.Name = "tbImapTrashFolder";
            this.tbImapTrashFolder.Properties.AccessibleDescription = null;
            this.tbImapTrashFolder.Properties.AccessibleName = null;
            this.tbImapTrashFolder.Properties.AutoHeight = ((bool)(resources.GetObject("tbImapTrashFolder.Properties.AutoHeight")));
            this.tbImapTrashFolder.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("tbImapTrashFolder.Properties.Mask.AutoComplete")));
            this.tbImapTrashFolder.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tbImapTrashFolder.Properties.Mask.BeepOnError")));
            this.tbImapTrashFolder.Properties.Mask.EditMask = resources.GetString("tbImapTrashFolder.Properties.Mask.EditMask");
            this.tbImapTrashFolder.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tbImapTrashFolder.Properties.Mask.IgnoreMaskBlank")));
            this.tbImapTrashFolder.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tbImapTrashFolder.Properties.Mask.MaskType")));
            this.tbImapTrashFolder.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tbImapTrashFolder.Properties.Mask.PlaceHolder")));
            this.tbImapTrashFolder.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tbImapTrashFolder.Properties.Mask.SaveLiteral")));
            this.tbImapTrashFolder.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tbImapTrashFolder.Properties.Mask.ShowPlaceHolders")));
            this.tbImapTrashFolder.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tbImapTrashFolder.Properties.Mask.UseMaskAsDisplayFormat")));
            this.tbImapTrashFolder.Properties.NullValuePrompt = resources.GetString("tbImapTrashFolder.Properties.NullValuePrompt");
            this.tbImapTrashFolder.StyleController = this.layoutControl4;
            // 
            // labelControl4
            // 
            this.labelControl4.AccessibleDescription = null;
            this.labelControl4.AccessibleName = null;
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.StyleController = this.layoutControl4;
            // 
            // tbImapSentFolder
            // 
            resources.ApplyResources(this.tbImapSentFolder, "tbImapSentFolder");
            this.tbImapSentFolder.BackgroundImage = null;
            this.tbImapSentFolder.EditValue = null;
            this.tbImapSentFolder.Name = "tbImapSentFolder";
            this.tbImapSentFolder.Properties.AccessibleDescription = null;
            this.tbImapSentFolder.Properties.AccessibleName = null;
            this.tbImapSentFolder.Properties.AutoHeight = ((bool)(resources.GetObject("tbImapSentFolder.Properties.AutoHeight")));
            this.tbImapSentFolder.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("tbImapSentFolder.Properties.Mask.AutoComplete")));
            this.tbImapSentFolder.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tbImapSentFolder.Properties.Mask.BeepOnError")));
            this.tbImapSentFolder.Properties.Mask.EditMask = resources.GetString("tbImapSentFolder.Properties.Mask.EditMask");
            this.tbImapSentFolder.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tbImapSentFolder.Properties.Mask.IgnoreMaskBlank")));
            this.tbImapSentFolder.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tbImapSentFolder.Properties.Mask.MaskType")));
            this.tbImapSentFolder.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tbImapSentFolder.Properties.Mask.PlaceHolder")));
            this.tbImapSentFolder.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tbImapSentFolder.Properties.Mask.SaveLiteral")));
            this.tbImapSentFolder.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tbImapSentFolder.Properties.Mask.ShowPlaceHolders")));
            this.tbImapSentFolder.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tbImapSentFolder.Properties.Mask.UseMaskAsDisplayFormat")));
            this.tbImapSentFolder.Properties.NullValuePrompt = resources.GetString("tbImapSentFolder.Properties.NullValuePrompt");
            this.tbImapSentFolder.StyleController = this.layoutControl4;
            // 
            // labelControl3
            // 
            this.labelControl3.AccessibleDescription = null;
            this.labelControl3.AccessibleName = null;
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.StyleController = this.layoutControl4;
            // 
            // chkImapSaveSentOnServer
            // 
            resources.ApplyResources(this.chkImapSaveSentOnServer, "chkImapSaveSentOnServer");
            this.chkImapSaveSentOnServer.BackgroundImage = null;
            this.chkImapSaveSentOnServer.Name = "chkImapSaveSentOnServer";
            this.chkImapSaveSentOnServer.Properties.AccessibleDescription = null;
            this.chkImapSaveSentOnServer.Properties.AccessibleName = null;
            this.chkImapSaveSentOnServer.Properties.AutoHeight = ((bool)(resources.GetObject("chkImapSaveSentOnServer.Properties.AutoHeight")));
            this.chkImapSaveSentOnServer.Properties.Caption = resources.GetString("chkImapSaveSentOnServer.Properties.Caption");
            this.chkImapSaveSentOnServer.Properties.DisplayValueChecked = resources.GetString("chkImapSaveSentOnServer.Properties.DisplayValueChecked");
            this.chkImapSaveSentOnServer.Properties.DisplayValueGrayed = resources.GetString("chkImapSaveSentOnServer.Properties.DisplayValueGrayed");
            this.chkImapSaveSentOnServer.Properties.DisplayValueUnchecked = resources.GetString("chkImapSaveSentOnServer.Properties.DisplayValueUnchecked");
            this.chkImapSaveSentOnServer.StyleController = this.layoutControl4;
            this.chkImapSaveSentOnServer.CheckedChanged += new System.EventHandler(this.chkImapSaveSentOnServer_CheckedChanged);
            // 
            // chkImapSaveDraftsOnServer
            // 
            resources.ApplyResources(this.chkImapSaveDraftsOnServer, "chkImapSaveDraftsOnServer");
            this.chkImapSaveDraftsOnServer.BackgroundImage = null;
            this.chkImapSaveDraftsOnServer.Name = "chkImapSaveDraftsOnServer";
            this.chkImapSaveDraftsOnServer.Properties.AccessibleDescription = null;
            this.chkImapSaveDraftsOnServer.Properties.AccessibleName = null;
            this.chkImapSaveDraftsOnServer.Properties.AutoHeight = ((bool)(resources.GetObject("chkImapSaveDraftsOnServer.Properties.AutoHeight")));
            this.chkImapSaveDraftsOnServer.Properties.Caption = resources.GetString("chkImapSaveDraftsOnServer.Properties.Caption");
            this.chkImapSaveDraftsOnServer.Properties.DisplayValueChecked = resources.GetString("chkImapSaveDraftsOnServer.Properties.DisplayValueChecked");
            this.chkImapSaveDraftsOnServer.Properties.DisplayValueGrayed = resources.GetString("chkImapSaveDraftsOnServer.Properties.DisplayValueGrayed");
            this.chkImapSaveDraftsOnServer.Properties.DisplayValueUnchecked = resources.GetString("chkImapSaveDraftsOnServer.Properties.DisplayValueUnchecked");
            this.chkImapSaveDraftsOnServer.StyleController = this.layoutControl4;
            this.chkImapSaveDraftsOnServer.CheckedChanged += new System.EventHandler(this.chkImapSaveDraftsOnServer_CheckedChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.AccessibleDescription = null;
            this.labelControl2.AccessibleName = null;
            resources.ApplyResources(this.labelControl2, "labelControl2");
        }
        #endregion
    }
}
