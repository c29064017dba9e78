/*
 * Admin theme file edit page with an empty load; it exposes the unescaped Theme and Filepath
 * request values to the page markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Solvofen.Common;
using Solvofen.BLL;
using Solvofen.Model;
using System.Text;

namespace Web.admin.k_theme
{
    public partial class modify : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected string MyTheme = StringHelper.UnEscape(DNTRequest.GetString("Theme"));
        protected string Filepath = StringHelper.UnEscape(DNTRequest.GetString("Filepath"));
    }
}
