/*
 * Defines the XPO folder that holds task items: it reports itself as a task folder, exposes its
 * tasks through an association collection, and exports itself as base64-encoded XML.
 */
using System;
using DevExpress.Data;
using DevExpress.Xpo;
using System.Xml.Serialization;
using System.IO;

namespace BLL
{
    public class TaskFolder : Folder
    {
        #region XPO

        #region ctor

        /// <summary>
        /// Uses App.Instance's default deserialization session. XmlSerializer needs this
        /// parameterless constructor.
        /// </summary>
        public TaskFolder()
            : base(App.Instance.DefaultDesirializationSession)
        {
        }


        public TaskFolder(Session session)
            : base(session)
        {
        }

        public TaskFolder(Session session, string Name)
            : base(session)
        {
            this.Name = Name;
        }

        #endregion //ctor

        /// <summary>
        /// XPO pairs this collection with the FolderTaskItem member that declares the same
        /// association name. XmlIgnore keeps the tasks out of the folder's XML.
        /// </summary>
        [Association("Folder-TaskItems", typeof(FolderTaskItem))]
        [XmlIgnore]
        public XPCollection<FolderTaskItem> Items
        {
            get
            {
                return GetCollection<FolderTaskItem>("Items");
            }
        }

        #endregion //XPO

        #region XML-Serialization

        private static XmlSerializer xmlSerializer;

        #endregion //XML-Serialization

        #region Methods

        public override string TypeName
        {
            get
            {
                return "Task Folder";
            }
        }

        public override FolderTypes FolderType
        {
            get { return FolderTypes.TaskFolder; }
        }

        #region Xml Conversion



        /// <summary>
        /// The serializer is built once, for the runtime type of the first caller, and cached in
        /// the static field. The XML is base64-encoded, and any error is traced and returns null.
        /// </summary>
        public override string ToXMLString()
        {
            try
            {
                if (xmlSerializer == null)
                {
                    xmlSerializer = new XmlSerializer(this.GetType());
                }
                TextWriter writer = new StringWriter();
                xmlSerializer.Serialize(writer, this);
                string tempString = writer.ToString();
                string base64String = LowLevelTools.Tools.EncodeTo64(tempString);
                return base64String;
            }
            catch (Exception exc)
            {
                BLL.Trace.Tracer.WriteLine(exc.ToString(), BLL.Trace.Tracer.MessageTypes.Error, null);
                return null;
            }
        }

        #endregion //Xml Conversion


        #endregion //Methods
    }
}
