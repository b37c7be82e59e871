/*
 * Builds a read-only contact card inside a scrolling panel. Edit places a scaled picture and name
 * and birthday labels beside it, then stacks address, phone, e-mail, web and custom-value sections
 * downward through a shared yPoint cursor and sizes the form to the stacked height. E-mail and web
 * entries become link labels whose clicks go through link_Clicked and ToWebUri to start a mail or
 * browser process. The header link and New both open a FormContactEdit owned by this form with
 * Returner as its callback, and Returner closes this form and forwards the save flag to the
 * SendSaveInfo callback stored by Edit or New. The form's Owner must be set before Edit, because
 * the final sizing reads it, and Edit must run before the header link is clicked, because the link
 * handler reads the contact and session that Edit stores.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using BLL;
using DevExpress.Xpo;


namespace DalveLia
{
    public partial class FormContactDetails : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Replaces the designer's link text with the localized resource string and hides the
        /// picture editor's context menu.
        /// </summary>
        public FormContactDetails()
        {
            InitializeComponent();

            linkLabel1.Text = DalveLia.Resources.Strings.Edit;

            pictureEdit1.Properties.ShowMenu = false;
        }

        /// <summary>
        /// Creates the View-Form and generates it.
        /// </summary>
        /// <param name="fci">the FolderContactItem that should be displayed.</param>
        public void Edit(BLL.FolderContactItem fci, SendSaveInfoDelegate meth, Session session)
        {
            // These three stored values outlive this call: Returner invokes SendSaveInfo, and the
            // header link handler reads fci and session when it opens the edit form.
            SendSaveInfo = meth;
            this.fci = fci;
            this.session = session;

            // Any exception in the layout below is logged as an error and swallowed, so the form
            // stays open with whatever controls were added before the failure.
            try
            {
                #region Picture

                // A stored picture wins. Otherwise the salutation "Frau" selects the female
                // placeholder, and any other value, including null, selects the male one.
                if (fci.Picture != null)
                {

                    pictureEdit1.EditValue = scaleImage(fci.Picture, pictureEdit1.Width, pictureEdit1.Height, false);
                }
                else if (fci.Salutation == "Frau")
                {
                    pictureEdit1.EditValue = scaleImage(Resources.Images.female_big, pictureEdit1.Width, pictureEdit1.Height, false);
                }
                else
                {
                    pictureEdit1.EditValue = scaleImage(Resources.Images.male_big, pictureEdit1.Width, pictureEdit1.Height, false);
                }
                // The editor is shrunk to the scaled image, so the name labels, which are placed
                // from its right edge, sit 10 pixels beside the visible picture rather than beside
                // the designer's 100-pixel width.
                pictureEdit1.Size = new Size(((Image)pictureEdit1.EditValue).Width, ((Image)pictureEdit1.EditValue).Height);

                #endregion

                #region HeadData

                // These stay null when their field is empty. The later branches test the same
                // fields before touching them, so each reference is only used when its label was
                // created.
                DevExpress.XtraEditors.LabelControl firstName = null;
                DevExpress.XtraEditors.LabelControl lastName = null;
                DevExpress.XtraEditors.LabelControl birthday = null;


                if (!String.IsNullOrEmpty(fci.Firstname))
                {
                    firstName = new DevExpress.XtraEditors.LabelControl();
                    this.panel1.Controls.Add(firstName);
                    firstName.Font = new Font("Arial", 12, FontStyle.Bold);
                    firstName.Text = fci.Firstname;
                    firstName.ForeColor = Color.Gray;
                    // Width and height are rounded and padded by one pixel so the bold 12-point
                    // text fits; a text measured at 63.4 by 18.6 gets bounds of 64 by 20.
                    SizeF dimFirstname = MeasureStringSize(fci.Firstname, firstName.Font);
                    firstName.SetBounds(pictureEdit1.Location.X + pictureEdit1.Width + 10,
                        pictureEdit1.Location.Y,
                        Convert.ToInt32(dimFirstname.Width) + 1,
                        Convert.ToInt32(dimFirstname.Height) + 1);
                }

                if (!String.IsNullOrEmpty(fci.Lastname))
                {
                    lastName = new DevExpress.XtraEditors.LabelControl();
                    this.panel1.Controls.Add(lastName);
                    lastName.Font = new Font("Arial", 12, FontStyle.Bold);
                    SizeF dimFirstName = MeasureStringSize(fci.Lastname, lastName.Font);

                    if (!String.IsNullOrEmpty(fci.Firstname))
                    {
                        // The last name shares the first name's row, directly after it, only when
                        // the first name is under 150 pixels wide and both together stay under
                        // 180. For example, 80 plus 90 gives 170 and fits on one row, while 80
                        // plus 110 gives 190 and moves the last name 3 pixels below the first
                        // name.
                        if (firstName.Bounds.Width < 150)
                        {
                            if (firstName.Bounds.Width + dimFirstName.Width < 180)
                            {
                                lastName.SetBounds(firstName.Bounds.X + firstName.Width,
                                    firstName.Bounds.Y,
                                    Convert.ToInt32(dimFirstName.Width) + 1,
                                    Convert.ToInt32(dimFirstName.Height) + 1);
                            }
                            else
                            {
                                lastName.SetBounds(firstName.Bounds.X,
                                  firstName.Bounds.Y + firstName.Bounds.Height + 3,
                                  Convert.ToInt32(dimFirstName.Width) + 1,
                                  Convert.ToInt32(dimFirstName.Height) + 1);
                            }
                        }
                        else
                        {
                            lastName.SetBounds(firstName.Bounds.X,
                                firstName.Bounds.Y + firstName.Bounds.Height + 3,
                                Convert.ToInt32(dimFirstName.Width) + 1,
                                Convert.ToInt32(dimFirstName.Height) + 1);
                        }
                    }
                    else
                    {
                        // With no first name, the last name takes the first name's slot to the
                        // right of the picture, at the picture's top.
                        lastName.SetBounds(pictureEdit1.Location.X + pictureEdit1.Width + 10,
                            pictureEdit1.Location.Y,
                            Convert.ToInt32(dimFirstName.Width) + 1,
                            Convert.ToInt32(dimFirstName.Height) + 1);
                    }



                    lastName.Text = fci.Lastname;
                }

                #region Birthday

                // DateTime.MinValue is treated as an unset birthday. The birthday line also needs
                // at least one name label, since its position is taken from a name label.
                if (!String.IsNullOrEmpty(fci.Birthday.ToString()) && fci.Birthday != DateTime.MinValue)
                {
                    if (!String.IsNullOrEmpty(fci.Firstname) || !String.IsNullOrEmpty(fci.Lastname))
                    {
                        birthday = new DevExpress.XtraEditors.LabelControl();
                        panel1.Controls.Add(birthday);


                        birthday.ForeColor = System.Drawing.Color.FromArgb(150, 150, 150);

                        if (!String.IsNullOrEmpty(fci.Firstname) && String.IsNullOrEmpty(fci.Lastname))
                        {
                            birthday.Location = new Point(firstName.Location.X,
                                firstName.Location.Y + firstName.Height + 5);
                        }
                        else if (String.IsNullOrEmpty(fci.Firstname) && !String.IsNullOrEmpty(fci.Lastname))
                        {
                            birthday.Location = new Point(lastName.Location.X,
                                lastName.Location.Y + lastName.Height + 5);
                        }
                        else if (!String.IsNullOrEmpty(fci.Firstname) && !String.IsNullOrEmpty(fci.Lastname))
                        {
                            // Equal Y values mean both names share one row, so the birthday goes 5
                            // pixels under that row; otherwise the last name is the lower label
                            // and the birthday goes under it.
                            if (firstName.Bounds.Y == lastName.Bounds.Y)
                            {
                                birthday.Location = new Point(firstName.Location.X,
                                    firstName.Location.Y + firstName.Height + 5);
                            }
                            else
                            {
                                birthday.Location = new Point(lastName.Location.X,
                                    lastName.Location.Y + lastName.Height + 5);
                            }
                        }

                        DateTime temp = fci.Birthday;
                        // The birthday is moved into the current year so it can be compared with
                        // today's date to find the next anniversary.
                        DateTime tempDate = temp.AddYears(DateTime.Now.Year - fci.Birthday.Year);

                        // If this year's anniversary is still ahead, the text shows the date plus
                        // the days left; an anniversary 70 days ahead shows a count of 70.
                        if (tempDate.CompareTo(DateTime.Now.Date) > 0)
                        {
                            birthday.Text = fci.Birthday.ToShortDateString() + " (" + (tempDate - DateTime.Now.Date).Days + DalveLia.Resources.Strings.days; 
                        }
                        else if (tempDate.CompareTo(DateTime.Now.Date) == 0)
                        {
                            // On the anniversary itself, only the localized "today" text is shown,
                            // without the date.
                            birthday.Text = DalveLia.Resources.Strings.today;
                        }
                        else if (tempDate.CompareTo(DateTime.Now.Date) < 0)
                        {
                            // If this year's anniversary has passed, the count runs to next year's
                            // anniversary; one that fell 22 days ago gives 365 minus 22, which is
                            // 343, when no leap day lies between.
                            birthday.Text = fci.Birthday.ToShortDateString() + " (" + (tempDate.AddYears(1) - DateTime.Now.Date).Days + DalveLia.Resources.Strings.days;
                        }
                    }
                }
                #endregion

                #endregion

                #region Address

                // yPoint is the running top edge for every section below. Starting at 150 keeps
                // the first section under the picture, whose bottom is at most 37 + 96 = 133.
                int yPoint = 150;

                // The personal-data heading appears when any home or business field or the company
                // name is filled. The inner tests then add the private and business subheadings
                // only for the groups that have data.
                if (!String.IsNullOrEmpty(fci.HomeAddressCity)
                    || !String.IsNullOrEmpty(fci.HomeAddressCountry)
                    || !String.IsNullOrEmpty(fci.HomeAddressPostalCode)
                    || !String.IsNullOrEmpty(fci.HomeAddressState)
                    || !String.IsNullOrEmpty(fci.HomeAddressStreet)
                    || !String.IsNullOrEmpty(fci.BusinessAddressCity)
                    || !String.IsNullOrEmpty(fci.BusinessAddressCountry)
                    || !String.IsNullOrEmpty(fci.BusinessAddressPostalCode)
                    || !String.IsNullOrEmpty(fci.BusinessAddressPostOfficeBox)
                    || !String.IsNullOrEmpty(fci.BusinessAddressState)
                    || !String.IsNullOrEmpty(fci.BusinessAddressStreet)
                    || !String.IsNullOrEmpty(fci.CompanyName))
                {

                    // Each heading and column constructor receives yPoint by reference along with
                    // the panel. The value it leaves behind is where the next row starts and, at
                    // the end, the content height used to size the form.
                    LabelHeadlineLvl1 lbl1 = new LabelHeadlineLvl1(ref yPoint, DalveLia.Resources.Strings.PersonalData, this.panel1);

                    if (!String.IsNullOrEmpty(fci.HomeAddressCity)
                    || !String.IsNullOrEmpty(fci.HomeAddressCountry)
                    || !String.IsNullOrEmpty(fci.HomeAddressPostalCode)
                    || !String.IsNullOrEmpty(fci.HomeAddressState)
                    || !String.IsNullOrEmpty(fci.HomeAddressStreet))
                    {
                        LabelHeadlineLvl2 lbl11 = new LabelHeadlineLvl2(ref yPoint, DalveLia.Resources.Strings.Private, this.panel1);
                        if (!String.IsNullOrEmpty(fci.HomeAddressStreet))
                        {
                            LabelColumn lblStreet = new LabelColumn(ref yPoint, fci.HomeAddressStreet, this.panel1);
                        }
                        if (!String.IsNullOrEmpty(fci.HomeAddressPostalCode)
                            || !String.IsNullOrEmpty(fci.HomeAddressCity))
                        {
                            // Postal code and city share one row joined by a space, so the row is
                            // added when either one is set.
                            LabelColumn lblZip = new LabelColumn(ref yPoint, fci.HomeAddressPostalCode + " " + fci.HomeAddressCity, this.panel1);
                        }
                        if (!String.IsNullOrEmpty(fci.HomeAddressState))
                        {
                            LabelColumn lblAddress = new LabelColumn(ref yPoint, fci.HomeAddressState, this.panel1);
                        }
                        if (!String.IsNullOrEmpty(fci.HomeAddressCountry))
                        {
                            LabelColumn lblAddress = new LabelColumn(ref yPoint, fci.HomeAddressCountry, this.panel1);
                        }

                    }
                    if (!String.IsNullOrEmpty(fci.BusinessAddressCity)
                    || !String.IsNullOrEmpty(fci.BusinessAddressCountry)
                    || !String.IsNullOrEmpty(fci.BusinessAddressPostalCode)
                    || !String.IsNullOrEmpty(fci.CompanyName)
                    || !String.IsNullOrEmpty(fci.BusinessAddressPostOfficeBox)
                    || !String.IsNullOrEmpty(fci.BusinessAddressState)
                    || !String.IsNullOrEmpty(fci.BusinessAddressStreet))
                    {

                        LabelHeadlineLvl2 lbl12 = new LabelHeadlineLvl2(ref yPoint, DalveLia.Resources.Strings.Business, this.panel1);
                        if (!String.IsNullOrEmpty(fci.CompanyName))
                        {
                            // Ampersands are doubled, the WinForms escape that displays a literal
                            // '&' in label text.
                            LabelColumn lblCompany = new LabelColumn(ref yPoint, fci.CompanyName.Replace("&", "&&"), this.panel1);
                        }
                        if (!String.IsNullOrEmpty(fci.BusinessAddressStreet))
                        {
                            LabelColumn lblStreet = new LabelColumn(ref yPoint, fci.BusinessAddressStreet, this.panel1);
                        }
                        if (!String.IsNullOrEmpty(fci.BusinessAddressPostOfficeBox))
                        {
                            LabelColumn lblPostOfficeBox = new LabelColumn(ref yPoint, fci.BusinessAddressPostOfficeBox, this.panel1);
                        }
                        if (!String.IsNullOrEmpty(fci.BusinessAddressPostalCode)
                            || !String.IsNullOrEmpty(fci.BusinessAddressCity))
                        {
                            LabelColumn lblZipCity = new LabelColumn(ref yPoint, fci.BusinessAddressPostalCode + " " + fci.BusinessAddressCity, this.panel1);
                        }
                        if (!String.IsNullOrEmpty(fci.BusinessAddressState))
                        {
                            LabelColumn lblState = new LabelColumn(ref yPoint, fci.BusinessAddressState, this.panel1);
                        }
                        if (!String.IsNullOrEmpty(fci.BusinessAddressCountry))
                        {
                            LabelColumn lblCountry = new LabelColumn(ref yPoint, fci.BusinessAddressCountry, this.panel1);
                        }

                    }
                }

                #endregion

                #region PhoneNumber

                // The Contact heading is created lazily on the first entry with a non-empty
                // number, so a contact whose numbers are all blank gets no heading.
                XPCollection<PhoneNumber> xpcPN = fci.PhoneNumbers;
                LabelHeadlineLvl1 lbl2 = null;
                foreach (PhoneNumber pn in xpcPN)
                {
                    if (xpcPN.Count > 0 && !String.IsNullOrEmpty(pn.Number))
                        {
                            if (lbl2 == null)
                            {
                                lbl2 = new LabelHeadlineLvl1(ref yPoint, DalveLia.Resources.Strings.Contact, this.panel1);
                            }
                            //Is the type name (and its related LabelControl) too long?
                            string name = pn.PhoneNumberType.TypeName;
                            // Type names longer than 12 characters are shortened word by word.
                            // Words over 3 characters are cut to 3 and followed by " .", and
                            // shorter words are appended unchanged with no separator, so "Mobile
                            // Phone Work" becomes "Mob .Pho .Wor .".
                            if (name.Length > 12)
                            {
                                string[] nameSplitted = name.Split(' ');
                                name = "";

                                for (int i = 0; i < nameSplitted.Length; i++)
                                {
                                    if (nameSplitted[i].Length > 3) {

                                        name = name + nameSplitted[i].Substring(0,3) + " .";
                                    } else {
                                        name += nameSplitted[i];
                                    }
                                }
                            }
                            // Each number takes two rows: its type name as a subheading, then the
                            // number itself.
                            LabelHeadlineLvl2 lbl21 = new LabelHeadlineLvl2(ref yPoint, name, this.panel1);
                                
                            LabelColumn lblNumber = new LabelColumn(ref yPoint, pn.Number, this.panel1);
                        }
                } 
                
                #endregion

                #region E-Mail
                if (!String.IsNullOrEmpty(fci.Email1Address)
                    || !String.IsNullOrEmpty(fci.Email2Address)
                    || !String.IsNullOrEmpty(fci.Email3Address))
                {

                    LabelHeadlineLvl1 lbl3 = new LabelHeadlineLvl1(ref yPoint, DalveLia.Resources.Strings.EMail, this.panel1);
                    if (!String.IsNullOrEmpty(fci.Email1Address))
                    {
                        LabelHeadlineLvl2 lbl31 = new LabelHeadlineLvl2(ref yPoint, DalveLia.Resources.Strings.EMail1, this.panel1);
                        // The column is hidden at once but still advances yPoint and supplies the
                        // location and size for a LinkLabel drawn in its place, widened by 50
                        // pixels. The second and third addresses repeat this pattern.
                        LabelColumn lblEmail = new LabelColumn(ref yPoint, fci.Email1Address, this.panel1);
                        lblEmail.Visible = false;
                        System.Windows.Forms.LinkLabel linkLabelEmail = new System.Windows.Forms.LinkLabel();
                        linkLabelEmail.Text = fci.Email1Address;
                        linkLabelEmail.Location = lblEmail.Location;
                        linkLabelEmail.Size = lblEmail.Size;
                        linkLabelEmail.Width = linkLabelEmail.Width + 50;
                        // The click goes to link_Clicked, which uses the '@' in the text to choose
                        // between a mail client and a browser.
                        linkLabelEmail.Click += new EventHandler(link_Clicked);
                        
                        this.panel1.Controls.Add(linkLabelEmail);

                    }
                    if (!String.IsNullOrEmpty(fci.Email2Address))
                    {
                        LabelHeadlineLvl2 lbl32 = new LabelHeadlineLvl2(ref yPoint, DalveLia.Resources.Strings.EMail2, this.panel1);
                        LabelColumn lblEmail = new LabelColumn(ref yPoint, fci.Email2Address, this.panel1);
                        lblEmail.Visible = false;
                        System.Windows.Forms.LinkLabel linkLabelEmail = new System.Windows.Forms.LinkLabel();
                        linkLabelEmail.Text = fci.Email2Address;
                        linkLabelEmail.Location = lblEmail.Location;
                        linkLabelEmail.Size = lblEmail.Size;
                        linkLabelEmail.Width = linkLabelEmail.Width + 50;
                        linkLabelEmail.Click += new EventHandler(link_Clicked);

                        this.panel1.Controls.Add(linkLabelEmail);
                    }
                    if (!String.IsNullOrEmpty(fci.Email3Address))
                    {
                        LabelHeadlineLvl2 lbl33 = new LabelHeadlineLvl2(ref yPoint, DalveLia.Resources.Strings.EMail3, this.panel1);
                        LabelColumn lblEmail = new LabelColumn(ref yPoint, fci.Email3Address, this.panel1);
                        lblEmail.Visible = false;
                        System.Windows.Forms.LinkLabel linkLabelEmail = new System.Windows.Forms.LinkLabel();
                        linkLabelEmail.Text = fci.Email3Address;
                        linkLabelEmail.Location = lblEmail.Location;
                        linkLabelEmail.Size = lblEmail.Size;
                        linkLabelEmail.Width = linkLabelEmail.Width + 50;
                        linkLabelEmail.Click += new EventHandler(link_Clicked);

                        this.panel1.Controls.Add(linkLabelEmail);
                    }

                } 
                #endregion

                #region Web
                if (!String.IsNullOrEmpty(fci.WebPage))
                {
                    LabelHeadlineLvl1 lbl4 = new LabelHeadlineLvl1(ref yPoint, DalveLia.Resources.Strings.Web, this.panel1);
                    LabelHeadlineLvl2 lbl41 = new LabelHeadlineLvl2(ref yPoint, DalveLia.Resources.Strings.WebAddress, this.panel1);
                    // The web page uses the same hidden-column pattern as the e-mail addresses, so
                    // its link sits where the column would be.
                    LabelColumn lblWebpage = new LabelColumn(ref yPoint, fci.WebPage, this.panel1);
                    lblWebpage.Visible = false;
                    System.Windows.Forms.LinkLabel linkLabelWebsite = new System.Windows.Forms.LinkLabel();
                    linkLabelWebsite.Text = fci.WebPage;
                    linkLabelWebsite.Location = lblWebpage.Location;
                    linkLabelWebsite.Size = lblWebpage.Size;
                    linkLabelWebsite.Width = linkLabelWebsite.Width + 50;
                    linkLabelWebsite.Click += new EventHandler(link_Clicked);

                    this.panel1.Controls.Add(linkLabelWebsite);
                }
                #endregion

                #region CustomValues
                XPCollection<CustomValue> xpcCV = fci.CustomValues;
                // The heading is created lazily as for phone numbers, so custom values that are
                // all empty add nothing.
                if (xpcCV.Count > 0)
                {
                    LabelHeadlineLvl1 lbl5 = null;
                    foreach (CustomValue cv in xpcCV)
                    {
                        if (!String.IsNullOrEmpty(cv.InternalValue))
                        {
                            if (lbl5 == null)
                            {
                                lbl5 = new LabelHeadlineLvl1(ref yPoint, DalveLia.Resources.Strings.CustomValues, this.panel1);
                            }
                            string name = cv.CustomField.FieldName;
                            //Is name too long?
                            if (name.Length > 12)
                            {

                                // Field names over 12 characters are cut to their first 12
                                // characters plus "...", so "DepartmentNumber" becomes
                                // "DepartmentNu...".
                                name = name.Substring(0, 12) + "...";
                            }
                            LabelHeadlineLvl2 lbl51 = new LabelHeadlineLvl2(ref yPoint, name, this.panel1);
                            LabelColumn lblValue = new LabelColumn(ref yPoint, cv.InternalValue, this.panel1);
                        }
                    }
                }
                #endregion

                #region Positioning Detail-Form

                //for scrollbar
                if (this.Owner.Size.Height > yPoint + 50)
                {
                    // The form takes the content height plus a 50-pixel margin while that stays
                    // below the owner's height. For content ending at 500 and an owner 700 high,
                    // the form becomes 550 high; an owner 400 high caps the form at 400.
                    this.Size = new Size(this.Width, yPoint + 50);
                }
                else
                {
                    this.Size = new Size(this.Width, Owner.Height);
                }

                // Setting AutoScrollMinSize turns on auto-scrolling with the full content height
                // as the range, so when the owner caps the form, the rows below, down to 500 in
                // that example, can be scrolled into view.
                this.AutoScrollMinSize = new Size(0, yPoint);
                
                #endregion
            }
            catch (Exception e)
            {
                // The full exception text goes to the application tracer at error level.
                BLL.Trace.Tracer.WriteLine(e.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
            }
        }

        /// <summary>
        /// Casts the sender to LinkLabel. The header link is wired to its own handler, so this
        /// handler serves only the e-mail and web links created in Edit.
        /// </summary>
        public void link_Clicked(object sender, EventArgs e)
        {
            ProcessStartInfo startInfo;

            // Any text containing '@' is treated as an e-mail address and started as a mailto URI.
            if(((System.Windows.Forms.LinkLabel)sender).Text.Contains("@"))
                startInfo = new ProcessStartInfo("mailto:" + ((System.Windows.Forms.LinkLabel)sender).Text.ToString());
            else
            {
                Uri webUri = ToWebUri(((System.Windows.Forms.LinkLabel)sender).Text.ToString());
                // Text that yields no http or https URI is ignored, and nothing is launched.
                if (webUri == null)
                    return;
                startInfo = new ProcessStartInfo(webUri.AbsoluteUri);
            }

            System.Diagnostics.Process.Start(startInfo);
        }

        private static Uri ToWebUri(string text)
        {
            Uri uri;
            if (Uri.TryCreate(text, UriKind.Absolute, out uri) && IsWebScheme(uri))
                return uri;
            if (Uri.TryCreate("http://" + text, UriKind.Absolute, out uri) && IsWebScheme(uri))
                return uri;
            return null;
        }

        /// <summary>
        /// Only the two web schemes pass, so a file URI produced by the first parse attempt, for
        /// example, is rejected.
        /// </summary>
        private static bool IsWebScheme(Uri uri)
        {
            return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
        }

        /// <summary>
        /// A 1-by-1 bitmap supplies a Graphics to measure with, since no on-screen surface is
        /// needed; on success both objects are disposed before returning. On failure a warning is
        /// logged and an empty size is returned, which the callers pad to 1-by-1 bounds.
        /// </summary>
        private SizeF MeasureStringSize(string textToMeasure, Font font)
        {
            try
            {
                Bitmap objBitmap = new System.Drawing.Bitmap(1, 1);
                Graphics objGraphics = Graphics.FromImage(objBitmap);
                SizeF resultSize = objGraphics.MeasureString(textToMeasure, font);

                objBitmap.Dispose();
                objGraphics.Dispose();

                return resultSize;
            }
            catch (Exception err)
            {
                BLL.Trace.Tracer.WriteLine(err.ToString(), BLL.Trace.Tracer.MessageTypes.Warning);
                return new SizeF();
            }
        }

        /// <summary>
        /// Receives the flag that Returner forwards from the edit form.
        /// </summary>
        public delegate void SendSaveInfoDelegate(bool save);
        public SendSaveInfoDelegate SendSaveInfo;

        /// <summary>
        /// The contact shown by Edit. The header link handler reads its folders and passes it to
        /// the edit form.
        /// </summary>
        FolderContactItem fci;

        /// <summary>
        /// Opens an empty edit form instead of filling this view: this form owns the edit form and
        /// no contact is displayed here. Returner is the callback, so finishing the edit closes
        /// this form and notifies SendSaveInfo.
        /// </summary>
        internal void New(Session session, SendSaveInfoDelegate sendSaveInfoDelegate)
        {
            this.session = session;
            SendSaveInfo = sendSaveInfoDelegate;

            fce = new FormContactEdit();
            fce.ShowInTaskbar = false;
            // A manual start position makes the edit form open at its own Location instead of a
            // system-chosen spot.
            fce.StartPosition = FormStartPosition.Manual;
            fce.Owner = this;

            fce.New(session, new FormContactEdit.SendSaveInfoDelegate(Returner));
            

            fce.Show(this);



        }
        private Session session;
        /// <summary>
        /// Holds the edit form opened by New; the header link handler uses its own local variable
        /// instead.
        /// </summary>
        FormContactEdit fce;
        /// <summary>
        /// Closes this form first and then reports the save flag, so the owner's callback runs
        /// after the detail view is closed. SendSaveInfo must have been set by Edit or New, since
        /// invoking a null delegate throws.
        /// </summary>
        public void Returner(bool save)
        {
            this.Close();
            
            SendSaveInfo(save);
        }

        /// <summary>
        /// Returns the resized image to the maximum size without changing the ratio
        /// </summary>
        public static Bitmap scaleImage(Image image, int desiredWidth, int desiredHeight, bool returnStrechedDesired)
        {
            try
            {

                // Works on a new Bitmap built from the input, so the caller's image is left
                // untouched even when no scaling is needed.
                Bitmap oldImage = new Bitmap(image);
                int orgHeight = oldImage.Height;
                int orgWidth = oldImage.Width;
                // Only images larger than the target in either dimension are reduced; smaller ones
                // keep their size and are never enlarged.
                if ((orgHeight > desiredHeight) || (orgWidth > desiredWidth))
                {
                    float ratioDesiredOrg;
                    float ratioDesired = (float)desiredHeight / (float)desiredWidth;
                    float ratioOrg = (float)orgHeight / (float)orgWidth;
                    // The ratios decide which side limits the result: a taller-than-target image
                    // is fitted by height, otherwise by width. For 200x300 into 100x96, 1.5 >
                    // 0.96, so the scale is 96/300 = 0.32 and the result is 64x96; for 400x200 the
                    // ratio 0.5 is smaller, so the scale is 100/400 = 0.25 and the result is
                    // 100x50.
                    if (ratioOrg > ratioDesired)
                    {
                        ratioDesiredOrg = (float)desiredHeight / (float)orgHeight;
                        float tempWidth = orgWidth * ratioDesiredOrg;
                        orgWidth = Convert.ToInt32(tempWidth);
                        orgHeight = desiredHeight;
                    }
                    else
                    {
                        ratioDesiredOrg = (float)desiredWidth / (float)orgWidth;
                        float tempHeight = orgHeight * ratioDesiredOrg;
                        orgHeight = Convert.ToInt32(tempHeight);
                        orgWidth = desiredWidth;
                    }


                    Bitmap newImage;
                    // With the flag set, an oversized image is forced to 38 by 38 pixels
                    // regardless of the computed size or the desired dimensions; Edit always
                    // passes false.
                    if (returnStrechedDesired == true)
                    {
                        newImage = new Bitmap(oldImage, 38, 38);
                    }
                    else
                    {
                        newImage = new Bitmap(oldImage, orgWidth, orgHeight);

                    }

                    return newImage;

                }
                else
                {
                    return oldImage;
                }
            }
            catch
            {
                // Any failure yields null. In Edit, the size lookup that follows then throws, and
                // Edit's catch logs it.
                return null;
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            

            // Opens the edit form for the displayed contact, owned by this form and kept out of
            // the taskbar.
            FormContactEdit fce = new FormContactEdit();
            fce.ShowInTaskbar = false;
            fce.StartPosition = FormStartPosition.Manual;
            fce.Owner = this;

            // Check if one Folder where the Item is saved is readonly
            bool enable = true;
            // The edit form is enabled only if every folder holding the contact allows writing
            // content. One read-only folder is enough to disable it, and a contact in no folders
            // stays enabled.
            foreach (ContactFolder tempContactFolder in fci.Folders)
            {
                if (!tempContactFolder.CanWriteContent)
                {
                    enable = false;
                    break;
                }
            }

            // Returner is passed as the callback, so when the edit form calls it back, this detail
            // view closes and this form's SendSaveInfo is notified.
            fce.Edit(fci, new FormContactEdit.SendSaveInfoDelegate(Returner), session, enable);
            fce.Show(this);
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            // Paints the 28-pixel header strip with a horizontal gradient from black on the left
            // to white on the right, behind the white edit link at (10, 7), so the link stands out
            // on the dark end.
            e.Graphics.FillRectangle(new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, this.Size.Width, 28), Color.Black, Color.White, 0F), new Rectangle(0, 0, this.Size.Width, 28));
        }

        /// <summary>
        /// Invalidates the form and all its children once the user finishes resizing, so the
        /// gradient header is repainted across the new width.
        /// </summary>
        private void FormContactDetails_ResizeEnd(object sender, EventArgs e)
        {
            // Flicker-Fix.
            this.Invalidate(true);
            this.Invalidate(true);
            this.Invalidate(true);
            this.Invalidate(true);
        }
    }
}
