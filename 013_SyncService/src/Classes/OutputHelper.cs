/*
 * Formats the service's replies and writes them to the HTTP response. WriteMessage and
 * WriteFolderList build small XML documents in a StringWriter, and every path ends in
 * WriteResponse, which sends the text as UTF-16. WriteException reuses WriteMessage, so errors
 * reach the client in the same PIMERO_RESPONSE form as ordinary messages.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Xml;

namespace SyncService.Classes
{
    /// <summary>
    /// Writes the service's answers to the phone: UTF-16 text, messages and folder lists as XML
    /// (the same forms as the Google sync service's OutputHelper).
    /// </summary>
    public class OutputHelper
    {
        internal static void WriteResponse(HttpResponse p_httpResponse, String p_output)
        {
            // UTF-16 matches the encoding="utf-16" that XmlTextWriter writes into the declaration
            // when its target is a StringWriter.
            p_httpResponse.ContentEncoding = Encoding.Unicode;
            p_httpResponse.Write(p_output);
        }

        internal static void WriteMessage(HttpResponse p_httpResponse, String message)
        {
            StringWriter output = new StringWriter();
            XmlTextWriter writer = new XmlTextWriter(output);
            writer.WriteStartDocument(false);
            writer.WriteStartElement("PIMERO_RESPONSE");
            // WriteElementString escapes the text, so a message such as a<b arrives as a&lt;b.
            writer.WriteElementString("MESSAGE", message);
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();
            WriteResponse(p_httpResponse, output.ToString());
        }

        internal static void WriteException(HttpResponse p_httpResponse, Exception ex)
        {
            // Only the message is sent, without the exception type or stack trace.
            WriteMessage(p_httpResponse, ex.Message);
        }

        /// <summary>
        /// Lists the folders (columns OID and NAME) as PIMERO_FOLDERS/PIMERO_FOLDER with
        /// PIMERO_FOLDER_NAME and PIMERO_FOLDER_ID.
        /// </summary>
        internal static void WriteFolderList(HttpResponse p_httpResponse, DataTable l_dtFolders)
        {
            StringWriter output = new StringWriter();
            XmlTextWriter writer = new XmlTextWriter(output);
            writer.WriteStartDocument(false);
            writer.WriteStartElement("PIMERO_FOLDERS");
            foreach (DataRow row in l_dtFolders.Rows)
            {
                writer.WriteStartElement("PIMERO_FOLDER");
                // Appending an empty string turns DBNull or null into empty text. A table without
                // NAME or OID columns throws, and an empty table yields an empty PIMERO_FOLDERS
                // element.
                writer.WriteElementString("PIMERO_FOLDER_NAME", row["NAME"] + "");
                writer.WriteElementString("PIMERO_FOLDER_ID", row["OID"] + "");
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();
            WriteResponse(p_httpResponse, output.ToString());
        }
    }
}
