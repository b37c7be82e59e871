using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing;
using Rebex.Mail;
using Rebex.Net;
using System.Windows.Forms;
using System.Data;


using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using BLL;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using EmailModule;




namespace EmailModule
{
    partial class Konto
    {
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Konto));
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule3 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule4 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            // 
            // layoutControlItem40
            // 
            this.layoutControlItem40.Size = new System.Drawing.Size(274, 24);
            this.layoutControlItem40.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem40.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem40.TextToControlDistance = 0;
            this.layoutControlItem40.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(30, 199);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(424, 282);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControl2
            // 
            this.layoutControl2.AccessibleDescription = null;
            this.layoutControl2.AccessibleName = null;
            resources.ApplyResources(this.layoutControl2, "layoutControl2");
            this.layoutControl2.BackgroundImage = null;
            this.layoutControl2.Controls.Add(this.lblType);
            this.layoutControl2.Controls.Add(this.chkReceiveOnStart);
            this.layoutControl2.Controls.Add(this.lblAccountType);
            this.layoutControl2.Controls.Add(this.chkSmtpSecure);
            this.layoutControl2.Controls.Add(this.chkInboxSecure);
            this.layoutControl2.Controls.Add(this.lblSmtpPass);
            this.layoutControl2.Controls.Add(this.lblSmtpUser);
            this.layoutControl2.Controls.Add(this.lblExSmptServer);
            this.layoutControl2.Controls.Add(this.lblSmtpPort);
            this.layoutControl2.Controls.Add(this.labelControl1);
            this.layoutControl2.Controls.Add(this.chkLeaveOnServer);
            this.layoutControl2.Controls.Add(this.tbInboxPass);
            this.layoutControl2.Controls.Add(this.lblPopPass);
            this.layoutControl2.Controls.Add(this.tbInboxUser);
            this.layoutControl2.Controls.Add(this.lblPopUser);
            this.layoutControl2.Controls.Add(this.lblExPopServer);
            this.layoutControl2.Controls.Add(this.lblPopServer);
            this.layoutControl2.Controls.Add(this.lblPopPort);
            this.layoutControl2.Controls.Add(this.tbInterval);
            this.layoutControl2.Controls.Add(this.chkInboxGetAuto);
            this.layoutControl2.Controls.Add(this.chkSmtpNeedsAuth);
            this.layoutControl2.Controls.Add(this.tbInboxPort);
            this.layoutControl2.Controls.Add(this.tbInboxServer);
            this.layoutControl2.Controls.Add(this.tbSmtpServer);
            this.layoutControl2.Controls.Add(this.tbSmtpPort);
            this.layoutControl2.Controls.Add(this.tbSmtpUser);
            this.layoutControl2.Controls.Add(this.tbSmtpPass);
            this.layoutControl2.Controls.Add(this.panel1);
            this.layoutControl2.Controls.Add(this.lblOutbox);
            this.layoutControl2.Controls.Add(this.lblInbox);
            this.layoutControl2.Font = null;
            this.layoutControl2.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem18});
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.Root = this.layoutControlGroup2;
            // 
            // lblType
            // 
            this.lblType.AccessibleDescription = null;
            this.lblType.AccessibleName = null;
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.Name = "lblType";
            this.lblType.StyleController = this.layoutControl2;
            // 
            // chkReceiveOnStart
            // 
            resources.ApplyResources(this.chkReceiveOnStart, "chkReceiveOnStart");
            this.chkReceiveOnStart.BackgroundImage = null;
            this.chkReceiveOnStart.Name = "chkReceiveOnStart";
            this.chkReceiveOnStart.Properties.AccessibleDescription = null;
            this.chkReceiveOnStart.Properties.AccessibleName = null;
            this.chkReceiveOnStart.Properties.AutoHeight = ((bool)(resources.GetObject("chkReceiveOnStart.Properties.AutoHeight")));
            this.chkReceiveOnStart.Properties.Caption = resources.GetString("chkReceiveOnStart.Properties.Caption");
            this.chkReceiveOnStart.Properties.DisplayValueChecked = resources.GetString("chkReceiveOnStart.Properties.DisplayValueChecked");
            this.chkReceiveOnStart.Properties.DisplayValueGrayed = resources.GetString("chkReceiveOnStart.Properties.DisplayValueGrayed");
            this.chkReceiveOnStart.Properties.DisplayValueUnchecked = resources.GetString("chkReceiveOnStart.Properties.DisplayValueUnchecked");
            this.chkReceiveOnStart.StyleController = this.layoutControl2;
            // 
            // lblAccountType
            // 
            this.lblAccountType.AccessibleDescription = null;
            this.lblAccountType.AccessibleName = null;
            resources.ApplyResources(this.lblAccountType, "lblAccountType");
            this.lblAccountType.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblAccountType.Appearance.Options.UseFont = true;
            this.lblAccountType.Name = "lblAccountType";
            this.lblAccountType.StyleController = this.layoutControl2;
            // 
            // chkSmtpSecure
            // 
            resources.ApplyResources(this.chkSmtpSecure, "chkSmtpSecure");
            this.chkSmtpSecure.BackgroundImage = null;
            this.chkSmtpSecure.Name = "chkSmtpSecure";
            this.chkSmtpSecure.Properties.AccessibleDescription = null;
            this.chkSmtpSecure.Properties.AccessibleName = null;
            this.chkSmtpSecure.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkSmtpSecure.Properties.Appearance.Options.UseFont = true;
            this.chkSmtpSecure.Properties.AutoHeight = ((bool)(resources.GetObject("chkSmtpSecure.Properties.AutoHeight")));
            this.chkSmtpSecure.Properties.Caption = resources.GetString("chkSmtpSecure.Properties.Caption");
            this.chkSmtpSecure.Properties.DisplayValueChecked = resources.GetString("chkSmtpSecure.Properties.DisplayValueChecked");
            this.chkSmtpSecure.Properties.DisplayValueGrayed = resources.GetString("chkSmtpSecure.Properties.DisplayValueGrayed");
            this.chkSmtpSecure.Properties.DisplayValueUnchecked = resources.GetString("chkSmtpSecure.Properties.DisplayValueUnchecked");
            this.chkSmtpSecure.StyleController = this.layoutControl2;
            this.chkSmtpSecure.CheckedChanged += new System.EventHandler(this.chkSmtpSecure_CheckedChanged);
            // 
            // chkInboxSecure
            // 
            resources.ApplyResources(this.chkInboxSecure, "chkInboxSecure");
            this.chkInboxSecure.BackgroundImage = null;
            this.chkInboxSecure.Name = "chkInboxSecure";
            this.chkInboxSecure.Properties.AccessibleDescription = null;
            this.chkInboxSecure.Properties.AccessibleName = null;
            this.chkInboxSecure.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkInboxSecure.Properties.Appearance.Options.UseFont = true;
            this.chkInboxSecure.Properties.AutoHeight = ((bool)(resources.GetObject("chkInboxSecure.Properties.AutoHeight")));
            this.chkInboxSecure.Properties.Caption = resources.GetString("chkInboxSecure.Properties.Caption");
            this.chkInboxSecure.Properties.DisplayValueChecked = resources.GetString("chkInboxSecure.Properties.DisplayValueChecked");
            this.chkInboxSecure.Properties.DisplayValueGrayed = resources.GetString("chkInboxSecure.Properties.DisplayValueGrayed");
            this.chkInboxSecure.Properties.DisplayValueUnchecked = resources.GetString("chkInboxSecure.Properties.DisplayValueUnchecked");
            this.chkInboxSecure.StyleController = this.layoutControl2;
            this.chkInboxSecure.CheckedChanged += new System.EventHandler(this.chkPopSecure_CheckedChanged);
            // 
            // lblSmtpPass
            // 
            this.lblSmtpPass.AccessibleDescription = null;
            this.lblSmtpPass.AccessibleName = null;
            resources.ApplyResources(this.lblSmtpPass, "lblSmtpPass");
            this.lblSmtpPass.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblSmtpPass.Appearance.Options.UseFont = true;
            this.lblSmtpPass.Name = "lblSmtpPass";
            this.lblSmtpPass.StyleController = this.layoutControl2;
            // 
            // lblSmtpUser
            // 
            this.lblSmtpUser.AccessibleDescription = null;
            this.lblSmtpUser.AccessibleName = null;
            resources.ApplyResources(this.lblSmtpUser, "lblSmtpUser");
            this.lblSmtpUser.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblSmtpUser.Appearance.Options.UseFont = true;
            this.lblSmtpUser.Name = "lblSmtpUser";
            this.lblSmtpUser.StyleController = this.layoutControl2;
            // 
            // lblExSmptServer
            // 
            this.lblExSmptServer.AccessibleDescription = null;
            this.lblExSmptServer.AccessibleName = null;
            resources.ApplyResources(this.lblExSmptServer, "lblExSmptServer");
            this.lblExSmptServer.Name = "lblExSmptServer";
            this.lblExSmptServer.StyleController = this.layoutControl2;
            // 
            // lblSmtpPort
            // 
            this.lblSmtpPort.AccessibleDescription = null;
            this.lblSmtpPort.AccessibleName = null;
            resources.ApplyResources(this.lblSmtpPort, "lblSmtpPort");
            this.lblSmtpPort.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblSmtpPort.Appearance.Options.UseFont = true;
            this.lblSmtpPort.Name = "lblSmtpPort";
            this.lblSmtpPort.StyleController = this.layoutControl2;
            // 
            // labelControl1
            // 
            this.labelControl1.AccessibleDescription = null;
            this.labelControl1.AccessibleName = null;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.StyleController = this.layoutControl2;
            // 
            // chkLeaveOnServer
            // 
            resources.ApplyResources(this.chkLeaveOnServer, "chkLeaveOnServer");
            this.chkLeaveOnServer.BackgroundImage = null;
            this.chkLeaveOnServer.Name = "chkLeaveOnServer";
            this.chkLeaveOnServer.Properties.AccessibleDescription = null;
            this.chkLeaveOnServer.Properties.AccessibleName = null;
            this.chkLeaveOnServer.Properties.AutoHeight = ((bool)(resources.GetObject("chkLeaveOnServer.Properties.AutoHeight")));
            this.chkLeaveOnServer.Properties.Caption = resources.GetString("chkLeaveOnServer.Properties.Caption");
            this.chkLeaveOnServer.Properties.DisplayValueChecked = resources.GetString("chkLeaveOnServer.Properties.DisplayValueChecked");
            this.chkLeaveOnServer.Properties.DisplayValueGrayed = resources.GetString("chkLeaveOnServer.Properties.DisplayValueGrayed");
            this.chkLeaveOnServer.Properties.DisplayValueUnchecked = resources.GetString("chkLeaveOnServer.Properties.DisplayValueUnchecked");
            this.chkLeaveOnServer.StyleController = this.layoutControl2;
            this.chkLeaveOnServer.CheckedChanged += new System.EventHandler(this.chkLeaveOnServer_CheckedChanged);
            // 
            // tbInboxPass
            // 
            resources.ApplyResources(this.tbInboxPass, "tbInboxPass");
            this.tbInboxPass.BackgroundImage = null;
            this.tbInboxPass.EditValue = null;
            this.tbInboxPass.Name = "tbInboxPass";
            this.tbInboxPass.Properties.AccessibleDescription = null;
            this.tbInboxPass.Properties.AccessibleName = null;
            this.tbInboxPass.Properties.AutoHeight = ((bool)(resources.GetObject("tbInboxPass.Properties.AutoHeight")));
            this.tbInboxPass.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("tbInboxPass.Properties.Mask.AutoComplete")));
            this.tbInboxPass.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tbInboxPass.Properties.Mask.BeepOnError")));
            this.tbInboxPass.Properties.Mask.EditMask = resources.GetString("tbInboxPass.Properties.Mask.EditMask");
            this.tbInboxPass.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tbInboxPass.Properties.Mask.IgnoreMaskBlank")));
            this.tbInboxPass.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tbInboxPass.Properties.Mask.MaskType")));
            this.tbInboxPass.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tbInboxPass.Properties.Mask.PlaceHolder")));
            this.tbInboxPass.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tbInboxPass.Properties.Mask.SaveLiteral")));
            this.tbInboxPass.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tbInboxPass.Properties.Mask.ShowPlaceHolders")));
            this.tbInboxPass.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tbInboxPass.Properties.Mask.UseMaskAsDisplayFormat")));
            this.tbInboxPass.Properties.NullValuePrompt = resources.GetString("tbInboxPass.Properties.NullValuePrompt");
            this.tbInboxPass.Properties.PasswordChar = '*';
            this.tbInboxPass.StyleController = this.layoutControl2;
            // 
            // lblPopPass
            // 
            this.lblPopPass.AccessibleDescription = null;
            this.lblPopPass.AccessibleName = null;
            resources.ApplyResources(this.lblPopPass, "lblPopPass");
            this.lblPopPass.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblPopPass.Appearance.Options.UseFont = true;
            this.lblPopPass.Name = "lblPopPass";
            this.lblPopPass.StyleController = this.layoutControl2;
            // 
            // tbInboxUser
            // 
            resources.ApplyResources(this.tbInboxUser, "tbInboxUser");
            this.tbInboxUser.BackgroundImage = null;
            this.tbInboxUser.EditValue = null;
            this.tbInboxUser.Name = "tbInboxUser";
            this.tbInboxUser.Properties.AccessibleDescription = null;
            this.tbInboxUser.Properties.AccessibleName = null;
            this.tbInboxUser.Properties.AutoHeight = ((bool)(resources.GetObject("tbInboxUser.Properties.AutoHeight")));
            this.tbInboxUser.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("tbInboxUser.Properties.Mask.AutoComplete")));
            this.tbInboxUser.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tbInboxUser.Properties.Mask.BeepOnError")));
            this.tbInboxUser.Properties.Mask.EditMask = resources.GetString("tbInboxUser.Properties.Mask.EditMask");
            this.tbInboxUser.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tbInboxUser.Properties.Mask.IgnoreMaskBlank")));
            this.tbInboxUser.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tbInboxUser.Properties.Mask.MaskType")));
            this.tbInboxUser.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tbInboxUser.Properties.Mask.PlaceHolder")));
            this.tbInboxUser.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tbInboxUser.Properties.Mask.SaveLiteral")));
            this.tbInboxUser.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tbInboxUser.Properties.Mask.ShowPlaceHolders")));
            this.tbInboxUser.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tbInboxUser.Properties.Mask.UseMaskAsDisplayFormat")));
            this.tbInboxUser.Properties.NullValuePrompt = resources.GetString("tbInboxUser.Properties.NullValuePrompt");
            this.tbInboxUser.StyleController = this.layoutControl2;
            this.tbInboxUser.EditValueChanged += new System.EventHandler(this.tbPopUser_TextChanged);
            // 
            // lblPopUser
            // 
            this.lblPopUser.AccessibleDescription = null;
            this.lblPopUser.AccessibleName = null;
            resources.ApplyResources(this.lblPopUser, "lblPopUser");
            this.lblPopUser.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblPopUser.Appearance.Options.UseFont = true;
            this.lblPopUser.Name = "lblPopUser";
            this.lblPopUser.StyleController = this.layoutControl2;
            // 
            // lblExPopServer
            // 
            this.lblExPopServer.AccessibleDescription = null;
            this.lblExPopServer.AccessibleName = null;
            resources.ApplyResources(this.lblExPopServer, "lblExPopServer");
            this.lblExPopServer.Name = "lblExPopServer";
            this.lblExPopServer.StyleController = this.layoutControl2;
            // 
            // lblPopServer
            // 
            this.lblPopServer.AccessibleDescription = null;
            this.lblPopServer.AccessibleName = null;
            resources.ApplyResources(this.lblPopServer, "lblPopServer");
            this.lblPopServer.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblPopServer.Appearance.Options.UseFont = true;
            this.lblPopServer.Name = "lblPopServer";
            this.lblPopServer.StyleController = this.layoutControl2;
            // 
            // lblPopPort
            // 
            this.lblPopPort.AccessibleDescription = null;
            this.lblPopPort.AccessibleName = null;
            resources.ApplyResources(this.lblPopPort, "lblPopPort");
            this.lblPopPort.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblPopPort.Appearance.Options.UseFont = true;
            this.lblPopPort.Name = "lblPopPort";
            this.lblPopPort.StyleController = this.layoutControl2;
            // 
            // tbInterval
            // 
            resources.ApplyResources(this.tbInterval, "tbInterval");
            this.tbInterval.BackgroundImage = null;
            this.tbInterval.EditValue = null;
            this.tbInterval.Name = "tbInterval";
            this.tbInterval.Properties.AccessibleDescription = null;
            this.tbInterval.Properties.AccessibleName = null;
            this.tbInterval.Properties.AutoHeight = ((bool)(resources.GetObject("tbInterval.Properties.AutoHeight")));
            this.tbInterval.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("tbInterval.Properties.Mask.AutoComplete")));
            this.tbInterval.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tbInterval.Properties.Mask.BeepOnError")));
            this.tbInterval.Properties.Mask.EditMask = resources.GetString("tbInterval.Properties.Mask.EditMask");
            this.tbInterval.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tbInterval.Properties.Mask.IgnoreMaskBlank")));
            this.tbInterval.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tbInterval.Properties.Mask.MaskType")));
            this.tbInterval.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tbInterval.Properties.Mask.PlaceHolder")));
            this.tbInterval.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tbInterval.Properties.Mask.SaveLiteral")));
            this.tbInterval.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tbInterval.Properties.Mask.ShowPlaceHolders")));
            this.tbInterval.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tbInterval.Properties.Mask.UseMaskAsDisplayFormat")));
            this.tbInterval.Properties.NullValuePrompt = resources.GetString("tbInterval.Properties.NullValuePrompt");
            this.tbInterval.StyleController = this.layoutControl2;
            // 
            // chkInboxGetAuto
            // 
            resources.ApplyResources(this.chkInboxGetAuto, "chkInboxGetAuto");
            this.chkInboxGetAuto.BackgroundImage = null;
            this.chkInboxGetAuto.Name = "chkInboxGetAuto";
            this.chkInboxGetAuto.Properties.AccessibleDescription = null;
            this.chkInboxGetAuto.Properties.AccessibleName = null;
            this.chkInboxGetAuto.Properties.AutoHeight = ((bool)(resources.GetObject("chkInboxGetAuto.Properties.AutoHeight")));
            this.chkInboxGetAuto.Properties.Caption = resources.GetString("chkInboxGetAuto.Properties.Caption");
            this.chkInboxGetAuto.Properties.DisplayValueChecked = resources.GetString("chkInboxGetAuto.Properties.DisplayValueChecked");
            this.chkInboxGetAuto.Properties.DisplayValueGrayed = resources.GetString("chkInboxGetAuto.Properties.DisplayValueGrayed");
            this.chkInboxGetAuto.Properties.DisplayValueUnchecked = resources.GetString("chkInboxGetAuto.Properties.DisplayValueUnchecked");
            this.chkInboxGetAuto.StyleController = this.layoutControl2;
            // 
            // chkSmtpNeedsAuth
            // 
            resources.ApplyResources(this.chkSmtpNeedsAuth, "chkSmtpNeedsAuth");
            this.chkSmtpNeedsAuth.BackgroundImage = null;
            this.chkSmtpNeedsAuth.Name = "chkSmtpNeedsAuth";
            this.chkSmtpNeedsAuth.Properties.AccessibleDescription = null;
            this.chkSmtpNeedsAuth.Properties.AccessibleName = null;
            this.chkSmtpNeedsAuth.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkSmtpNeedsAuth.Properties.Appearance.Options.UseFont = true;
            this.chkSmtpNeedsAuth.Properties.AutoHeight = ((bool)(resources.GetObject("chkSmtpNeedsAuth.Properties.AutoHeight")));
            this.chkSmtpNeedsAuth.Properties.Caption = resources.GetString("chkSmtpNeedsAuth.Properties.Caption");
            this.chkSmtpNeedsAuth.Properties.DisplayValueChecked = resources.GetString("chkSmtpNeedsAuth.Properties.DisplayValueChecked");
            this.chkSmtpNeedsAuth.Properties.DisplayValueGrayed = resources.GetString("chkSmtpNeedsAuth.Properties.DisplayValueGrayed");
            this.chkSmtpNeedsAuth.Properties.DisplayValueUnchecked = resources.GetString("chkSmtpNeedsAuth.Properties.DisplayValueUnchecked");
            this.chkSmtpNeedsAuth.StyleController = this.layoutControl2;
            this.chkSmtpNeedsAuth.CheckedChanged += new System.EventHandler(this.chkSmtpNeedsAuth_CheckedChanged);
            // 
            // tbInboxPort
            // 
            resources.ApplyResources(this.tbInboxPort, "tbInboxPort");
            this.tbInboxPort.BackgroundImage = null;
            this.tbInboxPort.EditValue = null;
            this.tbInboxPort.Name = "tbInboxPort";
            this.tbInboxPort.Properties.AccessibleDescription = null;
            this.tbInboxPort.Properties.AccessibleName = null;
            this.tbInboxPort.Properties.AutoHeight = ((bool)(resources.GetObject("tbInboxPort.Properties.AutoHeight")));
            this.tbInboxPort.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("tbInboxPort.Properties.Mask.AutoComplete")));
            this.tbInboxPort.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tbInboxPort.Properties.Mask.BeepOnError")));
            this.tbInboxPort.Properties.Mask.EditMask = resources.GetString("tbInboxPort.Properties.Mask.EditMask");
            this.tbInboxPort.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tbInboxPort.Properties.Mask.IgnoreMaskBlank")));
            this.tbInboxPort.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tbInboxPort.Properties.Mask.MaskType")));
            this.tbInboxPort.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tbInboxPort.Properties.Mask.PlaceHolder")));
            this.tbInboxPort.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tbInboxPort.Properties.Mask.SaveLiteral")));
            this.tbInboxPort.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tbInboxPort.Properties.Mask.ShowPlaceHolders")));
            this.tbInboxPort.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tbInboxPort.Properties.Mask.UseMaskAsDisplayFormat")));
            this.tbInboxPort.Properties.NullValuePrompt = resources.GetString("tbInboxPort.Properties.NullValuePrompt");
            this.tbInboxPort.StyleController = this.layoutControl2;
            // 
            // tbInboxServer
            // 
            resources.ApplyResources(this.tbInboxServer, "tbInboxServer");
            this.tbInboxServer.BackgroundImage = null;
            this.tbInboxServer.EditValue = null;
            this.tbInboxServer.Name = "tbInboxServer";
            this.tbInboxServer.Properties.AccessibleDescription = null;
            this.tbInboxServer.Properties.AccessibleName = null;
            this.tbInboxServer.Properties.AutoHeight = ((bool)(resources.GetObject("tbInboxServer.Properties.AutoHeight")));
            this.tbInboxServer.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("tbInboxServer.Properties.Mask.AutoComplete")));
            this.tbInboxServer.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tbInboxServer.Properties.Mask.BeepOnError")));
            this.tbInboxServer.Properties.Mask.EditMask = resources.GetString("tbInboxServer.Properties.Mask.EditMask");
            this.tbInboxServer.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tbInboxServer.Properties.Mask.IgnoreMaskBlank")));
            this.tbInboxServer.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tbInboxServer.Properties.Mask.MaskType")));
            this.tbInboxServer.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tbInboxServer.Properties.Mask.PlaceHolder")));
            this.tbInboxServer.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tbInboxServer.Properties.Mask.SaveLiteral")));
            this.tbInboxServer.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tbInboxServer.Properties.Mask.ShowPlaceHolders")));
            this.tbInboxServer.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tbInboxServer.Properties.Mask.UseMaskAsDisplayFormat")));
            this.tbInboxServer.Properties.NullValuePrompt = resources.GetString("tbInboxServer.Properties.NullValuePrompt");
            this.tbInboxServer.StyleController = this.layoutControl2;
            conditionValidationRule3.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            resources.ApplyResources(conditionValidationRule3, "conditionValidationRule3");
            this.dxValidationProvider2.SetValidationRule(this.tbInboxServer, conditionValidationRule3);
            // 
            // tbSmtpServer
            // 
            resources.ApplyResources(this.tbSmtpServer, "tbSmtpServer");
            this.tbSmtpServer.BackgroundImage = null;
            this.tbSmtpServer.EditValue = null;
            this.tbSmtpServer.Name = "tbSmtpServer";
            this.tbSmtpServer.Properties.AccessibleDescription = null;
            this.tbSmtpServer.Properties.AccessibleName = null;
            this.tbSmtpServer.Properties.AutoHeight = ((bool)(resources.GetObject("tbSmtpServer.Properties.AutoHeight")));
            this.tbSmtpServer.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("tbSmtpServer.Properties.Mask.AutoComplete")));
            this.tbSmtpServer.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tbSmtpServer.Properties.Mask.BeepOnError")));
            this.tbSmtpServer.Properties.Mask.EditMask = resources.GetString("tbSmtpServer.Properties.Mask.EditMask");
            this.tbSmtpServer.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tbSmtpServer.Properties.Mask.IgnoreMaskBlank")));
            this.tbSmtpServer.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tbSmtpServer.Properties.Mask.MaskType")));
            this.tbSmtpServer.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tbSmtpServer.Properties.Mask.PlaceHolder")));
            this.tbSmtpServer.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tbSmtpServer.Properties.Mask.SaveLiteral")));
            this.tbSmtpServer.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tbSmtpServer.Properties.Mask.ShowPlaceHolders")));
            this.tbSmtpServer.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tbSmtpServer.Properties.Mask.UseMaskAsDisplayFormat")));
            this.tbSmtpServer.Properties.NullValuePrompt = resources.GetString("tbSmtpServer.Properties.NullValuePrompt");
            this.tbSmtpServer.StyleController = this.layoutControl2;
            conditionValidationRule4.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            resources.ApplyResources(conditionValidationRule4, "conditionValidationRule4");
            this.dxValidationProvider2.SetValidationRule(this.tbSmtpServer, conditionValidationRule4);
            // 
            // tbSmtpPort
            // 
            resources.ApplyResources(this.tbSmtpPort, "tbSmtpPort");
            this.tbSmtpPort.BackgroundImage = null;
            this.tbSmtpPort.EditValue = null;
            this.tbSmtpPort.Name = "tbSmtpPort";
            this.tbSmtpPort.Properties.AccessibleDescription = null;
            this.tbSmtpPort.Properties.AccessibleName = null;
            this.tbSmtpPort.Properties.AutoHeight = ((bool)(resources.GetObject("tbSmtpPort.Properties.AutoHeight")));
            this.tbSmtpPort.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("tbSmtpPort.Properties.Mask.AutoComplete")));
            this.tbSmtpPort.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tbSmtpPort.Properties.Mask.BeepOnError")));
            this.tbSmtpPort.Properties.Mask.EditMask = resources.GetString("tbSmtpPort.Properties.Mask.EditMask");
            this.tbSmtpPort.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tbSmtpPort.Properties.Mask.IgnoreMaskBlank")));
            this.tbSmtpPort.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tbSmtpPort.Properties.Mask.MaskType")));
            this.tbSmtpPort.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tbSmtpPort.Properties.Mask.PlaceHolder")));
            this.tbSmtpPort.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tbSmtpPort.Properties.Mask.SaveLiteral")));
            this.tbSmtpPort.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tbSmtpPort.Properties.Mask.ShowPlaceHolders")));
            this.tbSmtpPort.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tbSmtpPort.Properties.Mask.UseMaskAsDisplayFormat")));
            this.tbSmtpPort.Properties.NullValuePrompt = resources.GetString("tbSmtpPort.Properties.NullValuePrompt");
            this.tbSmtpPort.StyleController = this.layoutControl2;
            // 
            // tbSmtpUser
            // 
            resources.ApplyResources(this.tbSmtpUser, "tbSmtpUser");
            this.tbSmtpUser.BackgroundImage = null;
            this.tbSmtpUser.EditValue = null;
            this.tbSmtpUser.Name = "tbSmtpUser";
            this.tbSmtpUser.Properties.AccessibleDescription = null;
            this.tbSmtpUser.Properties.AccessibleName = null;
            this.tbSmtpUser.Properties.AutoHeight = ((bool)(resources.GetObject("tbSmtpUser.Properties.AutoHeight")));
            this.tbSmtpUser.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("tbSmtpUser.Properties.Mask.AutoComplete")));
            this.tbSmtpUser.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tbSmtpUser.Properties.Mask.BeepOnError")));
            this.tbSmtpUser.Properties.Mask.EditMask = resources.GetString("tbSmtpUser.Properties.Mask.EditMask");
            this.tbSmtpUser.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tbSmtpUser.Properties.Mask.IgnoreMaskBlank")));
            this.tbSmtpUser.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tbSmtpUser.Properties.Mask.MaskType")));
            this.tbSmtpUser.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tbSmtpUser.Properties.Mask.PlaceHolder")));
            this.tbSmtpUser.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tbSmtpUser.Properties.Mask.SaveLiteral")));
            this.tbSmtpUser.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tbSmtpUser.Properties.Mask.ShowPlaceHolders")));
            this.tbSmtpUser.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tbSmtpUser.Properties.Mask.UseMaskAsDisplayFormat")));
            this.tbSmtpUser.Properties.NullValuePrompt = resources.GetString("tbSmtpUser.Properties.NullValuePrompt");
            this.tbSmtpUser.StyleController = this.layoutControl2;
            // 
            // tbSmtpPass
            // 
            resources.ApplyResources(this.tbSmtpPass, "tbSmtpPass");
            this.tbSmtpPass.BackgroundImage = null;
            this.tbSmtpPass.EditValue = null;
            this.tbSmtpPass.Name = "tbSmtpPass";
            this.tbSmtpPass.Properties.AccessibleDescription = null;
            this.tbSmtpPass.Properties.AccessibleName = null;
            this.tbSmtpPass.Properties.AutoHeight = ((bool)(resources.GetObject("tbSmtpPass.Properties.AutoHeight")));
            this.tbSmtpPass.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("tbSmtpPass.Properties.Mask.AutoComplete")));
            this.tbSmtpPass.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tbSmtpPass.Properties.Mask.BeepOnError")));
            this.tbSmtpPass.Properties.Mask.EditMask = resources.GetString("tbSmtpPass.Properties.Mask.EditMask");
            this.tbSmtpPass.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tbSmtpPass.Properties.Mask.IgnoreMaskBlank")));
            this.tbSmtpPass.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tbSmtpPass.Properties.Mask.MaskType")));
            this.tbSmtpPass.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tbSmtpPass.Properties.Mask.PlaceHolder")));
            this.tbSmtpPass.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tbSmtpPass.Properties.Mask.SaveLiteral")));
            this.tbSmtpPass.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tbSmtpPass.Properties.Mask.ShowPlaceHolders")));
            this.tbSmtpPass.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tbSmtpPass.Properties.Mask.UseMaskAsDisplayFormat")));
            this.tbSmtpPass.Properties.NullValuePrompt = resources.GetString("tbSmtpPass.Properties.NullValuePrompt");
            this.tbSmtpPass.Properties.PasswordChar = '*';
            this.tbSmtpPass.StyleController = this.layoutControl2;
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.radioDiff);
            this.panel1.Controls.Add(this.radioSame);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // radioDiff
            // 
            this.radioDiff.AccessibleDescription = null;
            this.radioDiff.AccessibleName = null;
            resources.ApplyResources(this.radioDiff, "radioDiff");
            this.radioDiff.BackgroundImage = null;
            this.radioDiff.Font = null;
            this.radioDiff.Name = "radioDiff";
            this.radioDiff.TabStop = true;
            this.radioDiff.UseVisualStyleBackColor = true;
            // 
            // radioSame
            // 
            this.radioSame.AccessibleDescription = null;
            this.radioSame.AccessibleName = null;
            resources.ApplyResources(this.radioSame, "radioSame");
            this.radioSame.BackgroundImage = null;
            this.radioSame.Font = null;
            this.radioSame.Name = "radioSame";
            this.radioSame.TabStop = true;
            this.radioSame.UseVisualStyleBackColor = true;
            this.radioSame.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // lblOutbox
            // 
            this.lblOutbox.AccessibleDescription = null;
            this.lblOutbox.AccessibleName = null;
            resources.ApplyResources(this.lblOutbox, "lblOutbox");
            this.lblOutbox.Name = "lblOutbox";
            // 
            // lblInbox
            // 
            this.lblInbox.AccessibleDescription = null;
            this.lblInbox.AccessibleName = null;
            resources.ApplyResources(this.lblInbox, "lblInbox");
            this.lblInbox.Name = "lblInbox";
            // 
            // layoutControlItem18
            // 
            resources.ApplyResources(this.layoutControlItem18, "layoutControlItem18");
            this.layoutControlItem18.Location = new System.Drawing.Point(299, 241);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(299, 31);
            this.layoutControlItem18.TextSize = new System.Drawing.Size(50, 20);
            this.layoutControlItem18.TextToControlDistance = 5;
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem7,
            this.emptySpaceItem7,
            this.layoutControlItem16,
            this.layoutControlItem23,
            this.emptySpaceItem9,
            this.emptySpaceItem10,
            this.emptySpaceItem14,
            this.layoutControlItem20,
            this.emptySpaceItem15,
            this.layoutControlItem9,
            this.emptySpaceItem16,
            this.layoutControlItem31,
            this.layoutControlItem21,
            this.layoutControlItem32,
            this.emptySpaceItem17,
            this.emptySpaceItem5,
            this.layoutControlItem36,
            this.emptySpaceItem6,
            this.layoutControlItem11,
            this.layoutControlItem10,
            this.layoutControlItem8,
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.layoutControlItem14,
            this.emptySpaceItem19,
            this.layoutControlItem15,
            this.emptySpaceItem8,
            this.emptySpaceItem11,
            this.emptySpaceItem12,
            this.layoutControlItem37,
            this.layoutControlItem17,
            this.emptySpaceItem20,
            this.layoutControlItem30,
            this.layoutControlItem22,
            this.emptySpaceItem21,
            this.layoutControlItem19,
            this.layoutControlItem24,
            this.layoutControlItem25,
            this.emptySpaceItem22,
            this.emptySpaceItem23,
            this.layoutControlItem26,
            this.layoutControlItem27,
            this.emptySpaceItem24,
            this.emptySpaceItem25,
            this.emptySpaceItem26,
            this.emptySpaceItem27,
            this.emptySpaceItem28,
            this.layoutControlItem41,
            this.layoutControlItem42,
            this.layoutControlItem43,
            this.emptySpaceItem38,
            this.layoutControlItem53,
            this.emptySpaceItem39,
            this.layoutControlItem58});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(633, 501);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.lblInbox;
            resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
            this.layoutControlItem7.Location = new System.Drawing.Point(10, 13);
            this.layoutControlItem7.MaxSize = new System.Drawing.Size(0, 30);
            this.layoutControlItem7.MinSize = new System.Drawing.Size(24, 30);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(603, 30);
            this.layoutControlItem7.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // emptySpaceItem7
            // 
            resources.ApplyResources(this.emptySpaceItem7, "emptySpaceItem7");
            this.emptySpaceItem7.Location = new System.Drawing.Point(10, 163);
            this.emptySpaceItem7.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(150, 24);
            this.emptySpaceItem7.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.lblOutbox;
            resources.ApplyResources(this.layoutControlItem16, "layoutControlItem16");
            this.layoutControlItem16.Location = new System.Drawing.Point(10, 258);
            this.layoutControlItem16.MaxSize = new System.Drawing.Size(0, 30);
            this.layoutControlItem16.MinSize = new System.Drawing.Size(24, 30);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(603, 30);
            this.layoutControlItem16.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextToControlDistance = 0;
            this.layoutControlItem16.TextVisible = false;
            // 
            // layoutControlItem23
            // 
            this.layoutControlItem23.Control = this.panel1;
            resources.ApplyResources(this.layoutControlItem23, "layoutControlItem23");
            this.layoutControlItem23.Location = new System.Drawing.Point(60, 359);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(150, 50);
            this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem23.TextToControlDistance = 0;
            this.layoutControlItem23.TextVisible = false;
            // 
            // emptySpaceItem9
            // 
            resources.ApplyResources(this.emptySpaceItem9, "emptySpaceItem9");
            this.emptySpaceItem9.Location = new System.Drawing.Point(210, 359);
            this.emptySpaceItem9.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem9.Name = "emptySpaceItem9";
            this.emptySpaceItem9.Size = new System.Drawing.Size(403, 50);
            this.emptySpaceItem9.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem10
            // 
            resources.ApplyResources(this.emptySpaceItem10, "emptySpaceItem10");
            this.emptySpaceItem10.Location = new System.Drawing.Point(10, 359);
            this.emptySpaceItem10.MaxSize = new System.Drawing.Size(50, 0);
            this.emptySpaceItem10.MinSize = new System.Drawing.Size(50, 24);
            this.emptySpaceItem10.Name = "emptySpaceItem10";
            this.emptySpaceItem10.Size = new System.Drawing.Size(50, 50);
            this.emptySpaceItem10.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem14
            // 
            resources.ApplyResources(this.emptySpaceItem14, "emptySpaceItem14");
            this.emptySpaceItem14.Location = new System.Drawing.Point(10, 234);
            this.emptySpaceItem14.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem14.Name = "emptySpaceItem14";
            this.emptySpaceItem14.Size = new System.Drawing.Size(603, 24);
            this.emptySpaceItem14.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem14.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.tbSmtpServer;
            resources.ApplyResources(this.layoutControlItem20, "layoutControlItem20");
            this.layoutControlItem20.Location = new System.Drawing.Point(160, 288);
            this.layoutControlItem20.MaxSize = new System.Drawing.Size(200, 24);
            this.layoutControlItem20.MinSize = new System.Drawing.Size(200, 24);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(200, 24);
            this.layoutControlItem20.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem20.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem20.TextToControlDistance = 0;
            this.layoutControlItem20.TextVisible = false;
            // 
            // emptySpaceItem15
            // 
            resources.ApplyResources(this.emptySpaceItem15, "emptySpaceItem15");
            this.emptySpaceItem15.Location = new System.Drawing.Point(10, 312);
            this.emptySpaceItem15.MaxSize = new System.Drawing.Size(150, 24);
            this.emptySpaceItem15.MinSize = new System.Drawing.Size(150, 24);
            this.emptySpaceItem15.Name = "emptySpaceItem15";
            this.emptySpaceItem15.Size = new System.Drawing.Size(150, 24);
            this.emptySpaceItem15.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem15.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.tbInboxServer;
            resources.ApplyResources(this.layoutControlItem9, "layoutControlItem9");
            this.layoutControlItem9.Location = new System.Drawing.Point(160, 67);
            this.layoutControlItem9.MaxSize = new System.Drawing.Size(200, 24);
            this.layoutControlItem9.MinSize = new System.Drawing.Size(200, 24);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(200, 24);
            this.layoutControlItem9.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;
            // 
            // emptySpaceItem16
            // 
            resources.ApplyResources(this.emptySpaceItem16, "emptySpaceItem16");
            this.emptySpaceItem16.Location = new System.Drawing.Point(10, 91);
            this.emptySpaceItem16.MaxSize = new System.Drawing.Size(150, 24);
            this.emptySpaceItem16.MinSize = new System.Drawing.Size(150, 24);
            this.emptySpaceItem16.Name = "emptySpaceItem16";
            this.emptySpaceItem16.Size = new System.Drawing.Size(150, 24);
            this.emptySpaceItem16.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem16.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem31
            // 
            this.layoutControlItem31.Control = this.chkSmtpNeedsAuth;
            resources.ApplyResources(this.layoutControlItem31, "layoutControlItem31");
            this.layoutControlItem31.Location = new System.Drawing.Point(20, 336);
            this.layoutControlItem31.MaxSize = new System.Drawing.Size(0, 23);
            this.layoutControlItem31.MinSize = new System.Drawing.Size(135, 23);
            this.layoutControlItem31.Name = "layoutControlItem31";
            this.layoutControlItem31.Size = new System.Drawing.Size(593, 23);
            this.layoutControlItem31.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem31.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem31.TextToControlDistance = 0;
            this.layoutControlItem31.TextVisible = false;
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.chkInboxGetAuto;
            resources.ApplyResources(this.layoutControlItem21, "layoutControlItem21");
            this.layoutControlItem21.Location = new System.Drawing.Point(160, 187);
            this.layoutControlItem21.MaxSize = new System.Drawing.Size(200, 24);
            this.layoutControlItem21.MinSize = new System.Drawing.Size(200, 24);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(200, 24);
            this.layoutControlItem21.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem21.TextToControlDistance = 0;
            this.layoutControlItem21.TextVisible = false;
            // 
            // layoutControlItem32
            // 
            this.layoutControlItem32.Control = this.tbInterval;
            resources.ApplyResources(this.layoutControlItem32, "layoutControlItem32");
            this.layoutControlItem32.Location = new System.Drawing.Point(360, 187);
        }
    }
}
