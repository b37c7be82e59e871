/*
 * Defines a persistent, categorised item with a subject, description, label, privacy flag, custom
 * values and a many-to-many link to Category objects, and draws those categories as small bitmaps.
 * The category list is the shared state: the CSV properties turn it into ';'-joined names or OIDs,
 * and the CategoryIDsCSV setter turns such an OID string back into adds and removes on the
 * collection. The image members read the same collection and paint it as colour strips or as icons
 * followed by names. Virtual members give folder-type and folder-drawing defaults that derived
 * item types override.
 */
using System;
using System.Xml.Serialization;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml.Schema;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Data.Filtering;
using LowLevelTools;
using System.Threading;
using DevExpress.Xpo.Helpers;
using DevExpress.Xpo.Metadata;
using DevExpress.Xpo.Exceptions;
using BLL.Trace;
using BLL;

namespace BLL
{
    public class FolderItem : SyncronizableItem
    {
        /// <summary>
        /// Text layout shared by both constructors: left-aligned, vertically centred, with an
        /// ellipsis when the text does not fit.
        /// </summary>
        protected StringFormat leftMiddleTrunc = new StringFormat();
        /// <summary>
        /// Public static sizing and font for category drawing; changing CatFont changes the font
        /// used by CategoryImage for every item.
        /// </summary>
        public static int CatHeight = 16;
        public static Font CatFont = new Font("Arial", 10, FontStyle.Regular);


        #region Constructors

        /// <summary>
        /// Binds the new item to the application's default deserialization session, so it can be
        /// created without a session, such as by a serializer.
        /// </summary>
        public FolderItem()
            : base(App.Instance.DefaultDesirializationSession)
        {
            leftMiddleTrunc.Alignment = StringAlignment.Near;
            leftMiddleTrunc.LineAlignment = StringAlignment.Center;
            leftMiddleTrunc.Trimming = StringTrimming.EllipsisCharacter;
        }

        public FolderItem(Session session)
            : base(session)
        {
            leftMiddleTrunc.Alignment = StringAlignment.Near;
            leftMiddleTrunc.LineAlignment = StringAlignment.Center;
            leftMiddleTrunc.Trimming = StringTrimming.EllipsisCharacter;
        }

        #endregion
        #region Properties

        [XmlIgnore]
        [Size(SizeAttribute.Unlimited)]
        public string LocalOutlookEntryId
        {
            get { return localOutlookEntryId; }
            set { SetPropertyValue<string>("LocalOutlookEntryId", ref localOutlookEntryId, value); }
        }

        /// <summary>
        /// Base items report General; derived types override this to report their own kind.
        /// </summary>
        public virtual FolderTypes FolderType
        {
            get { return FolderTypes.General; }
        }

        private string localOutlookEntryId;
        private bool isPrivate;

        #endregion
        #region Properties

        [Size(300)]
        public string Subject
        {
            get { return subject; }
            // Subject is cut to 300 characters before being stored. The column is declared with a
            // size of 300.
            set { SetPropertyValue<string>("Subject", ref subject, Truncate(value, 300)); }
        }

        private string subject;

        [Size(SizeAttribute.Unlimited)]
        public string Description
        {
            get { return description; }
            set { SetPropertyValue<string>("Description", ref description, value); }
        }

        private int label;
        private string description;

        public int Label
        {
            get { return label; }
            set
            {
                SetPropertyValue<int>("Label", ref label, value);
            }
        }

        #endregion
        #region Relations

        [Association("CategoriesFolderItems", typeof(Category))]
        [XmlIgnore]
        public XPCollection<Category> Categories
        {
            get { return GetCollection<Category>("Categories"); }
        }

        /// <summary>
        /// Each name is followed by ';', including the last, so two categories give "Work;Home;"
        /// and none give an empty string.
        /// </summary>
        [XmlIgnore]
        [NonPersistent]
        public string CategoryNamesCSV
        {
            get
            {
                StringBuilder ret = new StringBuilder();
                foreach (Category cat in Categories)
                {
                    ret.Append(cat.Name).Append(";");
                }
                return ret.ToString();
            }
        }

