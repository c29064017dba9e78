/*
 * Renders the site home page from the current theme. After the same config and theme-folder checks
 * as the other front pages, it builds a VelocityHelper, calls LoadCommon on it and fills
 * default.html with SEO values.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

using Solvofen.Common;
using Solvofen.BLL;
using Solvofen.Model;
using Solvofen.TemplateEngine;


namespace Web.core
{
    public partial class _Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (ModelConfig == null)
            {
                Response.Write("系统配置出错");
                return;
            }
            themeurl = string.Format("/kzcms/themes/{0}/", ModelConfig.Theme);
            templatePath = Server.MapPath(themeurl);
            if (!System.IO.Directory.Exists(templatePath))
            {
                Response.Write(string.Format("主题{0}不存在！", ModelConfig.Theme));
                return;
            }

            vh = new VelocityHelper(templatePath);
            vh.themeurl = themeurl;
            vh.ModelConfig = ModelConfig;
            // LoadCommon runs before LoadDefault, which only adds page values and displays the
            // template and relies on vh being set here.
            vh.LoadCommon();

            LoadDefault();
        }

        public void LoadDefault()
        {
            // Unlike the feedback page, the home title is SeoTitle alone with no prefix, and
            // pagetype is "default".
            vh.Put("title",  ModelConfig.SeoTitle);
            vh.Put("keywords", ModelConfig.SeoKeywords);
            vh.Put("description", ModelConfig.SeoDescription);
            vh.Put("pagetype", "default");
            vh.Display("default.html");
        }

        #region 主题首页代替文件
        VelocityHelper vh = null;
        private string templatePath = "";//主题路径
        private string themeurl = "";//主题URL
        private Solvofen.Model.Config ModelConfig = new Solvofen.BLL.Config().GetMaxModel();//配置数据
        #endregion
    }
}
