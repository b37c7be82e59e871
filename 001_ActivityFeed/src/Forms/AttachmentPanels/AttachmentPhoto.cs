/*
 * Lets the user pick one image file and one target album for a photo attachment. setDataSource
 * fills the checked album list. peImage_Click loads the chosen file into the picture editor, and
 * that editor's change event copies the image into PhotoBitmap. PhotoAlbumId is set only by
 * dxValidate, so call it before reading the id. dxValidate returns the DXValidationProvider
 * result, which checks rules on a hidden text editor and on the picture editor; the text editor
 * holds "true" only when exactly one album is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

using ActivityFeed.Resources;

using ActivityFeed.SocialNetworks.Facebook;

namespace ActivityFeed.Forms.AttachmentPanels
{
    public class AttachmentPhoto : UserControl
    {
        private IContainer components;
        private GroupBox groupBox;
        private CheckedListBoxControl clAlbums;
        private DXValidationProvider ValidationProvider;
        private TextEdit textEdit1;
        public PictureEdit peImage;
        private LabelControl labelSizeValue;
        private LabelControl labelSizeText;
        private LabelControl labelChooseAlbum;

        public Image PhotoBitmap { get; private set; }
        public string PhotoBitmapPath { get; private set; }
        public string Type { get; private set; }
        public string PhotoAlbumId { get; private set; }
        /// <summary>
        /// Folder the file dialog opens in. It starts at the desktop and then follows the folder of
        /// the last chosen file.
        /// </summary>
        private string standardPath { get; set; }
        private List<FacebookAlbum> DataSource { get; set; }

        public AttachmentPhoto()
        {
            InitializeComponent();
            Type = "photos";
            Name = "photos";
           standardPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
           DataSource = new List<FacebookAlbum>();
        }

        private void peImage_EditValueChanged(object sender, EventArgs e)
        {
            PhotoBitmap = peImage.Image;
        }
        /// <summary>
        /// Appends the given albums to the list already held and drops any whose Name contains
        /// "Profil" or "profil". When no name starts with the Facebook application name, it adds a
        /// fallback entry with an empty ItemId. If that fallback is the only entry, it is checked,
        /// so validation passes with an empty PhotoAlbumId.
        /// </summary>
        public void setDataSource(List<FacebookAlbum> album)
        {
            DataSource.AddRange(album);
            FacebookAlbum wallphoto = new FacebookAlbum();
            wallphoto.ItemId = "";
            wallphoto.ItemName = string.Format("{0} {1}", Strings.APPLICATIONNAME_FACEBOOK, Strings.PHOTOSTRING);
            bool hasWallPhotosAlbum = false;
            foreach (FacebookAlbum item in album)
            {
                if (item.Name.StartsWith(Strings.APPLICATIONNAME_FACEBOOK))
                {
                    hasWallPhotosAlbum = true;
                }
                if (item.Name.Contains("Profil")||item.Name.Contains("profil"))
                {
                  // Removing from DataSource while looping over album works because they are
                  // separate lists.
                  DataSource.Remove(item);
                }
            }
            if (!hasWallPhotosAlbum)
            {
                DataSource.Add(wallphoto);
                if (DataSource.Count == 1)
                    clAlbums.CheckAll();
            }
            clAlbums.DataSource = DataSource;
            clAlbums.ValueMember = "ItemId";
            clAlbums.DisplayMember = "ItemName";
            if (!hasWallPhotosAlbum && DataSource.Count == 1)
                clAlbums.CheckAll();
        }

        private void peImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Images|*.png;*.jpg;*.gif";
            dlg.InitialDirectory = standardPath;
            dlg.Multiselect = false;
            dlg.ShowDialog();

            // A cancelled dialog leaves FileName empty, so nothing changes.
            if (!String.IsNullOrEmpty(dlg.FileName))
            { 
                PhotoBitmapPath = dlg.FileName;
                // Setting the image raises EditValueChanged, which updates PhotoBitmap.
                peImage.Image = Image.FromFile(dlg.FileName);
                  
                FileInfo fileInfo = new FileInfo(dlg.FileName);
                // Integer division: 900 bytes gives 0 KB and is shown as "900 Byte"; 5,000,000
                // bytes gives 4882 KB, which is above 4096, so the label turns red.
                long fileSizeKb = fileInfo.Length / 1024;
                if (fileSizeKb > 4096)
                {
                    labelSizeValue.ForeColor = Color.Red;
                    labelSizeValue.ToolTip = Strings.MAXIMUMIMAGE_FILESIZE;
                }
                else
                {
                    labelSizeValue.ForeColor = Color.Black;
                }
                if (fileSizeKb == 0)
                {
                    labelSizeValue.Text =  String.Format("{0} Byte", fileInfo.Length.ToString());
                }
                else
                {
                    labelSizeValue.Text = String.Format("{0} KB", fileSizeKb.ToString());
                }

                // Keeps only the folder part, for example C:\pics\a.png gives C:\pics.
                standardPath = PhotoBitmapPath.Substring(0, PhotoBitmapPath.LastIndexOf(Path.DirectorySeparatorChar));
            }
        }

        public bool dxValidate()
        {
            bool valid = false;
            if (clAlbums.CheckedItems.Count == 1)
            {
                textEdit1.Visible = false;
                // The rule on textEdit1 passes only when its text equals "true", so any other
                // text, including the error message, fails validation.
                textEdit1.Text = "true";
                // The album id is looked up by the checked index in the displayed (sorted) list.
                PhotoAlbumId = Convert.ToString(clAlbums.GetItemValue(clAlbums.CheckedIndices[0]));
            }
            else
            {
                textEdit1.Text = Strings.ATTACHMENT_ERROR_SELECTALBUM;
                textEdit1.Visible = true;
            }
            // This also checks the rule on peImage, so the result covers both the album choice and
            // the image.
            valid = ValidationProvider.Validate();
            return valid;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls from resources and binds textEdit1 to an equals-"true" rule and
        /// peImage to a not-equals rule. peImage is read-only, so the image can be set only through
        /// its click handler.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AttachmentPhoto));
            ConditionValidationRule conditionValidationRule1 = new ConditionValidationRule();
            ConditionValidationRule conditionValidationRule2 = new ConditionValidationRule();
            groupBox = new GroupBox();
            labelSizeValue = new LabelControl();
            labelSizeText = new LabelControl();
            labelChooseAlbum = new LabelControl();
            textEdit1 = new TextEdit();
            clAlbums = new CheckedListBoxControl();
            peImage = new PictureEdit();
            ValidationProvider = new DXValidationProvider(components);
            groupBox.SuspendLayout();
            ((ISupportInitialize)textEdit1.Properties).BeginInit();
            ((ISupportInitialize)clAlbums).BeginInit();
            ((ISupportInitialize)peImage.Properties).BeginInit();
            ((ISupportInitialize)ValidationProvider).BeginInit();
            SuspendLayout();
            // 
            // groupBox
            // 
            groupBox.BackColor = Color.Transparent;
            groupBox.Controls.Add(labelSizeValue);
            groupBox.Controls.Add(labelSizeText);
            groupBox.Controls.Add(labelChooseAlbum);
            groupBox.Controls.Add(textEdit1);
            groupBox.Controls.Add(clAlbums);
            groupBox.Controls.Add(peImage);
            resources.ApplyResources(groupBox, "groupBox");
            groupBox.Name = "groupBox";
            groupBox.TabStop = false;
            // 
            // labelSizeValue
            // 
            resources.ApplyResources(labelSizeValue, "labelSizeValue");
            labelSizeValue.Name = "labelSizeValue";
            // 
            // labelSizeText
            // 
            resources.ApplyResources(labelSizeText, "labelSizeText");
            labelSizeText.Name = "labelSizeText";
            // 
            // labelChooseAlbum
            // 
            resources.ApplyResources(labelChooseAlbum, "labelChooseAlbum");
            labelChooseAlbum.Name = "labelChooseAlbum";
            // 
            // textEdit1
            // 
            resources.ApplyResources(textEdit1, "textEdit1");
            textEdit1.Name = "textEdit1";
            textEdit1.Properties.Appearance.BorderColor = SystemColors.ButtonShadow;
            textEdit1.Properties.Appearance.Options.UseBorderColor = true;
            textEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            conditionValidationRule1.ConditionOperator = ConditionOperator.Equals;
            resources.ApplyResources(conditionValidationRule1, "conditionValidationRule1");
            conditionValidationRule1.Value1 = "true";
            ValidationProvider.SetValidationRule(textEdit1, conditionValidationRule1);
            // 
            // clAlbums
            // 
            clAlbums.Appearance.BackColor = SystemColors.Control;
            clAlbums.Appearance.BackColor2 = Color.Transparent;
            clAlbums.Appearance.BorderColor = Color.Transparent;
            clAlbums.Appearance.Options.UseBackColor = true;
            clAlbums.Appearance.Options.UseBorderColor = true;
            clAlbums.Appearance.Options.UseTextOptions = true;
            clAlbums.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            clAlbums.CheckOnClick = true;
            clAlbums.HighlightedItemStyle = HighlightStyle.Skinned;
            resources.ApplyResources(clAlbums, "clAlbums");
            clAlbums.Name = "clAlbums";
            clAlbums.SortOrder = SortOrder.Descending;
            // 
            // peImage
            // 
            resources.ApplyResources(peImage, "peImage");
            peImage.Name = "peImage";
            peImage.Properties.AllowFocused = false;
            peImage.Properties.Appearance.BackColor = Color.Transparent;
            peImage.Properties.Appearance.Options.UseBackColor = true;
            peImage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            peImage.Properties.NullText = resources.GetString("peImage.Properties.NullText");
            peImage.Properties.ReadOnly = true;
            peImage.Properties.ShowMenu = false;
            peImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            conditionValidationRule2.ConditionOperator = ConditionOperator.NotEquals;
            resources.ApplyResources(conditionValidationRule2, "conditionValidationRule2");
            ValidationProvider.SetValidationRule(peImage, conditionValidationRule2);
            peImage.EditValueChanged += new EventHandler(peImage_EditValueChanged);
            peImage.Click += new EventHandler(peImage_Click);
            // 
            // AttachmentPhoto
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(groupBox);
            DoubleBuffered = true;
            Name = "AttachmentPhoto";
            groupBox.ResumeLayout(false);
            groupBox.PerformLayout();
            ((ISupportInitialize)textEdit1.Properties).EndInit();
            ((ISupportInitialize)clAlbums).EndInit();
            ((ISupportInitialize)peImage.Properties).EndInit();
            ((ISupportInitialize)ValidationProvider).EndInit();
            ResumeLayout(false);
        }
    }
}
