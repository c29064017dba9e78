/*
 * Serves the site configuration to the admin panel as JSON, for users with the 高级管理员 right. The
 * configuration is the single row GetMaxModel returns. Get serializes every public property of it,
 * Update overwrites the site fields from the request or creates the row when none exists, and
 * UpdateTheme changes only Theme. The Theme stored here is the folder name the public pages later
 * look up under /kzcms/themes/.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Reflection;

using Solvofen.Common;
using Solvofen.BLL;
using Solvofen.Model;

namespace Web.admin.Server
{
    public class Config : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Built per request, as IsReusable is false, so Act comes from the current request.
        /// </summary>
        private string Act = DNTRequest.GetString("Act");
        private string html = string.Empty;
        private Solvofen.BLL.Config BLLConfig = new Solvofen.BLL.Config();

        public void ProcessRequest(HttpContext context)
        {
            //判断权限
            if (Solvofen.BLL.Session.CheckPurview("高级管理员"))
            {
                switch (Act)
                {
                    case "Get":
                        html = Get();
                        break;
                    case "Update":
                        html = Update();
                        break;
                    case "UpdateTheme":
                        html = UpdateTheme();
                        break;
                    default:
                        html = JsonHelper.ToJson("0", "参数错误");
                        break;
                }

            }
            else
            {
                html = JsonHelper.ToJson("0", "没有权限访问");
            }

            context.Response.Write(html);
            context.Response.End();
        }

        #region Get 获取唯一的系统配置
        private string Get()
        {
            StringBuilder str = new StringBuilder();
            Solvofen.Model.Config model = BLLConfig.GetMaxModel();
            if (model == null)
            {
                str.Append(JsonHelper.ToJson("0", "没有内容"));
            }
            else
            {
                if (string.IsNullOrEmpty(model.Url))
                {
                    model.Url = string.Format("http://{0}", HttpContext.Current.Request.Url.Authority);
                }

                string val = "";
               
                // The JSON is built by hand: a leading S flag, then one string pair per property.
                str.Append("{\"S\":\"1\",");

                // Reflection takes every public property of the model, so a property added to
                // Config shows up here without code changes.
                var vs = model.GetType().GetProperties();

                foreach (PropertyInfo p in vs)
                {
                    object value = p.GetValue(model, null);
                    // Each value is sent as text: null becomes "" and an int 30 becomes "30", so
                    // clients get no JSON numbers or booleans.
                    val = value == null ? "" : value.ToString();
                    str.AppendFormat("\"{0}\":\"{1}\",", p.Name, StringHelper.Escape(val));
                }

                str.Append("}");
            }
            // Every pair ends with a comma, so the text ends in ",}" and the Replace drops that
            // last comma: {"S":"1","Theme":"x",} becomes {"S":"1","Theme":"x"}. The Replace
            // applies to the whole string, not just its end.
            return str.ToString().Replace(",}","}");
        }
        #endregion

        #region Update 修改系统配置
        private string Update()
        {
            Solvofen.Model.Config model = BLLConfig.GetMaxModel();
            string errorMsg = string.Empty;
            // With no config row yet, the fields are taken from the request and a new row is
            // added, so the first save both creates and fills it.
            if (model == null)
            {
                model = new Solvofen.Model.Config();
                model.Sitename = StringHelper.UnEscape(DNTRequest.GetString("Sitename"));
                model.Icp = StringHelper.UnEscape(DNTRequest.GetString("Icp"));
                model.SeoTitle = StringHelper.UnEscape(DNTRequest.GetString("SeoTitle"));
                model.SeoKeywords = StringHelper.UnEscape(DNTRequest.GetString("SeoKeywords"));
                model.SeoDescription = StringHelper.UnEscape(DNTRequest.GetString("SeoDescription"));
                model.StatScript = StringHelper.UnEscape(DNTRequest.GetString("StatScript"));
                model.Copyright = StringHelper.UnEscape(DNTRequest.GetString("Copyright"));
                model.Url = StringHelper.UnEscape(DNTRequest.GetString("Url"));
                // Integer options fall back to 0 when absent from the request.
                model.CacheTime = DNTRequest.GetInt("CacheTime", 0);
                model.OpenFeedback = DNTRequest.GetInt("OpenFeedback", 0);
                model.CheckFeedback = DNTRequest.GetInt("CheckFeedback", 0);
                model.SitemapTime = DNTRequest.GetInt("SitemapTime", 0);
                model.CodeAdmin = DNTRequest.GetInt("CodeAdmin", 0);
                model.CodeFeedback = DNTRequest.GetInt("CodeFeedback", 0);
                model.RewriteType = DNTRequest.GetInt("RewriteType", 0);
                // Add signals success with a positive new id.
                if (BLLConfig.Add(model, ref errorMsg) > 0)
                {
                    return JsonHelper.ToJson("1", "修改成功");
                }
                else
                {
                    return JsonHelper.ToJson("0", errorMsg);
                }
            }
            else
            {
                // Every listed field is overwritten, so a request that omits one sets it to what
                // GetString or GetInt give for an absent parameter (0 for the ints). Fields not
                // listed here, such as Theme, keep their stored values.
                model.Sitename = StringHelper.UnEscape(DNTRequest.GetString("Sitename"));
                model.Icp = StringHelper.UnEscape(DNTRequest.GetString("Icp"));
                model.SeoTitle = StringHelper.UnEscape(DNTRequest.GetString("SeoTitle"));
                model.SeoKeywords = StringHelper.UnEscape(DNTRequest.GetString("SeoKeywords"));
                model.SeoDescription = StringHelper.UnEscape(DNTRequest.GetString("SeoDescription"));
                model.StatScript = StringHelper.UnEscape(DNTRequest.GetString("StatScript"));
                model.Copyright = StringHelper.UnEscape(DNTRequest.GetString("Copyright"));
                model.Url = StringHelper.UnEscape(DNTRequest.GetString("Url"));
                model.CacheTime = DNTRequest.GetInt("CacheTime", 0);
                model.OpenFeedback = DNTRequest.GetInt("OpenFeedback", 0);
                model.CheckFeedback = DNTRequest.GetInt("CheckFeedback", 0);
                model.SitemapTime = DNTRequest.GetInt("SitemapTime", 0);
                model.CodeAdmin = DNTRequest.GetInt("CodeAdmin", 0);
                model.CodeFeedback = DNTRequest.GetInt("CodeFeedback", 0);
                model.RewriteType = DNTRequest.GetInt("RewriteType", 0);
                if (BLLConfig.Update(model, ref errorMsg))
                {
                    return JsonHelper.ToJson("1", "修改成功");
                }
                else
                {
                    return JsonHelper.ToJson("0", errorMsg);
                }
            }

        }
        #endregion

        #region UpdateTheme 修改系统模板设置
        private string UpdateTheme()
        {
            Solvofen.Model.Config model = BLLConfig.GetMaxModel();
            string errorMsg = string.Empty;
            // Unlike Update, this never creates the row; with no config yet it just fails.
            if (model == null)
            {
                return JsonHelper.ToJson("0", "修改失败");
            }
            else
            {
                // The theme name is stored as sent; the public pages answer 主题…不存在 when no folder
                // of that name exists.
                model.Theme = StringHelper.UnEscape(DNTRequest.GetString("Theme"));
                if (BLLConfig.Update(model, ref errorMsg))
                {
                    return JsonHelper.ToJson("1", "修改成功");
                }
                else
                {
                    return JsonHelper.ToJson("0", errorMsg);
                }
            }

        }
        #endregion

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
