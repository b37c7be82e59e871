/*
 * Stores one contact as a DevExpress XPO object and converts it to and from vCard text and
 * Base64-wrapped XML. Plain fields are written through SetPropertyValue. The individual phone
 * properties read and write PhoneNumber children that are found by their English type name, and
 * PhoneNumbersCSV packs all of those children into one string for serialization. Folder membership
 * lives in the many-to-many Folders collection; on transfer the folder keys travel in
 * DesiredFolderIds, and SetDesiredReferences applies them in the target session afterwards. The
 * Picture, Salutation and Gender setters clear the cached thumbnail, so PictureOrDefault rebuilds
 * it on its next read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using BLL.Resources;
using BLL.Trace;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using EWSoftware.PDI;
using EWSoftware.PDI.Objects;
using EWSoftware.PDI.Parser;
using EWSoftware.PDI.Properties;
using LowLevelTools;
using ContactFolders = System.Collections.Generic.IEnumerable<BLL.ContactFolder>;
using File = System.IO.File;
using Image = System.Drawing.Image;

namespace BLL
{
    /// <summary>
    /// A contact that can sit in several contact folders at once and be linked to appointments;
    /// deletion rights, write rights and the folder strip all look at every linked folder rather
    /// than a single owner.
    /// </summary>
    public class FolderContactItem : FolderItem
    {
        protected override void OnSaved()
        {
            base.OnSaved();
        }

        /// <summary>
        /// Deletes the instance if possible, deletes it if user has access rights.
        /// </summary>
        /// <param name="testForUserRights">if set to <c>true</c> [test for user rights].</param>
        public void Delete(bool testForUserRights)
        {
            //testen ob alle in meinen ordnern sind
            if (testForUserRights)
                foreach (ContactFolder folder in Folders)
                {
                    // One folder without CanRemoveContent is enough to abort, and the caller gets
                    // no signal that nothing was deleted.
                    if (!folder.CanRemoveContent)
                        return;
                }
            // Also reached when the contact is in no folder at all, because the loop then never
            // returns early; passing false skips the check entirely.
            base.Delete();
        }

        #region entity properties

        private string facebookId;

        [Size(20)]
        public string FacebookId
        {
            get { return facebookId; }
            // The value passes through Truncate with the same limit of 20 that the Size attribute
            // declares; the LinkedIn and Twitter ids below follow the same rule.
            set { SetPropertyValue("FacebookId", ref facebookId,Truncate(value,20)); }
        }

        private string linkedinId;

        [Size(20)]
        public string LinkedinId
        {
            get { return linkedinId; }
            set { SetPropertyValue("LinkedinId", ref linkedinId, Truncate(value, 20)); }
        }

        private string twitterId;

        [Size(20)]
        public string TwitterId
        {
            get { return twitterId; }
            set { SetPropertyValue("TwitterId", ref twitterId, Truncate(value, 20)); }
        }

        /// <summary>
        /// Time of day is dropped from now, and the year of Birthday is ignored. Example: on 10
        /// March 2024 a birthday stored as 2 May 1980 gives 2 May 2024, while one stored as 15
        /// January 1980 lies before today, so diff2 is negative and the result is 15 January 2025.
        /// A birthday falling on today gives diff2 of zero and returns today.
        /// </summary>
        public DateTime NextBirthday
        {
            get
            {                               
                DateTime now = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                //letzter Tag des aktuellen Jahres
                DateTime yenow = new DateTime(DateTime.Now.Year, 12, 31);
                //Birtday aktuelles jahr
                DateTime bdthisyear = new DateTime(DateTime.Now.Year, Birthday.Month, Birthday.Day);
                //verbleibende Tage in diesem Jahr
                TimeSpan diff1 = yenow.Subtract(now);
                //Tage bis zum Geburtstag
                TimeSpan diff2 = bdthisyear.Subtract(now);
                //wenns dieses Jahr schon war, dann gleich ins nechste
                if (diff2 < TimeSpan.Zero || diff2 > diff1) return new DateTime(DateTime.Now.Year+1, Birthday.Month, Birthday.Day);
                return new DateTime(DateTime.Now.Year, Birthday.Month, Birthday.Day);
            }
        }

        #region -- Folder Names  --

        /// <summary>
        /// Every name is followed by a semicolon, including the last, so two folders A and B give
        /// "A;B;" and no folders give an empty string; GetFoldersCSV is the variant that drops the
        /// final separator.
        /// </summary>
        [XmlIgnore]
        [NonPersistent]
        public string FolderNamesCSV
        {
            get
            {
                StringBuilder folderNamesCSV = new StringBuilder();
                foreach (ContactFolder folder in Folders)
                {
                    folderNamesCSV.Append(folder.ResourceDisplayName).Append(";");
                }

                return folderNamesCSV.ToString();
            }
        }

        #endregion

        #region -- Phone Numbers  --

        /// <summary>
        /// Each phone property in this region is a view onto one PhoneNumber child. The getter
        /// finds the child through GetPhoneNumberByTypeDef and yields null when none exists. The
        /// setter goes through SetPhoneNumber, where null or empty deletes the child and any other
        /// text creates or updates it.
        /// </summary>
        [XmlIgnore]
        [NonPersistent]
        public string BusinessPhone
        {
            get
            {
                PhoneNumber pn = GetPhoneNumberByTypeDef(App.PhoneNumerTypes.Business_Phone);
                return pn != null ? pn.Number : null;
            }
            set { SetPhoneNumber(App.PhoneNumerTypes.Business_Phone, value); }
        }

        [NonPersistent]
        [XmlIgnore]
        public string BusinessPhone2
        {
            get
            {
                PhoneNumber pn = GetPhoneNumberByTypeDef(App.PhoneNumerTypes.Business_Phone_2);
                return pn != null ? pn.Number : null;
            }
            set { SetPhoneNumber(App.PhoneNumerTypes.Business_Phone_2, value); }
        }

        [NonPersistent]
        [XmlIgnore]
        public string BusinessMobilePhone
        {
            get
            {
                PhoneNumber pn = GetPhoneNumberByTypeDef(App.PhoneNumerTypes.Business_Mobile_Phone);
                return pn != null ? pn.Number : null;
            }
            set { SetPhoneNumber(App.PhoneNumerTypes.Business_Mobile_Phone, value); }
        }

        [XmlIgnore]
        [NonPersistent]
        public string BusinessFax
        {
            get
            {
                PhoneNumber pn = GetPhoneNumberByTypeDef(App.PhoneNumerTypes.Business_Fax);
                return pn != null ? pn.Number : null;
            }
            set { SetPhoneNumber(App.PhoneNumerTypes.Business_Fax, value); }
        }

        [XmlIgnore]
        [NonPersistent]
        public string HomePhone
        {
            get
            {
                PhoneNumber pn = GetPhoneNumberByTypeDef(App.PhoneNumerTypes.Home_Phone);
                return pn != null ? pn.Number : null;
            }
            set { SetPhoneNumber(App.PhoneNumerTypes.Home_Phone, value); }
        }

        [NonPersistent]
        [XmlIgnore]
        public string HomePhone2
        {
            get
            {
                PhoneNumber pn = GetPhoneNumberByTypeDef(App.PhoneNumerTypes.Home_Phone_2);
                return pn != null ? pn.Number : null;
            }
            set { SetPhoneNumber(App.PhoneNumerTypes.Home_Phone_2, value); }
        }

        [XmlIgnore]
        [NonPersistent]
        public string HomeMobilePhone
        {
            get
            {
                PhoneNumber pn = GetPhoneNumberByTypeDef(App.PhoneNumerTypes.Home_Mobile_Phone);
                return pn != null ? pn.Number : null;
            }
            set { SetPhoneNumber(App.PhoneNumerTypes.Home_Mobile_Phone, value); }
        }

        [NonPersistent]
        [XmlIgnore]
        public string HomeFax
        {
            get
            {
                PhoneNumber pn = GetPhoneNumberByTypeDef(App.PhoneNumerTypes.Home_Fax);
                return pn != null ? pn.Number : null;
            }
            set { SetPhoneNumber(App.PhoneNumerTypes.Home_Fax, value); }
        }

        [XmlIgnore]
        [NonPersistent]
        public string CarPhone
        {
            get
            {
                PhoneNumber pn = GetPhoneNumberByTypeDef(App.PhoneNumerTypes.Car_Phone);
                return pn != null ? pn.Number : null;
            }
            set { SetPhoneNumber(App.PhoneNumerTypes.Car_Phone, value); }
        }

        [NonPersistent]
        [XmlIgnore]
        public string Pager
        {
            get
            {
                PhoneNumber pn = GetPhoneNumberByTypeDef(App.PhoneNumerTypes.Pager);
                return pn != null ? pn.Number : null;
            }
            set { SetPhoneNumber(App.PhoneNumerTypes.Pager, value); }
        }

        [XmlIgnore]
        [NonPersistent]
        public string Skype
        {
            get
            {
                PhoneNumber pn = GetPhoneNumberByTypeDef(App.PhoneNumerTypes.Skype);
                return pn != null ? pn.Number : null;
            }
            set { SetPhoneNumber(App.PhoneNumerTypes.Skype, value); }
        }

        #endregion

        #region -- Gender  --

        /// <summary>
        /// Returns the localized resource text for a known gender and null for UNKNOWN, so display
        /// code must handle a missing value.
        /// </summary>
        public string GenderString
        {
            get
            {
                if (Gender == Genders.FEMALE)
                    return Strings.FEMALE;
                if (Gender == Genders.MALE)
                    return Strings.MALE;
                return null;
            }
        }
        #endregion


        #region -- Folder  --

        public override FolderTypes FolderType
        {
            get
            {
                return FolderTypes.ContactFolder;
            }
        }

        /// <summary>
        /// Joins the folder OIDs with commas and then drops the final comma, so two folders give
        /// "keyA,keyB". FromVCardString splits a value of this form on commas when it reads the
        /// FolderIdStrings custom property. A null Folders collection, or an empty one, yields an
        /// empty string.
        /// </summary>
        public string FolderIdStrings
        {
            get
            {
                var folderidstrings = new StringBuilder();
                if (Folders != null)
                    foreach (Folder folder in Folders)
                    {
                        folderidstrings.Append(folder.OID.ToString());
                        folderidstrings.Append(",");
                    }
                if (folderidstrings.Length > 1)
                    folderidstrings.Remove(folderidstrings.Length - 1, 1);

                return folderidstrings.ToString();
            }
        }

        /// <summary>
        /// Returns a bitmap of the requested size whose Tag points back to this contact. With no
        /// folders it stays blank; a drawing error is logged and the partly drawn bitmap is still
        /// returned.
        /// </summary>
        public override Image GetFolderImagesAndTexts(int width, int height, Font font, Color backColor)
        {
            var bmp = new Bitmap(width, height);
            bmp.Tag = this;
            try
            {
                Graphics g = Graphics.FromImage(bmp);
                if (Folders == null || Folders.Count == 0)
                    return bmp;
                DrawFolderImagesAndTexts(g, width, height, font, backColor);
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
            return bmp;
        }

        /// <summary>
        /// Draws in two passes along one row: first one coloured square per folder, then all folder
        /// names after the last square. Example: three folders put squares at x = 0, 12 and 24 and
        /// start the first name at x = 36, each further name following at the measured width of the
        /// one before.
        /// </summary>
        public override void DrawFolderImagesAndTexts(Graphics g, int width, int height, Font font, Color backColor)
        {
            if (Folders == null || Folders.Count == 0)
                return;
            using (var b = new SolidBrush(backColor))
            {
                // Fills the whole area with backColor first, so whatever was drawn on the Graphics
                // earlier does not show through.
                g.FillRectangle(b, new Rectangle(0, 0, width, height));

                const int iconWidth = 10;
                const int padding = 2;
                int x = 0;

                /*
                 * damit mehrere contact folder namen richtig untereinander stehen
                 * müssen sie sortier sein. z.B. "so":   abc,abc,bbc
                 */
                Folders.Sorting.Add(new SortProperty("ResourceDisplayName", SortingDirection.Ascending));

                //erst die bilder 
                foreach (Folder f in Folders)
                {
                    // Centres the 10 pixel square vertically: a height of 20 gives y = 5.
                    int y = (height - iconWidth)/2;
                    Color c = f.Color;
                    PaintUtils.PaintRoundFilledSquare(g, c, x, y);
                    x += iconWidth + padding;
                }
                foreach (Folder f in Folders)
                {
                    // Centres the text vertically on the font height.
                    int y = height/2 - font.Height/2;
                    g.DrawString(f.ResourceDisplayName, font, Brushes.Black, x, y);
                    // Advances by the measured text width, so the names follow one another
                    // directly without a separator character.
                    x += (int) g.MeasureString(f.ResourceDisplayName, font).Width;
                }
            }
        }

        /// <summary>
        /// Removes exactly the separator's length from the end, so multi-character separators work
        /// as well. Example: separator " / " with folders A and B gives "A / B"; no folders give an
        /// empty string.
        /// </summary>
        public override string GetFoldersCSV(string seperator)
        {
            StringBuilder csv = new StringBuilder();
            foreach (Folder f in Folders)
            {
                csv.Append(f.ResourceDisplayName).Append(seperator);
            }
            if (csv.Length > 0)
                csv.Remove(csv.Length - seperator.Length, seperator.Length);
            return csv.ToString();
        }
        #endregion

        #region -- Folders  --

        /// <summary>
        /// Many-to-many link to ContactFolder through the named association. XmlIgnore keeps it out
        /// of the XML form, where folder keys travel in DesiredFolderIds instead.
        /// </summary>
        [XmlIgnore]
        [Association("Folders-ContactItems", typeof (ContactFolder))]
        public XPCollection<ContactFolder> Folders
        {
            get { return GetCollection<ContactFolder>("Folders"); }
        }

        /// <summary>
        /// True only when every linked folder allows writing; with no folders the loop does not run
        /// and the result is true.
        /// </summary>
        public bool CanWriteContent
        {
            get
            {
                foreach (ContactFolder f in Folders)
                {
                    if (!f.CanWriteContent)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Same rule that Delete(true) applies: one folder refusing removal makes the result false,
        /// and no folders make it true.
        /// </summary>
        public bool CanRemoveContent
        {
            get
            {
                foreach (ContactFolder f in Folders)
                {
                    if (!f.CanRemoveContent)
                        return false;
                }
                return true;
            }
        }

        #endregion

        /// <summary>
        /// Links the contact to appointments; XmlIgnore keeps these links out of the XML form.
        /// </summary>
        [Association("Appointments-Contacts", typeof(FolderApptItem)), XmlIgnore()]
        public XPCollection<FolderApptItem> Appointments
        {
            get { return GetCollection<FolderApptItem>("Appointments"); }
        }


        /// <summary>
        /// Fills scaledDefault lazily on the first read and reuses it afterwards. The Picture,
        /// Salutation and Gender setters reset it to null, so a change shows up on the next read.
        /// </summary>
        [NonPersistent]
        public Image PictureOrDefault
        {
            get
            {
                if (scaledDefault != null)
                    return scaledDefault;
                CreateScaledDefault();
                return scaledDefault;
            }
        }

        /// <summary>
        /// Prefers a 30 by 30 thumbnail of Picture. Without a picture, a known Gender picks the
        /// male or female icon; otherwise the upper-cased Salutation is searched for female
        /// markers. Example: a salutation of "Frau" or "Ms." gives the female icon, while an empty
        /// salutation gives the male icon.
        /// </summary>
        private void CreateScaledDefault()
        {
            try
            {
                Image result = null;
                if (Picture != null)
                {
                    // The thumbnail is cached and returned at once, so a stored picture always
                    // wins over the gender-based icons.
                    result = Picture.GetThumbnailImage(30, 30, null, IntPtr.Zero);
                    scaledDefault = result;
                    return;
                }
                if (Gender != Genders.UNKNOWN)
                {
                    if (Gender == Genders.MALE)
                        result = Resources.Images.gender_male;
                    else
                        result = Resources.Images.gender_female;
                }
                else
                {
                    /*Anrede testen*/
                    if (string.IsNullOrEmpty(Salutation))
                        result = Resources.Images.gender_male;
                    else
                    {
                        // These are substring tests, so any salutation that contains FR or MS
                        // anywhere counts as female.
                        string salutation = Salutation.ToUpper();
                        if (salutation.Contains("FRAU") || salutation.Contains("FR") || salutation.Contains("MISS") ||
                            salutation.Contains("MS"))
                        {
                            result = Resources.Images.gender_female;
                        }
                        else
                        {
                            result = Resources.Images.gender_male;
                        }
                    }
                }
                scaledDefault = result;
            }
            catch (Exception ex)
            {
                // On any failure the male icon is cached, so the getter does not retry the failing
                // work on every read.
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                scaledDefault = Resources.Images.gender_male;
            }
        }

        /// <summary>
        /// Delayed makes XPO load the image only when it is first read, and ImageValueConverter
        /// converts it for storage. The setter clears the cached thumbnail so PictureOrDefault
        /// picks up the new image.
        /// </summary>
        [Delayed, ValueConverter(typeof (DevExpress.Xpo.Metadata.ImageValueConverter)), XmlIgnore()]
        public Image Picture
        {
            get { return GetDelayedPropertyValue<Image>("Picture"); }
            set
            {
                SetDelayedPropertyValue("Picture", value);
                scaledDefault = null;
            }
        }

        /// <summary>
        /// Carries the picture in the XML form, since Picture itself is XmlIgnore. The getter
        /// converts through the TypeConverter registered for the image's runtime type. The setter
        /// decodes the bytes into a new Bitmap, and null clears the picture.
        /// </summary>
        [XmlElement("PictureByteArray")]
        [NonPersistent]
        public byte[] PictureByteArray
        {
            get
            {
                if (Picture != null)
                {
                    TypeConverter converter = TypeDescriptor.GetConverter(Picture.GetType());
                    return (byte[]) converter.ConvertTo(Picture, typeof (byte[]));
                }
                return null;
            }
            set
            {
                if (value != null)
                    Picture = new Bitmap(new MemoryStream(value));
                else
                    Picture = null;
            }
        }

        #region -- Names  --

        private string salutation;

        [Size(300)]
        public string Salutation
        {
            get { return salutation; }
            set
            {
                // Clearing scaledDefault matters here because CreateScaledDefault falls back to
                // the salutation when Gender is UNKNOWN.
                SetPropertyValue("Salutation", ref salutation, Truncate400(value));
                scaledDefault = null;
            }
        }

        private string title;

        [Size(300)]
        public string Title
        {
            get { return title; }
            set { SetPropertyValue("Title", ref title, Truncate400(value)); }
        }

        private string firstname;

        [Size(300)]
        public string Firstname
        {
            get { return firstname; }
            set { SetPropertyValue("Firstname", ref firstname, Truncate400(value)); }
        }

        private string middlename;

        [Size(300)]
        public string Middlename
        {
            get { return middlename; }
            set { SetPropertyValue("Middlename", ref middlename, Truncate400(value)); }
        }

        private string lastname;

        [Size(300)]
        public string Lastname
        {
            get { return lastname; }
            set { SetPropertyValue("Lastname", ref lastname, Truncate400(value)); }
        }

        /// <summary>
        /// Builds "Title Lastname, Firstname" and leaves out empty parts together with their
        /// separators. Example: title T, last name L and first name F give "T L, F"; only a first
        /// name F gives "F"; only title T and first name F give "T, F".
        /// </summary>
        public string Fullname
        {
            get
            {
                string result = "";
                if (!string.IsNullOrEmpty(Title))
                    result += Title;
                if (!string.IsNullOrEmpty(Lastname))
                {
                    if (!string.IsNullOrEmpty(result))
                        result += " ";
                    result += Lastname;
                }
                if (!string.IsNullOrEmpty(Firstname))
                {
                    if (result != "")
                        result += ", ";
                    result += Firstname;
                }
                return result;
            }
        }

        /// <summary>
        /// Same layout as Fullname without the title: "L, F", or just whichever of the two parts is
        /// set, or an empty string.
        /// </summary>
        public string FullnameWithoutTitle
        {
            get
            {
                string result = "";
                if (!string.IsNullOrEmpty(Lastname))
                {
                    if (!string.IsNullOrEmpty(result))
                        result += " ";
                    result += Lastname;
                }
                if (!string.IsNullOrEmpty(Firstname))
                {
                    if (result != "")
                        result += ", ";
                    result += Firstname;
                }
                return result;
            }
        }

        private string suffix;

        [Size(300)]
        public string Suffix
        {
            get { return suffix; }
            set { SetPropertyValue("Suffix", ref suffix, Truncate400(value)); }
        }

        private string assistantName;

        [Size(300)]
        public string AssistantName
        {
            get { return assistantName; }
            set { SetPropertyValue("AssistantName", ref assistantName, Truncate400(value)); }
        }

        private string companyName;

        [Size(300)]
        public string CompanyName
        {
            get { return companyName; }
            set { SetPropertyValue("CompanyName", ref companyName, Truncate400(value)); }
        }

        private string department;

        [Size(300)]
        public string Department
        {
            get { return department; }
            set { SetPropertyValue("Department", ref department, Truncate400(value)); }
        }

        private string jobTitle;

        [Size(300)]
        public string JobTitle
        {
            get { return jobTitle; }
            set { SetPropertyValue("JobTitle", ref jobTitle, Truncate400(value)); }
        }

        private string officeLocation;

        [Size(300)]
        public string OfficeLocation
        {
            get { return officeLocation; }
            set { SetPropertyValue("OfficeLocation", ref officeLocation, Truncate400(value)); }
        }

        #endregion

        #region -- E-Mails  --

        private string email1Address;

        [Size(300)]
        public string Email1Address
        {
            get { return email1Address; }
            set { SetPropertyValue("Email1Address", ref email1Address, Truncate400(value)); }
        }

        private string email2Address;

        [Size(300)]
        public string Email2Address
        {
            get { return email2Address; }
            set { SetPropertyValue("Email2Address", ref email2Address, Truncate400(value)); }
        }

        private string email3Address;

        [Size(300)]
        public string Email3Address
        {
            get { return email3Address; }
            set { SetPropertyValue("Email3Address", ref email3Address, Truncate400(value)); }
        }

        #endregion

        #region -- More Fields  --

        private string webPage;

        [Size(300)]
        public string WebPage
        {
            get { return webPage; }
            set { SetPropertyValue("WebPage", ref webPage, Truncate400(value)); }
        }

        /// <summary>
        /// Stored as a full DateTime, though NextBirthday uses only its month and day; an unset
        /// value stays at DateTime.MinValue, which NextBirthday treats as 1 January.
        /// </summary>
        private DateTime birthday;

        public DateTime Birthday
        {
            get { return birthday; }
            set { SetPropertyValue("Birthday", ref birthday, value); }
        }

        /// <summary>
        /// Returns null when there is no last name. Otherwise the salutation is used as given, or,
        /// when it is empty, a German form derived from Gender; the first name is added only when
        /// the gender or a salutation is known. Example: Gender UNKNOWN, no salutation, title T,
        /// first name F and last name L give "Herr/Frau T L", while Gender FEMALE gives "Frau T F
        /// L".
        /// </summary>
        public string ShippingNameDE
        {
            get
            {
                if (string.IsNullOrEmpty(Lastname))
                    return null;
                string result = "";
                if (!string.IsNullOrEmpty(Salutation))
                    result += Salutation;
                else
                {
                    if (Gender == Genders.FEMALE)
                        result += "Frau";
                    else if (Gender == Genders.MALE)
                        result += "Herr";
                    else if (Gender == Genders.UNKNOWN)
                        result += "Herr/Frau";
                }
                if (!string.IsNullOrEmpty(Title))
                    result = result + " " + Title;
                if (!string.IsNullOrEmpty(Firstname))
                {
                    if (Gender != Genders.UNKNOWN || !string.IsNullOrEmpty(Salutation))
                        result = result + " " + Firstname;
                }
                result = result + " " + Lastname;
                return result;
            }
        }

        /// <summary>
        /// English counterpart of ShippingNameDE using Ms., Mr. and Mr./Ms., with the same rules
        /// for null, title and first name. Example: Gender MALE, no title, first name F and last
        /// name L give "Mr. F L".
        /// </summary>
        public string ShippingNameEN
        {
            get
            {
                if (string.IsNullOrEmpty(Lastname))
                    return null;
                string result = "";
                if (!string.IsNullOrEmpty(Salutation))
                    result += Salutation;
                else
                {
                    if (Gender == Genders.FEMALE)
                        result += "Ms.";
                    else if (Gender == Genders.MALE)
                        result += "Mr.";
                    else if (Gender == Genders.UNKNOWN)
                        result += "Mr./Ms.";
                }
                if (!string.IsNullOrEmpty(Title))
                    result = result + " " + Title;
                if (!string.IsNullOrEmpty(Firstname))
                {
                    if (Gender != Genders.UNKNOWN || !string.IsNullOrEmpty(Salutation))
                        result = result + " " + Firstname;
                }
                result = result + " " + Lastname;
                return result;
            }
        }

        /// <summary>
        /// Travels in vCard as a tick-count custom property; the import accepts only a positive
        /// count, so the zero ticks of an unset value come back as unset.
        /// </summary>
        private DateTime anniversary;

        public DateTime Anniversary
        {
            get { return anniversary; }
            set { SetPropertyValue("Anniversary", ref anniversary, value); }
        }

        private string spouse;

        [Size(300)]
        public string Spouse
        {
            get { return spouse; }
            set { SetPropertyValue("Spouse", ref spouse, Truncate400(value)); }
        }

        private string children;

        [Size(300)]
        public string Children
        {
            get { return children; }
            set { SetPropertyValue("Children", ref children, Truncate400(value)); }
        }

        private string customerID;

        [Size(300)]
        public string CustomerID
        {
            get { return customerID; }
            set { SetPropertyValue("CustomerID", ref customerID, Truncate400(value)); }
        }

        /// <summary>
        /// The numbers are the enum's integer values; the value that actually reaches the database
        /// goes through GenderValueConverter on the Gender property.
        /// </summary>
        public enum Genders
        {
            UNKNOWN = 0,
            MALE = 1,
            FEMALE = 2
        }

        private Genders gender;

        [XmlIgnore()]
        [ValueConverter(typeof (GenderValueConverter))]
        public Genders Gender
        {
            get { return gender; }
            set
            {
                // Clears the cached thumbnail because a known gender decides which default icon is
                // shown.
                SetPropertyValue("Gender", ref gender, value);
                scaledDefault = null;
            }
        }

        /// <summary>
        /// Never returns UNKNOWN: a set Gender wins, otherwise the lower-cased salutation is
        /// searched for female markers and anything else counts as male. Example: no gender with
        /// salutation "Mrs" gives FEMALE, and no gender with no salutation gives MALE.
        /// </summary>
        public Genders GenderBestGuess
        {
            get
            {
                if (Gender != Genders.UNKNOWN)
                    return Gender;
                /*else guess*/
                String sal = (Salutation ?? "").ToLower();
                if (sal.Contains("frau") || sal.Contains("ms") || sal.Contains("mrs") || sal.Contains("fr."))
                    return Genders.FEMALE;
                return Genders.MALE;
            }
        }

        /// <summary>
        /// Carries Gender in the XML form, since Gender is XmlIgnore. Both directions use
        /// GenderValueConverter, the converter declared for the stored column, so the XML form and
        /// the database share one representation.
        /// </summary>
        [NonPersistent]
        public object GenderSerializable
        {
            get
            {
                GenderValueConverter converter = new GenderValueConverter();
                return converter.ConvertToStorageType(Gender);
            }
            set
            {
                GenderValueConverter converter = new GenderValueConverter();
                Gender = (Genders) converter.ConvertFromStorageType(value);
            }
        }

        private string hobby;

        [Size(300)]
        public string Hobby
        {
            get { return hobby; }
            set { SetPropertyValue("Hobby", ref hobby, Truncate400(value)); }
        }

        private string language;

        [Size(300)]
        public string Language
        {
            get { return language; }
            set { SetPropertyValue("Language", ref language, Truncate400(value)); }
        }

        #endregion

        #region -- Addresses  --

        private string homeAddressStreet;

        [Size(300)]
        public string HomeAddressStreet
        {
            get { return homeAddressStreet; }
            set { SetPropertyValue("HomeAddressStreet", ref homeAddressStreet, Truncate400(value)); }
        }

        private string homeAddressCity;

        [Size(300)]
        public string HomeAddressCity
        {
            get { return homeAddressCity; }
            set { SetPropertyValue("HomeAddressCity", ref homeAddressCity, Truncate400(value)); }
        }

        private string homeAddressState;

        [Size(300)]
        public string HomeAddressState
        {
            get { return homeAddressState; }
            set { SetPropertyValue("HomeAddressState", ref homeAddressState, Truncate400(value)); }
        }

        private string homeAddressPostalCode;

        [Size(300)]
        public string HomeAddressPostalCode
        {
            get { return homeAddressPostalCode; }
            set { SetPropertyValue("HomeAddressPostalCode", ref homeAddressPostalCode, Truncate400(value)); }
        }

        private string homeAddressPostOfficeBox;

        [Size(300)]
        public string HomeAddressPostOfficeBox
        {
            get { return homeAddressPostOfficeBox; }
            set { SetPropertyValue("HomeAddressPostOfficeBox", ref homeAddressPostOfficeBox, Truncate400(value)); }
        }

        private string homeAddressCountry;

        [Size(300)]
        public string HomeAddressCountry
        {
            get { return homeAddressCountry; }
            set { SetPropertyValue("HomeAddressCountry", ref homeAddressCountry, Truncate400(value)); }
        }

        private string otherAddressStreet;

        [Size(300)]
        public string OtherAddressStreet
        {
            get { return otherAddressStreet; }
            set { SetPropertyValue("OtherAddressStreet", ref otherAddressStreet, Truncate400(value)); }
        }

        private string otherAddressCity;

        [Size(300)]
        public string OtherAddressCity
        {
            get { return otherAddressCity; }
            set { SetPropertyValue("OtherAddressCity", ref otherAddressCity, Truncate400(value)); }
        }

        private string otherAddressState;

        [Size(300)]
        public string OtherAddressState
        {
            get { return otherAddressState; }
            set { SetPropertyValue("OtherAddressState", ref otherAddressState, Truncate400(value)); }
        }

        private string otherAddressPostalCode;

        [Size(300)]
        public string OtherAddressPostalCode
        {
            get { return otherAddressPostalCode; }
            set { SetPropertyValue("OtherAddressPostalCode", ref otherAddressPostalCode, Truncate400(value)); }
        }

        private string otherAddressPostOfficeBox;

        [Size(300)]
        public string OtherAddressPostOfficeBox
        {
            get { return otherAddressPostOfficeBox; }
            set { SetPropertyValue("OtherAddressPostOfficeBox", ref otherAddressPostOfficeBox, Truncate400(value)); }
        }

        private string otherAddressCountry;

        [Size(300)]
        public string OtherAddressCountry
        {
            get { return otherAddressCountry; }
            set { SetPropertyValue("OtherAddressCountry", ref otherAddressCountry, Truncate400(value)); }
        }

        private string businessAddressStreet;

        [Size(300)]
        public string BusinessAddressStreet
        {
            get { return businessAddressStreet; }
            set { SetPropertyValue("BusinessAddressStreet", ref businessAddressStreet, Truncate400(value)); }
        }

        private string businessAddressCity;

        [Size(300)]
        public string BusinessAddressCity
        {
            get { return businessAddressCity; }
            set { SetPropertyValue("BusinessAddressCity", ref businessAddressCity, Truncate400(value)); }
        }

        private string businessAddressState;

        [Size(300)]
        public string BusinessAddressState
        {
            get { return businessAddressState; }
            set { SetPropertyValue("BusinessAddressState", ref businessAddressState, Truncate400(value)); }
        }

        private string businessAddressPostalCode;

        [Size(300)]
        public string BusinessAddressPostalCode
        {
            get { return businessAddressPostalCode; }
            set { SetPropertyValue("BusinessAddressPostalCode", ref businessAddressPostalCode, Truncate400(value)); }
        }

        private string businessAddressPostOfficeBox;

        [Size(300)]
        public string BusinessAddressPostOfficeBox
        {
            get { return businessAddressPostOfficeBox; }
            set
            {
                SetPropertyValue("BusinessAddressPostOfficeBox", ref businessAddressPostOfficeBox,
                                 Truncate400(value));
            }
        }

        private string businessAddressCountry;

        [Size(300)]
        public string BusinessAddressCountry
        {
            get { return businessAddressCountry; }
            set { SetPropertyValue("BusinessAddressCountry", ref businessAddressCountry, Truncate400(value)); }
        }

        /// <summary>
        /// Not stored; holds the text last built by SetShippingLabel and stays null until that
        /// method has been called.
        /// </summary>
        private string shippingLabel;

        [NonPersistent]
        public string ShippingLabel
        {
            get { return shippingLabel; }
            set { shippingLabel = value; }
        }

        #endregion

        #region -- Phone Numbers  --

        /// <summary>
        /// Aggregated makes the PhoneNumber children part of this contact in XPO, so they are
        /// deleted together with it; every phone helper in this class searches this collection.
        /// </summary>
        [XmlIgnore]
        [Association("PhoneNumbers")]
        [Aggregated()]
        public XPCollection<PhoneNumber> PhoneNumbers
        {
            get { return GetCollection<PhoneNumber>("PhoneNumbers"); }
        }

        /// <summary>
        /// Packs every phone number into one string so the XML form can carry them; the setter
        /// applies the string within this contact's own Session.
        /// </summary>
        [NonPersistent]
        public string PhoneNumbersCSV
        {
            get { return GetPhoneNumbersCSV(); }
            set { SetPhoneNumbersCSV(Session, value); }
        }

        #endregion

        #endregion

        /// <summary>
        /// Backs the individual phone properties. Null or empty deletes any existing number of that
        /// type; other text creates the child on demand and writes the number only if it differs.
        /// Touch is called after each real change. Errors are logged and swallowed, so a failing
        /// setter never throws to its caller.
        /// </summary>
        private void SetPhoneNumber(App.PhoneNumerTypes type, string value)
        {
            try
            {
                if (string.IsNullOrEmpty(value))
                {
                    PhoneNumber pn = GetPhoneNumberByTypeDef(type);
                    if (pn != null)
                    {
                        pn.Delete();
                        Touch("SetPhoneNumber");
                    }
                }
                else
                {
                    PhoneNumber pn = GetPhoneNumberByTypeDef(type);
                    if (pn == null)
                    {
                        // A new child is linked to this contact and given the PhoneNumberType that
                        // App resolves for the enum value in the same session.
                        pn = new PhoneNumber(Session);
                        pn.Contact = this;
                        pn.PhoneNumberType = App.Instance.GetPhoneNumberTypeByTypeDef(Session,type);
                    }
                    // Returning here skips the Touch call when the number is already current.
                    if (pn.Number == value)
                        return;
                    pn.Number = value;
                    Touch("SetPhoneNumber");
                }                
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
        }

        /// <summary>
        /// Applies a string in the GetPhoneNumbersCSV format as a full replacement of the phone
        /// list. Example: existing numbers of types 3 and 5 with the value "3-111§$§7-222" update
        /// type 3 to 111, create a type 7 number if type 7 exists in the session, and delete the
        /// type 5 number.
        /// </summary>
        private void SetPhoneNumbersCSV(Session session, string value)
        {
            // Equal strings, with null treated as empty, mean there is nothing to change, so
            // repeated assignment of the same value leaves the children untouched.
            if ((value ?? "") == (GetPhoneNumbersCSV() ?? ""))
                return;
            /*Setter für das Serialisieren*/

            /*Alle löschen, wenn von DB null*/
            int i;
            if (string.IsNullOrEmpty(value))
            {
                // Counts down so that the indices still to be visited stay valid if deleting an
                // item removes it from the collection.
                for (i = PhoneNumbers.Count - 1; i >= 0; i--)
                {
                    PhoneNumbers[i].Delete();
                }
                return;
            }
            /*OIDs preaparieren*/
            List<int> phoneOIDsToDelete = new List<int>();
            // Starts with the type key of every existing number; each key seen in the value is
            // struck off, and whatever remains is deleted at the end.
            foreach (PhoneNumber pn in PhoneNumbers)
            {
                phoneOIDsToDelete.Add(pn.PhoneNumberType.OID);
            }

            string[] spits = value.Split(new string[] {"§$§"}, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in spits)
            {
                // Only the first minus splits an entry, so a number that itself contains minus
                // signs stays whole; an entry that starts with a minus or has none is skipped.
                int indexOfMinus = s.IndexOf("-");
                if (indexOfMinus > 0)
                {
                    string OIDStr = s.Substring(0, indexOfMinus);
                    // int.Parse throws on a non-numeric key, and nothing in this method catches
                    // it, so the exception reaches the caller.
                    int oidA = int.Parse(OIDStr);
                    PhoneNumberType t = session.GetObjectByKey<PhoneNumberType>(oidA);
                    // Entries whose type key is not found in the session are ignored and neither
                    // create nor update a number.
                    if (t != null)
                    {
                        phoneOIDsToDelete.Remove(oidA);
                        string phonenumber = s.Substring(indexOfMinus + 1);
                        PhoneNumber pn = GetPhoneNumer(oidA);
                        if (pn != null)
                        {
                            pn.Number = phonenumber;
                        }
                        else
                        {
                            PhoneNumber newpn = new PhoneNumber(session);
                            newpn.Number = phonenumber;
                            newpn.PhoneNumberType = t;
                            newpn.Contact = this;
                            // The new number is added to both sides of the association, the type's
                            // list and this contact's list.
                            t.PhoneNumbers.Add(newpn);
                            PhoneNumbers.Add(newpn);
                        }
                    }
                }
            }

            foreach (int oidP in phoneOIDsToDelete)
            {
                PhoneNumber pn1 = GetPhoneNumer(oidP);
                if (pn1 != null)
                    pn1.Delete();
            }
        }

        /// <summary>
        /// Writes "typeKey-number" for each child, joins the entries with the three-character
        /// separator §$§, and cuts the trailing separator. Example: types 3 and 5 with numbers 111
        /// and 222 give "3-111§$§5-222". Children without a type are left out, and no numbers give
        /// an empty string.
        /// </summary>
        private string GetPhoneNumbersCSV()
        {
            StringBuilder result = new StringBuilder();
            foreach (PhoneNumber pn in PhoneNumbers)
            {
                if (pn != null && pn.PhoneNumberType != null)
                {
                    result.Append(pn.PhoneNumberType.OID.ToString()).Append("-").Append(pn.Number).Append("§$§");
                }
            }

            if (result.Length > 3)
                result.Remove(result.Length - 3, 3);

            return result.ToString();
        }


        /// <summary>
        /// Finds a child by the integer key of its PhoneNumberType, the key used in the CSV format;
        /// returns the first match, or null when none matches.
        /// </summary>
        public PhoneNumber GetPhoneNumer(int oid)
        {
            foreach (PhoneNumber pn in PhoneNumbers)
            {
                if (pn.PhoneNumberType.OID == oid)
                    return pn;
            }
            return null;
        }

        #region -- Constructor / Textfile Creation  --

        /// <summary>
        /// The parameterless constructor places the item in
        /// App.Instance.DefaultDesirializationSession; XmlSerializer uses it to create instances in
        /// FromXMLString.
        /// </summary>
        public FolderContactItem() : base(App.Instance.DefaultDesirializationSession) { }

        public FolderContactItem(Session session) : base(session) { }

        /// <summary>
        /// Dispatches on the MIME type string: only text/x-vcard and text/xml are handled, and any
        /// other value throws NotImplementedException. Both readers return null instead of throwing
        /// when the content cannot be converted.
        /// </summary>
        public static FolderContactItem FromMimeString(Session session, string dataString, string mimeType)
        {
            switch (mimeType)
            {
                case "text/x-vcard":
                    return FromVCardString(session, dataString);
                case "text/xml":
                    return FromXMLString(session, dataString);
                default:
                    {
                        throw new NotImplementedException("FromMimeString not implemented for specified ContentType.");
                    }
            }
        }

        /// <summary>
        /// Semicolon-separated folder Guids that SetDesiredReferences turns into Folders links. As
        /// a public read-write property it is part of the XML form.
        /// </summary>
        [Size(-1)]
        [NonPersistent]
        public string DesiredFolderIds
        {
            get { return desiredFolderIds; }
            set { desiredFolderIds = value; }
        }

        /// <summary>
        /// Refreshes DesiredFolderIds from the current folders before converting, so the XML form
        /// carries the membership. Example: folders with keys A and B give "A;B".
        /// </summary>
        public override string ToMimeString(string mimeType)
        {
            StringBuilder oidstring = new StringBuilder();
            foreach (Folder f in Folders)
            {
                oidstring.Append(f.OID.ToString()).Append(";");
            }

            // Drops the trailing semicolon. No folders leave an empty string, which
            // SetDesiredReferences reads as "remove all links", unlike null, which leaves the
            // links alone.
            if (oidstring.Length >= 1)
                oidstring.Remove(oidstring.Length - 1, 1);
            DesiredFolderIds = oidstring.ToString();

            switch (mimeType)
            {
                case "text/x-vcard":
                    return ToVCardString();
                case "text/xml":
                    return ToXMLString();
                default:
                    {
                        throw new NotImplementedException("ToMimeString not implemented for specified ContentType.");
                    }
            }
        }

        /// <summary>
        /// Cache behind PictureOrDefault; null means it is rebuilt on the next read.
        /// </summary>
        private Image scaledDefault = null;
        private string desiredFolderIds;
        /// <summary>
        /// Shared by all instances and created on the first ToXMLString call from that instance's
        /// runtime type.
        /// </summary>
        private static XmlSerializer xmlSerializer;

        /// <summary>
        /// Serializes the public read-write properties that are not marked XmlIgnore, then hands
        /// the XML text to Tools.EncodeTo64; FromXMLString reverses this with DecodeFrom64.
        /// Failures are logged and yield null.
        /// </summary>
        public string ToXMLString()
        {
            try
            {
                if (xmlSerializer == null) //static
                    xmlSerializer = new XmlSerializer(GetType());

                TextWriter textWriter = new StringWriter();
                xmlSerializer.Serialize(textWriter, this);
                string content = textWriter.ToString();

                string result = Tools.EncodeTo64(content);

                return result;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                return null;
            }
        }

        /// <summary>
        /// The returned item is built through the parameterless constructor, so it lives in the
        /// default deserialization session. Its folder links take effect only once
        /// SetDesiredReferences is called on it. Failures are logged and yield null.
        /// </summary>
        private static FolderContactItem FromXMLString(Session session, string base64String)
        {
            try
            {
                string base64 = Tools.DecodeFrom64(base64String);

                var XSerializer = new XmlSerializer(typeof (FolderContactItem));
                var textReader = new StringReader(base64);

                var result = (FolderContactItem) XSerializer.Deserialize(textReader);
                return result;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                return null;
            }
        }

        /// <summary>
        /// Makes Folders match DesiredFolderIds within the given session and updates both sides of
        /// each link. Listed folders are linked if missing and struck from the removal list;
        /// folders linked now but not listed are unlinked. Example: a contact linked to A and B
        /// with DesiredFolderIds "B;C" keeps B, gains C and loses A.
        /// </summary>
        public override void SetDesiredReferences(Session session)
        {
            try
            {
                /*Nicht null setzen!*/
                if (DesiredFolderIds == null)
                    return;
                //erst alle oids in eine Liste
                List<ContactFolder> delresultfinal = new List<ContactFolder>();

                foreach (ContactFolder cf in Folders)
                    delresultfinal.Add(cf);

                // RemoveEmptyEntries means an empty string lists no folders, so every current link
                // is then removed.
                string[] oidstrings = DesiredFolderIds.Split(new string[] {";"}, StringSplitOptions.RemoveEmptyEntries);
                foreach (string oid in oidstrings)
                {
                    // InTransaction also finds folders that were created in this session but not
                    // yet committed.
                    ContactFolder fold =
                        session.FindObject<ContactFolder>(PersistentCriteriaEvaluationBehavior.InTransaction,
                                                          Folder.Fields.OID == new OperandValue(new Guid(oid)));
                    delresultfinal.Remove(fold);
                    // The Lookup checks keep a folder from being added twice when it is already
                    // linked on either side.
                    if (fold != null && Folders.Lookup(new Guid(oid)) == null)
                        Folders.Add(fold);
                    if (fold != null && fold.Items.Lookup(OID) == null)
                        fold.Items.Add(this);
                }
                foreach (ContactFolder foldtodelete in delresultfinal)
                {
                    Folders.Remove(foldtodelete);
                    if (foldtodelete != null)
                        foldtodelete.Items.Remove(this);
                }
            }
            catch (Exception ex)
            {
                // A malformed Guid in the list throws and lands here; links made before it stay in
                // place.
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, "Error while setting references in FolderContactItem.");
            }
        }

        /// <summary>
        /// Set the ShippingLabel property
        /// </summary>
        /// <param name="toPrivateAddress">If true, the ShippingLabel shipping lable is addressed to an private address</param>
        /// <param name="culture">Culture of the country where the letter will be shipped</param>
        /// <param name="includeName">Include the name of the person</param>
        public void SetShippingLabel(bool toPrivateAddress, CultureInfo culture, bool includeName)
        {
            // Three layouts are used. Cultures whose name starts with "de" put postal code and
            // city on one line; en-GB gives city, state and postal code each their own line; every
            // other culture follows a US-like pattern. Each line ends with CRLF even when its
            // field is empty, so missing parts leave blank lines.
            string result = "";
            if (toPrivateAddress)
            {
                if (culture.ToString().StartsWith("de"))
                {
                    if (includeName)
                        result += ShippingNameDE + "\r\n";
                    result += HomeAddressStreet + "\r\n";
                    result += HomeAddressPostalCode + " " + HomeAddressCity + "\r\n";
                    result += HomeAddressState + "\r\n";
                    result += HomeAddressCountry + "\r\n";
                }
                else if (culture.ToString() == "en-GB")
                {
                    if (includeName)
                        result += ShippingNameEN + "\r\n";
                    result += HomeAddressStreet + "\r\n";
                    result += HomeAddressCity + "\r\n";
                    result += HomeAddressState + "\r\n";
                    result += HomeAddressPostalCode + "\r\n";
                    result += HomeAddressCountry + "\r\n";
                }
                else
                {
                    if (includeName)
                        result += ShippingNameEN + "\r\n";
                    result += HomeAddressStreet + "\r\n";
                    // A state of at most three characters shares a line with city and postal code.
                    // Example: city C, state NY and code 10001 give "C NY 10001", while a longer
                    // state moves to the next line in front of the code.
                    if (!string.IsNullOrEmpty(HomeAddressState) && HomeAddressState.Length <= 3)
                    {
                        result += HomeAddressCity + " " + HomeAddressState + " " + HomeAddressPostalCode + "\r\n";
                    }
                    else
                    {
                        result += HomeAddressCity + "\r\n";
                        result += HomeAddressState + " " + HomeAddressPostalCode + "\r\n";
                    }

                    result += HomeAddressCountry + "\r\n";
                }
            }
            else
            {
                // The business branches read the backing fields directly, and these hold the same
                // values as the properties.
                if (culture.ToString().StartsWith("de"))
                {
                    if (includeName)
                    {
                        // Only the German business layout adds CompanyName above the person's
                        // name.
                        result += CompanyName + "\r\n";
                        result += ShippingNameDE + "\r\n";
                    }
                    result += businessAddressStreet + "\r\n";
                    // A post office box line appears only when one is set, and only in the
                    // business layouts.
                    if (!string.IsNullOrEmpty(businessAddressPostOfficeBox))
                        result += Strings.PO_BOX + ": " + BusinessAddressPostOfficeBox + "\r\n";
                    result += businessAddressPostalCode + " " + businessAddressCity + "\r\n";
                    result += businessAddressState + "\r\n";
                    result += businessAddressCountry + "\r\n";
                }
                else if (culture.ToString() == "en-GB")
                {
                    if (includeName)
                        result += ShippingNameEN + "\r\n";
                    result += businessAddressStreet + "\r\n";
                    if (!string.IsNullOrEmpty(businessAddressPostOfficeBox))
                        result += Strings.PO_BOX + ": " + businessAddressPostOfficeBox + "\r\n";
                    result += businessAddressCity + "\r\n";
                    result += businessAddressState + "\r\n";
                    result += businessAddressPostalCode + "\r\n";
                    result += businessAddressCountry + "\r\n";
                }
                else
                {
                    if (includeName)
                        result += ShippingNameEN + "\r\n";
                    result += businessAddressStreet + "\r\n";
                    if (!string.IsNullOrEmpty(businessAddressPostOfficeBox))
                        result += Strings.PO_BOX + ": " + businessAddressPostOfficeBox + "\r\n";
                    if (!string.IsNullOrEmpty(businessAddressState) && businessAddressState.Length <= 3)
                    {
                        result += businessAddressCity + " " + businessAddressState + " " + businessAddressPostalCode +
                                  "\r\n";
                    }
                    else
                    {
                        result += businessAddressCity + "\r\n";
                        result += businessAddressState + " " + businessAddressPostalCode + "\r\n";
                    }


                    result += businessAddressCountry + "\r\n";
                }
            }
            ShippingLabel = result;
        }

        /// <summary>
        /// Gives "Lastname, Firstname"; when both are empty the result is just ", ".
        /// </summary>
        public override string ToString()
        {
            return Lastname + ", " + Firstname;
        }

        #endregion

        #region -- VCard    --

        /// <summary>
        /// Builds a new contact in the given session from vCard text. Custom properties written by
        /// ToVCardString restore the key, the timestamps and other extra fields, while the standard
        /// vCard fields fill names, phones, addresses, mail, birthday, URL and notes. Folder links
        /// come from FolderIdStrings, and DesiredFolderIds is set to the acting user's first
        /// contact folder. Any exception is logged and null is returned.
        /// </summary>
        public static FolderContactItem FromVCardString(Session session, string vcardString)
        {
            try
            {
                #region -- Das Ganze mal aufmachen ---

                var vcard = new VCard();
                VCardParser.ParseFromString(vcardString, vcard);

                var vc = new FolderContactItem(session);
                // The OID from the custom property replaces the key generated for the new object,
                // so a re-imported card keeps its identity.
                CustomProperty property = vcard.CustomProperties["OID"];
                if (property != null)
                    vc.OID = new Guid(property.Value);

                property = vcard.CustomProperties["Created"];
                if (property != null)
                {
                    string s = property.Value;
                    long l;
                    // Timestamps travel as tick counts; a non-numeric value leaves the new item's
                    // defaults in place.
                    if (long.TryParse(s, out l))
                        vc.Created = new DateTime(l);
                }

                property = vcard.CustomProperties["LastModified"];
                if (property != null)
                {
                    string s = property.Value;
                    long l;
                    if (long.TryParse(s, out l))
                        vc.LastModified = new DateTime(l);
                }

                property = vcard.CustomProperties["PhoneNumbersCSV"];
                if (property != null)
                {
                    // Phone numbers from this property are applied first; the telephone entries
                    // further down then add or replace numbers by type.
                    vc.SetPhoneNumbersCSV(session, property.Value);
                }

                property = vcard.CustomProperties["FolderIdStrings"];
                if (property != null)
                {
                    string list = property.Value;
                    if (!string.IsNullOrEmpty(list))
                    {
                        string[] foldersOids = list.Split(new string[] {","}, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string s in foldersOids)
                        {
                            Guid folderOid = new Guid(s);
                            ContactFolder folder = App.Instance.GetFolderById(session, folderOid) as ContactFolder;
                            if (folder != null)
                            {
                                // Links both sides. Unknown folder Guids are skipped, but a
                                // malformed one throws and the whole import returns null.
                                folder.Items.Add(vc);
                                vc.Folders.Add(folder);
                            }
                        }
                    }
                }

                vc.Title = vcard.Title.Value;
                vc.Salutation = vcard.Name.NamePrefix;
                vc.Firstname = vcard.Name.GivenName;
                vc.Middlename = vcard.Name.AdditionalNames;
                vc.Lastname = vcard.Name.FamilyName;
                vc.Suffix = vcard.Name.NameSuffix;

                // Cell is tested inside the work and home branches, so a work cell number becomes
                // Business_Mobile_Phone; a second work or home voice number goes to the "2" type.
                foreach (TelephoneProperty p in vcard.Telephones)
                {
                    // Empty values are skipped, and a number carrying none of the work, home, car,
                    // cell or pager flags is not imported at all.
                    if (!string.IsNullOrEmpty(p.Value))
                    {
                        if ((p.PhoneTypes & PhoneTypes.TypeWork) == PhoneTypes.TypeWork)
                        {
                            // Decided before the flag tests: while no Business_Phone exists, a
                            // work voice number fills it, and after that it goes to
                            // Business_Phone_2. Example: three work voice numbers give Phone, then
                            // Phone 2, and the third replaces Phone 2.
                            App.PhoneNumerTypes voice = vc.GetPhoneNumberByTypeDef(App.PhoneNumerTypes.Business_Phone) == null ? App.PhoneNumerTypes.Business_Phone : App.PhoneNumerTypes.Business_Phone_2;
                            if ((p.PhoneTypes & PhoneTypes.TypeCell) == PhoneTypes.TypeCell)
                            {
                                vc.AddOrReplacePhoneNumber(session, App.PhoneNumerTypes.Business_Mobile_Phone, p.Value);
                            }
                            else if ((p.PhoneTypes & PhoneTypes.TypeFax) == PhoneTypes.TypeFax)
                            {
                                vc.AddOrReplacePhoneNumber(session, App.PhoneNumerTypes.Business_Fax, p.Value);
                            }
                            else if ((p.PhoneTypes & PhoneTypes.TypeVoice) == PhoneTypes.TypeVoice)
                            {
                                vc.AddOrReplacePhoneNumber(session, voice, p.Value);
                            }
                            else
                            {
                                vc.AddOrReplacePhoneNumber(session, voice, p.Value);
                            }
                        }
                        else if ((p.PhoneTypes & PhoneTypes.TypeHome) == PhoneTypes.TypeHome)
                        {
                            App.PhoneNumerTypes voice = vc.GetPhoneNumberByTypeDef(App.PhoneNumerTypes.Home_Phone) == null ? App.PhoneNumerTypes.Home_Phone : App.PhoneNumerTypes.Home_Phone_2;
                            if ((p.PhoneTypes & PhoneTypes.TypeCell) == PhoneTypes.TypeCell)
                            {
                                vc.AddOrReplacePhoneNumber(session, App.PhoneNumerTypes.Home_Mobile_Phone, p.Value);
                            }
                            else if ((p.PhoneTypes & PhoneTypes.TypeFax) == PhoneTypes.TypeFax)
                            {
                                vc.AddOrReplacePhoneNumber(session, App.PhoneNumerTypes.Home_Fax, p.Value);
                            }
                            else if ((p.PhoneTypes & PhoneTypes.TypeVoice) == PhoneTypes.TypeVoice)
                            {
                                vc.AddOrReplacePhoneNumber(session, voice, p.Value);
                            }
                            else
                            {
                                vc.AddOrReplacePhoneNumber(session, voice, p.Value);
                            }
                        }
                        else if ((p.PhoneTypes & PhoneTypes.TypeCar) == PhoneTypes.TypeCar)
                        {
                            // Car is tested before plain cell, so a number flagged car and cell
                            // without work or home lands in Car_Phone.
                            vc.AddOrReplacePhoneNumber(session, App.PhoneNumerTypes.Car_Phone, p.Value);
                        }
                        else if ((p.PhoneTypes & PhoneTypes.TypeCell) == PhoneTypes.TypeCell)
                        {
                            if ((p.PhoneTypes & PhoneTypes.TypeWork) == PhoneTypes.TypeWork)
                            {
                                vc.AddOrReplacePhoneNumber(session, App.PhoneNumerTypes.Business_Mobile_Phone, p.Value);
                            }
                            else if ((p.PhoneTypes & PhoneTypes.TypeHome) == PhoneTypes.TypeHome)
                            {
                                vc.AddOrReplacePhoneNumber(session, App.PhoneNumerTypes.Home_Mobile_Phone, p.Value);
                            }
                            else
                            {
                                // A cell number with neither a work nor a home flag ends up here
                                // and is stored as Home_Mobile_Phone.
                                vc.AddOrReplacePhoneNumber(session, App.PhoneNumerTypes.Home_Mobile_Phone, p.Value);
                            }
                        }
                        else if ((p.PhoneTypes & PhoneTypes.TypePager) == PhoneTypes.TypePager)
                        {
                            vc.AddOrReplacePhoneNumber(session, App.PhoneNumerTypes.Pager, p.Value);
                        }
                    }
                }

                foreach (AddressProperty ap in vcard.Addresses)
                {
                    // The switch compares the whole flag value, so an address marked, for example,
                    // home and work together matches no case and is not imported; a second address
                    // of the same kind overwrites the first.
                    switch (ap.AddressTypes)
                    {
                        case AddressTypes.NotSpecified:
                            vc.OtherAddressCountry = ap.Country;
                            vc.OtherAddressState = ap.Region;
                            vc.OtherAddressCity = ap.Locality;
                            vc.OtherAddressPostalCode = ap.PostalCode;
                            vc.OtherAddressPostOfficeBox = ap.POBox;
                            vc.OtherAddressStreet = ap.StreetAddress;
                            break;

                        case AddressTypes.Home:
                            vc.HomeAddressCountry = ap.Country;
                            vc.HomeAddressState = ap.Region;
                            vc.HomeAddressCity = ap.Locality;
                            vc.HomeAddressPostalCode = ap.PostalCode;
                            vc.HomeAddressPostOfficeBox = ap.POBox;
                            vc.HomeAddressStreet = ap.StreetAddress;
                            break;

                        case AddressTypes.Work:
                            vc.BusinessAddressCountry = ap.Country;
                            vc.BusinessAddressState = ap.Region;
                            vc.BusinessAddressCity = ap.Locality;
                            vc.BusinessAddressPostalCode = ap.PostalCode;
                            vc.BusinessAddressPostOfficeBox = ap.POBox;
                            vc.BusinessAddressStreet = ap.StreetAddress;
                            break;
                    }
                }
                vc.CompanyName = vcard.Organization.Name;
                vc.Department = vcard.Organization.UnitsString;
                // Only the first three mail addresses are kept, in card order; further ones are
                // counted and ignored.
                int emailCount = 0;
                foreach (EMailProperty e in vcard.EMailAddresses)
                {
                    if (emailCount <= 2)
                        switch (emailCount)
                        {
                            case 0:
                                vc.Email1Address = e.Value;
                                break;
                            case 1:
                                vc.Email2Address = e.Value;
                                break;
                            case 2:
                                vc.Email3Address = e.Value;
                                break;
                        }
                    emailCount++;
                }
                vc.Birthday = vcard.BirthDate.DateTimeValue;
                vc.WebPage = vcard.Url.Value;

                #region Notes

                // The first note becomes Description, but a Description custom property read
                // further down overrides it.
                if (vcard.Notes.Count > 0)
                    vc.Description = vcard.Notes[0].Value;

                #endregion

                #region -- Custom Properties --

                property = vcard.CustomProperties["Gender"];
                if (property != null)
                {
                    // Compares against the enum member names that ToVCardString writes; any other
                    // text gives UNKNOWN.
                    if (property.Value == Genders.FEMALE.ToString())
                        vc.Gender = Genders.FEMALE;
                    else if (property.Value == Genders.MALE.ToString())
                        vc.Gender = Genders.MALE;
                    else
                        vc.Gender = Genders.UNKNOWN;
                }
                property = vcard.CustomProperties["JobTitle"];
                if (property != null)
                    vc.JobTitle = property.Value;
                property = vcard.CustomProperties["OfficeLocation"];
                if (property != null)
                    vc.OfficeLocation = property.Value;
                property = vcard.CustomProperties["Hobby"];
                if (property != null)
                    vc.Hobby = property.Value;

                property = vcard.CustomProperties["Anniversary"];
                // Only a positive tick count is taken, so the zero written for an unset
                // anniversary leaves the default.
                long parseresult = 0;
                if (property != null && !string.IsNullOrEmpty(property.Value) &&
                    long.TryParse(property.Value, out parseresult) && parseresult > 0)
                    vc.Anniversary = new DateTime(Convert.ToInt64(parseresult));

                property = vcard.CustomProperties["Description"];
                if (property != null)
                    vc.Description = property.Value;

                // Overwrites DesiredFolderIds with the acting user's first contact folder, so a
                // later SetDesiredReferences leaves the item in that folder alone and unlinks the
                // folders added from FolderIdStrings. Without such a folder, DesiredFolderIds
                // stays null and SetDesiredReferences changes nothing.
                var defaultFolder = (ContactFolder)App.Instance.GetActingUser(session).GetFirstFolderOfType(FolderTypes.ContactFolder);
                if (defaultFolder != null )
                {
                    vc.DesiredFolderIds = "" + defaultFolder.OID;
                };
                #endregion

                #endregion

                return vc;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, "Cannot convert from vCard.");
                return null;
            }
        }

        /// <summary>
        /// Writes a vCard 2.1 with the contact's key, timestamps as ticks, names, phones mapped to
        /// vCard flags, all three address blocks, three mail entries, birthday, URL, the
        /// description as a note, and custom properties that FromVCardString reads back. Errors are
        /// logged and yield null.
        /// </summary>
        public string ToVCardString()
        {
            try
            {
                #region -- Der Teufel steckt im detail --

                var vcard = new VCard();
                vcard.Version = SpecificationVersions.Specification21;
                vcard.CustomProperties.Add("OID", OID.ToString() ?? "");
                vcard.CustomProperties.Add("Created", "" + Created.Ticks);
                vcard.CustomProperties.Add("LastModified", "" + LastModified.Ticks);

                vcard.Title.Value = Title;
                vcard.Name.NamePrefix = Salutation;
                vcard.Name.GivenName = Firstname;
                vcard.Name.AdditionalNames = Middlename;
                vcard.Name.FamilyName = Lastname;
                vcard.Name.NameSuffix = Suffix;


                foreach (PhoneNumberType phoneNumberType in App.Instance.GetPhoneNumberTypes(Session))
                {
                    // GetPhoneNumberByType matches by type key, so each type contributes at most
                    // its first number.
                    PhoneNumber number = GetPhoneNumberByType(phoneNumberType);

                    if (number != null)
                    {
                        // Only these English type names are exported (not Skype); the types are
                        // exported in OID order, so "Phone 2" follows "Phone" as the import expects.
                        switch (phoneNumberType.TypeName_EN)
                        {
                            case "Business Phone":
                                // Both business voice types are exported with the same flags, so
                                // the import can tell them apart only by their order.
                                vcard.Telephones.Add(PhoneTypes.TypeWork | PhoneTypes.TypeVoice, number.Number);
                                break;
                            case "Business Phone 2":
                                vcard.Telephones.Add(PhoneTypes.TypeWork | PhoneTypes.TypeVoice, number.Number);
                                break;
                            case "Business Mobile Phone":
                                vcard.Telephones.Add(PhoneTypes.TypeWork | PhoneTypes.TypeCell, number.Number);
                                break;
                            case "Business Fax":
                                vcard.Telephones.Add(PhoneTypes.TypeWork | PhoneTypes.TypeFax, number.Number);
                                break;
                            case "Home Phone":
                            case "Home Phone 2":
                                vcard.Telephones.Add(PhoneTypes.TypeHome | PhoneTypes.TypeVoice, number.Number);
                                break;
                            case "Home Mobile Phone":
                                vcard.Telephones.Add(PhoneTypes.TypeHome | PhoneTypes.TypeCell, number.Number);
                                break;
                            case "Home Fax":
                                vcard.Telephones.Add(PhoneTypes.TypeHome | PhoneTypes.TypeFax, number.Number);
                                break;
                            case "Car Phone":
                                vcard.Telephones.Add(PhoneTypes.TypeCar, number.Number);
                                break;
                            case "Pager":
                                vcard.Telephones.Add(PhoneTypes.TypePager, number.Number);
                                break;
                        }
                    }
                }


                // All three address blocks are written even when empty; the import maps
                // NotSpecified back to the Other fields.
                var adrhome = new AddressProperty();
                adrhome.AddressTypes = AddressTypes.Home;
                adrhome.Country = HomeAddressCountry;
                adrhome.Region = HomeAddressState;
                adrhome.Locality = HomeAddressCity;
                adrhome.PostalCode = HomeAddressPostalCode;
                adrhome.POBox = HomeAddressPostOfficeBox;
                adrhome.StreetAddress = HomeAddressStreet;
                vcard.Addresses.Add(adrhome);

                var adrother = new AddressProperty();
                adrother.AddressTypes = AddressTypes.NotSpecified;
                adrother.Country = OtherAddressCountry;
                adrother.Region = OtherAddressState;
                adrother.Locality = OtherAddressCity;
                adrother.PostalCode = OtherAddressPostalCode;
                adrother.POBox = OtherAddressPostOfficeBox;
                adrother.StreetAddress = OtherAddressStreet;
                vcard.Addresses.Add(adrother);

                var adrwork = new AddressProperty();
                adrwork.AddressTypes = AddressTypes.Work;
                adrwork.Country = BusinessAddressCountry;
                adrwork.Region = BusinessAddressState;
                adrwork.Locality = BusinessAddressCity;
                adrwork.PostalCode = BusinessAddressPostalCode;
                adrwork.POBox = BusinessAddressPostOfficeBox;
                adrwork.StreetAddress = BusinessAddressStreet;
                vcard.Addresses.Add(adrwork);

                vcard.Organization.Name = CompanyName;
                vcard.Organization.UnitsString = Department;

                // The import assigns mail addresses to Email1 to Email3 by their position in the
                // card.
                vcard.EMailAddresses.Add(Email1Address);
                vcard.EMailAddresses.Add(Email2Address);
                vcard.EMailAddresses.Add(Email3Address);

                vcard.BirthDate.DateTimeValue = Birthday;

                vcard.Url.Value = WebPage;

                #region Notes
                vcard.Notes.Add(Description);

                #endregion

                // Gender is written by its enum member name, which is what FromVCardString
                // compares against.
                vcard.CustomProperties.Add("Gender", Gender.ToString() ?? "");
                vcard.CustomProperties.Add("JobTitle", JobTitle ?? "");
                vcard.CustomProperties.Add("OfficeLocation", OfficeLocation);
                vcard.CustomProperties.Add("WebPage", WebPage);
                vcard.CustomProperties.Add("Hobby", Hobby);

                // The ticks of an unset anniversary are 0, which the import skips.
                vcard.CustomProperties.Add("Anniversary", "" + Anniversary.Ticks);
                vcard.CustomProperties.Add("Description", Description);

                string result = vcard.ToString();
                return result;

                #endregion
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error, "Cannot convert from vCard.");
                return null;
            }
        }

        #endregion


        /// <summary>
        /// Matches by the type's key rather than by object identity, so a type loaded in another
        /// session still finds the child.
        /// </summary>
        public PhoneNumber GetPhoneNumberByType(PhoneNumberType type)
        {
            foreach (PhoneNumber pn in PhoneNumbers)
            {
                if (pn.PhoneNumberType.OID == type.OID)
                    return pn;
            }
            return null;
        }

        /// <summary>
        /// Matches children by English type name: the enum member name with underscores turned into
        /// spaces, so Business_Phone_2 becomes "Business Phone 2". Children without a type are
        /// skipped, and the first match wins.
        /// </summary>
        public PhoneNumber GetPhoneNumberByTypeDef(App.PhoneNumerTypes typedef)
        {
            foreach (PhoneNumber pn in PhoneNumbers)
            {
                if (pn.PhoneNumberType != null && pn.PhoneNumberType.TypeName_EN == typedef.ToString().Replace("_", " "))
                    return pn;
            }
            return null;
        }

        /// <summary>
        /// Used by the vCard import. It creates a number of the type when none exists and the value
        /// is non-empty, deletes the existing one when the value is empty, and otherwise overwrites
        /// it. Unlike SetPhoneNumber it neither calls Touch nor catches exceptions, so failures
        /// reach the import's handler.
        /// </summary>
        public void AddOrReplacePhoneNumber(Session session, App.PhoneNumerTypes typedef, string number)
        {
            PhoneNumber Phonenumber = GetPhoneNumberByTypeDef(typedef);
            if (Phonenumber == null && !string.IsNullOrEmpty(number))
            {
                Phonenumber = new PhoneNumber(session);
                Phonenumber.Contact = this;
                Phonenumber.PhoneNumberType = App.Instance.GetPhoneNumberTypeByTypeDef(session,typedef);
                Phonenumber.Number = number;
            }
            else if (Phonenumber != null)
            {
                if (string.IsNullOrEmpty(number))
                {
                    Phonenumber.Delete();
                    return;
                }
                Phonenumber.Number = number;
            }
        }
    }
}
