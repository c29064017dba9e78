namespace Solvofen.Web
{
    public partial class Form
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
