using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;

namespace UIControls
{
    /// <summary>
    /// Lists the contact categories as check boxes. In edit mode every
    /// category can be ticked; in read-only mode only the ticked ones are shown. CheckedCats gives
    /// the ticked categories, from the session of the last LoadCategories.
    /// </summary>
    public class CategoryChooser : XtraUserControl
    {
        readonly List<CheckEdit> checks = new List<CheckEdit>();
        readonly List<Guid> checkedOids = new List<Guid>();
        bool isInEditMode = true;
        Color readOnlyColor = Color.Empty;
        bool editLinkHidden;

        public CategoryChooser()
        {
            Size = new Size(200, 20);
        }

        /// <summary>
        /// Builds one check box per contact category of the session; the ticks already set stay.
        /// </summary>
        public void LoadCategories(Session session)
        {
            SuspendLayout();
            foreach (CheckEdit check in checks)
            {
                Controls.Remove(check);
                check.Dispose();
            }
            checks.Clear();
            foreach (Category cat in App.Instance.GetCategories(session, true))
            {
                CheckEdit check = new CheckEdit();
                check.Tag = cat;
                check.Properties.Caption = cat.Name;
                check.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                check.Checked = checkedOids.Contains(cat.OID);
                check.CheckedChanged += new EventHandler(check_CheckedChanged);
                Controls.Add(check);
                checks.Add(check);
            }
            ResumeLayout();
            ApplyMode();
        }

        void check_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit check = (CheckEdit)sender;
            Guid oid = ((Category)check.Tag).OID;
            checkedOids.Remove(oid);
            if (check.Checked)
                checkedOids.Add(oid);
        }

        /// <summary>
        /// Ticks the categories of the item (none for null) and shows them in the given colour.
        /// </summary>
        public void SetCheckedCategories(FolderItem item, Color backColor)
        {
            checkedOids.Clear();
            if (item != null)
                foreach (Category cat in item.Categories)
                    checkedOids.Add(cat.OID);
            foreach (CheckEdit check in checks)
                check.Checked = checkedOids.Contains(((Category)check.Tag).OID);
            if (!isInEditMode)
                readOnlyColor = backColor;
            ApplyMode();
        }

        public List<Category> CheckedCats
        {
            get
            {
                List<Category> cats = new List<Category>();
                foreach (CheckEdit check in checks)
                    if (check.Checked)
                        cats.Add((Category)check.Tag);
                return cats;
            }
        }

        public void SetInEditMode()
        {
            isInEditMode = true;
            ApplyMode();
        }

        public void SetInReadOnlyMode(Color backColor)
        {
            isInEditMode = false;
            readOnlyColor = backColor;
            ApplyMode();
        }

        /// <summary>The chooser offers no link to the category editor of the host.</summary>
        public void HideEditLink()
        {
            editLinkHidden = true;
        }

        void ApplyMode()
        {
            int y = 0;
            if (!isInEditMode && !readOnlyColor.IsEmpty)
                BackColor = readOnlyColor;
            foreach (CheckEdit check in checks)
            {
                check.Properties.ReadOnly = !isInEditMode;
                check.Visible = isInEditMode || check.Checked;
                if (!isInEditMode)
                    check.BackColor = BackColor;
                if (!check.Visible)
                    continue;
                check.Bounds = new Rectangle(0, y, Math.Max(20, Width), 20);
                y += 20;
            }
            // the group that holds the chooser grows and shrinks with it, so every box shown lies within it
            int grown = Math.Max(20, y) - Height;
            Height += grown;
            NavBarGroupControlContainer container = Parent as NavBarGroupControlContainer;
            if (grown != 0 && container != null && container.OwnerGroup != null)
                container.OwnerGroup.GroupClientHeight += grown;
        }
    }
}
