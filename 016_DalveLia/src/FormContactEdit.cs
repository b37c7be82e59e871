/*
 * Builds a contact editor at run time and writes the edited values back to a FolderContactItem.
 * Edit fills the fields from an existing item, while New fills every field with its caption and
 * relabels the save link for adding. Each field's Name holds its caption, which serves as
 * placeholder text: the Enter and Leave handlers swap it in and out, and saving skips any field
 * whose text equals its Name. Any text change reveals the save link, and its visibility is the
 * form's only unsaved-changes flag, which FormClosing checks before asking the user. The result
 * reaches the caller through the SendSaveInfo delegate: true after a save, false after a cancel
 * that closed the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Xpo;
using DevExpress.XtraEditors;

using DalveLia;
using BLL;
using BLL.Trace;

namespace DalveLia
{
    public partial class FormContactEdit : XtraForm
    {
        #region delegates
        /// <summary>
        /// Callback signature: the argument is true after a save and false after a Cancel that
        /// actually closed the form.
        /// </summary>
        public delegate void SendSaveInfoDelegate(bool save);
        /// <summary>
        /// Set by Edit or New. Both link handlers invoke it without a null check, so one of those
        /// two must run before the form is shown.
        /// </summary>
        public SendSaveInfoDelegate SendSaveInfo;
        #endregion

        #region Attributes
        /// <summary>
        /// The contact being edited. It stays null after New until the save handler creates one in
        /// the session.
        /// </summary>
        private FolderContactItem fci;
        /// <summary>
        /// The XPO session used to load all phone number types and to create new contacts and phone
        /// numbers.
        /// </summary>
        private Session session;
        /// <summary>
        /// Armed by a right mouse press on the picture and consumed by the next ImageChanged. Image
        /// assignments made in code, including the rescale inside that handler, are therefore not
        /// taken as a user's pick.
        /// </summary>
        private bool pictureMode;
        /// <summary>
        /// The unscaled image the user picked. It is written to the contact only on save, so the
        /// stored picture is not the shrunken copy shown in the editor.
        /// </summary>
        private Image tempIm;
        /// <summary>
        /// Holds one field per phone number type, each with its pnt set. The save handler rebuilds
        /// the contact's phone numbers from this list, in its order.
        /// </summary>
        List<TextEditColumn> phoneTextEdits = new List<TextEditColumn>();
        /// <summary>
        /// Receives each phone type in the same order that phoneTextEdits receives that type's
        /// field.
        /// </summary>
        Queue<PhoneNumberType> phoneTypes = new Queue<PhoneNumberType>();
        List<TextEditColumn> customTextEdits = new List<TextEditColumn>();

        #endregion

        /// <summary>
        /// Its Name is set to the localized caption, which doubles as the placeholder text compared
        /// against on save.
        /// </summary>
        private TextEdit textEditFirstname;
        private TextEdit textEditLastname;
        /// <summary>
        /// Left without a value when the contact has no birthday.
        /// </summary>
        private DateEdit dateEditBirthday;
        /// <summary>
        /// Each column field is built with the running labelTop passed by ref. Its text is either
        /// the stored value or its caption, and saving treats text equal to Name as empty.
        /// </summary>
        private TextEditColumn textEditHomeAddressStreet;
        private TextEditColumn textEditHomeAddressPostalCode;
        private TextEditColumn textEditHomeAddressCity;
        private TextEditColumn textEditHomeAddressState;
        private TextEditColumn textEditHomeAddressCountry;
        private TextEditColumn textEditCompanyName;
        private TextEditColumn textEditBusinessAddressStreet;
        private TextEditColumn textEditBusinessAddressPostOfficeBox;
        private TextEditColumn textEditBusinessAddressPostalCode;
        private TextEditColumn textEditBusinessAddressCity;
        private TextEditColumn textEditBusinessAddressState;
        private TextEditColumn textEditBusinessAddressCountry;
        private TextEditColumn textEditMail1;
        private TextEditColumn textEditMail2;
        private TextEditColumn textEditMail3;
        private TextEditColumn textEditWebPage;

        public FormContactEdit()
        {
            // The links start with the designer texts and are then replaced with localized ones.
            InitializeComponent();
            linkLabelCancel.Text = Resources.Strings.Cancel;
            linkLabelSave.Text = Resources.Strings.Save;
            // Hidden until a field changes. Visibility doubles as the dirty flag read by
            // HasUnsafedChanges.
            linkLabelSave.Visible = false;
        }

        //it's a saving indicator. If the user leaves th window it should appear unsafed changes
        public bool HasUnsafedChanges
        {
            get
            {
                // textEdit_TextChanged and the picture handler set this to true, and a successful
                // save sets it to false. No other state tracks edits.
                return linkLabelSave.Visible;
            }
        }

        #region public functions
        /// <summary>
        /// Builds the whole layout from fci. The picture comes first because the name fields are
        /// positioned from the picture editor's final size. canWrite disables the save link here
        /// and makes every text field and the date editor read-only at the end. Sizing reads Owner
        /// and Owner.Owner, so both must be set before the call. Any exception is only logged, and
        /// the form keeps whatever was built up to that point.
        /// </summary>
        public void Edit(FolderContactItem fci, SendSaveInfoDelegate meth, Session session, bool canWrite)
        {
            SendSaveInfo = meth; // send a result to position where it was opened
            this.fci = fci;
            this.session = session;
            linkLabelSave.Enabled = canWrite;
            try
            {
                //picture
                if (fci.Picture != null)
                {
                    // Fits the stored picture into the editor's current size (100x96 from the
                    // designer) with its aspect ratio kept. A picture that already fits is used at
                    // its own size.
                    pictureEdit1.EditValue = scaleImage(fci.Picture, pictureEdit1.Width, pictureEdit1.Height, false);
                }
                else if (fci.Salutation == "Frau")
                {
                    // Only a Salutation of exactly "Frau" selects the female default. Every other
                    // value, null included, gets the male image.
                    pictureEdit1.EditValue = scaleImage(global::DalveLia.Resources.Images.female_big, pictureEdit1.Width, pictureEdit1.Height, false);
                }
                else
                {
                    pictureEdit1.EditValue = scaleImage(global::DalveLia.Resources.Images.male_big, pictureEdit1.Width, pictureEdit1.Height, false);
                }
                // Shrinks the editor to the scaled image, so the name fields placed to its right
                // sit close to it. Example: a 200x100 picture scales to 100x50, the editor becomes
                // 100x50, and the first name starts at x 12+100+10=122. If scaleImage returned
                // null, this cast and Width throw into the catch below.
                pictureEdit1.Size = new System.Drawing.Size(((Image)pictureEdit1.EditValue).Width, ((Image)pictureEdit1.EditValue).Height);

                #region firstname
                // Setting Name to the caption is what marks placeholder text. textEdit_Enter,
                // textEdit_Leave and the save handler all compare Text against it.
                textEditFirstname = new TextEdit { Name = Resources.Strings.Firstname };
                panel1.Controls.Add(textEditFirstname);
                textEditFirstname.Font = new Font("Arial", 12, FontStyle.Regular);
                // An empty or null first name shows the caption instead, which saving will then
                // skip.
                if (!(string.IsNullOrEmpty(fci.Firstname)))
                {
                    textEditFirstname.Text = fci.Firstname;
                }
                else
                {
                    textEditFirstname.Text = Resources.Strings.Firstname;
                }
                // 180 px wide, 10 px right of the picture and level with its top edge.
                textEditFirstname.SetBounds(pictureEdit1.Location.X + pictureEdit1.Width + 10, pictureEdit1.Location.Y, 180, textEditFirstname.Height);
                #endregion
                #region lastname
                textEditLastname = new TextEdit { Name = Resources.Strings.Lastname };
                panel1.Controls.Add(textEditLastname);
                textEditLastname.Font = new Font("Arial", 12, FontStyle.Bold);
                if (!(string.IsNullOrEmpty(fci.Lastname)))
                {
                    textEditLastname.Text = fci.Lastname;
                }
                else
                {
                    textEditLastname.Text = Resources.Strings.Lastname;
                }
                // Stacked under the first name with a 5 px gap. The date editor below repeats the
                // same pattern.
                textEditLastname.SetBounds(textEditFirstname.Location.X, textEditFirstname.Location.Y + textEditFirstname.Height + 5, 180, textEditLastname.Height);
                #endregion
                #region birthday
                dateEditBirthday = new DateEdit();
                panel1.Controls.Add(dateEditBirthday);
                // DateTime.MinValue is treated as "no birthday", which leaves the date editor
                // empty.
                if (!(string.IsNullOrEmpty(fci.Birthday.ToString())) && fci.Birthday != DateTime.MinValue)
                {
                    dateEditBirthday.EditValue = fci.Birthday;
                }
                dateEditBirthday.SetBounds(textEditLastname.Location.X, textEditLastname.Location.Y + textEditLastname.Height + 5, 180, dateEditBirthday.Height);
                LabelControl labelBirthday = new LabelControl();
                labelBirthday.Text = "(" + Resources.Strings.Birthday + ")";
                // A gray caption 1 px right of the date editor and 2 px below it.
                labelBirthday.Location = new Point(dateEditBirthday.Location.X + 1, dateEditBirthday.Location.Y + dateEditBirthday.Height + 2);
                labelBirthday.ForeColor = Color.Gray;
                panel1.Controls.Add(labelBirthday);
                #endregion

                // The running y position for the sectioned area, starting below the header block
                // at 135. Every headline and column constructor takes it by ref, so reordering
                // these calls changes the position each one receives.
                int labelTop = 135;

                #region personal data

                // Level-1 headline for the personal section, followed by a level-2 headline for
                // the private address.
                LabelHeadlineLvl1 labelPersonalData = new LabelHeadlineLvl1(ref labelTop, Resources.Strings.PersonalData, panel1);
                LabelHeadlineLvl2 labelPrivat = new LabelHeadlineLvl2(ref labelTop, Resources.Strings.Private, panel1);
                #region address

                // For each field: a non-empty stored value becomes the text. Otherwise the caption
                // becomes the text, so the field starts as a placeholder. A stored value that
                // happens to equal its caption is also treated as empty on save.
                if (!(string.IsNullOrEmpty(fci.HomeAddressStreet)))
                {
                    this.textEditHomeAddressStreet = new TextEditColumn(ref labelTop, fci.HomeAddressStreet, Resources.Strings.Street, panel1);
                }
                else
                {
                    this.textEditHomeAddressStreet = new TextEditColumn(ref labelTop, Resources.Strings.Street, Resources.Strings.Street, panel1);
                }
                if (!(string.IsNullOrEmpty(fci.HomeAddressPostalCode)))
                {
                    this.textEditHomeAddressPostalCode = new TextEditColumn(ref labelTop, fci.HomeAddressPostalCode, Resources.Strings.PostalCode, panel1);
                }
                else
                {
                    this.textEditHomeAddressPostalCode = new TextEditColumn(ref labelTop, Resources.Strings.PostalCode, Resources.Strings.PostalCode, panel1);
                }
                if (!(string.IsNullOrEmpty(fci.HomeAddressCity)))
                {
                    this.textEditHomeAddressCity = new TextEditColumn(ref labelTop, fci.HomeAddressCity, Resources.Strings.City, panel1);
                }
                else
                {
                    this.textEditHomeAddressCity = new TextEditColumn(ref labelTop, Resources.Strings.City, Resources.Strings.City, panel1);
                }

                if (!(string.IsNullOrEmpty(fci.HomeAddressState)))
                {
                    this.textEditHomeAddressState = new TextEditColumn(ref labelTop, fci.HomeAddressState, Resources.Strings.State, panel1);
                }
                else
                {
                    this.textEditHomeAddressState = new TextEditColumn(ref labelTop, Resources.Strings.State, Resources.Strings.State, panel1);
                }

                if (!(string.IsNullOrEmpty(fci.HomeAddressCountry)))
                {
                    this.textEditHomeAddressCountry = new TextEditColumn(ref labelTop, fci.HomeAddressCountry, Resources.Strings.Country, panel1);
                }
                else
                {
                    this.textEditHomeAddressCountry = new TextEditColumn(ref labelTop, Resources.Strings.Country, Resources.Strings.Country, panel1);
                }
                #endregion
                #region business
                // Business headline and the business fields, using the same stored-or-caption
                // pattern as the home address.
                LabelHeadlineLvl2 labelBusiness = new LabelHeadlineLvl2(ref labelTop, Resources.Strings.Business, panel1);
                if (!(string.IsNullOrEmpty(fci.CompanyName)))
                {
                    this.textEditCompanyName = new TextEditColumn(ref labelTop, fci.CompanyName, Resources.Strings.Company, panel1);
                }
                else
                {
                    this.textEditCompanyName = new TextEditColumn(ref labelTop, Resources.Strings.Company, Resources.Strings.Company, panel1);
                }

                if (!(string.IsNullOrEmpty(fci.BusinessAddressStreet)))
                {
                    this.textEditBusinessAddressStreet = new TextEditColumn(ref labelTop, fci.BusinessAddressStreet, Resources.Strings.Street, panel1);
                }
                else
                {
                    this.textEditBusinessAddressStreet = new TextEditColumn(ref labelTop, Resources.Strings.Street, Resources.Strings.Street, panel1);
                }

                if (!(string.IsNullOrEmpty(fci.BusinessAddressPostOfficeBox)))
                {
                    this.textEditBusinessAddressPostOfficeBox = new TextEditColumn(ref labelTop, fci.BusinessAddressPostOfficeBox, Resources.Strings.PostOfficeBox, panel1);
                }
                else
                {
                    this.textEditBusinessAddressPostOfficeBox = new TextEditColumn(ref labelTop, Resources.Strings.PostOfficeBox, Resources.Strings.PostOfficeBox, panel1);
                }

                if (!(string.IsNullOrEmpty(fci.BusinessAddressPostalCode)))
                {
                    this.textEditBusinessAddressPostalCode = new TextEditColumn(ref labelTop, fci.BusinessAddressPostalCode, Resources.Strings.PostalCode, panel1);
                }
                else
                {
                    this.textEditBusinessAddressPostalCode = new TextEditColumn(ref labelTop, Resources.Strings.PostalCode, Resources.Strings.PostalCode, panel1);
                }
                if (!(string.IsNullOrEmpty(fci.BusinessAddressCity)))
                {
                    this.textEditBusinessAddressCity = new TextEditColumn(ref labelTop, fci.BusinessAddressCity, Resources.Strings.City, panel1);
                }
                else
                {
                    this.textEditBusinessAddressCity = new TextEditColumn(ref labelTop, Resources.Strings.City, Resources.Strings.City, panel1);
                }

                if (!(string.IsNullOrEmpty(fci.BusinessAddressState)))
                {
                    this.textEditBusinessAddressState = new TextEditColumn(ref labelTop, fci.BusinessAddressState, Resources.Strings.State, panel1);
                }
                else
                {
                    this.textEditBusinessAddressState = new TextEditColumn(ref labelTop, Resources.Strings.State, Resources.Strings.State, panel1);
                }
                if (!(string.IsNullOrEmpty(fci.BusinessAddressCountry)))
                {
                    this.textEditBusinessAddressCountry = new TextEditColumn(ref labelTop, fci.BusinessAddressCountry, Resources.Strings.Country, panel1);
                }
                else
                {
                    this.textEditBusinessAddressCountry = new TextEditColumn(ref labelTop, Resources.Strings.Country, Resources.Strings.Country, panel1);
                }
                #endregion
                // fciPhones holds the contact's numbers. allPositions loads every PhoneNumberType
                // from the session, so the form can show a field for each type.
                XPCollection<PhoneNumber> fciPhones = fci.PhoneNumbers;
                XPCollection<PhoneNumberType> allPositions = new XPCollection<PhoneNumberType>(session);

                #region phonenumbers

                LabelHeadlineLvl1 labelPhonenumbers = new LabelHeadlineLvl1(ref labelTop, Resources.Strings.Contact, panel1);
                // First loop: each existing number gets a field filled with it, and its type is
                // taken out of allPositions so that the second loop only adds types the contact
                // has no number for.
                foreach (PhoneNumber pn in fciPhones)
                {
                    // The lookup by OID finds the matching object in the freshly loaded
                    // collection, and that object is what Remove is given.
                    PhoneNumberType pnt = allPositions.Lookup(pn.PhoneNumberType.OID);
                    allPositions.Remove(pnt);

                    string pntName = pn.PhoneNumberType.TypeName;
                    // Names over 12 characters are shortened word by word: words over 3 characters
                    // become their first 3 plus ". ", while shorter words are appended as they
                    // are, with no separator. Example: "Business Mobile Phone" (21 chars) becomes
                    // "Bus. Mob. Pho. " and then "Bus. Mob. Pho. :".
                    if (pntName.Length > 12)
                    {
                        string[] pntSplit = pntName.Split(' ');
                        pntName = "";
                        for (int i = 0; i < pntSplit.Length; i++)
                        {
                            if (pntSplit[i].Length > 3)
                            {
                                pntName += pntSplit[i].Substring(0, 3) + ". ";
                            }
                            else
                            {
                                pntName += pntSplit[i];
                            }
                        }
                    }
                    // Every type label ends with a colon, shortened or not.
                    pntName += ":";
                    LabelHeadlineLvl2 labelPosition = new LabelHeadlineLvl2(ref labelTop, pntName, panel1);
                    // With a non-empty type name, the number is the text and the type name is the
                    // placeholder. With an empty type name, that empty name is used as the text
                    // instead of pn.Number.
                    if (!(string.IsNullOrEmpty(pn.PhoneNumberType.TypeName)))
                    {
                        TextEditColumn tec = new TextEditColumn(ref labelTop, pn.Number, pn.PhoneNumberType.TypeName, panel1);
                        // Links the field to its type, so the save handler can create a
                        // PhoneNumber with the same type.
                        tec.pnt = pn.PhoneNumberType;
                        phoneTextEdits.Add(tec);
                    }
                    else
                    {
                        TextEditColumn tec = new TextEditColumn(ref labelTop, pn.PhoneNumberType.TypeName, pn.PhoneNumberType.TypeName, panel1);
                        tec.pnt = pn.PhoneNumberType;
                        phoneTextEdits.Add(tec);
                    }
                    phoneTypes.Enqueue(pn.PhoneNumberType);
                }

                // Second loop: every type not in use gets a field that shows only its type name as
                // placeholder, so saving adds no number for it unless the user types one.
                foreach (PhoneNumberType picked in allPositions)
                {
                    string pntName = picked.TypeName; ;
                    if (pntName.Length > 12)
                    {
                        string[] pntSplit = pntName.Split(' ');
                        pntName = "";
                        for (int i = 0; i < pntSplit.Length; i++)
                        {
                            if (pntSplit[i].Length > 3)
                            {
                                pntName += pntSplit[i].Substring(0, 3) + ". ";
                            }
                            else
                            {
                                pntName += pntSplit[i];
                            }
                        }
                    }
                    pntName += ":";
                    LabelHeadlineLvl2 labelPosition = new LabelHeadlineLvl2(ref labelTop, pntName, panel1);
                    TextEditColumn tec = new TextEditColumn(ref labelTop, picked.TypeName, picked.TypeName, panel1);
                    tec.pnt = picked;
                    phoneTextEdits.Add(tec);
                    phoneTypes.Enqueue(picked);
                }
                #endregion
                #region mail
                // E-mail section: three fields, each under its own level-2 heading, each using the
                // stored-or-caption pattern.
                LabelHeadlineLvl1 labelMail = new LabelHeadlineLvl1(ref labelTop, Resources.Strings.EMail, panel1);
                LabelHeadlineLvl2 labelMail1 = new LabelHeadlineLvl2(ref labelTop, Resources.Strings.EMail1, panel1);
                if (!(string.IsNullOrEmpty(fci.Email1Address)))
                {
                    textEditMail1 = new TextEditColumn(ref labelTop, fci.Email1Address, Resources.Strings.EMail1, panel1);
                }
                else
                {
                    textEditMail1 = new TextEditColumn(ref labelTop, Resources.Strings.EMail1, Resources.Strings.EMail1, panel1);
                }
                LabelHeadlineLvl2 labelMail2 = new LabelHeadlineLvl2(ref labelTop, Resources.Strings.EMail2, panel1);
                if (!(string.IsNullOrEmpty(fci.Email2Address)))
                {
                    textEditMail2 = new TextEditColumn(ref labelTop, fci.Email2Address, Resources.Strings.EMail2, panel1);
                }
                else
                {
                    textEditMail2 = new TextEditColumn(ref labelTop, Resources.Strings.EMail2, Resources.Strings.EMail2, panel1);
                }
                LabelHeadlineLvl2 labelMail3 = new LabelHeadlineLvl2(ref labelTop, Resources.Strings.EMail3, panel1);
                if (!(string.IsNullOrEmpty(fci.Email3Address)))
                {
                    textEditMail3 = new TextEditColumn(ref labelTop, fci.Email3Address, Resources.Strings.EMail3, panel1);
                }
                else
                {
                    textEditMail3 = new TextEditColumn(ref labelTop, Resources.Strings.EMail3, Resources.Strings.EMail3, panel1);
                }

                #endregion
                #region webpage
                // Web section with a single web address field.
                LabelHeadlineLvl1 labelWeb = new LabelHeadlineLvl1(ref labelTop, Resources.Strings.Web, panel1);
                LabelHeadlineLvl2 labelWebPage = new LabelHeadlineLvl2(ref labelTop, Resources.Strings.WebAddress, panel1);
                if (!(string.IsNullOrEmpty(fci.WebPage)))
                {
                    textEditWebPage = new TextEditColumn(ref labelTop, fci.WebPage, Resources.Strings.Web, panel1);
                }
                else
                {
                    textEditWebPage = new TextEditColumn(ref labelTop, Resources.Strings.Web, Resources.Strings.Web, panel1);
                }
                #endregion
                #endregion
                // Adds a 30 px bottom margin to the content height.
                labelTop += 30;
                // The height is the content plus 50 when the owner's owner is taller than that,
                // and otherwise the owner's owner height. Example: labelTop 930 gives 980; with a
                // grandparent of 1200 the height is 980, with 800 it is 800. The width is always
                // the owner's width minus 17.
                if (Owner.Owner.Size.Height > labelTop + 50)
                {
                    Size = new System.Drawing.Size(Owner.Width - 17, labelTop + 50);
                }
                else
                {
                    Size = new System.Drawing.Size(Owner.Width - 17, Owner.Owner.Height);
                }
                // Keeps the bottom edge on the primary screen's working area. Example: working
                // height 1040, owner at y 300, form height 980; 740 < 980, so the form moves to y
                // 1040-980=60. Otherwise it aligns with the owner.
                if (Screen.PrimaryScreen.WorkingArea.Height - Owner.Location.Y < Size.Height)
                {
                    Location = new System.Drawing.Point(Owner.Location.X, Screen.PrimaryScreen.WorkingArea.Height - Size.Height);
                }
                else
                {
                    Location = Owner.Location;
                }
                // Sets the scrollable content height to the final labelTop, so fields below a
                // shorter window can be reached.
                AutoScrollMinSize = new System.Drawing.Size(0, labelTop);
                // Handlers are wired only after every field holds its initial text, so filling the
                // form raises no tracked TextChanged and the save link stays hidden. It also needs
                // phoneTextEdits to be complete, because it loops over that list.
                CreateEventHandler();
                #region set readonly
                // Read-only is set after the fields are filled, because it does not block Text
                // assignments in code. Together with the disabled save link and the Enabled check
                // in FormClosing, a read-only form never saves.
                this.textEditFirstname.Properties.ReadOnly = !(canWrite);
                this.textEditLastname.Properties.ReadOnly = !(canWrite);
                this.textEditHomeAddressStreet.Properties.ReadOnly = !(canWrite);
                this.textEditHomeAddressPostalCode.Properties.ReadOnly = !(canWrite);
                this.textEditHomeAddressCity.Properties.ReadOnly = !(canWrite);
                this.textEditHomeAddressState.Properties.ReadOnly = !(canWrite);
                this.textEditHomeAddressCountry.Properties.ReadOnly = !(canWrite);
                this.textEditCompanyName.Properties.ReadOnly = !(canWrite);
                this.textEditBusinessAddressStreet.Properties.ReadOnly = !(canWrite);
                this.textEditBusinessAddressPostOfficeBox.Properties.ReadOnly = !(canWrite);
                this.textEditBusinessAddressPostalCode.Properties.ReadOnly = !(canWrite);
                this.textEditBusinessAddressCity.Properties.ReadOnly = !(canWrite);
                this.textEditBusinessAddressState.Properties.ReadOnly = !(canWrite);
                this.textEditBusinessAddressCountry.Properties.ReadOnly = !(canWrite);
                foreach (TextEditColumn tec in phoneTextEdits)
                {
                    tec.Properties.ReadOnly = !(canWrite);
                }
                this.textEditMail1.Properties.ReadOnly = !(canWrite);
                this.textEditMail2.Properties.ReadOnly = !(canWrite);
                this.textEditMail3.Properties.ReadOnly = !(canWrite);
                this.textEditWebPage.Properties.ReadOnly = !(canWrite);
                this.dateEditBirthday.Properties.ReadOnly = !(canWrite);
                #endregion
            }
            catch (Exception ex)
            {
                // A failure is only traced. The caller is not told, and the form shows whatever
                // was built before it.
                BLL.Trace.Tracer.WriteLine(ex.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
            }
        }

        /// <summary>
        /// Returns a Bitmap copy that fits within desiredWidth by desiredHeight with its aspect
        /// ratio kept, and only ever shrinks. With returnStrechedDesired set, an oversized image
        /// becomes a fixed 38x38 instead. Any exception, including a null image, yields null.
        /// </summary>
        public static System.Drawing.Bitmap scaleImage(Image image, Int32 desiredWidth, Int32 desiredHeight, bool returnStrechedDesired)
        {
            try
            {
                Bitmap temp = new Bitmap(image);
                int sourceHeight = temp.Height;
                int sourceWidth = temp.Width;
                //das Seitenverhältnis wird übernommen
                if (sourceHeight > desiredHeight || sourceWidth > desiredWidth)
                {
                    // Both ratios are height over width. A source relatively taller than the box
                    // is limited by height, otherwise by width.
                    float desiredRatio = (float)desiredHeight / (float)desiredWidth;
                    float sourceRatio = (float)sourceHeight / (float)sourceWidth;
                    float ratio;
                    float heightTempTemp;
                    if (sourceRatio > desiredRatio)
                    {
                        // Height-bound case. Example: 300x600 into 100x96: ratio 96/600=0.16,
                        // width 300*0.16=48, so the result is 48x96.
                        ratio = (float)desiredHeight / (float)sourceHeight;
                        heightTempTemp = (float)sourceWidth * ratio;
                        // Convert.ToInt32 on a float rounds to the nearest integer, with halves
                        // going to the even neighbour.
                        sourceWidth = Convert.ToInt32(heightTempTemp);
                        sourceHeight = desiredHeight;
                    }
                    else
                    {
                        // Width-bound case. Example: 200x100 into 100x96: ratio 100/200=0.5,
                        // height 50, so the result is 100x50.
                        ratio = (float)desiredWidth / (float)sourceWidth;
                        heightTempTemp = sourceHeight * ratio;
                        sourceHeight = Convert.ToInt32(heightTempTemp);
                        sourceWidth = desiredWidth;
                    }

                    Bitmap bit;
                    if (returnStrechedDesired)
                    {
                        // The fixed 38x38 size ignores both the computed size and the desired
                        // size, so the aspect ratio is lost.
                        bit = new Bitmap(temp, 38, 38);
                    }
                    else
                    {
                        bit = new Bitmap(temp, sourceWidth, sourceHeight);
                    }
                    return bit;
                }
                // Not oversized: the copy is returned at its original size, even when
                // returnStrechedDesired is set.
                return temp;
            }
            catch (Exception)
            {
                // Callers in this file cast the result and read Width, so a null here throws
                // inside their own try blocks.
                return null;
            }
        }

        /// <summary>
        /// Measures text with a throwaway 1x1 bitmap's Graphics, so no control handle is needed. On
        /// failure it returns an empty SizeF after a warning.
        /// </summary>
        SizeF MeasureStringSize(string textToMeasure, Font font)
        {
            try
            {
                Bitmap m_bmpTemp;
                Graphics m_grfxTemp;  //creates a bitmap and uses the system.drawing.graph.measurestring to measure the textwidth                 
                m_bmpTemp = new Bitmap(1, 1);
                m_grfxTemp = Graphics.FromImage(m_bmpTemp);
                SizeF sizef = m_grfxTemp.MeasureString(textToMeasure, font);
                // SizeF is a value type, so the result stays valid after the bitmap and graphics
                // are disposed.
                m_bmpTemp.Dispose();
                m_grfxTemp.Dispose();
                return sizef;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Warning);
                // Logged as a warning only. The caller receives width and height 0.
                return new SizeF();
            }
        }
        #endregion

        #region eventhandler
        private void linkLabelCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Close raises FormClosing first. If the user answers Yes there, the save handler runs
            // and invokes SendSaveInfo(true) before this line invokes false. Edit or New must have
            // set SendSaveInfo, otherwise Invoke throws. A save there that failed keeps the form
            // open with the edits, and the caller is not told.
            Close();
            // True only if the close went through. A close cancelled in FormClosing, for example
            // after a failed save, sends no false.
            if (IsDisposed)
            {
                SendSaveInfo.Invoke(false);
            }
        }

        /// <summary>
        /// Copies the fields into fci, then persists it. Each text field is written only when it is
        /// non-empty and differs from its Name, so emptying a field leaves the stored value
        /// unchanged. The link text decides the mode: "Save" updates an existing item, "Add"
        /// inserts one created by New. After success it hides the link, reports true, then closes
        /// and disposes the form.
        /// </summary>
        private void linkLabelSave_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                #region save
                // Only the New path leaves fci null, so the contact is created here in the same
                // session.
                if (fci == null)
                {
                    fci = new FolderContactItem(session);
                }
                // Only an image the user picked replaces the stored picture. The scaled preview is
                // never saved.
                if (this.tempIm != null)
                {
                    fci.Picture = this.tempIm;
                }
                if (!(string.IsNullOrEmpty(textEditFirstname.Text)) && textEditFirstname.Text.CompareTo(textEditFirstname.Name) != 0)
                {
                    fci.Firstname = textEditFirstname.Text;
                }
                if (!(string.IsNullOrEmpty(textEditLastname.Text)) && textEditLastname.Text.CompareTo(textEditLastname.Name) != 0)
                {
                    fci.Lastname = textEditLastname.Text;
                }
                // The birthday is taken only if the editor holds a DateTime no later than now
                // (time of day included). A future date or an emptied editor keeps the stored
                // birthday.
                if (dateEditBirthday.EditValue is DateTime && ((DateTime)dateEditBirthday.EditValue).CompareTo(DateTime.Now) <= 0)
                {
                    fci.Birthday = (DateTime)dateEditBirthday.EditValue;
                }
                if (!(string.IsNullOrEmpty(textEditHomeAddressStreet.Text)) && textEditHomeAddressStreet.Text.CompareTo(textEditHomeAddressStreet.Name) != 0)
                {
                    fci.HomeAddressStreet = textEditHomeAddressStreet.Text;
                }
                if (!(string.IsNullOrEmpty(textEditHomeAddressPostalCode.Text)) && textEditHomeAddressPostalCode.Text.CompareTo(textEditHomeAddressPostalCode.Name) != 0)
                {
                    fci.HomeAddressPostalCode = textEditHomeAddressPostalCode.Text;
                }
                if (!(string.IsNullOrEmpty(textEditHomeAddressCity.Text)) && textEditHomeAddressCity.Text.CompareTo(textEditHomeAddressCity.Name) != 0)
                {
                    fci.HomeAddressCity = textEditHomeAddressCity.Text;
                }
                if (!(string.IsNullOrEmpty(textEditHomeAddressState.Text)) && textEditHomeAddressState.Text.CompareTo(textEditHomeAddressState.Name) != 0)
                {
                    fci.HomeAddressState = textEditHomeAddressState.Text;
                }
                if (!(string.IsNullOrEmpty(textEditHomeAddressCountry.Text)) && textEditHomeAddressCountry.Text.CompareTo(textEditHomeAddressCountry.Name) != 0)
                {
                    fci.HomeAddressCountry = textEditHomeAddressCountry.Text;
                }
                if (!(string.IsNullOrEmpty(textEditCompanyName.Text)) && textEditCompanyName.Text.CompareTo(textEditCompanyName.Name) != 0)
                {
                    fci.CompanyName = textEditCompanyName.Text;
                }
                if (!(string.IsNullOrEmpty(textEditBusinessAddressStreet.Text)) && textEditBusinessAddressStreet.Text.CompareTo(textEditBusinessAddressStreet.Name) != 0)
                {
                    fci.BusinessAddressStreet = textEditBusinessAddressStreet.Text;
                }
                if (!(string.IsNullOrEmpty(textEditBusinessAddressPostOfficeBox.Text)) && textEditBusinessAddressPostOfficeBox.Text.CompareTo(textEditBusinessAddressPostOfficeBox.Name) != 0)
                {
                    fci.BusinessAddressPostOfficeBox = textEditBusinessAddressPostOfficeBox.Text;
                }
                if (!(string.IsNullOrEmpty(textEditBusinessAddressPostalCode.Text)) && textEditBusinessAddressPostalCode.Text.CompareTo(textEditBusinessAddressPostalCode.Name) != 0)
                {
                    fci.BusinessAddressPostalCode = textEditBusinessAddressPostalCode.Text;
                }
                if (!(string.IsNullOrEmpty(textEditBusinessAddressCity.Text)) && textEditBusinessAddressCity.Text.CompareTo(textEditBusinessAddressCity.Name) != 0)
                {
                    fci.BusinessAddressCity = textEditBusinessAddressCity.Text;
                }
                if (!(string.IsNullOrEmpty(textEditBusinessAddressState.Text)) && textEditBusinessAddressState.Text.CompareTo(textEditBusinessAddressState.Name) != 0)
                {
                    fci.BusinessAddressState = textEditBusinessAddressState.Text;
                }
                if (!(string.IsNullOrEmpty(textEditBusinessAddressCountry.Text)) && textEditBusinessAddressCountry.Text.CompareTo(textEditBusinessAddressCountry.Name) != 0)
                {
                    fci.BusinessAddressCountry = textEditBusinessAddressCountry.Text;
                }
                // Clears every existing number, walking backwards so that removing by index never
                // shifts an entry not yet visited. The numbers are then rebuilt from the fields.
                for (int i = fci.PhoneNumbers.Count - 1; i >= 0; i--)
                {
                    fci.PhoneNumbers.Remove(fci.PhoneNumbers[i]);
                }
                foreach (TextEditColumn tec in phoneTextEdits)
                {
                    // A field showing its type name as placeholder adds nothing, so leaving it
                    // untouched drops that type's number.
                    if (!(string.IsNullOrEmpty(tec.Text)) && tec.Text.CompareTo(tec.Name) != 0)
                    {
                        // A new PhoneNumber in the form's session, carrying the type linked to the
                        // field.
                        PhoneNumber pn = new PhoneNumber(session);
                        pn.Number = tec.Text;
                        pn.PhoneNumberType = tec.pnt;
                        fci.PhoneNumbers.Add(pn);
                    }
                }
                if (!(string.IsNullOrEmpty(textEditMail1.Text)) && textEditMail1.Text.CompareTo(textEditMail1.Name) != 0)
                {
                    fci.Email1Address = textEditMail1.Text;
                }
                if (!(string.IsNullOrEmpty(textEditMail2.Text)) && textEditMail2.Text.CompareTo(textEditMail2.Name) != 0)
                {
                    fci.Email2Address = textEditMail2.Text;
                }
                if (!(string.IsNullOrEmpty(textEditMail3.Text)) && textEditMail3.Text.CompareTo(textEditMail3.Name) != 0)
                {
                    fci.Email3Address = textEditMail3.Text;
                }
                if (!(string.IsNullOrEmpty(textEditWebPage.Text)) && textEditWebPage.Text.CompareTo(textEditWebPage.Name) != 0)
                {
                    fci.WebPage = textEditWebPage.Text;
                }
                // Edit mode: the item already exists, so saving it is enough.
                if (linkLabelSave.Text.CompareTo(Resources.Strings.Save) == 0)
                {
                    fci.Save();
                }
                #endregion
                // Add mode, set only by New. In the same call the check above has already seen
                // "Add" and skipped, so the item is saved once, in this branch.
                if (linkLabelSave.Text.CompareTo(Resources.Strings.Add) == 0)
                {
                    // Only direct children of the acting user's root folders are checked. The item
                    // joins every ContactFolder among them, and if there is none it is saved
                    // without a folder.
                    User user = App.Instance.GetActingUser(session);
                    foreach (Folder tempFolder in user.RootFolders)
                    {
                        foreach (Folder folder in tempFolder.Children)
                        {
                            if (folder.FolderType == FolderTypes.ContactFolder)
                            {
                                ((ContactFolder)folder).Items.Add(fci);
                            }
                        }
                    }
                    fci.Save();
                    // Switches to edit mode, so a later save updates the item instead of adding it
                    // again.
                    linkLabelSave.Text = Resources.Strings.Save;
                }
                // Clears the dirty flag before Close, so the FormClosing raised by Close does not
                // ask again.
                linkLabelSave.Visible = false;

                // Reports success before closing. The explicit Dispose follows the Close.
                SendSaveInfo.Invoke(true);
                Close();
                Dispose();
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                // The save link stays visible: the edits are still unsaved, and the user is told.
                XtraMessageBox.Show(this, ex.Message, Resources.Strings.AksUnsafedChangesHead, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the same layout as Edit, with every field as a placeholder and a field for each
        /// phone type, and turns the save link into "Add". The picture is not set, so the editor
        /// keeps its designer size. canWrite is not applied: all fields stay editable and the link
        /// stays enabled. Owner and Owner.Owner must be set, as in Edit.
        /// </summary>
        public void New(Session session, SendSaveInfoDelegate meth)
        {
            try
            {
                this.session = session;
                SendSaveInfo = meth;
                textEditFirstname = new TextEdit { Name = Resources.Strings.Firstname };
                panel1.Controls.Add(textEditFirstname);
                textEditFirstname.Font = new Font("Arial", 12, FontStyle.Regular);
                textEditFirstname.Text = Resources.Strings.Firstname;
                // The picture editor keeps its designer bounds of 100x96 at (12,45), so the first
                // name starts at x 12+100+10=122.
                textEditFirstname.SetBounds(pictureEdit1.Location.X + pictureEdit1.Width + 10, pictureEdit1.Location.Y, 180, textEditFirstname.Height);
                textEditLastname = new TextEdit { Name = Resources.Strings.Lastname };
                panel1.Controls.Add(textEditLastname);
                textEditLastname.Font = new Font("Arial", 12, FontStyle.Bold);
                textEditLastname.Text = Resources.Strings.Lastname;
                textEditLastname.SetBounds(textEditFirstname.Location.X, textEditFirstname.Location.Y + textEditFirstname.Height + 5, 180, textEditLastname.Height);
                dateEditBirthday = new DateEdit();
                panel1.Controls.Add(dateEditBirthday);
                dateEditBirthday.SetBounds(textEditLastname.Location.X, textEditLastname.Location.Y + textEditLastname.Height + 5, 180, dateEditBirthday.Height);
                LabelControl labelBirthday = new LabelControl();
                labelBirthday.Text = "(" + Resources.Strings.Birthday + ")";
                labelBirthday.Location = new Point(dateEditBirthday.Location.X + 1, dateEditBirthday.Location.Y + dateEditBirthday.Height + 2);
                labelBirthday.ForeColor = Color.Gray;
                panel1.Controls.Add(labelBirthday);
                int labelTop = 135;
                #region personal data
                LabelHeadlineLvl1 labelPersonalData = new LabelHeadlineLvl1(ref labelTop, Resources.Strings.PersonalData, panel1);
                LabelHeadlineLvl2 labelPrivat = new LabelHeadlineLvl2(ref labelTop, Resources.Strings.Private, panel1);
                #region address
                this.textEditHomeAddressStreet = new TextEditColumn(ref labelTop, Resources.Strings.Street, Resources.Strings.Street, panel1);
                this.textEditHomeAddressPostalCode = new TextEditColumn(ref labelTop, Resources.Strings.PostalCode, Resources.Strings.PostalCode, panel1);
                this.textEditHomeAddressCity = new TextEditColumn(ref labelTop, Resources.Strings.City, Resources.Strings.City, panel1);
                this.textEditHomeAddressState = new TextEditColumn(ref labelTop, Resources.Strings.State, Resources.Strings.State, panel1);
                this.textEditHomeAddressCountry = new TextEditColumn(ref labelTop, Resources.Strings.Country, Resources.Strings.Country, panel1);
                #endregion
                #region business
                LabelHeadlineLvl2 labelBusiness = new LabelHeadlineLvl2(ref labelTop, Resources.Strings.Business, panel1);
                this.textEditCompanyName = new TextEditColumn(ref labelTop, Resources.Strings.Company, Resources.Strings.Company, panel1);
                this.textEditBusinessAddressStreet = new TextEditColumn(ref labelTop, Resources.Strings.Street, Resources.Strings.Street, panel1);
                this.textEditBusinessAddressPostOfficeBox = new TextEditColumn(ref labelTop, Resources.Strings.PostOfficeBox, Resources.Strings.PostOfficeBox, panel1);
                this.textEditBusinessAddressPostalCode = new TextEditColumn(ref labelTop, Resources.Strings.PostalCode, Resources.Strings.PostalCode, panel1);
                this.textEditBusinessAddressCity = new TextEditColumn(ref labelTop, Resources.Strings.City, Resources.Strings.City, panel1);
                this.textEditBusinessAddressState = new TextEditColumn(ref labelTop, Resources.Strings.State, Resources.Strings.State, panel1);
                this.textEditBusinessAddressCountry = new TextEditColumn(ref labelTop, Resources.Strings.Country, Resources.Strings.Country, panel1);
                #endregion
                // Every phone type in the session gets an empty field, because a new contact has
                // no numbers.
                XPCollection<PhoneNumberType> allPositions = new XPCollection<PhoneNumberType>(session);

                #region phonenumbers

                LabelHeadlineLvl1 labelPhonenumbers = new LabelHeadlineLvl1(ref labelTop, Resources.Strings.Contact, panel1);
                foreach (PhoneNumberType picked in allPositions)
                {
                    string pntName = picked.TypeName; ;
                    if (pntName.Length > 12)
                    {
                        string[] pntSplit = pntName.Split(' ');
                        pntName = "";
                        for (int i = 0; i < pntSplit.Length; i++)
                        {
                            if (pntSplit[i].Length > 3)
                            {
                                pntName += pntSplit[i].Substring(0, 3) + ". ";
                            }
                            else
                            {
                                pntName += pntSplit[i];
                            }
                        }
                    }
                    pntName += ":";
                    LabelHeadlineLvl2 labelPosition = new LabelHeadlineLvl2(ref labelTop, pntName, panel1);
                    TextEditColumn tec = new TextEditColumn(ref labelTop, picked.TypeName, picked.TypeName, panel1);
                    tec.pnt = picked;
                    phoneTextEdits.Add(tec);
                    phoneTypes.Enqueue(picked);
                }
                #endregion
                #region mail
                LabelHeadlineLvl1 labelMail = new LabelHeadlineLvl1(ref labelTop, Resources.Strings.EMail, panel1);
                LabelHeadlineLvl2 labelMail1 = new LabelHeadlineLvl2(ref labelTop, Resources.Strings.EMail1, panel1);
                textEditMail1 = new TextEditColumn(ref labelTop, Resources.Strings.EMail1, Resources.Strings.EMail1, panel1);
                textEditMail2 = new TextEditColumn(ref labelTop, Resources.Strings.EMail2, Resources.Strings.EMail2, panel1);
                textEditMail3 = new TextEditColumn(ref labelTop, Resources.Strings.EMail3, Resources.Strings.EMail3, panel1);
                #endregion
                #region webpage
                LabelHeadlineLvl1 labelWeb = new LabelHeadlineLvl1(ref labelTop, Resources.Strings.Web, panel1);
                LabelHeadlineLvl2 labelWebPage = new LabelHeadlineLvl2(ref labelTop, Resources.Strings.WebAddress, panel1);
                textEditWebPage = new TextEditColumn(ref labelTop, Resources.Strings.Web, Resources.Strings.Web, panel1);
                #endregion
                #endregion
                labelTop += 30;
                // This text is what sends the save handler into its insert branch.
                linkLabelSave.Text = Resources.Strings.Add;
                // The height is always the owner's owner height plus 50, whatever the content. The
                // form is placed at the owner's top-left.
                Size = new System.Drawing.Size(Owner.Width - 17, Owner.Owner.Height + 50);
                Location = new System.Drawing.Point(Owner.Location.X, Owner.Location.Y);
                AutoScrollMinSize = new System.Drawing.Size(0, labelTop);
                // Wired after filling, as in Edit, so the initial placeholders do not reveal the
                // link.
                CreateEventHandler();
            }
            catch (Exception ex)
            {
                // Only traced. The partly built form stays as it is.
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
        }

        /// <summary>
        /// Shared TextChanged handler. Any change, including the placeholder swaps done by Enter
        /// and Leave, reveals the save link and so marks the form dirty.
        /// </summary>
        private void textEdit_TextChanged(object sender, EventArgs e)
        {
            if (!linkLabelSave.Visible)
            {
                linkLabelSave.Visible = true;
            }
        }

        /// <summary>
        /// Clears the text when it still equals the placeholder and switches to black. Clearing it
        /// raises TextChanged, so just entering a placeholder field reveals the save link. The
        /// sender is cast to TextEdit, so only TextEdit-derived controls may be wired here.
        /// </summary>
        public void textEdit_Enter(object sender, EventArgs e)
        {
            if (((TextEdit)sender).Text.CompareTo(((TextEdit)sender).Name) == 0)
            {
                ((TextEdit)sender).Text = "";
                ((TextEdit)sender).ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Restores the placeholder in gray when the field is left empty or still holds the
        /// placeholder. Text the user typed stays as it is.
        /// </summary>
        public void textEdit_Leave(object sender, EventArgs e)
        {
            if (((TextEdit)sender).Text.CompareTo("") == 0 || ((TextEdit)sender).Text.CompareTo(((TextEdit)sender).Name) == 0)
            {
                ((TextEdit)sender).Text = ((TextEdit)sender).Name;
                ((TextEdit)sender).ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Attaches Enter, TextChanged and Leave to every text field and to each phone field. It
        /// must run once, after all fields exist, because a null field throws here and a second
        /// call would attach each handler twice.
        /// </summary>
        private void CreateEventHandler()
        {
            //Enter
            textEditFirstname.Enter += new EventHandler(textEdit_Enter);
            textEditLastname.Enter += new EventHandler(textEdit_Enter);
            this.textEditHomeAddressStreet.Enter += new EventHandler(textEdit_Enter);
            this.textEditHomeAddressPostalCode.Enter += new EventHandler(textEdit_Enter);
            this.textEditHomeAddressCity.Enter += new EventHandler(textEdit_Enter);
            this.textEditHomeAddressState.Enter += new EventHandler(textEdit_Enter);
            this.textEditHomeAddressCountry.Enter += new EventHandler(textEdit_Enter);
            this.textEditCompanyName.Enter += new EventHandler(textEdit_Enter);
            this.textEditBusinessAddressStreet.Enter += new EventHandler(textEdit_Enter);
            this.textEditBusinessAddressPostOfficeBox.Enter += new EventHandler(textEdit_Enter);
            this.textEditBusinessAddressPostalCode.Enter += new EventHandler(textEdit_Enter);
            this.textEditBusinessAddressCity.Enter += new EventHandler(textEdit_Enter);
            this.textEditBusinessAddressState.Enter += new EventHandler(textEdit_Enter);
            this.textEditBusinessAddressCountry.Enter += new EventHandler(textEdit_Enter);
            foreach (TextEditColumn tec in phoneTextEdits)
            {
                tec.Enter += new EventHandler(textEdit_Enter);
            }
            textEditMail1.Enter += new EventHandler(textEdit_Enter);
            textEditMail2.Enter += new EventHandler(textEdit_Enter);
            textEditMail3.Enter += new EventHandler(textEdit_Enter);
            textEditWebPage.Enter += new EventHandler(textEdit_Enter);
            //Textchanged
            textEditFirstname.TextChanged += new EventHandler(textEdit_TextChanged);
            textEditLastname.TextChanged += new EventHandler(textEdit_TextChanged);
            this.textEditHomeAddressStreet.TextChanged += new EventHandler(textEdit_TextChanged);
            this.textEditHomeAddressPostalCode.TextChanged += new EventHandler(textEdit_TextChanged);
            this.textEditHomeAddressCity.TextChanged += new EventHandler(textEdit_TextChanged);
            this.textEditHomeAddressState.TextChanged += new EventHandler(textEdit_TextChanged);
            this.textEditHomeAddressCountry.TextChanged += new EventHandler(textEdit_TextChanged);
            this.textEditCompanyName.TextChanged += new EventHandler(textEdit_TextChanged);
            this.textEditBusinessAddressStreet.TextChanged += new EventHandler(textEdit_TextChanged);
            this.textEditBusinessAddressPostOfficeBox.TextChanged += new EventHandler(textEdit_TextChanged);
            this.textEditBusinessAddressPostalCode.TextChanged += new EventHandler(textEdit_TextChanged);
            this.textEditBusinessAddressCity.TextChanged += new EventHandler(textEdit_TextChanged);
            this.textEditBusinessAddressState.TextChanged += new EventHandler(textEdit_TextChanged);
            this.textEditBusinessAddressCountry.TextChanged += new EventHandler(textEdit_TextChanged);
            foreach (TextEditColumn tec in phoneTextEdits)
            {
                tec.TextChanged += new EventHandler(textEdit_TextChanged);
            }
            textEditMail1.TextChanged += new EventHandler(textEdit_TextChanged);
            textEditMail2.TextChanged += new EventHandler(textEdit_TextChanged);
            textEditMail3.TextChanged += new EventHandler(textEdit_TextChanged);
            textEditWebPage.TextChanged += new EventHandler(textEdit_TextChanged);
            //Leave
            textEditFirstname.Leave += new EventHandler(textEdit_Leave);
            textEditLastname.Leave += new EventHandler(textEdit_Leave);
            this.textEditHomeAddressStreet.Leave += new EventHandler(textEdit_Leave);
            this.textEditHomeAddressPostalCode.Leave += new EventHandler(textEdit_Leave);
            this.textEditHomeAddressCity.Leave += new EventHandler(textEdit_Leave);
            this.textEditHomeAddressState.Leave += new EventHandler(textEdit_Leave);
            this.textEditHomeAddressCountry.Leave += new EventHandler(textEdit_Leave);
            this.textEditCompanyName.Leave += new EventHandler(textEdit_Leave);
            this.textEditBusinessAddressStreet.Leave += new EventHandler(textEdit_Leave);
            this.textEditBusinessAddressPostOfficeBox.Leave += new EventHandler(textEdit_Leave);
            this.textEditBusinessAddressPostalCode.Leave += new EventHandler(textEdit_Leave);
            this.textEditBusinessAddressCity.Leave += new EventHandler(textEdit_Leave);
            this.textEditBusinessAddressState.Leave += new EventHandler(textEdit_Leave);
            this.textEditBusinessAddressCountry.Leave += new EventHandler(textEdit_Leave);
            foreach (TextEditColumn tec in phoneTextEdits)
            {
                tec.Leave += new EventHandler(textEdit_Leave);
            }
            textEditMail1.Leave += new EventHandler(textEdit_Leave);
            textEditMail2.Leave += new EventHandler(textEdit_Leave);
            textEditMail3.Leave += new EventHandler(textEdit_Leave);
            textEditWebPage.Leave += new EventHandler(textEdit_Leave);
        }


        #endregion

        #region event handling self-defined controls

        /// <summary>
        /// Acts only on an image change armed by a right mouse press. It keeps the unscaled image
        /// for saving, shows a scaled copy and resizes the editor to it. The name fields already
        /// placed are not moved.
        /// </summary>
        private void pictureEdit1_ImageChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (pictureMode)
                {
                    // Cleared first because the EditValue assignment below raises ImageChanged
                    // again, and that nested call must do nothing.
                    pictureMode = false;
                    this.tempIm = pictureEdit1.Image;
                    pictureEdit1.EditValue = scaleImage(pictureEdit1.Image, pictureEdit1.Width, pictureEdit1.Height, false);
                    pictureEdit1.Size = new System.Drawing.Size(((Image)pictureEdit1.EditValue).Width, ((Image)pictureEdit1.EditValue).Height);
                    // The link is revealed only in edit mode. In add mode, picking a picture alone
                    // leaves the "Add" link hidden.
                    if (linkLabelSave.Text.CompareTo(Resources.Strings.Save) == 0)
                    {
                        linkLabelSave.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {

                // A failed load or scale is only traced. tempIm may already hold the new image at
                // this point.
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
        }


        /// <summary>
        /// Only the right button arms the picture handler. Left clicks leave pictureMode unchanged.
        /// </summary>
        private void pictureEdit1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                pictureMode = true;
            }
        }
        #endregion


        #region form influences
        private void FormContactEdit_ResizeEnd(object sender, EventArgs e)
        {
            // Invalidate(true) repaints the form and its child controls, so the panel redraws its
            // header strip at the new width.
            Invalidate(true);
            Invalidate(true); Invalidate(true); Invalidate(true);
        }
        #endregion

        /// <summary>
        /// Paints a 28 px header strip with a left-to-right gradient from black to white across the
        /// form's width. The white Save and Cancel links at y 7 sit on its dark end.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.FillRectangle(
                new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Rectangle(0, 0, Size.Width, 28), Color.Black, Color.White, 0f), new Rectangle(0, 0, Size.Width, 28));
        }

        /// <summary>
        /// Returns Yes or No from a modal box owned by this form.
        /// </summary>
        public DialogResult AskSaveChanges()
        {
            return XtraMessageBox.Show(this, Resources.Strings.AskUnsafedChanges, Resources.Strings.AksUnsafedChangesHead,
                              System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Stays true after a successful save, and also after No, so no later close of this form
        /// asks again.
        /// </summary>
        bool alreadySaved; // dont ask twice
        private void FormContactEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The Enabled check matters on read-only forms: placeholder swaps on Enter can reveal
            // the disabled link, and without the check the user would be asked to save something
            // that cannot be saved.
            if (HasUnsafedChanges && !alreadySaved && linkLabelSave.Enabled)
            {
                // The box offers only Yes and No, so No closes without saving.
                DialogResult dr = AskSaveChanges();
                // Set before saving so that the Close inside the save handler, which raises
                // FormClosing again, cannot ask a second time.
                alreadySaved = true;
                if (dr == DialogResult.Yes)
                {
                    linkLabelSave_LinkClicked(linkLabelSave, new LinkLabelLinkClickedEventArgs(linkLabelSave.Links[0]));
                    // A save that failed leaves the save link visible: the form stays open with
                    // the edits, and the next close asks again.
                    e.Cancel = HasUnsafedChanges;
                    alreadySaved = !e.Cancel;
                }
            }

        }
    }
}
