/*
 * Code-behind for a form with appointment sync fields. Its load and click handlers are empty and
 * do nothing on the server.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace SyncService {
    public partial class _Default : System.Web.UI.Page {

        protected void Page_Load(object sender, EventArgs e) {

        }
        protected void Button1_Click(object sender, EventArgs e) {

        }
    }
}
