namespace Web.admin.k_admin
{
    public partial class password
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected Head Head;

        protected Menu Menu;
    }
}
