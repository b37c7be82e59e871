/*
 * Fills a two-column contact card report, grouped by the first letter of each full name, with one
 * card per contact. On each data row change, the handler takes the current contact from the
 * report's data source, cast to a List of FolderContactItem. It shows that contact's picture
 * scaled to fit 50 by 50. It then rebinds the phone-number and mail subreports to that contact's
 * data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using BLL;

namespace Gartarel.Reports
{
    public partial class ContactReportCards : DevExpress.XtraReports.UI.XtraReport
    {
        public ContactReportCards()
        {
            InitializeComponent();
        }

        private void ContactReportCards_DataSourceRowChanged(object sender, DataSourceRowEventArgs e)
        {
            // The event's CurrentRow is used directly as the list index for the contact.
            if (this.DataSource != null && ((List<FolderContactItem>)this.DataSource).Count >= e.CurrentRow)
            {
                FolderContactItem contact = ((List<FolderContactItem>)this.DataSource)[e.CurrentRow];

                Bitmap bitmap = null;
                // A contact with no stored picture gets a default image from the BLL resources,
                // chosen by gender. A picture that is not a Bitmap becomes null through the as
                // cast, and scaleImage then returns null.
                if (contact.Picture == null)
                {
                    if (contact.Gender == FolderContactItem.Genders.FEMALE)
                    {
                        bitmap = BLL.Resources.Images.female;
                    }
                    else
                    {
                        bitmap = BLL.Resources.Images.male;
                    }
                }
                else
                {
                    bitmap = contact.Picture as Bitmap;
                }
                Bitmap imgBitmap = scaleImage(bitmap, 50, 50);
                xrPictureBox1.Image = imgBitmap;

                var phoneNumbers = contact.PhoneNumbers;
                reportContactInformationNumbers1.DataSource = phoneNumbers;

                // Only non-empty addresses get a row, labelled Email1 to Email3, so a contact with
                // no addresses gives the mail subreport an empty table.
                DataSet ds = new DataSet("dsAddresses");
                DataTable dtblMail = new DataTable("dsAddresses");
                dtblMail.Columns.Add("colName");
                dtblMail.Columns.Add("colAddress");
                if (!string.IsNullOrEmpty(contact.Email1Address))
                {
                    dtblMail.Rows.Add("Email1", contact.Email1Address);
                }
                if (!string.IsNullOrEmpty(contact.Email2Address))
                {
                    dtblMail.Rows.Add("Email2", contact.Email2Address);
                }
                if (!string.IsNullOrEmpty(contact.Email3Address))
                {
                    dtblMail.Rows.Add("Email3", contact.Email3Address);
                }
                ds.Tables.Add(dtblMail);
                reportContactInformationMails1.DataSource = ds;
            }
        }


        /// <summary>
        /// Fits a bitmap inside desiredWidth by desiredHeight while keeping its aspect ratio. A
        /// bitmap already within both limits is returned unchanged. Any exception, including a null
        /// bitmap, returns null.
        /// </summary>
        private Bitmap scaleImage(Bitmap bitmap, int desiredWidth, int desiredHeight)
        {
            try
            {
                int intBitMapHeight = bitmap.Height;
                int intBitMapWidth = bitmap.Width;

                if (intBitMapHeight > desiredHeight || intBitMapWidth > desiredWidth)
                {
                    float f_Height;
                    float f_Width;

                    float f_Ratio = (float)desiredHeight / (float)desiredWidth;
                    float f_BitMap_Ratio = (float)intBitMapHeight / (float)intBitMapWidth;
                    float f_ScleBy;

                    // A taller-than-box image is scaled by height, otherwise by width. For
                    // example, 200x100 into 50x50 gives a ratio of 0.5, which is not above 1, so
                    // the scale is 0.25 and the result is 50x25.
                    if (f_BitMap_Ratio > f_Ratio)
                    {
                        f_ScleBy = (float)desiredHeight / (float)intBitMapHeight;
                        f_Width = intBitMapWidth * f_ScleBy;
                        intBitMapWidth = Convert.ToInt32(f_Width);
                        intBitMapHeight = desiredHeight;
                    }
                    else
                    {
                        f_ScleBy = (float)desiredWidth / (float)intBitMapWidth;
                        f_Height = intBitMapHeight * f_ScleBy;
                        intBitMapHeight = Convert.ToInt32(f_Height);
                        intBitMapWidth = desiredWidth;
                    }

                    // This creates a new resized bitmap at the computed size.
                    return new Bitmap(bitmap, intBitMapWidth, intBitMapHeight);
                }
                else
                {
                    return bitmap;
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
