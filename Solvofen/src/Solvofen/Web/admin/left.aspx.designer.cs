namespace Solvofen.Web.admin
{
    public partial class Left
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TreeView TreeView1;
    }
}
