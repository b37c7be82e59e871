/*
 * A persistent XPO folder that holds note items and can render itself as an encoded XML string.
 * Items is the folder side of the "Folders-NoteItems" association. The parameterless constructor
 * binds new instances to the application's default session, so XmlSerializer can create them.
 */
using System;
using DevExpress.Xpo;
using System.Xml.Serialization;
using System.IO;

namespace BLL
{
    public class NoteFolder : Folder
    {
        private static XmlSerializer xmlSerializer;

        /// <summary>
        /// Marked XmlIgnore so that XML serialization of the folder does not include the associated
        /// note items.
        /// </summary>
        [XmlIgnore]
        [DevExpress.Xpo.Association("Folders-NoteItems", typeof(FolderNoteItem))]
        public XPCollection<FolderNoteItem> Items
        {
            get
            {
                return GetCollection<FolderNoteItem>("Items");
            }
        }

        #region Overrides
        public override string TypeName
        {
            get
            {
                return "Note Folder";
            }
        }

        public override FolderTypes FolderType
        {
            get
            {
                return FolderTypes.NoteFolder;
            }
        }
        #endregion

        #region Constructors
        public NoteFolder()
            : base(App.Instance.DefaultDesirializationSession)
        {
        }

        public NoteFolder(Session session)
            : base(session)
        {
        }

        public NoteFolder(Session session, string Name)
            : base(session)
        {
            this.Name = Name;
        }
        #endregion

        #region String
        /// <summary>
        /// The serializer is built for the runtime type on the first call and cached in a static
        /// field. The XML is passed through LowLevelTools.Tools.EncodeTo64. Any exception is logged
        /// and turned into a null result, so callers must check for null.
        /// </summary>
        public override string ToXMLString()
        {
            try
            {
                if (xmlSerializer == null)
                {
                    xmlSerializer = new XmlSerializer(this.GetType());
                }
                TextWriter tw = new StringWriter();
                xmlSerializer.Serialize(tw, this);
                String s1 = tw.ToString();
                String encodedString = LowLevelTools.Tools.EncodeTo64(s1);
                return encodedString;
            }
            catch (Exception e)
            {
                Trace.Tracer.WriteLine(e.ToString(), Trace.Tracer.MessageTypes.Error, null);
                return null;
            }
        }
        #endregion
    }
}
