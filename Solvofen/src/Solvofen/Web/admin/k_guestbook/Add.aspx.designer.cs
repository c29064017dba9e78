namespace Solvofen.Web.admin.k_guestbook
{
    public partial class Add
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
