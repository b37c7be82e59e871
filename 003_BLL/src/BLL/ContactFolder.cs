/*
 * Defines the contact kind of folder as a persistent XPO object: its Items association links
 * contacts, it reports a fixed type name and folder type, and it can turn itself into an encoded
 * XML string. The constructor used chooses the session. The parameterless one, which XmlSerializer
 * needs to read objects back, attaches to the application's default deserialization session.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using DevExpress.Xpo;

namespace BLL
{
    /// <summary>
    /// Folder that holds contacts through the "Folders-ContactItems" association; its FolderType is
    /// ContactFolder.
    /// </summary>
    public class ContactFolder : Folder
    {
        /// <summary>
        /// Built on the first ToXMLString call and then reused by every later call, so the
        /// serializer is constructed only once.
        /// </summary>
        private static XmlSerializer xmlSerializer;

        public ContactFolder()
            : base(App.Instance.DefaultDesirializationSession)
        {
        }

        public ContactFolder(Session session)
            : base(session)
        {
        }

        /// <summary>
        /// The parameter shadows the Name property, so this.Name is needed to reach the property.
        /// </summary>
        public ContactFolder(Session session, string Name)
            : base(session)
        {
            this.Name = Name;
        }

        [Association("Folders-ContactItems", typeof(FolderContactItem))]
        [XmlIgnore]
        public XPCollection<FolderContactItem> Items
        {
            get { return GetCollection<FolderContactItem>("Items"); }
        }

        public override string TypeName
        {
            get { return "Contact Folder"; }
        }

        public override FolderTypes FolderType
        {
            get { return FolderTypes.ContactFolder; }
        }

        public override string ToXMLString()
        {
            try
            {
                if (xmlSerializer == null)
                {
                    xmlSerializer = new XmlSerializer(this.GetType());
                }
                // The XML is written to an in-memory string and then passed to
                // LowLevelTools.Tools.EncodeTo64.
                TextWriter writer = new StringWriter();
                xmlSerializer.Serialize(writer, this);
                return LowLevelTools.Tools.EncodeTo64(writer.ToString());
            }
            catch (Exception exc)
            {
                // Any failure is traced as an error and reported to the caller as null instead of
                // an exception, so callers must check for null.
                BLL.Trace.Tracer.WriteLine(exc.ToString(), BLL.Trace.Tracer.MessageTypes.Error, null);
                return null;
            }
        }
    }
}
