/*
 * Persistent category that sits in a parent/child tree and carries a name, color, optional picture
 * and folder type, and can be written to and read back from an encoded XML string. Setting Parent
 * recomputes ORDERCOL as the node's depth by walking up the parent chain. Parent is not written to
 * XML, so ToMimeString first copies the parent's OID into DesiredParentOid. After FromMimeString,
 * SetDesiredReferences must be called with a session to turn that OID back into a Parent. Picture
 * reaches XML as bytes through PictureByteArray, and Color through ColorOle.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Drawing;

using DevExpress.Xpo.Metadata;
using DevExpress.Xpo.DB;

using System.Security.Cryptography;
using LowLevelTools;
using BLL.Trace;

namespace BLL
{
    public class Category : SyncronizableItem
    {
        bool isDefaultCategory;
        public bool IsDefaultCategory
        {
            get
            {
                return isDefaultCategory;
            }
            set
            {
                // Skipping equal values keeps SetPropertyValue from marking the object as changed
                // when nothing changed.
                if (isDefaultCategory != value)
                    SetPropertyValue("IsDefaultCategory", ref isDefaultCategory, value);
            }
        }
        string name;
        [Size(300)]
        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                    SetPropertyValue("Name", ref name, Truncate400(value));
            }
        }
        /// <summary>
        /// The image is stored through the converter and loaded only when first read, not together
        /// with the rest of the category.
        /// </summary>
        [DelayedAttribute()]
        [ValueConverterAttribute(typeof(DevExpress.Xpo.Metadata.ImageValueConverter))]
        [XmlIgnore]
        public Image Picture
        {
            get { return GetDelayedPropertyValue<Image>("Picture"); }
            set
            {
                // Reading Picture here loads the delayed value first, so the comparison sees the
                // stored image.
                if (Picture != value)
                    SetDelayedPropertyValue<Image>("Picture", value);
            }
        }
        /// <summary>
        /// Picture is ignored by XML, so this property carries the image when the category is
        /// serialized.
        /// </summary>
        [XmlElement("PictureByteArray")]
        public byte[] PictureByteArray
        {
            get
            {
                if (Picture != null) {
                    // A TypeConverter for the image's runtime type turns it into a byte array; no
                    // picture yields null.
                    TypeConverter converter = TypeDescriptor.GetConverter(Picture.GetType());
                    return (Byte[])converter.ConvertTo(Picture, typeof(byte[]));
                }
                else
                    return null;
            }
            set
            {
                // On deserialization the bytes are decoded into a new Bitmap, and null clears the
                // picture.
                if (value != null)
                    Picture = new Bitmap(new MemoryStream(value));
                else
                    Picture = null;
            }
        }
        [NonPersistent]
        public Image PictureOrColor
        {
            get
            {
                // With no picture, a generated color swatch is returned instead, so callers always
                // get an image.
                if (Picture != null)
                    return Picture;

                return GetColorPicture();
            }
        }
        Bitmap colorPicture;
        public Bitmap GetColorPicture()
        {
            // The swatch is a 16x16 bitmap drawn on the first call and then reused by this
            // instance.
            if (colorPicture == null) {
                colorPicture = new Bitmap(16, 16);
                using (Graphics graphics = Graphics.FromImage(colorPicture)) {
                    PaintUtils.PaintRoundFilledSquare(graphics, Color, 3, 3);
                }
            }
            return colorPicture;
        }
        Color color;
        [ValueConverterAttribute(typeof(ColorValueConverter))]
        [XmlIgnore]
        public Color Color
        {
            get
            {
                return color;
            }
            set
            {
                if (color != value)
                    SetPropertyValue<Color>("Color", ref color, value);
            }
        }
        /// <summary>
        /// Color is ignored by XML, so the color travels in its OLE integer form through this
        /// property.
        /// </summary>
        public int ColorOle
        {
            get
            {
                return ColorTranslator.ToOle(Color);
            }
            set
            {
                Color = ColorTranslator.FromOle(value);
            }
        }
        FolderTypes folderType;
        public FolderTypes FolderType
        {
            get
            {
                return folderType;
            }
            set
            {
                if (folderType != value)
                    SetPropertyValue<FolderTypes>("FolderType", ref folderType, value);
            }
        }
        public bool IsAppointmentCategory
        {
            get
            {
                // Appointment, note and task folders all count as appointment categories.
                return (FolderType == FolderTypes.AppointmentFolder || FolderType == FolderTypes.NoteFolder || FolderType == FolderTypes.TaskFolder);
            }
        }
        public bool IsContactCategory
        {
            get
            {
                return (FolderType == FolderTypes.ContactFolder);
            }
        }


        public Guid ParentOid
        {
            get {
                // A root category reports Guid.Empty.
                return Parent!=null ? Parent.OID : Guid.Empty;
            }
        }
        [Association("ParentChild", typeof(Category))]
        [XmlIgnore]
        public Category Parent
        {
            get
            {
                return GetPropertyValue<Category>("Parent");
            }
            set
            {
                if (Parent != value) {
                    SetPropertyValue<Category>("Parent", value);
                    // Depth depends on the parent, so it is recomputed each time the parent
                    // changes.
                    ORDERCOL = CalcOrderCol();
                }
            }
        }
        /// <summary>
        /// Aggregated means the child categories are deleted together with their parent.
        /// </summary>
        [Aggregated, Association("ParentChild", typeof(Category))]
        [XmlIgnore]
        public XPCollection<Category> Children
        {
            get
            {
                return GetCollection<Category>("Children");
            }
        }
        int ordercol = 0;
        public int ORDERCOL
        {
            get
            {
                return ordercol;
            }
            set
            {
                if (value != ordercol)
                    SetPropertyValue<int>("ORDERCOL", ref ordercol, value);
            }
        }

        /// <summary>
        /// Depth is the number of ancestors: a root gets 0, its child 1, and a grandchild 2.
        /// </summary>
        int CalcOrderCol()
        {
            int depth = 0;
            CalcOderCol(this, ref depth);
            return depth;
        }

        /// <summary>
        /// Recursively adds one for each ancestor. If an exception occurs, it is traced and depth
        /// keeps the count reached so far.
        /// </summary>
        void CalcOderCol(Category cat, ref int depth)
        {
            try
            {
                if (cat.Parent!=null)
                {
                    depth++;
                    CalcOderCol(cat.Parent, ref depth);
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
            }
        }

        [XmlIgnore]
        [Association("CategoriesFolderItems", typeof(FolderItem))]
        public XPCollection<FolderItem> FolderItems
        {
            get
            {
                return GetCollection<FolderItem>("FolderItems");
            }
        }

        public override string ToString()
        {
            return Name;
        }

        public class Fields
        {
            /// <summary>
            /// Criteria operands for building queries on category properties, such as the OID
            /// lookup in SetDesiredReferences.
            /// </summary>
            public static OperandProperty OID
            {
                get
                {
                    return new OperandProperty("OID");
                }
            }
            public static OperandProperty IsAppointmentCategory
            {
                get
                {
                    return new OperandProperty("IsAppointmentCategory");
                }
            }
            public static OperandProperty IsContactCategory
            {
                get
                {
                    return new OperandProperty("IsContactCategory");
                }
            }


            private Fields() { }
        }

   #region XML Serializaion
        
        public Category(DevExpress.Xpo.Session session) :
            base(session)
        {

        }
        /// <summary>
        /// Parameterless constructor needed by XmlSerializer; it binds new instances to the
        /// application's default deserialization session.
        /// </summary>
        public Category() :
            base(App.Instance.DefaultDesirializationSession) 
        {

        }
        /// <summary>
        /// OID of the parent to attach after deserialization, because Parent itself is not
        /// serialized.
        /// </summary>
        Guid desiredParentOid = Guid.Empty;
        public Guid DesiredParentOid {
            get { return desiredParentOid; }
            set { desiredParentOid = value; }
        }

        /// <summary>
        /// Built on the first ToXMLString call from that instance's runtime type, then shared by
        /// all later calls.
        /// </summary>
        static XmlSerializer xmlSerializer;
        

        public override string ToMimeString(string mimeType)
        {
            // Recording the parent OID before serializing lets the receiving side restore the
            // link.
            DesiredParentOid = Parent != null ? Parent.OID : Guid.Empty;            

            // Only "text/xml" is supported; any other type throws.
            switch (mimeType)
            {
                case "text/xml":
                    return ToXMLString();

                default:
                    throw new NotImplementedException("ToMimeString not implemented for specified ContentType.");
            }
        }


        public string ToXMLString()
        {
            try
            {
                if (xmlSerializer == null)
                    xmlSerializer = new XmlSerializer(GetType());
               
                TextWriter tw = new StringWriter();
                xmlSerializer.Serialize(tw, this);
                string xmlString = tw.ToString();
                // The XML text is encoded with Tools.EncodeTo64. Any failure is traced and returns
                // null instead of throwing.
                string base64EncodedString = Tools.EncodeTo64(xmlString);

                return base64EncodedString;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                return null;
            }
        }

        public static Category FromMimeString(Session session, string dataString, string  mimeType)
        {
            switch (mimeType)
            {
                case "text/xml":
                    return FromXMLString(session, dataString);

                default:
                    throw new NotImplementedException("FromMimeString not implemented for specified ContentType.");
            }

        }

        static Category FromXMLString(Session session, string base64String)
        {
            try
            {
                string xmlString = Tools.DecodeFrom64(base64String);

                // A fresh serializer is built on each call rather than reusing the static one.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Category));
                TextReader tr = new StringReader(xmlString);
                XmlReaderSettings settings = new XmlReaderSettings();
                // Prohibiting DTDs and clearing the resolver stops the input from pulling in DTD
                // or external entity content.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(tr, settings))
                {
                    // The result has no Parent yet; callers must call SetDesiredReferences to
                    // attach it. Errors are traced and return null.
                    Category item = (Category)xmlSerializer.Deserialize(reader);
                    return item;
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);
                return null;
            }
        }

        public override void SetDesiredReferences(Session session)
        {
            // InTransaction also finds categories created or changed in this session but not yet
            // committed. If no category has that OID, Parent becomes null. Either way, ORDERCOL is
            // recomputed through the Parent setter.
            Parent = session.FindObject<Category>(PersistentCriteriaEvaluationBehavior.InTransaction, Category.Fields.OID == new OperandValue(DesiredParentOid));
        }
        #endregion

    }




}