        /// <summary>
        /// Same trailing-';' format as CategoryNamesCSV but with OIDs; this is the format the
        /// setter parses, and RemoveEmptyEntries there discards the empty part after the final ';'.
        /// </summary>
        [NonPersistent]
        public string CategoryIDsCSV
        {
            get
            {
                StringBuilder ret = new StringBuilder();
                foreach (Category cat in Categories)
                {
                    ret.Append(cat.OID).Append(";");
                }
                return ret.ToString();
            }
            set
            {
                // Returning early when nothing differs avoids any lookups or collection changes.
                if (CategoryIDsCSV == value)
                    return;

                string[] oldValues = CategoryIDsCSV.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                List<string> oldList = new List<string>(oldValues.Length);
                foreach (string oldVal in oldValues)
                {
                    oldList.Add(oldVal);
                }

                {
                    // Starts as a copy of the current ids; every id that also appears in the new
                    // value is taken out, so whatever is left must be removed afterwards.
                    List<string> oldListCleanUp = new List<string>(oldList.Count);
                    foreach (string s in oldList)
                        oldListCleanUp.Add(s);

                    // A null value is treated as empty, which leaves every current id in the
                    // cleanup list and so removes all categories.
                    if (value == null)
                        value = "";

                    string[] newValues = value.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                    List<string> newList = new List<string>(newValues.Length);
                    foreach (string newVal in newValues)
                    {
                        newList.Add(newVal);
                    }

                    // Example: current "A;B;" and new "B;C" give cleanup [A, B]; B is taken out, C
                    // is not current so it is looked up and added, and A is then removed. Each id
                    // must parse as a Guid, otherwise the Guid constructor throws.
                    foreach (string newVal in newList)
                    {
                        oldListCleanUp.Remove(newVal);

                        if (!oldList.Contains(newVal))
                        {
                            // The category is looked up first through the application, then in the
                            // default deserialization session, then in this item's own session,
                            // including objects not yet committed; an id found nowhere is skipped.
                            Category cat = App.Instance.GetCatergoryById(Session, new Guid(newVal));

                            if (cat == null)
                                cat = App.Instance.DefaultDesirializationSession.FindObject<Category>(PersistentCriteriaEvaluationBehavior.InTransaction, new BinaryOperator(Category.Fields.OID, new OperandValue(new Guid(newVal))));

                            if (cat == null)
                                cat = Session.FindObject<Category>(PersistentCriteriaEvaluationBehavior.InTransaction, new BinaryOperator(Category.Fields.OID, new OperandValue(new Guid(newVal))));

                            if (cat != null)
                                Categories.Add(cat);
                        }
                    }

                    foreach (string valToRemove in oldListCleanUp)
                    {
                        Category cat = App.Instance.GetCatergoryById(Session, new Guid(valToRemove));
                        if (cat != null)
                            Categories.Remove(cat);
                    }
                }
            }
        }

        /// <summary>
        /// Each category's ToString is followed by the separator, and the last separator is then
        /// cut, so X and Y with ", " give "X, Y"; no categories give an empty string.
        /// </summary>
        public string GetCategoriesCSV(string seperator)
        {
            StringBuilder ret = new StringBuilder();
            foreach (Category cat in Categories)
            {
                ret.Append(cat.ToString()).Append(seperator);
            }
            if (ret.Length > 0)
                ret.Remove(ret.Length - seperator.Length, seperator.Length);
            return ret.ToString();
        }

        [XmlIgnore]
        [Association("FolderItem-CustomValues", typeof(CustomValue)), Aggregated]
        public XPCollection<CustomValue> CustomValues
        {
            get { return GetCollection<CustomValue>("CustomValues"); }
        }

        #endregion

        #region Images

        public Image CategoryImage
        {
            get
            {
                return GetCategoryImagesAndTexts(1000, 18, CatFont, Color.White, Categories, this);
            }
        }

        /// <summary>
        /// The bitmap's Tag holds this item; with no categories it is returned blank.
        /// </summary>
        public Image GetCategoryImage(int width, int height)
        {
            Image b = new Bitmap(width, height);
            b.Tag = this;
            Graphics g = Graphics.FromImage(b);

            if (Categories == null || Categories.Count == 0)
                return b;
            DrawCategoryImage(g, width, height);
            return b;
        }

