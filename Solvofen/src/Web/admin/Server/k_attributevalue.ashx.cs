/*
 * Returns, as JSON, the attribute values stored for one article to any logged-in session; Act must
 * be "GetList", otherwise a "0" parameter-error reply is written.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using Solvofen.Common;

namespace Web.admin.Server
{
    /// <summary>
    /// 属性值
    /// </summary>
    public class AttributeValue : IHttpHandler, IRequiresSessionState
    {
        private string Act = DNTRequest.GetString("Act");
        private string html = string.Empty;
        private Solvofen.BLL.AttributeValue BLLAttributeValue = new Solvofen.BLL.AttributeValue();
        private Solvofen.BLL.Model BLLModel = new Solvofen.BLL.Model();

        public void ProcessRequest(HttpContext context)
        {
            // Only a login is required here, not the "高级管理员" purview that the model and rewrite
            // handlers check.
            if (Solvofen.BLL.Session.IsLogin())
            {
                switch (Act)
                {
                    case "GetList":
                        html = GetList();
                        break;
                    default:
                        html = Solvofen.Common.JsonHelper.ToJson("0", "参数错误");
                        break;
                }
            }
            else
            {
                html = Solvofen.Common.JsonHelper.ToJson("0", "没有权限访问");
            }
            context.Response.Write(html);
            context.Response.End();
        }

        /// <summary>
        /// 获取模型扩展属性的属性值
        /// </summary>
        private string GetList()
        {

            // A missing ArticleID falls back to 0, so the filter then selects values whose
            // Articleid is 0.
            int ArticleID = DNTRequest.GetInt("ArticleID", 0);
            // GetChild is true only for the value 1, and it is passed to ObjectToJson as its
            // second argument.
            bool GetChild = DNTRequest.GetInt("GetChild", 0) == 1;
            var List = BLLAttributeValue.GetList(p => p.Articleid == ArticleID);
            return Solvofen.Common.JsonHelper.ObjectToJson(List,GetChild);

        }
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }



    }
}
