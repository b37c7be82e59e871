using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace UIControls
{
    /// <summary>
    /// Keeps a grid view's expanded groups, focused row and selected rows across a reload of its
    /// data source: SaveViewInfo before the reload, LoadViewInfo after it. Rows are known by the
    /// value of their key field, groups by their level and value. Save writes the state to a file
    /// that FromFile reads again, so the groups stay as the user left them between sessions.
    /// </summary>
    public class RefreshHelper
    {
        /// <summary>The state as it is written to the file.</summary>
        public class ViewInfo
        {
            public string GroupColumnField = "";
            public List<string> ExpandedGroups = new List<string>();
            public List<string> SelectedKeys = new List<string>();
            public string FocusedKey;
            public int TopRowIndex;
        }

        readonly GridView view;
        readonly string keyFieldName;
        ViewInfo info = new ViewInfo();
        bool saved;

        public RefreshHelper(GridView view, string keyFieldName)
        {
            this.view = view;
            this.keyFieldName = keyFieldName;
        }

        /// <summary>
        /// The field the view is grouped by; groups saved under another field are not restored.
        /// </summary>
        public string GroupColumnField { get; set; } = "";

        public static RefreshHelper FromFile(string path, GridView view, string keyFieldName)
        {
            RefreshHelper helper = new RefreshHelper(view, keyFieldName);
            using (FileStream stream = File.OpenRead(path))
                helper.info = (ViewInfo)new XmlSerializer(typeof(ViewInfo)).Deserialize(stream);
            helper.GroupColumnField = helper.info.GroupColumnField ?? "";
            helper.saved = true;
            return helper;
        }

        public void Save(string path)
        {
            using (FileStream stream = File.Create(path))
                new XmlSerializer(typeof(ViewInfo)).Serialize(stream, info);
        }

        /// <summary>
        /// A top group is known by the value of GroupColumnField that its rows share (its group
        /// value is only its first row's value), an inner group by its group value.
        /// </summary>
        string GroupKey(int rowHandle)
        {
            int level = view.GetRowLevel(rowHandle);
            if (level > 0 || string.IsNullOrEmpty(GroupColumnField))
                return level + ":" + Convert.ToString(view.GetGroupRowValue(rowHandle));
            int dataHandle = rowHandle;
            while (view.IsGroupRow(dataHandle))
                dataHandle = view.GetChildRowHandle(dataHandle, 0);
            return level + ":" + Convert.ToString(view.GetRowCellValue(dataHandle, GroupColumnField));
        }

        string RowKey(int rowHandle)
        {
            object key = view.GetRowCellValue(rowHandle, keyFieldName);
            return key == null ? null : key.ToString();
        }

        public void SaveViewInfo()
        {
            ViewInfo current = new ViewInfo();
            current.GroupColumnField = GroupColumnField ?? "";
            for (int i = -1; view.IsGroupRow(i); i--)
                if (view.GetRowExpanded(i))
                    current.ExpandedGroups.Add(GroupKey(i));
            foreach (int handle in view.GetSelectedRows())
                if (handle >= 0)
                    current.SelectedKeys.Add(RowKey(handle));
            current.FocusedKey = view.FocusedRowHandle >= 0 ? RowKey(view.FocusedRowHandle) : null;
            current.TopRowIndex = view.TopRowIndex;
            info = current;
            saved = true;
        }

        public void LoadViewInfo()
        {
            if (!saved)
                return;
            view.BeginUpdate();
            try
            {
                if (view.GroupCount > 0 && info.GroupColumnField == (GroupColumnField ?? ""))
                {
                    view.CollapseAllGroups();
                    // Handles of inner groups appear only once their parent is expanded.
                    for (int i = -1; view.IsGroupRow(i); i--)
                        if (info.ExpandedGroups.Contains(GroupKey(i)))
                            view.SetRowExpanded(i, true);
                }
                Dictionary<string, int> handles = new Dictionary<string, int>();
                for (int i = 0; i < view.DataRowCount; i++)
                {
                    string key = RowKey(i);
                    if (key != null && !handles.ContainsKey(key))
                        handles.Add(key, i);
                }
                int handle;
                if (info.FocusedKey != null && handles.TryGetValue(info.FocusedKey, out handle))
                    view.FocusedRowHandle = handle;
                if (info.SelectedKeys.Count > 0)
                {
                    view.ClearSelection();
                    foreach (string key in info.SelectedKeys)
                        if (key != null && handles.TryGetValue(key, out handle))
                            view.SelectRow(handle);
                }
                view.TopRowIndex = info.TopRowIndex;
            }
            finally
            {
                view.EndUpdate();
            }
        }
    }
}
