using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Attendees
{
    public partial class AttendeesCtrl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
          ComponentResourceManager resources = new ComponentResourceManager(typeof(AttendeesCtrl));
          this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
          this.gridControlAtendees = new DevExpress.XtraGrid.GridControl();
          this.gridViewAttendees = new DevExpress.XtraGrid.Views.Grid.GridView();
          this.gridColumnAttFolder = new DevExpress.XtraGrid.Columns.GridColumn();
          this.gridColumnAttAction = new DevExpress.XtraGrid.Columns.GridColumn();
          this.gridColumnAttSortName = new DevExpress.XtraGrid.Columns.GridColumn();
          this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
          this.gridControlNot = new DevExpress.XtraGrid.GridControl();
          this.gridViewNot = new DevExpress.XtraGrid.Views.Grid.GridView();
          this.gridColumnNotFolder = new DevExpress.XtraGrid.Columns.GridColumn();
          this.gridColumnNotAction = new DevExpress.XtraGrid.Columns.GridColumn();
          this.gridColumnNotSortName = new DevExpress.XtraGrid.Columns.GridColumn();
          this.splitter1 = new System.Windows.Forms.Splitter();
          ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
          this.groupControl1.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.gridControlAtendees)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.gridViewAttendees)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
          this.groupControl2.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.gridControlNot)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.gridViewNot)).BeginInit();
          this.SuspendLayout();
          // 
          // groupControl1
          // 
          this.groupControl1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
          this.groupControl1.AppearanceCaption.Options.UseFont = true;
          this.groupControl1.AppearanceCaption.Options.UseTextOptions = true;
          this.groupControl1.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
          this.groupControl1.Controls.Add(this.gridControlAtendees);
          resources.ApplyResources(this.groupControl1, "groupControl1");
          this.groupControl1.Name = "groupControl1";
          // 
          // gridControlAtendees
          // 
          resources.ApplyResources(this.gridControlAtendees, "gridControlAtendees");
          this.gridControlAtendees.MainView = this.gridViewAttendees;
          this.gridControlAtendees.Name = "gridControlAtendees";
          this.gridControlAtendees.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAttendees});
          this.gridControlAtendees.SizeChanged += new System.EventHandler(this.gridControlAtendees_SizeChanged);
          // 
          // gridViewAttendees
          // 
          this.gridViewAttendees.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
          this.gridViewAttendees.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnAttFolder,
            this.gridColumnAttAction,
            this.gridColumnAttSortName});
          this.gridViewAttendees.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
          this.gridViewAttendees.GridControl = this.gridControlAtendees;
          this.gridViewAttendees.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
          this.gridViewAttendees.Name = "gridViewAttendees";
          this.gridViewAttendees.OptionsDetail.EnableMasterViewMode = false;
          this.gridViewAttendees.OptionsSelection.MultiSelect = true;
          this.gridViewAttendees.OptionsView.ColumnAutoWidth = false;
          this.gridViewAttendees.OptionsView.ShowColumnHeaders = false;
          this.gridViewAttendees.OptionsView.ShowDetailButtons = false;
          this.gridViewAttendees.OptionsView.ShowGroupExpandCollapseButtons = false;
          this.gridViewAttendees.OptionsView.ShowGroupPanel = false;
          this.gridViewAttendees.OptionsView.ShowHorzLines = false;
          this.gridViewAttendees.OptionsView.ShowIndicator = false;
          this.gridViewAttendees.OptionsView.ShowPreviewLines = false;
          this.gridViewAttendees.OptionsView.ShowVertLines = false;
          this.gridViewAttendees.RowHeight = 36;
          this.gridViewAttendees.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnAttSortName, DevExpress.Data.ColumnSortOrder.Ascending)});
          this.gridViewAttendees.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
          this.gridViewAttendees.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridViewAttendees_RowCellClick);
          // 
          // gridColumnAttFolder
          // 
          resources.ApplyResources(this.gridColumnAttFolder, "gridColumnAttFolder");
          this.gridColumnAttFolder.FieldName = "Name";
          this.gridColumnAttFolder.Name = "gridColumnAttFolder";
          this.gridColumnAttFolder.OptionsColumn.AllowEdit = false;
          this.gridColumnAttFolder.OptionsColumn.AllowFocus = false;
          // 
          // gridColumnAttAction
          // 
          resources.ApplyResources(this.gridColumnAttAction, "gridColumnAttAction");
          this.gridColumnAttAction.Name = "gridColumnAttAction";
          this.gridColumnAttAction.OptionsColumn.AllowEdit = false;
          this.gridColumnAttAction.OptionsColumn.AllowFocus = false;
          this.gridColumnAttAction.OptionsColumn.ShowCaption = false;
          // 
          // gridColumnAttSortName
          // 
          resources.ApplyResources(this.gridColumnAttSortName, "gridColumnAttSortName");
          this.gridColumnAttSortName.FieldName = "SortName";
          this.gridColumnAttSortName.Name = "gridColumnAttSortName";
          // 
          // groupControl2
          // 
          this.groupControl2.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
          this.groupControl2.AppearanceCaption.Options.UseFont = true;
          this.groupControl2.AppearanceCaption.Options.UseTextOptions = true;
          this.groupControl2.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
          this.groupControl2.Controls.Add(this.gridControlNot);
          resources.ApplyResources(this.groupControl2, "groupControl2");
          this.groupControl2.Name = "groupControl2";
          // 
          // gridControlNot
          // 
          resources.ApplyResources(this.gridControlNot, "gridControlNot");
          this.gridControlNot.MainView = this.gridViewNot;
          this.gridControlNot.Name = "gridControlNot";
          this.gridControlNot.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewNot});
          this.gridControlNot.SizeChanged += new System.EventHandler(this.gridControlAtendees_SizeChanged);
          // 
          // gridViewNot
          // 
          this.gridViewNot.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
          this.gridViewNot.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnNotFolder,
            this.gridColumnNotAction,
            this.gridColumnNotSortName});
          this.gridViewNot.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
          this.gridViewNot.GridControl = this.gridControlNot;
          this.gridViewNot.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
          this.gridViewNot.Name = "gridViewNot";
          this.gridViewNot.OptionsDetail.EnableMasterViewMode = false;
          this.gridViewNot.OptionsSelection.MultiSelect = true;
          this.gridViewNot.OptionsView.ColumnAutoWidth = false;
          this.gridViewNot.OptionsView.ShowColumnHeaders = false;
          this.gridViewNot.OptionsView.ShowDetailButtons = false;
          this.gridViewNot.OptionsView.ShowGroupExpandCollapseButtons = false;
          this.gridViewNot.OptionsView.ShowGroupPanel = false;
          this.gridViewNot.OptionsView.ShowHorzLines = false;
          this.gridViewNot.OptionsView.ShowIndicator = false;
          this.gridViewNot.OptionsView.ShowPreviewLines = false;
          this.gridViewNot.OptionsView.ShowVertLines = false;
          this.gridViewNot.RowHeight = 36;
          this.gridViewNot.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnNotSortName, DevExpress.Data.ColumnSortOrder.Ascending)});
          this.gridViewNot.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
          this.gridViewNot.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridViewNot_RowCellClick);
          // 
          // gridColumnNotFolder
          // 
          resources.ApplyResources(this.gridColumnNotFolder, "gridColumnNotFolder");
          this.gridColumnNotFolder.FieldName = "Name";
          this.gridColumnNotFolder.Name = "gridColumnNotFolder";
          this.gridColumnNotFolder.OptionsColumn.AllowEdit = false;
          this.gridColumnNotFolder.OptionsColumn.AllowFocus = false;
          // 
          // gridColumnNotAction
          // 
          resources.ApplyResources(this.gridColumnNotAction, "gridColumnNotAction");
          this.gridColumnNotAction.Name = "gridColumnNotAction";
          this.gridColumnNotAction.OptionsColumn.AllowEdit = false;
          this.gridColumnNotAction.OptionsColumn.AllowFocus = false;
          this.gridColumnNotAction.OptionsColumn.ShowCaption = false;
          // 
          // gridColumnNotSortName
          // 
          resources.ApplyResources(this.gridColumnNotSortName, "gridColumnNotSortName");
          this.gridColumnNotSortName.FieldName = "SortName";
          this.gridColumnNotSortName.Name = "gridColumnNotSortName";
          // 
          // splitter1
          // 
          resources.ApplyResources(this.splitter1, "splitter1");
          this.splitter1.Name = "splitter1";
          this.splitter1.TabStop = false;
          // 
          // AttendeesCtrl
          // 
          resources.ApplyResources(this, "$this");
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add(this.groupControl2);
          this.Controls.Add(this.splitter1);
          this.Controls.Add(this.groupControl1);
          this.Name = "AttendeesCtrl";
          this.Load += new System.EventHandler(this.AttendeesCtrl_Load);
          this.VisibleChanged += new System.EventHandler(this.AttendeesCtrl_VisibleChanged);
          ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
          this.groupControl1.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.gridControlAtendees)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.gridViewAttendees)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
          this.groupControl2.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.gridControlNot)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.gridViewNot)).EndInit();
          this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControlAtendees;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAttendees;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAttFolder;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAttAction;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraGrid.GridControl gridControlNot;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewNot;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNotFolder;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNotAction;
        private Splitter splitter1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAttSortName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNotSortName;
    }
}
