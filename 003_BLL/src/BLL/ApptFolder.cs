/*
 * A persisted folder of appointment items that exposes its appointments as an XPO association
 * collection and can turn itself into a Base64-encoded XML string. The parameterless constructor
 * binds to the application's default deserialization session so that XmlSerializer can create
 * instances, while the other constructors use a session the caller supplies. ToXMLString shares
 * one static serializer that it builds on first use.
 */
using System;
using System.Xml.Serialization;
using DevExpress.Xpo;
using System.IO;
using LowLevelTools;
using BLL.Trace;

namespace BLL
{
    /// <summary>
    /// Class summarizing a bunch of appointment items
    /// </summary>
    public class ApptFolder : Folder
    {

        /// <summary>
        /// Built from the runtime type of whichever instance serializes first, then reused by every
        /// later call.
        /// </summary>
        private static XmlSerializer xmlSerializer;

        /// <summary>
        /// The collection of appointments
        /// </summary>
        [XmlIgnore]
        [Association("Folder-ApptItems", typeof(FolderApptItem))]
        public XPCollection<FolderApptItem> Items
        {
            // The string must match this property's name so that XPO can find the
            // "Folder-ApptItems" association metadata for it.
            get { return GetCollection<FolderApptItem>("Items"); }
        }

        public override string TypeName { get { return "Appointment Folder"; } }

        public override FolderTypes FolderType
        {
            get { return FolderTypes.AppointmentFolder; }
        }

        /// <summary>
        /// Standard c'tor used for deserialization
        /// </summary>
        public ApptFolder()
            : base(App.Instance.DefaultDesirializationSession)
        {
        }

        public ApptFolder(Session session)
            : base(session)
        {
        }

        /// <summary>
        /// Used to create a new appointment folder with a specific name
        /// </summary>
        /// <param name="session"></param>
        /// <param name="Name"></param>
        public ApptFolder(Session session, string Name)
            : base(session)
        {
            // The parameter has the same spelling as the inherited Name property, so "this." is
            // needed to assign the property.
            this.Name = Name;
        }



        /// <summary>
        /// Writes the XML into a StringWriter and passes the text through Tools.EncodeTo64. Items
        /// is XmlIgnore, so the appointments are not part of the output. Any exception is traced as
        /// an error and the method returns null, so callers must handle null.
        /// </summary>
        public override string ToXMLString()
        {
            try
            {
                if (xmlSerializer == null)
                {
                    xmlSerializer = new XmlSerializer(this.GetType());
                }

                TextWriter w = new StringWriter();
                xmlSerializer.Serialize(w, this);
                string g = w.ToString();
                string encoded = Tools.EncodeTo64(g);

                return encoded;
            }
            catch (Exception x)
            {
                Tracer.WriteLine(x.ToString(), Tracer.MessageTypes.Error);
                return null;
            }
        }

    }
}
