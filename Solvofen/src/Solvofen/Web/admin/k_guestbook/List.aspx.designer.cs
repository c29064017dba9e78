namespace Solvofen.Web.admin.k_guestbook
{
    public partial class List
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pagenum1;
        protected global::System.Web.UI.WebControls.Repeater Repeater2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pagenum2;
    }
}
