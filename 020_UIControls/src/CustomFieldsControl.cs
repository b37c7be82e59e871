/*
 * Builds a label and a typed editor for each custom field that App.Instance.GetCustomFields
 * returns for the folder type, and fills each editor from the folder item's existing CustomValues.
 * Save writes the editor values back as CustomValue objects. The Load handler builds the fields
 * once, and only when a session was supplied, then sets isLoaded; Save returns without writing
 * until that has happened. Each editor's Tag holds its CustomField, which is how Save maps an
 * editor back to its field. Rows are stacked top to bottom, and every editor starts after one
 * shared label column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BLL;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.Xpo.DB;

namespace UIControls
{
    public partial class CustomFieldsControl : XtraUserControl
    {
        Session session;
        FolderTypes folderType = FolderTypes.Any;
        FolderItem folderItem;
        /// <summary>
        /// Set only by the Load handler after UpdateFields has run, so Save cannot write values
        /// from editors that were never built.
        /// </summary>
        bool isLoaded;
        /// <summary>
        /// When true, UpdateFields sets Height to the bottom of the last editor block.
        /// </summary>
        bool resizeToContent;
        /// <summary>
        /// With this constructor the session stays null, so Load builds nothing and Save returns
        /// without writing.
        /// </summary>
        public CustomFieldsControl()
        {
            InitializeComponent();
        }

        public CustomFieldsControl(Session session, FolderItem folderItem, bool resizeToContent, FolderTypes folderType)
        {
            this.session = session;
            this.folderItem = folderItem;
            this.resizeToContent = resizeToContent;
            this.folderType = folderType;
            InitializeComponent();
        }

        public void Save()
        {
            // Targets the item and session passed to the constructor.
            Save(folderItem, session);
        }

        /// <summary>
        /// Only child controls that are BaseEdit editors whose Tag holds a CustomField are saved;
        /// labels and any other controls are skipped.
        /// </summary>
        public void Save(FolderItem saveTo, Session p_session)
        {
            if(!isLoaded)
                return;
            XPCollection<CustomValue> cVals = saveTo.CustomValues;
            cVals.Sorting.Add(new SortProperty("CustomField.FieldName", SortingDirection.Ascending));
            foreach(Control c in this.Controls)
            {
                BaseEdit ed = c as BaseEdit;
                if(ed != null)
                {
                    CustomField cf = ed.Tag as CustomField;
                    if(cf != null)
                    {
                        // The field is re-fetched by OID when it belongs to another session, so
                        // the lookup and the new CustomValue use an object from p_session.
                        if(cf.Session != p_session)
                            cf = p_session.GetObjectByKey<CustomField>(cf.OID);
                        CustomValue cv = GetCustomValue(cVals, cf);
                        if(cv == null)
                        {
                            // When the item has no value for this field yet, a new value is
                            // created in p_session and attached to saveTo.
                            cv = new CustomValue(p_session);
                            cv.CustomField = cf;
                            cv.FolderItem = saveTo;
                            saveTo.CustomValues.Add(cv);
                        }

                        if(cv != null)
                        {
                            cv.Value = ed.EditValue;
                            // Each value is saved on its own as its editor is visited.
                            cv.Save();
                        }
                    }
                }
            }
        }

        public void CustomFieldsControl_Load(object sender, EventArgs e)
        {
            // Guards against building twice and against building without a session.
            if(session == null || isLoaded)
                return;
            UpdateFields();
            isLoaded = true;
        }

        public void UpdateFields()
        {
            // Existing controls are removed first, so a repeated call rebuilds the whole list.
            this.Controls.Clear();
            if(session == null)
                return;
            var fields = App.Instance.GetCustomFields(session, this.folderType);
            int i = 0;
            // Row unit used to size memo editors: a font height of 13 gives 23, so a field with
            // Rows = 3 gets a memo 69 px tall.
            int stepY = this.Font.Height + 10;
            int maxFieldNameWidth = 0;
            //Calc labels width
            using(Graphics g = CreateGraphics())
            {
                // First pass measures the widest "Name: " text so that all editors line up at the
                // same x.
                foreach(CustomField f in fields)
                {
                    int fieldNameWidth = (int)g.MeasureString(f.FieldName + ": ", this.Font).Width;
                    if(fieldNameWidth > maxFieldNameWidth)
                        maxFieldNameWidth = fieldNameWidth;
                }
            }

            int curY = 10;
            int contentHeight = 0;
            // Without a folder item this is null, so GetCustomValue returns null and every editor
            // starts empty.
            var cValues = folderItem != null ? folderItem.CustomValues : null;
            // Controls are collected here and added in one AddRange call at the end.
            List<Control> createdcontrols = new List<Control>();
            foreach(CustomField f in fields)
            {
                //Label
                LabelControl lCtrl = new LabelControl();
                lCtrl.AutoSizeMode = LabelAutoSizeMode.Horizontal;
                lCtrl.Width = maxFieldNameWidth;
                lCtrl.BackColor = Color.Transparent;
                lCtrl.Text = f.FieldName + ": ";
                lCtrl.Location = new System.Drawing.Point(5, curY);
                lCtrl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                lCtrl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
                createdcontrols.Add(lCtrl);

                //Value
                BaseEdit valueEditor = null;
                // Only string, decimal, bool and DateTime fields get an editor. For any other type
                // the label is still added, but curY does not advance.
                if(f.FieldType == typeof(string))
                {
                    // A Rows value below 2 gives a single-line TextEdit; otherwise a MemoEdit is
                    // sized to Rows row units.
                    if(f.Rows < 2)
                        valueEditor = new TextEdit();
                    else
                    {
                        valueEditor = new MemoEdit();
                        valueEditor.Properties.AutoHeight = false;
                        valueEditor.Height = stepY * Math.Max(1, f.Rows);
                    }
                }
                else if(f.FieldType == typeof(decimal))
                {
                    valueEditor = new SpinEdit();
                }
                else if(f.FieldType == typeof(bool))
                {
                    valueEditor = new CheckEdit();
                    valueEditor.Text = " ";
                }
                else if(f.FieldType == typeof(DateTime))
                {
                    valueEditor = new DateEdit();
                    // "F" is the .NET full date and long time pattern, used here for display,
                    // editing and the mask.
                    valueEditor.Properties.EditFormat.FormatString = "F";
                    valueEditor.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    valueEditor.Properties.DisplayFormat.FormatString = "F";
                    valueEditor.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    ((DateEdit)valueEditor).Properties.EditMask = "F";
                }

                if(valueEditor != null)
                {
                    // The editor starts 10 px past the label column and fills the width to 10 px
                    // from the right edge. With Width 578 and a label width of 90, it gets Left
                    // 100 and Width 468. The right anchor keeps it stretching when the control is
                    // resized.
                    valueEditor.Location = new Point(maxFieldNameWidth + 10, curY);
                    valueEditor.Width = this.Width - valueEditor.Left - 10;
                    valueEditor.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                    valueEditor.Tag = f;

                    CustomValue curValue = GetCustomValue(cValues, f);
                    if(curValue != null)
                        valueEditor.EditValue = curValue.Value;
                    else valueEditor.EditValue = null;
                    createdcontrols.Add(valueEditor);
                    curY += valueEditor.Height + 4;

                    // An optional grey comment sits just under the editor and pushes the next row
                    // down by its height plus 4.
                    if(!string.IsNullOrEmpty(f.FieldComment))
                    {
                        lCtrl = new LabelControl();
                        lCtrl.AutoSizeMode = LabelAutoSizeMode.Vertical;
                        lCtrl.BackColor = Color.Transparent;
                        lCtrl.Text = f.FieldComment;
                        lCtrl.Location = new System.Drawing.Point(maxFieldNameWidth + 10, curY - 2);
                        lCtrl.ForeColor = Color.DarkGray;
                        createdcontrols.Add(lCtrl);
                        curY += lCtrl.Height + 4;
                    }
                    curY += 4;//separation before next section
                    // This records the bottom of the last block that had an editor, and
                    // resizeToContent uses it.
                    contentHeight = curY;
                }
                i++;
            }
            if(resizeToContent)
                Height = contentHeight;

            this.Controls.AddRange(createdcontrols.ToArray());
        }

        /// <summary>
        /// Linear search that returns the first value whose CustomField equals the field. It
        /// returns null for a null collection or when nothing matches.
        /// </summary>
        private static CustomValue GetCustomValue(XPCollection<CustomValue> customValues, CustomField field)
        {
            if(customValues == null)
                return null;
            CustomValue retVal = null;
            foreach(CustomValue cv in customValues)
            {
                if(cv.CustomField == field)
                {
                    retVal = cv;
                    break;
                }
            }
            return retVal;
        }

        private void CustomFieldsControl_Paint(object sender, PaintEventArgs e)
        {

        }

        public void SetInReadOnlyMode()
        {
        }

        public void SetInEditMode()
        {
        }

        public void SetInReadOnlyMode(Color c)
        {
        }
    }
}
