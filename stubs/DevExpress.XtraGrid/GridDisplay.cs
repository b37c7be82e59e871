// Part of the XtraGrid stand-in: the DataGridView (virtual mode) that shows a GridView's rows.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Shows a GridView's rows in a standard DataGridView run in virtual mode. The view supplies
    /// the cell text when it is asked for, and the view's row heights, focus and selection are
    /// copied onto the control. A shared syncing flag keeps each side from echoing the other's
    /// changes back. The real XtraGrid does not host a DataGridView; it paints and lays out its
    /// views itself, so the scrolling, sizing and hit testing seen here come from DataGridView.
    /// </summary>
    internal class GridDisplay : DataGridView
    {
        readonly GridView view;
        bool syncing;
        readonly GridGroupRowPainter groupPainter = new GridGroupRowPainter();
        const int ButtonSize = 11, LevelIndent = 16;

        public GridDisplay(GridView view)
        {
            this.view = view;
            VirtualMode = true;
            // Cells never open an in-place editor in this stub. The only change a user can make
            // from the grid is the check-box toggle in OnCellMouseClick. In the real grid, a
            // GridView whose Editable option is set opens an editor in the focused cell.
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
            BorderStyle = BorderStyle.None;
            CellBorderStyle = DataGridViewCellBorderStyle.None;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            RowHeadersWidth = 20;
            StandardTab = true;
            DoubleBuffered = true;
            SyncColumns();
        }

        int RowHandleAt(int rowIndex) { return view.GetVisibleRowHandle(rowIndex); }

        public void SyncColumns()
        {
            if (syncing) return;
            syncing = true;
            try
            {
                List<GridColumn> cols = view.Columns.GetVisibleColumns();
                if (!view.OptionsView.ShowGroupedColumns) cols.RemoveAll(c => c.GroupIndex >= 0);
                bool same = Columns.Count == Math.Max(cols.Count, 1);
                for (int i = 0; same && i < cols.Count; i++) same = Columns[i].Tag == cols[i];
                if (!same)
                {
                    RowCount = 0;
                    Columns.Clear();
                    foreach (GridColumn c in cols)
                    {
                        DataGridViewTextBoxColumn dc = new DataGridViewTextBoxColumn();
                        dc.Tag = c;
                        dc.SortMode = DataGridViewColumnSortMode.Programmatic;
                        Columns.Add(dc);
                    }
                    if (cols.Count == 0) Columns.Add(new DataGridViewTextBoxColumn { SortMode = DataGridViewColumnSortMode.NotSortable });
                }
                foreach (DataGridViewColumn dc in Columns)
                {
                    GridColumn c = dc.Tag as GridColumn;
                    if (c == null) { dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; continue; }
                    dc.HeaderText = c.GetCaption();
                    dc.AutoSizeMode = view.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.None;
                    if (view.OptionsView.ColumnAutoWidth) dc.FillWeight = Math.Max(1, c.Width); else dc.Width = Math.Max(5, c.Width);
                    dc.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : c.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
                }
                ColumnHeadersVisible = view.OptionsView.ShowColumnHeaders;
                RowHeadersVisible = view.OptionsView.ShowIndicator;
                MultiSelect = view.OptionsSelection.MultiSelect;
                AllowUserToResizeColumns = view.OptionsCustomization.AllowColumnResizing;
                ScrollBars = view.OptionsView.ColumnAutoWidth ? ScrollBars.Vertical : ScrollBars.Both;
                Font = view.Appearance.Row.Options.UseFont ? view.Appearance.Row.Font : (view.GridControl != null ? view.GridControl.Font : Control.DefaultFont);
                BackgroundColor = view.Appearance.Empty.Options.UseBackColor ? view.Appearance.Empty.BackColor : view.Appearance.ViewBackground.Options.UseBackColor ? view.Appearance.ViewBackground.BackColor : SystemColors.Window;
            }
            finally { syncing = false; }
            SyncRows();
        }

        public void SyncColumnWidth(GridColumn c)
        {
            foreach (DataGridViewColumn dc in Columns)
                if (dc.Tag == c && !syncing)
                {
                    syncing = true;
                    if (view.OptionsView.ColumnAutoWidth) dc.FillWeight = Math.Max(1, c.Width); else dc.Width = Math.Max(5, c.Width);
                    syncing = false;
                }
        }

        int BaseRowHeight { get { return view.RowHeight > 0 ? view.RowHeight : Font.Height + 6; } }

        int PreviewHeight(int handle)
        {
            string text = view.GetRowPreviewDisplayText(handle);
            if (!view.OptionsView.ShowPreview || string.IsNullOrEmpty(view.PreviewFieldName)) return 0;
            Font f = view.Appearance.Preview.Options.UseFont ? view.Appearance.Preview.Font : Font;
            int lines = view.PreviewLineCount > 0 ? view.PreviewLineCount : 1;
            if (view.OptionsView.AutoCalcPreviewLineCount && !string.IsNullOrEmpty(text))
            {
                int width = Math.Max(50, ClientSize.Width - PreviewIndentPx - (RowHeadersVisible ? RowHeadersWidth : 0) - 4);
                using (Graphics g = CreateGraphics())
                    lines = Math.Max(1, Math.Min(6, (int)Math.Ceiling(g.MeasureString(text, f, width).Height / f.GetHeight(g))));
            }
            return lines * f.Height + 4;
        }
        int PreviewIndentPx { get { return view.PreviewIndent >= 0 ? view.PreviewIndent : 16; } }

        public void SyncRows()
        {
            if (syncing) return;
            // Mono's DataGridView refuses rows while it has no column
            if (ColumnCount == 0) { SyncColumns(); return; }
            syncing = true;
            try
            {
                int n = view.VisibleRowCount;
                if (RowCount != n) { RowCount = 0; RowCount = n; }
                RowTemplate.Height = BaseRowHeight;
                for (int i = 0; i < n; i++)
                {
                    int h = RowHandleAt(i);
                    int height = view.IsGroupRow(h) ? (view.GroupRowHeight > 0 ? view.GroupRowHeight : Font.Height + 10) : view.RaiseCalcRowHeight(h, BaseRowHeight) + PreviewHeight(h);
                    DataGridViewRow row = Rows[i];
                    if (row.Height != height) row.Height = Math.Max(2, height);
                }
            }
            finally { syncing = false; }
            SyncFocus();
            SyncSelection();
            Invalidate();
        }

        public void SyncFocus()
        {
            if (syncing) return;
            int idx = view.GetVisibleIndex(view.FocusedRowHandle);
            if (idx < 0 || idx >= RowCount || Columns.Count == 0) return;
            syncing = true;
            try
            {
                if (CurrentCell == null || CurrentCell.RowIndex != idx)
                {
                    int col = CurrentCell != null ? CurrentCell.ColumnIndex : FirstDisplayedColumnIndex();
                    if (col >= 0) CurrentCell = this[col, idx];
                }
                if (!view.OptionsSelection.MultiSelect) { ClearSelection(); Rows[idx].Selected = true; }
            }
            catch (InvalidOperationException) { }
            finally { syncing = false; }
            Invalidate();
        }

        int FirstDisplayedColumnIndex() { foreach (DataGridViewColumn c in Columns) if (c.Visible) return c.Index; return -1; }

        public void SyncSelection()
        {
            if (syncing || !view.OptionsSelection.MultiSelect) return;
            syncing = true;
            try { for (int i = 0; i < RowCount; i++) { bool s = view.IsRowSelected(RowHandleAt(i)); if (Rows.SharedRow(i).Selected != s || s) Rows[i].Selected = s; } }
            finally { syncing = false; }
            Invalidate();
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (syncing) return;
            syncing = true;
            try
            {
                if (view.OptionsSelection.MultiSelect)
                {
                    List<int> handles = new List<int>();
                    foreach (DataGridViewRow r in SelectedRows) handles.Add(RowHandleAt(r.Index));
                    view.SetSelectionFromDisplay(handles);
                }
            }
            finally { syncing = false; }
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (syncing || CurrentCell == null) return;
            syncing = true;
            try { view.FocusedRowHandle = RowHandleAt(CurrentCell.RowIndex); if (CurrentCell != null && CurrentCell.OwningColumn != null) view.FocusedColumn = CurrentCell.OwningColumn.Tag as GridColumn; }
            finally { syncing = false; }
            Invalidate();
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            int h = RowHandleAt(e.RowIndex);
            GridColumn c = Columns[e.ColumnIndex].Tag as GridColumn;
            e.Value = view.IsGroupRow(h) ? view.GetGroupRowDisplayText(h) : c == null ? "" : view.GetRowCellDisplayText(h, c);
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            GridColumn c = e.Column.Tag as GridColumn;
            if (!syncing && c != null && !view.OptionsView.ColumnAutoWidth) { syncing = true; c.Width = e.Column.Width; syncing = false; }
        }

        // ---- painting ----
        AppearanceObject CellAppearance(int handle, int rowIndex, GridColumn column, bool selected)
        {
            GridViewAppearances a = view.Appearance;
            AppearanceObject app = new AppearanceObject();
            bool focused = handle == view.FocusedRowHandle;
            if (selected || focused)
            {
                if (focused && view.OptionsSelection.EnableAppearanceFocusedCell && column != null && column == view.FocusedColumn && view.OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect) app.Combine(a.FocusedCell);
                bool hasFocus = ContainsFocus;
                if (!hasFocus && view.OptionsSelection.EnableAppearanceHideSelection) app.Combine(a.HideSelectionRow);
                if (focused && view.OptionsSelection.EnableAppearanceFocusedRow) app.Combine(a.FocusedRow);
                if (selected && (!focused || view.OptionsSelection.MultiSelect || view.OptionsSelection.EnableAppearanceFocusedRow)) app.Combine(a.SelectedRow);
                if (focused && view.OptionsSelection.EnableAppearanceFocusedRow || selected && (view.OptionsSelection.MultiSelect || view.OptionsSelection.EnableAppearanceFocusedRow))
                {
                    if (!app.Options.UseBackColor) app.BackColor = hasFocus || !view.OptionsSelection.EnableAppearanceHideSelection ? SystemColors.Highlight : SystemColors.ControlLight;
                    if (!app.Options.UseForeColor) app.ForeColor = hasFocus || !view.OptionsSelection.EnableAppearanceHideSelection ? SystemColors.HighlightText : SystemColors.ControlText;
                }
            }
            RowStyleEventArgs rs = new RowStyleEventArgs(handle, new AppearanceObject(), selected ? ObjectState.Selected : ObjectState.Normal);
            view.RaiseRowStyle(rs);
            if (rs.HighPriority) { AppearanceObject hp = rs.Appearance; hp.Combine(app); app = hp; } else app.Combine(rs.Appearance);
            if (column != null)
            {
                RowCellStyleEventArgs cs = new RowCellStyleEventArgs(handle, column, new AppearanceObject());
                view.RaiseRowCellStyle(cs);
                app.Combine(cs.Appearance);
            }
            app.Combine(view.GetConditionAppearance(handle, column));
            if (column != null) app.Combine(column.AppearanceCell);
            if (view.OptionsView.EnableAppearanceEvenRow && handle % 2 == 1) app.Combine(a.EvenRow);
            if (view.OptionsView.EnableAppearanceOddRow && handle % 2 == 0) app.Combine(a.OddRow);
            app.Combine(a.Row);
            if (!app.Options.UseFont) app.Font = Font;
            if (!app.Options.UseBackColor) app.BackColor = SystemColors.Window;
            if (!app.Options.UseForeColor) app.ForeColor = SystemColors.WindowText;
            return app;
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0) { base.OnCellPainting(e); return; }
            e.Handled = true;
            int h = RowHandleAt(e.RowIndex);
            if (view.IsGroupRow(h) || e.ColumnIndex < 0) { if (e.ColumnIndex < 0) e.Handled = false; return; }
            GridColumn column = Columns[e.ColumnIndex].Tag as GridColumn;
            bool selected = view.IsRowSelected(h);
            AppearanceObject app = CellAppearance(h, e.RowIndex, column, selected);
            Rectangle cell = e.CellBounds;
            int preview = PreviewHeight(h);
            Rectangle content = new Rectangle(cell.X, cell.Y, cell.Width, cell.Height - preview);
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                object value = column == null ? null : view.GetRowCellValue(h, column);
                string text = column == null ? "" : view.GetRowCellDisplayText(h, column);
                app.FillRectangle(cache, cell);
                RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(cache, content, app, h, column, value, text);
                // the filler column of a view with no visible column is no cell of the view
                if (column != null) view.RaiseCustomDrawCell(args);
                if (!args.Handled) DrawCellValue(cache, app, content, column, value, args.DisplayText, h);
                if (view.OptionsView.ShowVertLines) e.Graphics.DrawLine(Pens.Gainsboro, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom - 1 - preview);
                if (view.OptionsView.ShowHorzLines || preview > 0) e.Graphics.DrawLine(Pens.Gainsboro, cell.Left, cell.Bottom - 1, cell.Right - 1, cell.Bottom - 1);
            }
        }

        static void DrawCellValue(GraphicsCache cache, AppearanceObject app, Rectangle r, GridColumn column, object value, string text, int rowHandle)
        {
            Graphics g = cache.Graphics;
            Image img = value as Image;
            if (img != null)
            {
                Rectangle ir = Fit(img.Size, Rectangle.Inflate(r, -1, -1));
                g.DrawImage(img, ir);
                return;
            }
            if (column != null && column.ColumnEdit != null && !(value is bool && column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit))
            {
                DevExpress.XtraEditors.Registrator.EditorClassInfo ci = DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors[column.ColumnEdit.EditorTypeName];
                if (ci != null && ci.Painter != null)
                {
                    DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo vi = ci.CreateViewInfo(column.ColumnEdit);
                    vi.EditValue = value;
                    vi.Bounds = r;
                    vi.PaintAppearance.Assign(app);
                    vi.Tag = new GridCellInfo(new GridColumnInfoArgs { Column = column, Bounds = r }, rowHandle, r) { CellValue = value, Appearance = app };
                    ci.Painter.Draw(new DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs(vi, cache, r));
                    return;
                }
            }
            if (value is bool)
            {
                int s = Math.Min(13, r.Height - 2);
                ControlPaint.DrawCheckBox(g, new Rectangle(r.X + (r.Width - s) / 2, r.Y + (r.Height - s) / 2, s, s), (bool)value ? ButtonState.Checked | ButtonState.Flat : ButtonState.Normal | ButtonState.Flat);
                return;
            }
            if (string.IsNullOrEmpty(text)) return;
            Rectangle tr = Rectangle.Inflate(r, -3, 0);
            using (StringFormat sf = app.GetStringFormat())
            {
                if (app.TextOptions.VAlignment == VertAlignment.Default) sf.LineAlignment = StringAlignment.Center;
                if (app.TextOptions.WordWrap != WordWrap.Wrap) sf.FormatFlags |= StringFormatFlags.NoWrap;
                if ((value is int || value is decimal || value is double || value is long) && app.TextOptions.HAlignment == HorzAlignment.Default) sf.Alignment = StringAlignment.Far;
                g.DrawString(text, app.Font, cache.GetSolidBrush(app.GetForeColor()), tr, sf);
            }
        }

        static Rectangle Fit(Size s, Rectangle r)
        {
            if (s.Width <= r.Width && s.Height <= r.Height) return new Rectangle(r.X + 2, r.Y + (r.Height - s.Height) / 2, s.Width, s.Height);
            float k = Math.Min((float)r.Width / s.Width, (float)r.Height / s.Height);
            int w = (int)(s.Width * k), h = (int)(s.Height * k);
            return new Rectangle(r.X + (r.Width - w) / 2, r.Y + (r.Height - h) / 2, w, h);
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            int h = RowHandleAt(e.RowIndex);
            int left = RowHeadersVisible ? RowHeadersWidth : 0;
            Rectangle row = new Rectangle(e.RowBounds.X + left, e.RowBounds.Y, Math.Max(e.RowBounds.Width - left, ClientSize.Width - left) , e.RowBounds.Height);
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                if (view.IsGroupRow(h)) PaintGroupRow(cache, h, row);
                else
                {
                    int preview = PreviewHeight(h);
                    if (preview <= 0) return;
                    Rectangle pr = new Rectangle(row.X + PreviewIndentPx, row.Bottom - preview, row.Width - PreviewIndentPx, preview - 1);
                    AppearanceObject app = CellAppearance(h, e.RowIndex, null, view.IsRowSelected(h));
                    AppearanceObject papp = new AppearanceObject();
                    papp.Assign(view.Appearance.Preview);
                    if (!papp.Options.UseForeColor) papp.ForeColor = view.IsRowSelected(h) && app.Options.UseForeColor ? app.ForeColor : Color.RoyalBlue;
                    if (!papp.Options.UseFont) papp.Font = Font;
                    RowObjectCustomDrawEventArgs args = new RowObjectCustomDrawEventArgs(cache, pr, papp, new ObjectPainter(), new ObjectInfoArgs(cache) { Bounds = pr }, h);
                    view.RaiseCustomDrawRowPreview(args);
                    if (!args.Handled)
                        using (StringFormat sf = new StringFormat { Trimming = StringTrimming.EllipsisWord })
                            e.Graphics.DrawString(view.GetRowPreviewDisplayText(h), papp.Font, cache.GetSolidBrush(papp.GetForeColor()), pr, sf);
                }
            }
        }

        internal int GroupButtonRight(int handle)
        {
            GroupRowData g = view.GetGroupRowData(handle);
            return (RowHeadersVisible ? RowHeadersWidth : 0) + (g == null ? 0 : g.Level * LevelIndent) + 4 + ButtonSize + 2;
        }

        internal bool IsInPreview(int rowIndex, int y)
        {
            int h = RowHandleAt(rowIndex);
            int preview = PreviewHeight(h);
            if (preview == 0) return false;
            Rectangle r = GetRowDisplayRectangle(rowIndex, false);
            return y >= r.Bottom - preview;
        }

        void PaintGroupRow(GraphicsCache cache, int h, Rectangle row)
        {
            GroupRowData g = view.GetGroupRowData(h);
            AppearanceObject app = new AppearanceObject();
            if (h == view.FocusedRowHandle && view.OptionsSelection.EnableAppearanceFocusedRow) { app.Combine(view.Appearance.FocusedRow); if (!app.Options.UseBackColor) app.BackColor = SystemColors.Highlight; if (!app.Options.UseForeColor) app.ForeColor = SystemColors.HighlightText; }
            app.Combine(view.Appearance.GroupRow);
            if (!app.Options.UseBackColor) app.BackColor = Color.FromArgb(235, 239, 245);
            if (!app.Options.UseForeColor) app.ForeColor = SystemColors.WindowText;
            int x = row.X + g.Level * LevelIndent + 4;
            GridGroupRowInfo info = new GridGroupRowInfo();
            info.Cache = cache;
            info.Bounds = row;
            info.RowHandle = h;
            info.Level = g.Level;
            info.Column = g.Column;
            info.EditValue = g.Value;
            info.GroupExpanded = g.Expanded;
            info.GroupValueText = view.GetGroupRowValueText(h);
            info.GroupText = FormatGroupText(g, info.GroupValueText);
            info.Appearance = app;
            info.ButtonBounds = view.OptionsView.ShowGroupExpandCollapseButtons ? new Rectangle(x, row.Y + (row.Height - ButtonSize) / 2, ButtonSize, ButtonSize) : Rectangle.Empty;
            info.TextBounds = new Rectangle(x + ButtonSize + 6, row.Y, Math.Max(0, row.Right - x - ButtonSize - 6), row.Height);
            info.DataBounds = row;
            RowObjectCustomDrawEventArgs args = new RowObjectCustomDrawEventArgs(cache, row, app, groupPainter, info, h);
            view.RaiseCustomDrawGroupRow(args);
            if (args.Handled) return;
            app.FillRectangle(cache, row);
            cache.Graphics.DrawLine(cache.GetPen(Color.LightSteelBlue), row.Left, row.Bottom - 1, row.Right, row.Bottom - 1);
            groupPainter.DrawObject(info);
        }

        string FormatGroupText(GroupRowData g, string valueText)
        {
            string format = string.IsNullOrEmpty(view.GroupFormat) ? "{0}: [#image]{1} {2}" : view.GroupFormat;
            string count = "(" + g.DataRowCount + ")";
            // The [#image] token is removed before formatting, so a group row never shows an image
            // here. The real grid draws the grouped column's image where that token stands in
            // GroupFormat.
            try { return string.Format(format.Replace("[#image]", ""), g.Column.GetCaption(), valueText, count).Trim(); }
            catch (FormatException) { return g.Column.GetCaption() + ": " + valueText + " " + count; }
        }

        // ---- mouse and keys ----
        /// <summary>
        /// Mono reads the clicked cell again after the click events: a handler that took the row
        /// away (the attendee lists move a folder from one grid to the other) must not end the program.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            int rows = RowCount;
            try { base.OnMouseClick(e); }
            catch (ArgumentOutOfRangeException) { if (RowCount == rows) throw; }
        }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseClick(e);
            if (e.RowIndex < 0) return;
            int h = RowHandleAt(e.RowIndex);
            Rectangle cr = GetCellDisplayRectangle(e.ColumnIndex < 0 ? 0 : e.ColumnIndex, e.RowIndex, false);
            MouseEventArgs m = new MouseEventArgs(e.Button, e.Clicks, cr.X + e.X, cr.Y + e.Y, e.Delta);
            if (view.IsGroupRow(h))
            {
                if (e.Button == MouseButtons.Left && m.X < GroupButtonRight(h)) ToggleGroup(h);
                view.RaiseRowClick(new RowClickEventArgs(m, h));
                return;
            }
            GridColumn column = e.ColumnIndex >= 0 ? Columns[e.ColumnIndex].Tag as GridColumn : null;
            object value = column == null ? null : view.GetRowCellValue(h, column);
            view.RaiseRowCellClick(new RowCellClickEventArgs(m, h, column, value));
            view.RaiseRowClick(new RowClickEventArgs(m, h));
            if (value is bool && column != null && e.Button == MouseButtons.Left && view.OptionsBehavior.Editable && !view.OptionsBehavior.ReadOnly && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly)
            {
                view.RaiseCellValueChanging(new CellValueChangedEventArgs(h, column, !(bool)value));
                // a check column's editor toggles in place first, raising its item's CheckedChanged
                DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit check = column.ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
                if (check != null)
                {
                    using (DevExpress.XtraEditors.CheckEdit edit = new DevExpress.XtraEditors.CheckEdit { EditValue = value })
                    {
                        edit.SetRepositoryItem(check);
                        edit.Checked = !(bool)value;
                    }
                }
                view.SetRowCellValue(h, column, !(bool)value);
            }
        }

        protected override void OnCellMouseDoubleClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseDoubleClick(e);
            if (e.RowIndex >= 0 && view.IsGroupRow(RowHandleAt(e.RowIndex)) && e.X + GetCellDisplayRectangle(Math.Max(0, e.ColumnIndex), e.RowIndex, false).X >= GroupButtonRight(RowHandleAt(e.RowIndex))) ToggleGroup(RowHandleAt(e.RowIndex));
        }

        void ToggleGroup(int h)
        {
            bool exp = !view.GetRowExpanded(h);
            view.SetRowExpanded(h, exp);
            view.RaiseGroupRowExpanded(h, exp);
        }

        // a click on a column's header (Mono raises no cell click for it)
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            if (e.ColumnIndex >= 0) HeaderClick(e);
        }

        void HeaderClick(DataGridViewCellMouseEventArgs e)
        {
            GridColumn c = Columns[e.ColumnIndex].Tag as GridColumn;
            if (c == null) return;
            if (e.Button == MouseButtons.Right) { if (view.OptionsMenu.EnableColumnMenu) ShowColumnMenu(c, PointToClient(Cursor.Position)); return; }
            if (e.Button != MouseButtons.Left || !CanSort(c)) return;
            ColumnSortOrder order = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            SortBy(c, order, (ModifierKeys & Keys.Shift) != 0);
        }

        bool CanSort(GridColumn c) { return c.OptionsColumn.AllowSort == DefaultBoolean.True || c.OptionsColumn.AllowSort == DefaultBoolean.Default && view.OptionsCustomization.AllowSort; }
        bool CanGroup(GridColumn c) { return c.OptionsColumn.AllowGroup == DefaultBoolean.True || c.OptionsColumn.AllowGroup == DefaultBoolean.Default && view.OptionsCustomization.AllowGroup; }

        void SortBy(GridColumn c, ColumnSortOrder order, bool add)
        {
            view.BeginUpdate();
            if (!add && c.GroupIndex < 0) foreach (GridColumn o in view.Columns) if (o != c && o.GroupIndex < 0) o.SetSortRaw(ColumnSortOrder.None, -1);
            if (c.GroupIndex >= 0) c.SetSortRaw(order, c.SortIndex);
            else c.SetSortRaw(order, c.SortOrder == ColumnSortOrder.None ? view.NextSortIndex() : c.SortIndex);
            view.EndUpdate();
            view.RefreshData();
            SyncColumns();
        }

        ContextMenuStrip columnMenu;

        void ShowColumnMenu(GridColumn c, Point p)
        {
            if (columnMenu != null) columnMenu.Dispose();
            ContextMenuStrip menu = columnMenu = new ContextMenuStrip();
            if (CanSort(c))
            {
                // These menu captions are fixed English text. The real grid takes its column menu
                // captions from its localizer, and its menu also offers entries that are not built
                // here, such as Hide This Column.
                menu.Items.Add("Sort Ascending", null, (s, e) => SortBy(c, ColumnSortOrder.Ascending, false));
                menu.Items.Add("Sort Descending", null, (s, e) => SortBy(c, ColumnSortOrder.Descending, false));
                menu.Items.Add("Clear Sorting", null, (s, e) => { view.ClearSorting(); SyncColumns(); });
            }
            if (CanGroup(c))
            {
                menu.Items.Add(new ToolStripSeparator());
                if (c.GroupIndex < 0) menu.Items.Add("Group By This Column", null, (s, e) => { c.GroupIndex = view.GroupCount; SyncColumns(); });
                else menu.Items.Add("UnGroup", null, (s, e) => { c.GroupIndex = -1; SyncColumns(); });
                if (view.GroupCount > 0)
                {
                    menu.Items.Add("Full Expand", null, (s, e) => view.ExpandAllGroups());
                    menu.Items.Add("Full Collapse", null, (s, e) => view.CollapseAllGroups());
                }
            }
            if (view.OptionsCustomization.AllowFilter && view.OptionsFilter.AllowFilter && c.OptionsFilter.AllowFilter)
            {
                menu.Items.Add(new ToolStripSeparator());
                // Filtering is a text box here: pressing Enter turns its text into a LIKE '%text%'
                // condition on the column, and an empty box clears it. The real column menu has no
                // such box; there, filtering goes through the header's filter dropdown and the
                // filter editor.
                ToolStripTextBox box = new ToolStripTextBox();
                box.ToolTipText = "Filter (Enter)";
                box.KeyDown += (s, e) =>
                {
                    if (e.KeyCode != Keys.Enter) return;
                    c.FilterInfo = box.Text.Length == 0 ? ColumnFilterInfo.Empty : new ColumnFilterInfo("[" + c.FieldName + "] LIKE '%" + box.Text.Replace("'", "''") + "%'");
                    menu.Close();
                };
                menu.Items.Add(box);
                if (!view.ActiveFilter.IsEmpty) menu.Items.Add("Clear Filter", null, (s, e) => view.ActiveFilter.Clear());
            }
            // the column chooser: each column a user may show or hide, ticked while shown
            ToolStripMenuItem chooser = new ToolStripMenuItem("Column Chooser");
            // The real Column Chooser opens a customization form that columns are dragged to and
            // from. This stub gives a drop-down of check items instead, and clicking one flips the
            // column's Visible.
            foreach (GridColumn o in view.Columns)
            {
                GridColumn col = o;
                if (col.OptionsColumn.ShowInCustomizationForm && col.OptionsColumn.AllowShowHide)
                    chooser.DropDownItems.Add(new ToolStripMenuItem(col.CustomizationCaption ?? col.GetCaption(), null, (s, e) => col.Visible = !col.Visible) { Checked = col.Visible });
            }
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add(chooser);
            menu.Show(this, p);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            int h = view.FocusedRowHandle;
            if (view.IsGroupRow(h) && (e.KeyCode == Keys.Right || e.KeyCode == Keys.Add || e.KeyCode == Keys.Left || e.KeyCode == Keys.Subtract))
            {
                bool exp = e.KeyCode == Keys.Right || e.KeyCode == Keys.Add;
                if (view.GetRowExpanded(h) != exp) ToggleGroup(h);
                e.Handled = true;
                return;
            }
            view.RaiseKeyDown(e);
            if (!e.Handled) base.OnKeyDown(e);
        }
        protected override void OnKeyUp(KeyEventArgs e) { view.RaiseKeyUp(e); base.OnKeyUp(e); }
        protected override void OnKeyPress(KeyPressEventArgs e) { view.RaiseKeyPress(e); base.OnKeyPress(e); }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            view.RaiseMouseDown(e);
            DevExpress.Utils.DXMouseEventArgs dx = e as DevExpress.Utils.DXMouseEventArgs;
            if (dx != null && dx.Handled) return;
            // a right click on an unselected row focuses it, as the parts' context menus expect
            if (e.Button == MouseButtons.Right)
            {
                HitTestInfo t = HitTest(e.X, e.Y);
                if (t.RowIndex >= 0 && !view.IsRowSelected(RowHandleAt(t.RowIndex))) { view.ClearSelection(); view.FocusedRowHandle = RowHandleAt(t.RowIndex); }
            }
            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e) { view.RaiseMouseUp(e); base.OnMouseUp(e); }
        protected override void OnMouseMove(MouseEventArgs e) { view.RaiseMouseMove(e); base.OnMouseMove(e); }
        protected override void OnMouseEnter(EventArgs e) { view.RaiseMouseEnter(e); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { view.RaiseMouseLeave(e); base.OnMouseLeave(e); }
        protected override void OnClick(EventArgs e) { view.RaiseClick(e); base.OnClick(e); }
        protected override void OnDoubleClick(EventArgs e) { view.RaiseDoubleClick(e); base.OnDoubleClick(e); }
        protected override void OnEnter(EventArgs e) { base.OnEnter(e); if (view.GridControl != null) view.GridControl.FocusedView = view; Invalidate(); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); Invalidate(); }
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; }
        protected override void OnResize(EventArgs e) { base.OnResize(e); if (view.OptionsView.ShowPreview && view.OptionsView.AutoCalcPreviewLineCount) SyncRows(); }
    }
}
