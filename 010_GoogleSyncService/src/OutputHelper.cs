/*
 * Builds small XML documents in memory and writes them to an ASP.NET response. Every public helper
 * follows the same path: an XmlTextWriter over a StringWriter builds the document, the writer is
 * closed, and the resulting string goes to WriteResponse. The available shapes are a plain
 * message, a progress status, a per-folder sync result and a folder list. WriteException reuses
 * WriteMessage, so errors and normal messages share one element layout.
 */
using System;
using System.Web;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;

namespace GoogleSyncService {
	/// <summary>
	/// Diese Klasse verwaltet die Ausgabe im XML Format.
	/// </summary>
    public class OutputHelper {

        #region Allgemeine Ausgabe

        /// <summary>
        /// Every helper here sends its output through this method, so they all share one response
        /// encoding.
        /// </summary>
        internal static void WriteResponse(HttpResponse p_httpResponse, String p_output) {
            // The result of GetBytes is not used. The call has no effect on what is written.
            Encoding enc = Encoding.Unicode;
            enc.GetBytes(p_output);

            // Encoding.Unicode is UTF-16. A StringWriter also reports UTF-16, so the XML
            // declaration that XmlTextWriter emits names the same encoding the response body is
            // sent in.
            p_httpResponse.ContentEncoding = enc;
            p_httpResponse.Write(p_output);
        }

        /// <summary>
        /// Schreibt eine cool formatierte Meldung im XML Format raus.
        /// </summary>
        /// <param name="p_httpResponse">Die HttpResponse, an welche die Antwort geschickt werden soll.</param>
        /// <param name="message">Der Inhalt, welcher angezeigt werden soll.</param>
        internal static void WriteMessage(HttpResponse p_httpResponse, String message) {
            StringWriter output = new StringWriter();
            XmlTextWriter writer = new XmlTextWriter(output);
            
            // Passing false writes standalone="no" into the declaration.
            writer.WriteStartDocument(false);
            writer.WriteStartElement("PIMERO_RESPONSE");
            writer.WriteStartElement("MESSAGE");
            // WriteValue escapes characters such as < and &, so any message text stays well-formed
            // XML.
            writer.WriteValue(message);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndDocument();
            // Close flushes the writer into the StringWriter. It must come before ToString, or the
            // string may be cut short.
            writer.Close();

            String strWriter = output.ToString();

            OutputHelper.WriteResponse(p_httpResponse, strWriter);
        }

        internal static void WriteStatusXML(HttpResponse p_httpResponse, String prozent, String statustext) {
            StringWriter output = new StringWriter();
            XmlTextWriter writer = new XmlTextWriter(output);

            writer.WriteStartDocument(false);
            writer.WriteStartElement("PIMERO_RESPONSE");
            writer.WriteStartElement("STATUS");
            // A null percentage becomes an empty PROZENT element, so the element is always present
            // for the client to read.
            writer.WriteElementString("PROZENT", prozent ?? "");
            writer.WriteElementString("STATUSTEXT", statustext);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();

            String strWriter = output.ToString();

            OutputHelper.WriteResponse(p_httpResponse, strWriter);
        }

