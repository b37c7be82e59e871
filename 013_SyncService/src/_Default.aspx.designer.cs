namespace SyncService {

    public partial class _Default {

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox remoteHost;

        protected global::System.Web.UI.WebControls.TextBox command;

        protected global::System.Web.UI.WebControls.TextBox apptCount;

        protected global::System.Web.UI.WebControls.TextBox user;

        protected global::System.Web.UI.WebControls.TextBox pass;

        protected global::System.Web.UI.WebControls.TextBox SCOPEFROM;

        protected global::System.Web.UI.WebControls.TextBox SCOPETO;

        protected global::System.Web.UI.WebControls.TextBox appt_0;

        protected global::System.Web.UI.WebControls.TextBox appt_1;

        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
