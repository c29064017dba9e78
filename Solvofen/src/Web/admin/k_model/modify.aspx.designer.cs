namespace Web.admin.k_model
{
    public partial class modify
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected Head Head;
        protected Menu Menu;
    }
}
