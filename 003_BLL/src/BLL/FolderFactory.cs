/*
 * Turns a MIME-typed payload into a Folder. Only "text/xml" is handled: its data is
 * base64-decoded, then deserialized by an XmlSerializer chosen from the folder element name found
 * in the text. Other MIME types throw; XML naming no known folder element, or any exception while
 * decoding or deserializing, yields null, and exceptions are traced as errors.
 */
using System;

using System.IO;
using System.Xml.Serialization;
using LowLevelTools;


using DevExpress.Xpo;




using BLL.Trace;

namespace BLL
{
    public class FolderFactory
    {
        public static Folder FromMimeString(Session session, string dataString, string mimeType)
        {
            switch (mimeType)
            {
                case "text/xml":
                    return FromXMLString(session, dataString);

                default:
                    throw new NotImplementedException("FromMimeString not implemented for specified ContentType.");
            }
        }

        private static Folder FromXMLString(Session session, string base64String)
        {
            try
            {
                string xmlString = Tools.DecodeFrom64(base64String);
                XmlSerializer deserializer;
                // Each test is a plain substring search, so the tags may appear anywhere in the
                // text; the first match in this order wins, e.g. text containing both "<Folder"
                // and "<TaskFolder" is read as a plain Folder.
                if (xmlString.Contains("<Folder"))
                {
                    deserializer = new XmlSerializer(typeof(Folder));
                }
                else if (xmlString.Contains("<ApptFolder"))
                {
                    deserializer = new XmlSerializer(typeof(ApptFolder));
                }
                else if (xmlString.Contains("<ContactFolder"))
                {
                    deserializer = new XmlSerializer(typeof(ContactFolder));
                }
                else if (xmlString.Contains("<NoteFolder"))
                {
                    deserializer = new XmlSerializer(typeof(NoteFolder));
                }
                else if (xmlString.Contains("<TaskFolder"))
                {
                    deserializer = new XmlSerializer(typeof(TaskFolder));
                }
                else
                {
                    return null;
                }
                TextReader txtReader = new StringReader(xmlString);
                // If the deserialized object is not a Folder, the cast throws
                // InvalidCastException, which the catch below turns into a null result.
                Folder f = (Folder)deserializer.Deserialize(txtReader);
                return f;
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(ex.ToString(), Tracer.MessageTypes.Error);

            }
            return null;
        }
    }
}
