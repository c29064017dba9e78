/*
 * Back-office article edit page. Page_Load looks up the article named by the ArticleID query
 * value. If none exists, the user is sent to the admin main page; otherwise its channel and model
 * IDs are exposed through protected fields for the page markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solvofen.Common;
using Solvofen.BLL;

namespace Web.admin.k_article
{
    /// <summary>
    /// 后台-修改页面
    /// </summary>
    public partial class modify : System.Web.UI.Page
    {
        /// <summary>
        /// Read from the query when the page object is built; 0 when absent.
        /// </summary>
        protected int ArticleID = DNTRequest.GetInt("ArticleID", 0);//页面ID
        protected int ModelID = 0;
        protected int ChannelID = 0;
        protected string Channelname = "";
        protected string Author = "";
        protected int DefaultModelid = 0;

        protected void Page_Load(object sender, EventArgs e)
        {

            Solvofen.Model.Article model = new Solvofen.BLL.Article().Get(ArticleID);
            if (model == null)
            {
                Response.Redirect("/kzcms/admin/main.aspx");

            }
            else
            {
                ChannelID = model.Channelid;
                ModelID = model.Modelid;

            }


        }
    }
}
