namespace Solvofen.Web.admin
{
    public partial class Welcome
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lbIISVer;
        protected global::System.Web.UI.WebControls.Label lbAspnetVer;
        protected global::System.Web.UI.WebControls.Label lbOperat;
        protected global::System.Web.UI.WebControls.Label lbMemory;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label Label4;
    }
}
