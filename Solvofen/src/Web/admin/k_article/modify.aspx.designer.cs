namespace Web.admin.k_article
{
    public partial class modify
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected Head Head;
        protected Menu Menu;
    }
}
