using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Rebex.Mail;
using Rebex.Net;
using DevExpress.Xpo;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraRichEdit;
using DevExpress.Utils.Paint;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;

namespace EmailModule
{
    public partial class Konto : DevExpress.XtraEditors.XtraForm
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Konto));
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem32)).MaxSize = new System.Drawing.Size(50, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem32)).MinSize = new System.Drawing.Size(50, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem32)).Name = "layoutControlItem32";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem32)).Size = new System.Drawing.Size(50, 24);
            this.layoutControlItem32.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem32)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem32)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem32)).TextVisible = false;
            resources.ApplyResources(this.emptySpaceItem17, "emptySpaceItem17");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem17)).Location = new System.Drawing.Point(410, 187);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem17)).MinSize = new System.Drawing.Size(104, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem17)).Name = "emptySpaceItem17";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem17)).Size = new System.Drawing.Size(203, 24);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.emptySpaceItem17)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem17)).TextSize = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.emptySpaceItem5, "emptySpaceItem5");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem5)).Location = new System.Drawing.Point(360, 67);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem5)).MaxSize = new System.Drawing.Size(40, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem5)).MinSize = new System.Drawing.Size(40, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem5)).Name = "emptySpaceItem5";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem5)).Size = new System.Drawing.Size(40, 24);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.emptySpaceItem5)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem5)).TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem36.Control = this.lblPopPort;
            resources.ApplyResources(this.layoutControlItem36, "layoutControlItem36");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem36)).Location = new System.Drawing.Point(400, 67);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem36)).MaxSize = new System.Drawing.Size(40, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem36)).MinSize = new System.Drawing.Size(40, 17);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem36)).Name = "layoutControlItem36";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem36)).Size = new System.Drawing.Size(40, 24);
            this.layoutControlItem36.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem36)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem36)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem36)).TextVisible = false;
            resources.ApplyResources(this.emptySpaceItem6, "emptySpaceItem6");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem6)).Location = new System.Drawing.Point(490, 67);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem6)).MinSize = new System.Drawing.Size(104, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem6)).Name = "emptySpaceItem6";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem6)).Size = new System.Drawing.Size(123, 24);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.emptySpaceItem6)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem6)).TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.Control = this.tbInboxPort;
            resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem11)).Location = new System.Drawing.Point(440, 67);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem11)).MaxSize = new System.Drawing.Size(50, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem11)).MinSize = new System.Drawing.Size(50, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem11)).Name = "layoutControlItem11";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem11)).Size = new System.Drawing.Size(50, 24);
            this.layoutControlItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem11)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem11)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem11)).TextVisible = false;
            this.layoutControlItem10.Control = this.lblPopServer;
            resources.ApplyResources(this.layoutControlItem10, "layoutControlItem10");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem10)).Location = new System.Drawing.Point(10, 67);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem10)).MaxSize = new System.Drawing.Size(150, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem10)).MinSize = new System.Drawing.Size(150, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem10)).Name = "layoutControlItem10";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem10)).Size = new System.Drawing.Size(150, 24);
            this.layoutControlItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem10)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem10)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem10)).TextVisible = false;
            this.layoutControlItem8.Control = this.lblExPopServer;
            resources.ApplyResources(this.layoutControlItem8, "layoutControlItem8");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem8)).Location = new System.Drawing.Point(160, 91);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem8)).MinSize = new System.Drawing.Size(122, 17);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem8)).Name = "layoutControlItem8";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem8)).Size = new System.Drawing.Size(240, 24);
            this.layoutControlItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem8)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem8)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem8)).TextVisible = false;
            this.layoutControlItem12.Control = this.lblPopUser;
            resources.ApplyResources(this.layoutControlItem12, "layoutControlItem12");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem12)).Location = new System.Drawing.Point(10, 115);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem12)).MaxSize = new System.Drawing.Size(150, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem12)).MinSize = new System.Drawing.Size(150, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem12)).Name = "layoutControlItem12";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem12)).Size = new System.Drawing.Size(150, 24);
            this.layoutControlItem12.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem12)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem12)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem12)).TextVisible = false;
            this.layoutControlItem13.Control = this.tbInboxUser;
            resources.ApplyResources(this.layoutControlItem13, "layoutControlItem13");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem13)).Location = new System.Drawing.Point(160, 115);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem13)).MaxSize = new System.Drawing.Size(200, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem13)).MinSize = new System.Drawing.Size(200, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem13)).Name = "layoutControlItem13";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem13)).Size = new System.Drawing.Size(200, 24);
            this.layoutControlItem13.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem13)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem13)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem13)).TextVisible = false;
            this.layoutControlItem14.Control = this.lblPopPass;
            resources.ApplyResources(this.layoutControlItem14, "layoutControlItem14");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem14)).Location = new System.Drawing.Point(10, 139);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem14)).MaxSize = new System.Drawing.Size(150, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem14)).MinSize = new System.Drawing.Size(150, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem14)).Name = "layoutControlItem14";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem14)).Size = new System.Drawing.Size(150, 24);
            this.layoutControlItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem14)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem14)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem14)).TextVisible = false;
            resources.ApplyResources(this.emptySpaceItem19, "emptySpaceItem19");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem19)).Location = new System.Drawing.Point(10, 409);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem19)).MaxSize = new System.Drawing.Size(50, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem19)).MinSize = new System.Drawing.Size(50, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem19)).Name = "emptySpaceItem19";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem19)).Size = new System.Drawing.Size(50, 24);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.emptySpaceItem19)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem19)).TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.Control = this.tbInboxPass;
            resources.ApplyResources(this.layoutControlItem15, "layoutControlItem15");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem15)).Location = new System.Drawing.Point(160, 139);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem15)).MaxSize = new System.Drawing.Size(200, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem15)).MinSize = new System.Drawing.Size(200, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem15)).Name = "layoutControlItem15";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem15)).Size = new System.Drawing.Size(200, 24);
            this.layoutControlItem15.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem15)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem15)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem15)).TextVisible = false;
            resources.ApplyResources(this.emptySpaceItem8, "emptySpaceItem8");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem8)).Location = new System.Drawing.Point(360, 115);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem8)).MinSize = new System.Drawing.Size(104, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem8)).Name = "emptySpaceItem8";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem8)).Size = new System.Drawing.Size(253, 24);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.emptySpaceItem8)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem8)).TextSize = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.emptySpaceItem11, "emptySpaceItem11");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem11)).Location = new System.Drawing.Point(360, 139);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem11)).MinSize = new System.Drawing.Size(104, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem11)).Name = "emptySpaceItem11";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem11)).Size = new System.Drawing.Size(253, 24);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.emptySpaceItem11)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem11)).TextSize = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.emptySpaceItem12, "emptySpaceItem12");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem12)).Location = new System.Drawing.Point(10, 187);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem12)).MaxSize = new System.Drawing.Size(150, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem12)).MinSize = new System.Drawing.Size(150, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem12)).Name = "emptySpaceItem12";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem12)).Size = new System.Drawing.Size(150, 24);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.emptySpaceItem12)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem12)).TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem37.Control = this.chkLeaveOnServer;
            resources.ApplyResources(this.layoutControlItem37, "layoutControlItem37");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem37)).Location = new System.Drawing.Point(160, 163);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem37)).MaxSize = new System.Drawing.Size(0, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem37)).MinSize = new System.Drawing.Size(131, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem37)).Name = "layoutControlItem37";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem37)).Size = new System.Drawing.Size(453, 24);
            this.layoutControlItem37.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem37)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem37)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem37)).TextVisible = false;
            this.layoutControlItem17.Control = this.labelControl1;
            resources.ApplyResources(this.layoutControlItem17, "layoutControlItem17");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem17)).Location = new System.Drawing.Point(10, 288);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem17)).MaxSize = new System.Drawing.Size(150, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem17)).MinSize = new System.Drawing.Size(150, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem17)).Name = "layoutControlItem17";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem17)).Size = new System.Drawing.Size(150, 24);
            this.layoutControlItem17.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem17)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem17)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem17)).TextVisible = false;
            resources.ApplyResources(this.emptySpaceItem20, "emptySpaceItem20");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem20)).Location = new System.Drawing.Point(360, 288);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem20)).MaxSize = new System.Drawing.Size(40, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem20)).MinSize = new System.Drawing.Size(40, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem20)).Name = "emptySpaceItem20";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem20)).Size = new System.Drawing.Size(40, 24);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.emptySpaceItem20)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem20)).TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem30.Control = this.lblSmtpPort;
            resources.ApplyResources(this.layoutControlItem30, "layoutControlItem30");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem30)).Location = new System.Drawing.Point(400, 288);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem30)).MaxSize = new System.Drawing.Size(40, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem30)).MinSize = new System.Drawing.Size(40, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem30)).Name = "layoutControlItem30";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem30)).Size = new System.Drawing.Size(40, 24);
            this.layoutControlItem30.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem30)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem30)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem30)).TextVisible = false;
            this.layoutControlItem22.Control = this.tbSmtpPort;
            resources.ApplyResources(this.layoutControlItem22, "layoutControlItem22");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem22)).Location = new System.Drawing.Point(440, 288);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem22)).MaxSize = new System.Drawing.Size(50, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem22)).MinSize = new System.Drawing.Size(50, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem22)).Name = "layoutControlItem22";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem22)).Size = new System.Drawing.Size(50, 24);
            this.layoutControlItem22.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem22)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem22)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem22)).TextVisible = false;
            resources.ApplyResources(this.emptySpaceItem21, "emptySpaceItem21");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem21)).Location = new System.Drawing.Point(490, 288);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem21)).MinSize = new System.Drawing.Size(104, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem21)).Name = "emptySpaceItem21";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem21)).Size = new System.Drawing.Size(123, 24);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.emptySpaceItem21)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem21)).TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem19.Control = this.lblExSmptServer;
            resources.ApplyResources(this.layoutControlItem19, "layoutControlItem19");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem19)).Location = new System.Drawing.Point(160, 312);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem19)).MaxSize = new System.Drawing.Size(0, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem19)).MinSize = new System.Drawing.Size(67, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem19)).Name = "layoutControlItem19";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem19)).Size = new System.Drawing.Size(240, 24);
            this.layoutControlItem19.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem19)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem19)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem19)).TextVisible = false;
            this.layoutControlItem24.Control = this.lblSmtpUser;
            resources.ApplyResources(this.layoutControlItem24, "layoutControlItem24");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem24)).Location = new System.Drawing.Point(60, 409);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem24)).MaxSize = new System.Drawing.Size(150, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem24)).MinSize = new System.Drawing.Size(150, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem24)).Name = "layoutControlItem24";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem24)).Size = new System.Drawing.Size(150, 24);
            this.layoutControlItem24.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem24)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem24)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem24)).TextVisible = false;
            this.layoutControlItem25.Control = this.tbSmtpUser;
            resources.ApplyResources(this.layoutControlItem25, "layoutControlItem25");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem25)).Location = new System.Drawing.Point(210, 409);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem25)).MaxSize = new System.Drawing.Size(200, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem25)).MinSize = new System.Drawing.Size(200, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem25)).Name = "layoutControlItem25";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem25)).Size = new System.Drawing.Size(200, 24);
            this.layoutControlItem25.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem25)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem25)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem25)).TextVisible = false;
            resources.ApplyResources(this.emptySpaceItem22, "emptySpaceItem22");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem22)).Location = new System.Drawing.Point(410, 409);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem22)).MinSize = new System.Drawing.Size(104, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem22)).Name = "emptySpaceItem22";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem22)).Size = new System.Drawing.Size(203, 24);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.emptySpaceItem22)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem22)).TextSize = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.emptySpaceItem23, "emptySpaceItem23");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem23)).Location = new System.Drawing.Point(10, 433);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem23)).MaxSize = new System.Drawing.Size(50, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem23)).MinSize = new System.Drawing.Size(50, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem23)).Name = "emptySpaceItem23";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem23)).Size = new System.Drawing.Size(50, 24);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.emptySpaceItem23)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem23)).TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem26.Control = this.lblSmtpPass;
            resources.ApplyResources(this.layoutControlItem26, "layoutControlItem26");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem26)).Location = new System.Drawing.Point(60, 433);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem26)).MaxSize = new System.Drawing.Size(150, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem26)).MinSize = new System.Drawing.Size(150, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem26)).Name = "layoutControlItem26";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem26)).Size = new System.Drawing.Size(150, 24);
            this.layoutControlItem26.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem26)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem26)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem26)).TextVisible = false;
            this.layoutControlItem27.Control = this.tbSmtpPass;
            resources.ApplyResources(this.layoutControlItem27, "layoutControlItem27");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem27)).Location = new System.Drawing.Point(210, 433);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem27)).MaxSize = new System.Drawing.Size(200, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem27)).MinSize = new System.Drawing.Size(200, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem27)).Name = "layoutControlItem27";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem27)).Size = new System.Drawing.Size(200, 24);
            this.layoutControlItem27.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem27)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem27)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem27)).TextVisible = false;
            resources.ApplyResources(this.emptySpaceItem24, "emptySpaceItem24");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem24)).Location = new System.Drawing.Point(410, 433);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem24)).MinSize = new System.Drawing.Size(104, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem24)).Name = "emptySpaceItem24";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem24)).Size = new System.Drawing.Size(203, 24);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.emptySpaceItem24)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem24)).TextSize = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.emptySpaceItem25, "emptySpaceItem25");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem25)).Location = new System.Drawing.Point(10, 457);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem25)).MinSize = new System.Drawing.Size(104, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem25)).Name = "emptySpaceItem25";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem25)).Size = new System.Drawing.Size(603, 24);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.emptySpaceItem25)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem25)).TextSize = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.emptySpaceItem26, "emptySpaceItem26");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem26)).Location = new System.Drawing.Point(10, 336);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem26)).Name = "emptySpaceItem26";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem26)).Size = new System.Drawing.Size(10, 23);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem26)).TextSize = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.emptySpaceItem27, "emptySpaceItem27");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem27)).Location = new System.Drawing.Point(0, 13);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem27)).Name = "emptySpaceItem27";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem27)).Size = new System.Drawing.Size(10, 468);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem27)).TextSize = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.emptySpaceItem28, "emptySpaceItem28");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem28)).Location = new System.Drawing.Point(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem28)).Name = "emptySpaceItem28";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem28)).Size = new System.Drawing.Size(613, 13);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem28)).TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem41.Control = this.chkInboxSecure;
            resources.ApplyResources(this.layoutControlItem41, "layoutControlItem41");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem41)).Location = new System.Drawing.Point(400, 91);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem41)).MaxSize = new System.Drawing.Size(203, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem41)).MinSize = new System.Drawing.Size(203, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem41)).Name = "layoutControlItem41";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem41)).Size = new System.Drawing.Size(203, 24);
            this.layoutControlItem41.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem41)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem41)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem41)).TextVisible = false;
            this.layoutControlItem42.Control = this.chkSmtpSecure;
            resources.ApplyResources(this.layoutControlItem42, "layoutControlItem42");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem42)).Location = new System.Drawing.Point(400, 312);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem42)).MaxSize = new System.Drawing.Size(213, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem42)).MinSize = new System.Drawing.Size(213, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem42)).Name = "layoutControlItem42";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem42)).Size = new System.Drawing.Size(213, 24);
            this.layoutControlItem42.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem42)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem42)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem42)).TextVisible = false;
            this.layoutControlItem43.Control = this.lblAccountType;
            resources.ApplyResources(this.layoutControlItem43, "layoutControlItem43");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem43)).Location = new System.Drawing.Point(10, 43);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem43)).MinSize = new System.Drawing.Size(82, 17);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem43)).Name = "layoutControlItem43";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem43)).Size = new System.Drawing.Size(150, 24);
            this.layoutControlItem43.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem43)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem43)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem43)).TextVisible = false;
            resources.ApplyResources(this.emptySpaceItem38, "emptySpaceItem38");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem38)).Location = new System.Drawing.Point(10, 211);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem38)).MaxSize = new System.Drawing.Size(150, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem38)).MinSize = new System.Drawing.Size(150, 10);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem38)).Name = "emptySpaceItem38";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem38)).Size = new System.Drawing.Size(150, 23);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.emptySpaceItem38)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem38)).TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem53.Control = this.chkReceiveOnStart;
            resources.ApplyResources(this.layoutControlItem53, "layoutControlItem53");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem53)).Location = new System.Drawing.Point(160, 211);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem53)).Name = "layoutControlItem53";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem53)).Size = new System.Drawing.Size(453, 23);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem53)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem53)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem53)).TextVisible = false;
            resources.ApplyResources(this.emptySpaceItem39, "emptySpaceItem39");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem39)).Location = new System.Drawing.Point(603, 91);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem39)).Name = "emptySpaceItem39";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem39)).Size = new System.Drawing.Size(10, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem39)).TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem58.Control = this.lblType;
            resources.ApplyResources(this.layoutControlItem58, "layoutControlItem58");
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem58)).Location = new System.Drawing.Point(160, 43);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem58)).MinSize = new System.Drawing.Size(4, 17);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem58)).Name = "layoutControlItem58";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem58)).Size = new System.Drawing.Size(453, 24);
            this.layoutControlItem58.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem58)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem58)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem58)).TextVisible = false;
            // 
            // layoutControl3
            // 
            this.layoutControl3.AccessibleDescription = null;
            this.layoutControl3.AccessibleName = null;
            resources.ApplyResources(this.layoutControl3, "layoutControl3");
            this.layoutControl3.BackgroundImage = null;
            this.layoutControl3.Controls.Add(this.chkUseHtml);
            this.layoutControl3.Controls.Add(this.standaloneBarDockControl1);
            this.layoutControl3.Controls.Add(this.richEditSig);
            this.layoutControl3.Controls.Add(this.chkSigFwd);
            this.layoutControl3.Controls.Add(this.chkSigReply);
            this.layoutControl3.Controls.Add(this.chkSigNew);
            this.layoutControl3.Controls.Add(this.lblUseSig);
            this.layoutControl3.Font = null;
            this.layoutControl3.Name = "layoutControl3";
            this.layoutControl3.Root = this.layoutControlGroup3;
            // 
            // chkUseHtml
            // 
            resources.ApplyResources(this.chkUseHtml, "chkUseHtml");
            this.chkUseHtml.BackgroundImage = null;
            this.chkUseHtml.MenuManager = this.barManager1;
            this.chkUseHtml.Name = "chkUseHtml";
            this.chkUseHtml.Properties.AccessibleDescription = null;
            this.chkUseHtml.Properties.AccessibleName = null;
            this.chkUseHtml.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkUseHtml.Properties.Appearance.Options.UseFont = true;
            this.chkUseHtml.Properties.AutoHeight = ((bool)(resources.GetObject("chkUseHtml.Properties.AutoHeight")));
            this.chkUseHtml.Properties.Caption = resources.GetString("chkUseHtml.Properties.Caption");
            this.chkUseHtml.Properties.DisplayValueChecked = resources.GetString("chkUseHtml.Properties.DisplayValueChecked");
            this.chkUseHtml.Properties.DisplayValueGrayed = resources.GetString("chkUseHtml.Properties.DisplayValueGrayed");
            this.chkUseHtml.Properties.DisplayValueUnchecked = resources.GetString("chkUseHtml.Properties.DisplayValueUnchecked");
            this.chkUseHtml.StyleController = this.layoutControl3;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.fontBar1,
            this.paragraphBar1,
            this.illustrationsBar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.changeFontNameItem1,
            this.changeFontSizeItem1,
            this.changeFontColorItem1,
            this.changeFontBackColorItem1,
            this.toggleFontBoldItem1,
            this.toggleFontItalicItem1,
            this.toggleFontUnderlineItem1,
            this.toggleParagraphAlignmentLeftItem1,
            this.toggleParagraphAlignmentCenterItem1,
            this.toggleParagraphAlignmentRightItem1,
            this.toggleMultiLevelListItem1,
            this.insertPictureItem1});
            this.barManager1.MaxItemId = 28;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemFontEdit1,
            this.repositoryItemRichEditFontSizeEdit1});
            // 
            // fontBar1
            // 
            this.fontBar1.DockCol = 0;
            this.fontBar1.DockRow = 0;
            this.fontBar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.fontBar1.FloatLocation = new System.Drawing.Point(267, 174);
            this.fontBar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.changeFontNameItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.changeFontSizeItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleFontBoldItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleFontItalicItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleFontUnderlineItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.changeFontColorItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.changeFontBackColorItem1)});
            this.fontBar1.OptionsBar.AllowQuickCustomization = false;
            this.fontBar1.OptionsBar.DisableCustomization = true;
            this.fontBar1.OptionsBar.DrawDragBorder = false;
            this.fontBar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            // 
            // changeFontNameItem1
            // 
            this.changeFontNameItem1.AccessibleDescription = null;
            this.changeFontNameItem1.AccessibleName = null;
            this.changeFontNameItem1.Edit = this.repositoryItemFontEdit1;
            resources.ApplyResources(this.changeFontNameItem1, "changeFontNameItem1");
            this.changeFontNameItem1.Id = 9;
            this.changeFontNameItem1.Name = "changeFontNameItem1";
            // 
            // repositoryItemFontEdit1
            // 
            this.repositoryItemFontEdit1.AccessibleDescription = null;
            this.repositoryItemFontEdit1.AccessibleName = null;
            resources.ApplyResources(this.repositoryItemFontEdit1, "repositoryItemFontEdit1");
            this.repositoryItemFontEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemFontEdit1.Buttons"))))});
            this.repositoryItemFontEdit1.Name = "repositoryItemFontEdit1";
            // 
            // changeFontSizeItem1
            // 
            this.changeFontSizeItem1.AccessibleDescription = null;
            this.changeFontSizeItem1.AccessibleName = null;
            this.changeFontSizeItem1.Edit = this.repositoryItemRichEditFontSizeEdit1;
            resources.ApplyResources(this.changeFontSizeItem1, "changeFontSizeItem1");
            this.changeFontSizeItem1.Id = 10;
            this.changeFontSizeItem1.Name = "changeFontSizeItem1";
            // 
            // repositoryItemRichEditFontSizeEdit1
            // 
            this.repositoryItemRichEditFontSizeEdit1.AccessibleDescription = null;
            this.repositoryItemRichEditFontSizeEdit1.AccessibleName = null;
            resources.ApplyResources(this.repositoryItemRichEditFontSizeEdit1, "repositoryItemRichEditFontSizeEdit1");
            this.repositoryItemRichEditFontSizeEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemRichEditFontSizeEdit1.Buttons"))))});
            this.repositoryItemRichEditFontSizeEdit1.Control = this.richEditSig;
            this.repositoryItemRichEditFontSizeEdit1.Items.AddRange(new object[] {
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items1"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items2"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items3"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items4"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items5"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items6"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items7"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items8"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items9"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items10"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items11"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items12"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items13"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items14"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items15"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items16"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items17"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items18"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items19"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items20"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items21"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items22"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items23"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items24"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items25"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items26"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items27"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items28"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items29"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items30"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items31"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items32"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items33"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items34"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items35"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items36"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items37"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items38"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items39"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items40"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items41"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items42"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items43"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items44"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items45"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items46"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items47"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items48"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items49"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items50"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items51"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items52"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items53"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items54"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items55"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items56"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items57"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items58"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items59"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items60"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items61"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items62"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items63"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items64"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items65"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items66"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items67"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items68"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items69"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items70"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items71"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items72"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items73"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items74"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items75"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items76"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items77"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items78"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items79"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items80"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items81"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items82"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items83"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items84"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items85"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items86"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items87"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items88"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items89"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items90"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items91"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items92"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items93"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items94"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items95"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items96"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items97"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items98"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items99"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items100"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items101"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items102"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items103"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items104"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items105"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items106"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items107"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items108"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items109"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items110"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items111"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items112"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items113"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items114"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items115"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items116"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items117"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items118"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items119"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items120"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items121"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items122"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items123"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items124"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items125"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items126"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items127"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items128"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items129"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items130"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items131"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items132"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items133"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items134"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items135"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items136"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items137"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items138"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items139"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items140"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items141"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items142"),
            resources.GetObject("repositoryItemRichEditFontSizeEdit1.Items143")});
            this.repositoryItemRichEditFontSizeEdit1.Name = "repositoryItemRichEditFontSizeEdit1";
            // 
            // richEditSig
            // 
            this.richEditSig.AccessibleDescription = null;
            this.richEditSig.AccessibleName = null;
            this.richEditSig.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            resources.ApplyResources(this.richEditSig, "richEditSig");
            this.richEditSig.MenuManager = this.barManager1;
            this.richEditSig.Name = "richEditSig";
            // 
            // toggleFontBoldItem1
            // 
            this.toggleFontBoldItem1.AccessibleDescription = null;
            this.toggleFontBoldItem1.AccessibleName = null;
            this.toggleFontBoldItem1.Glyph = ((System.Drawing.Image)(resources.GetObject("toggleFontBoldItem1.Glyph")));
            resources.ApplyResources(this.toggleFontBoldItem1, "toggleFontBoldItem1");
            this.toggleFontBoldItem1.Id = 13;
            this.toggleFontBoldItem1.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Control));
            this.toggleFontBoldItem1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("toggleFontBoldItem1.LargeGlyph")));
            this.toggleFontBoldItem1.Name = "toggleFontBoldItem1";
            // 
            // toggleFontItalicItem1
            // 
            this.toggleFontItalicItem1.AccessibleDescription = null;
            this.toggleFontItalicItem1.AccessibleName = null;
            this.toggleFontItalicItem1.Glyph = ((System.Drawing.Image)(resources.GetObject("toggleFontItalicItem1.Glyph")));
            resources.ApplyResources(this.toggleFontItalicItem1, "toggleFontItalicItem1");
            this.toggleFontItalicItem1.Id = 14;
            this.toggleFontItalicItem1.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control));
            this.toggleFontItalicItem1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("toggleFontItalicItem1.LargeGlyph")));
            this.toggleFontItalicItem1.Name = "toggleFontItalicItem1";
            // 
            // toggleFontUnderlineItem1
            // 
            this.toggleFontUnderlineItem1.AccessibleDescription = null;
            this.toggleFontUnderlineItem1.AccessibleName = null;
            this.toggleFontUnderlineItem1.Glyph = ((System.Drawing.Image)(resources.GetObject("toggleFontUnderlineItem1.Glyph")));
            resources.ApplyResources(this.toggleFontUnderlineItem1, "toggleFontUnderlineItem1");
            this.toggleFontUnderlineItem1.Id = 15;
            this.toggleFontUnderlineItem1.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Control));
            this.toggleFontUnderlineItem1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("toggleFontUnderlineItem1.LargeGlyph")));
            this.toggleFontUnderlineItem1.Name = "toggleFontUnderlineItem1";
            // 
            // changeFontColorItem1
            // 
            this.changeFontColorItem1.AccessibleDescription = null;
            this.changeFontColorItem1.AccessibleName = null;
        }
    }
}
