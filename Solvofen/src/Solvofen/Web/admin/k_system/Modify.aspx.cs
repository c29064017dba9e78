/*
 * Lets a user holding the modifyarticle permission clear the cache folder: the button passes the
 * disk path of /CaChe/ to FileHelper.DeleteFiles and then reports success.
 */
using Solvofen.Common;
using Solvofen.Web.UI;
using System;

namespace Solvofen.Web.admin.k_system
{
    public partial class Modify : UI.admin
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (!CheckPurview("modifyarticle"))
            {
                ShowError("你没有权限访问！");
                return;
            }

            FileHelper fileHelper = new FileHelper();
            fileHelper.DeleteFiles(Server.MapPath("/CaChe/"));

            ShowSuccess("清除成功");
        }
    }
}
