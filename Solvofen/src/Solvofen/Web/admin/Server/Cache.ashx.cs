/*
 * Serves admin cache requests for a signed-in user. The Act request value picks one of two jobs:
 * deleting the folder of generated pages, or rebuilding the sitemap through Solvofen.BLL.Autotask.
 * Each outcome is a JSON reply with code 1 for success, or 0 for an unknown action or no login,
 * and ProcessRequest writes it and ends the response.
 */
using System.Text;
using System.Web;
using System.Data;
using Solvofen.Common;
using Solvofen.Model;

namespace Solvofen.Web.admin.Server
{
    /// <summary>
    /// 缓存管理
    /// </summary>
    public class Cache : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        #region 初始化数据
        /// <summary>
        /// Read from the current request when the handler is built. IsReusable returns false, so
        /// each request gets a fresh instance and this value always belongs to the request being
        /// served.
        /// </summary>
        private string Act = DNTRequest.GetString("Act");
        string html = string.Empty;
        Solvofen.BLL.Config BLLConfig = new Solvofen.BLL.Config();
        #endregion
        public void ProcessRequest(HttpContext context)
        {
            if (Solvofen.BLL.Session.IsLogin())
            {
                switch (Act)
                {
                    case "RemoveCache"://更新缓存
                        html = RemoveCache();
                        break;
                    case "UpdateSitemap":
                        html = UpdateSitemap();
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
            // Every branch leaves exactly one JSON string in html, and that string is the whole
            // response body.
            context.Response.Write(html);
            context.Response.End();
        }


        #region 缓存管理=============================
        /// <summary>
        /// 更新缓存
        /// </summary>
        private string RemoveCache()
        {
           
            string CachPath = HttpContext.Current.Server.MapPath("/kzcms/html/");
            // Removes the whole generated-page root at once; Update in the article handler deletes
            // single pages below this same folder.
            FileHelper.DeleteFolder(CachPath);//清空缓存目录
            return JsonHelper.ToJson("1", "更新缓存成功");
        }
        
        #endregion
        #region 自动任务管理
        /// <summary>
        /// 更新网站地图
        /// </summary>
        private string UpdateSitemap()
        {

            Solvofen.BLL.Autotask.UpdateSitemap();
            return JsonHelper.ToJson("1", "更新网站地图成功");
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