        /// <summary>
        /// Writes a Pimero section and then a Google section, each holding appointments and then
        /// contacts. Every folder list becomes one folder element with a Name and New, Update and
        /// Delete children, each listing its entries as Entry elements. Empty lists still produce
        /// their empty container elements.
        /// </summary>
        internal static void WriteGSyncServiceResult(HttpResponse p_httpResponse, GSyncServiceResult gresult) {
            StringWriter output = new StringWriter();
            XmlTextWriter writer = new XmlTextWriter(output);
            
            writer.WriteStartDocument(false);
            writer.WriteStartElement("GSyncServiceResult");
            writer.WriteStartElement("Pimero");
            writer.WriteStartElement("PimeroAppts");
            // All four loops have the same shape and differ only in element names. A change to the
            // entry layout has to be made in each of them.
            foreach (SyncResultList srl in gresult.lApptsPimero) {
                writer.WriteStartElement("PimeroCalendarFolder");
                writer.WriteElementString("Name", srl.foldername);
                writer.WriteStartElement("New");
                foreach (String a in srl.lNew) {
                    writer.WriteElementString("Entry", a);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("Update");
                foreach (String a in srl.lUpdate) {
                    writer.WriteElementString("Entry", a);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("Delete");
                foreach (String a in srl.lDelete) {
                    writer.WriteElementString("Entry", a);
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteStartElement("PimeroContacts");
            foreach (SyncResultList srl in gresult.lContactsPimero) {
                writer.WriteStartElement("PimeroContactFolder");
                writer.WriteElementString("Name", srl.foldername);
                writer.WriteStartElement("New");
                foreach (String a in srl.lNew) {
                    writer.WriteElementString("Entry", a);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("Update");
                foreach (String a in srl.lUpdate) {
                    writer.WriteElementString("Entry", a);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("Delete");
                foreach (String a in srl.lDelete) {
                    writer.WriteElementString("Entry", a);
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("Google");
            writer.WriteStartElement("GoogleAppts");
            foreach (SyncResultList srl in gresult.lApptsGoogle) {
                writer.WriteStartElement("GoogleCalendarFolder");
                writer.WriteElementString("Name", srl.foldername);
                writer.WriteStartElement("New");
                foreach (String a in srl.lNew) {
                    writer.WriteElementString("Entry", a);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("Update");
                foreach (String a in srl.lUpdate) {
                    writer.WriteElementString("Entry", a);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("Delete");
                foreach (String a in srl.lDelete) {
                    writer.WriteElementString("Entry", a);
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteStartElement("GoogleContacts");
            foreach (SyncResultList srl in gresult.lContactsGoogle) {
                writer.WriteStartElement("GoogleContactFolder");
                writer.WriteElementString("Name", srl.foldername);
                writer.WriteStartElement("New");
                foreach (String a in srl.lNew) {
                    writer.WriteElementString("Entry", a);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("Update");
                foreach (String a in srl.lUpdate) {
                    writer.WriteElementString("Entry", a);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("Delete");
                foreach (String a in srl.lDelete) {
                    writer.WriteElementString("Entry", a);
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            // These three closes end GoogleContacts, Google and GSyncServiceResult, in that order.
            // Removing one would leave the document unbalanced.
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();

            String strWriter = output.ToString();

            OutputHelper.WriteResponse(p_httpResponse, strWriter);
        }

        /// <summary>
        /// Schreibt eine cool formatierte Exceptionmeldung im XML Format raus.
        /// </summary>
        /// <param name="p_httpResponse">Die HttpResponse, an welche die Fehlermeldung geschickt werden soll.</param>
        /// <param name="ex">Exception, welche anzuzeigen ist</param>
        internal static void WriteException(HttpResponse p_httpResponse, Exception ex) {
            // Only the exception message is sent. The type and stack trace do not reach the
            // client.
            string strong = ex.Message;
            OutputHelper.WriteMessage(p_httpResponse, strong);
        }

        /// <summary>
        /// Gibt die Folderliste aus
        /// </summary>
        /// <param name="l_dtFolders">Die Folder, welche ausgegeben werden sollen.</param>
        internal static void WriteFolderList(HttpResponse p_httpResponse, DataTable l_dtFolders, string type) {
            StringWriter output = new StringWriter();
            XmlTextWriter writer = new XmlTextWriter(output);

            writer.WriteStartDocument(false);
            // The element names are built from type, so type must give valid XML names. "PIMERO"
            // gives PIMERO_FOLDERS, PIMERO_FOLDER, PIMERO_FOLDER_NAME and PIMERO_FOLDER_ID.
            writer.WriteStartElement(type + "_FOLDERS");

            // An empty table yields only the empty root element. The table must have NAME and OID
            // columns, or the indexers throw.
            foreach (DataRow row in l_dtFolders.Rows) {
                writer.WriteStartElement(type + "_FOLDER");

                writer.WriteStartElement(type + "_FOLDER_NAME");
                // Concatenating with the empty string turns a DBNull value into empty text,
                // because DBNull converts to an empty string.
                writer.WriteValue(row["NAME"] + "");
                writer.WriteEndElement();

                writer.WriteStartElement(type + "_FOLDER_ID");
                writer.WriteValue(row["OID"] + "");
                writer.WriteEndElement();

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();

            string strWriter = output.ToString();

            OutputHelper.WriteResponse(p_httpResponse, strWriter);
        }

        #endregion
    }
}