        /// <summary>
        /// Paints one equal-width colour bar per category inside a 2-pixel margin. Example: width
        /// 100 and three categories give totWidth 96 and catWidth 32, so bars start at x 2, 34 and
        /// 66; pixels lost to integer division stay unpainted. The early return also keeps the
        /// division from hitting zero.
        /// </summary>
        public void DrawCategoryImage(Graphics g, int width, int height)
        {
            if (Categories == null || Categories.Count == 0)
                return;
            g.FillRectangle(new SolidBrush(Color.Transparent), new Rectangle(0, 0, width, height));
            int totWidth = width - 4;
            int catHeight = height - 4;
            int catWidth = totWidth / Categories.Count;
            int loopCounter = 0;
            Categories.Sorting.Add(new SortProperty("Name", SortingDirection.Ascending));
            foreach (Category cat in Categories)
            {
                Color col = cat.Color;
                g.FillRectangle(new SolidBrush(col), new Rectangle(loopCounter * catWidth + 2, 2, catWidth, catHeight));
                loopCounter++;
            }
        }

        /// <summary>
        /// Any exception while drawing is traced as an error and the bitmap, possibly partly drawn,
        /// is still returned with the given item in its Tag.
        /// </summary>
        public static Image GetCategoryImagesAndTexts(int width, int height, Font font, Color backColor, ICollection<Category> cats, FolderItem tag)
        {
            Image b = new Bitmap(width, height);
            b.Tag = tag;
            try
            {
                Graphics g = Graphics.FromImage(b);

                if (cats == null || cats.Count == 0)
                    return b;
                DrawCategoryImagesAndTexts(g, width, height, font, backColor, cats);
            }
            catch (Exception exc)
            {
                Tracer.WriteLine(exc.ToString(), Tracer.MessageTypes.Error);
            }
            return b;
        }

        /// <summary>
        /// Draws a 16-pixel icon per category in a row, then one string with all names joined by ",
        /// " after the last icon.
        /// </summary>
        public static void DrawCategoryImagesAndTexts(Graphics g, int width, int height, Font font, Color backColor, ICollection<Category> cats)
        {
            if (cats == null || cats.Count == 0)
                return;
            using(SolidBrush back = new SolidBrush(backColor))
                g.FillRectangle(back, new Rectangle(0, 0, width, height));
            int catHeight = 16;
            int catWidth = 16;
            int loopCounter = 0;
            int x = 0;
            string text = "";
            // Centres the text vertically by taking half the font height from half the row height.
            int yText = height / 2 - font.Height / 2;
            foreach (Category cat in cats)
            {
                // Categories without a picture get a rounded square in their colour, centred on a
                // 10-pixel height and offset 3 pixels into the slot.
                if (cat.Picture == null)
                {
                    int yImage = (height - 10) / 2;
                    Color col = cat.Color;
                    LowLevelTools.PaintUtils.PaintRoundFilledSquare(g, col, x + 3, yImage + 1);
                }
                else
                {
                    int yImage = (height - catHeight) / 2;
                    g.DrawImage(cat.Picture, new Rectangle(x, yImage, catWidth, catHeight));
                }

                // Each category advances x by 21 pixels: 16 for the icon, 1, and a 4-pixel gap, so
                // two categories place the text at x 42.
                x += catWidth + 1;
                text += cat.Name + ", ";

                x += 4; //text gap
                loopCounter++;
            }

            if (text.EndsWith(", "))
                text = text.Substring(0, text.Length - 2);
            g.DrawString(text, font, Brushes.Black, x, yText);
        }

        /// <summary>
        /// Base default returns no image; derived types override this and the two members below to
        /// describe their folders.
        /// </summary>
        public virtual Image GetFolderImagesAndTexts(int width, int height, Font font, Color backColor)
        {
            return null;
        }

        public virtual void DrawFolderImagesAndTexts(Graphics g, int width, int height, Font font, Color backColor)
        {
        }

        public virtual string GetFoldersCSV(string separator)
        {
            return "";
        }

        #endregion

        #region Lock Privacy

        public bool IsPrivate
        {
            get { return isPrivate; }
            set { SetPropertyValue<bool>("IsPrivate", ref isPrivate, value); }
        }

        #endregion

        public override string ToString()
        {
            return Subject;
        }

        public override void SetDesiredReferences(Session session)
        {
        }

        #region Utils

        /// <summary>
        /// The base type supports no MIME type and throws for any request.
        /// </summary>
        public override String ToMimeString(string mimeType)
        {
            throw new Exception("ToMimeString not implemented for specified ContentType.");
        }

        #endregion
        /// <summary>
        /// Supplies the OID property operand for building criteria; a new operand is built on each
        /// access, and the private constructor keeps the class from being instantiated.
        /// </summary>
        public class Fields
        {
            public static OperandProperty OID
            {
                get
                {
                    return new OperandProperty("OID");
                }
            }
            private Fields()
            {
            }
        }
    }
}
