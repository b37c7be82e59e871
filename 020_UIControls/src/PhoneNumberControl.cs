/*
 * Edits one phone entry: a type chosen from a fixed combo list, a number, and icons to add or
 * delete the entry. The owner fills it with SetNumber and reads Number, TypeName and TypeOID back.
 * In read-only mode the combo becomes a plain label and an empty entry hides the whole control.
 * Icon clicks, label clicks and dropped text act only in edit mode, which starts off false, so
 * SetInEditMode must be called before any of them has an effect.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using BLL;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;

namespace UIControls {
  public partial class PhoneNumberControl : DevExpress.XtraEditors.XtraUserControl {
    public PhoneNumberControl() {
      InitializeComponent();
      origBackColor_Combo = comboBoxEditType.BackColor;
      origBackColor_Text = textEditNum.BackColor;
      // Any culture whose name begins with "de", such as de-DE or de-AT, gets the German names.
      // Both lists hold the same 11 types in the same order, because TypeOID and SetNumber map
      // list positions to ids; an id therefore means the same type in either language.
      if (Thread.CurrentThread.CurrentCulture.ToString().StartsWith("de")) {
        comboBoxEditType.Properties.Items.Add("Telefon Geschäftlich");
        comboBoxEditType.Properties.Items.Add("Telefon Geschäftlich 2");
        comboBoxEditType.Properties.Items.Add("Telefon Geschäftlich Mobil");
        comboBoxEditType.Properties.Items.Add("Fax Geschäftlich");
        comboBoxEditType.Properties.Items.Add("Telefon Privat");
        comboBoxEditType.Properties.Items.Add("Telefon Privat 2");
        comboBoxEditType.Properties.Items.Add("Telefon Privat Mobil");
        comboBoxEditType.Properties.Items.Add("Fax Privat");
        comboBoxEditType.Properties.Items.Add("Autotelefon");
        comboBoxEditType.Properties.Items.Add("Pager");
        comboBoxEditType.Properties.Items.Add("Skype");
      } else {
        comboBoxEditType.Properties.Items.Add("Business Phone");
        comboBoxEditType.Properties.Items.Add("Business Phone 2");
        comboBoxEditType.Properties.Items.Add("Business Mobile Phone");
        comboBoxEditType.Properties.Items.Add("Business Fax");
        comboBoxEditType.Properties.Items.Add("Home Phone");
        comboBoxEditType.Properties.Items.Add("Home Phone 2");
        comboBoxEditType.Properties.Items.Add("Home Mobile Phone");
        comboBoxEditType.Properties.Items.Add("Home Fax");
        comboBoxEditType.Properties.Items.Add("Car Phone");
        this.comboBoxEditType.Properties.Items.Add("Pager");
          comboBoxEditType.Properties.Items.Add("Skype");
      }
    }

    public void SetInReadOnlyMode(Color c) {
      this.comboBoxEditType.Visible = false;
      // The label shows the selected type text, for example "Home Phone:", in place of the hidden
      // combo.
      this.labelPhoneType.Text = comboBoxEditType.Text + ":";
      this.labelPhoneType.Visible = true;
      textEditNum.BackColor = c;
      textEditNum.BorderStyle = BorderStyles.NoBorder;
      textEditNum.Properties.ReadOnly = true;
      pictureBoxNew.Visible = false;
      pictureBoxDel.Visible = false;
      if(this.IsEmpty)
        this.Visible = false;

      isInEditMode = false;
    }

    public void SetInEditMode() {
      // The combo is hidden only when the number is empty and the combo text begins with "<".
      this.comboBoxEditType.Visible = this.textEditNum.Text != "" || !this.comboBoxEditType.Text.StartsWith("<");
      this.labelPhoneType.Visible = false; 
      textEditNum.BackColor = origBackColor_Text;
      textEditNum.BorderStyle = BorderStyles.Default;
      textEditNum.Properties.ReadOnly = false;
      // An empty number shows the add icon; any other number shows the delete icon.
      this.pictureBoxNew.Visible = textEditNum.Text == "";
      this.pictureBoxDel.Visible = textEditNum.Text != "";
      this.Visible = true;
      isInEditMode = true;
    }

    public event EventHandler NewButtonClicked;
    public event EventHandler DeleteButtonClicked;

    private void PhoneNumberControl_Load(object sender, EventArgs e) {
      
    }

    public string Number {get{
                           return this.textEditNum.Text;
                         }}
    public string TypeName {get {
                            int i = this.comboBoxEditType.SelectedIndex;
                            if(i < 0)
                              return null;
                            return this.comboBoxEditType.Text;
                           }}
    /// <summary>
    /// Index plus one: the first item gives 1, and no selection (index -1) gives 0.
    /// </summary>
    public int TypeOID {get {return comboBoxEditType.SelectedIndex+1;}}
    public bool IsEmpty { get { if (this.TypeName == null && string.IsNullOrEmpty(this.Number))
                                  return true; else return false;

        } }

    /// <summary>
    /// A typeOid below 1 leaves the current selection unchanged; otherwise typeOid 3 selects index
    /// 2, the third type. In edit mode the control is always shown; in read-only mode it is shown
    /// only when a type or a number is set.
    /// </summary>
    public void SetNumber(int typeOid, string num)
    {
      this.labelInfo.Visible = false;
      this.pictureBoxNew.Visible = false;
      this.pictureBoxDel.Visible = true;
      if(typeOid >= 1)
        this.comboBoxEditType.SelectedIndex = typeOid-1;
      this.textEditNum.Text = num;
      this.comboBoxEditType.Visible = true;
      this.textEditNum.Visible = true;
      if(this.isInEditMode)
        this.Visible = true;
      else
        this.Visible = !this.IsEmpty;
    }

    private void pictureBoxNew_Click(object sender, EventArgs e) {
      HandleNewClick();
    }

private void labelInfo_Click(object sender, EventArgs e) {
      this.HandleNewClick();
}

    /// <summary>
    /// Shared by the add icon and the info label; it reveals the editors before raising
    /// NewButtonClicked, so handlers see them visible.
    /// </summary>
    private void HandleNewClick() {
      if(!isInEditMode)
        return;
      this.labelInfo.Visible = false;
      this.pictureBoxNew.Visible = false;
      this.pictureBoxDel.Visible = true;
      this.comboBoxEditType.Visible = true;
      this.textEditNum.Visible = true;
      if(NewButtonClicked != null)
        NewButtonClicked(this, new System.EventArgs());
    }

    private void pictureBoxDel_Click(object sender, EventArgs e) {
      if(!isInEditMode)
        return;
      if(DeleteButtonClicked != null)
        DeleteButtonClicked(this, new System.EventArgs());
    }

    public event EventHandler TextDroppedOverNew;
    private void labelInfo_DragEnter(object sender, DragEventArgs e) {
      if(!isInEditMode)
        return;
      // Only text data is accepted; for any other data the effect is left unchanged.
      if(e.Data.GetDataPresent(DataFormats.Text))
        e.Effect = DragDropEffects.Move;
    }

    private void labelInfo_DragDrop(object sender, DragEventArgs e) {
      if(!isInEditMode)
        return;
      if(e.Data.GetDataPresent(DataFormats.Text)) {
        // Passing -1 keeps the selected type. Concatenating with "" turns the dropped object into
        // a string, and a null gives an empty number.
        this.SetNumber(-1, "" + e.Data.GetData(DataFormats.Text));
        if(TextDroppedOverNew != null)
          TextDroppedOverNew(this, new System.EventArgs());
      }
    }

    private bool isInEditMode;
    private Color origBackColor_Combo;
    private Color origBackColor_Text;
  }
}
