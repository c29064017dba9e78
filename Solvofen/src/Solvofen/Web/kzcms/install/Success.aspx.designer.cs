namespace Solvofen.Web.kzcms.install
{
    public partial class Success
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
