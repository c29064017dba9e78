using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solvofen.BLL;
using Solvofen.Common;

namespace Web.admin.k_channel
{
    /// <summary>
    /// 后台-修改栏目
    /// </summary>
    public partial class modify : System.Web.UI.Page
    {
        /// <summary>
        /// Exposes the ChannelID query value, or 0 when it is absent, to the markup of this
        /// otherwise empty channel edit page.
        /// </summary>
        protected int ChannelID = DNTRequest.GetInt("ChannelID", 0);//栏目ID
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
