/*
 * Admin feedback edit page with an empty load; it exposes the ID request value, or 0 when absent,
 * to the markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using Solvofen.Common;
using Solvofen.BLL;
using Solvofen.Model;

namespace Web.admin.k_feedback
{
    public partial class modify : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected int ID = DNTRequest.GetInt("ID", 0);
    }
}
