namespace SyncService {

    public partial class TestContact {

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox remoteHost;

        protected global::System.Web.UI.WebControls.TextBox command;

        protected global::System.Web.UI.WebControls.TextBox contactCount;

        protected global::System.Web.UI.WebControls.TextBox user;

        protected global::System.Web.UI.WebControls.TextBox pass;

        protected global::System.Web.UI.WebControls.TextBox contact_0;

        protected global::System.Web.UI.WebControls.TextBox contact_1;

        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
