/*
 * The admin login page reads the latest site configuration and copies its CodeAdmin value into
 * ShowCode; when no configuration is returned, ShowCode stays 0.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solvofen.Model;
using Solvofen.Common;


namespace Web.admin
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //检测是否需要验证码
            Solvofen.Model.Config ModelConfig = new Solvofen.BLL.Config().GetMaxModel();

            if (ModelConfig != null)
            {
                //是否显示验证码
                this.ShowCode = ModelConfig.CodeAdmin;
            }
        }

        /// <summary>
        /// This field is protected so the page's markup, which compiles into a derived class, can
        /// read it.
        /// </summary>
        protected int ShowCode = 0;
    }
}
