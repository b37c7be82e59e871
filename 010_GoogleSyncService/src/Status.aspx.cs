/*
 * Reports the progress of a sync job to a polling client. The job is picked by the "sessionid"
 * request value, and its percent, status text and URL are read from application state keys that
 * start with that id. With xml=1 the answer is XML; otherwise it is three lines of plain text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace GoogleSyncService {
    public class Status : System.Web.UI.Page {
        protected void Page_Load(object sender, EventArgs e) {
            try {
                String sessionid = Request["sessionid"];

                // A missing id is thrown so that the catch below sends "No sessionID" as the body.
                if (string.IsNullOrEmpty(sessionid)) {
                    throw new Exception("No sessionID");
                }

                string prozent = "0";
                string status = GoogleSyncWebService.Resources.Strings.INITIALIZING;
                string url = "";

                // gucken ob eincheckte/aktuellen Daten vorhanden sind...
                if (!String.IsNullOrEmpty(Application[sessionid + "prozent"] + "")) {
                    // Appending "" turns an unset (null) key into an empty string, so the default
                    // is kept.
                    prozent = Application[sessionid + "prozent"] + "";
                }
                if (!String.IsNullOrEmpty(Application[sessionid + "text"] + "")) {
                    status = Application[sessionid + "text"] + "";
                }
                if (!String.IsNullOrEmpty(Application[sessionid + "url"] + "")) {
                    url = Application[sessionid + "url"] + "";
                }

                if (Request["xml"] == "1") {
                    OutputHelper.WriteStatusXML(Response, prozent, status);
                } else {
                    // For example, percent 40 with no stored URL gives "40", the status text, and
                    // an empty third line.
                    OutputHelper.WriteResponse(Response, prozent + "\n" + status + "\n" + url);
                }
            } catch (Exception ex) {
                OutputHelper.WriteResponse(Response, ex.Message);
            }
        }
    }
}
