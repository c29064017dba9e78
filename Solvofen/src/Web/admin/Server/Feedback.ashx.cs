/*
 * Serves admin JSON requests for visitor feedback entries behind the same "高级管理员" purview check.
 * The Act parameter selects listing all entries, a paged list, a single entry, a reply update or a
 * multi-delete, and the reply is written as JSON. Replies set ReplyContent and Replytime and take
 * State from the request. Deletes match records against a comma-separated ID list.
 */
using System;
using System.Web;
using System.Text;
using System.Collections.Generic;
using Solvofen.Common;
using Solvofen.Model;
using System.Linq;

namespace Web.admin.Server
{
    /// <summary>
    /// 留言回复
    /// </summary>
    public class Feedback : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Read when the handler is constructed, which happens fresh for each request since
        /// IsReusable is false.
        /// </summary>
        string Act = DNTRequest.GetString("Act");
        string html = string.Empty;
        Solvofen.BLL.Feedback BLLFeedback = new Solvofen.BLL.Feedback();

        public void ProcessRequest(HttpContext context)
        {
            if (Solvofen.BLL.Session.CheckPurview("高级管理员"))
            {
                switch (Act)
                {
                    case "GetList":
                        html = GetList();//获取所有数据
                        break;
                    case "Get":
                        html = Get();//获取某一个
                        break;
                    case "Update":
                        html = Update();//修改回复
                        break;
                    case "DelList":
                        html = DelList();//删除多个
                        break;
                    case "GetPageList":
                        html = GetPageList();//获取分页数据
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

        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <returns></returns>
        private string GetPageList()
        {
            // Without paging parameters the first page of 10 entries is returned.
            var PageIndex = DNTRequest.GetInt("Pageindex", 1);
            var PageSize = DNTRequest.GetInt("Pagesize", 10);
            int AllCount = 0;
            // AllCount comes back through the out parameter as the total number of entries, not
            // just those on this page.
            List<Solvofen.Model.Feedback> modelList = BLLFeedback.GetPageList(PageSize, PageIndex,out AllCount);
            string PageList = JsonHelper.ObjectToJson(modelList,false);
            // Doubled braces escape Format, which gives for example
            // {"List":[...],"AllCount":"25"}. The total is written as a quoted string.
            return string.Format("{{\"List\":{0},\"AllCount\":\"{1}\"}}", PageList,AllCount);
        }
        /// <summary>
        /// 获取所有数据
        /// </summary>
        /// <returns></returns>
        private string GetList()
        {
            List<Solvofen.Model.Feedback> modelList = BLLFeedback.GetList();
            return JsonHelper.ObjectToJson(modelList, false);
        }

        /// <summary>
        /// 根据ID删除多个
        /// </summary>
        /// <returns></returns>
        private string DelList()
        {
            int result = 0;
            string error = string.Empty;
            // Trailing commas are trimmed, so "3,7," becomes "3,7" and splits into "3" and "7". An
            // empty or missing list is rejected.
            string IDList = DNTRequest.GetString("IDList").TrimEnd(',');
            if (IDList == "")
            {
                return JsonHelper.ToJson("0", "参数错误");
            }
            string[] IDArr = IDList.Split(',');
            // Each record's ID is turned into text and compared with the split entries, so an
            // entry such as "07" or " 7" matches nothing.
            Func<Solvofen.Model.Feedback,Boolean> predicate= p=>IDArr.Contains(p.ID.ToString());
            result = BLLFeedback.DelList(predicate,ref error);
            
            // A positive result returns the number of deleted rows. A result of 0 or less returns
            // the store's error text.
            return result > 0 ? JsonHelper.ToJson("1", result) : JsonHelper.ToJson("0", error);
        }

        /// <summary>
        ///  获取单个实体
        /// </summary>
        /// <returns></returns>
        private string Get()
        {
            StringBuilder sb = new StringBuilder();
            int id = DNTRequest.GetInt("ID", 0);
            Solvofen.Model.Feedback model = BLLFeedback.Get(id);
            if (model == null)
            {
                // A missing entry gets an object with ID "0" and a message, not the ToJson reply
                // shape.
                sb.Append("{\"ID\":\"0\",\"Msg\":\"没有内容\"}");
            }
            else
            {
                sb.Append(JsonHelper.ObjectToJson(model, true));

            }
            return sb.ToString();
        }

        /// <summary>
        /// 修改回复
        /// </summary>
        /// <returns></returns>
        private string Update()
        {
            string error = string.Empty;
            int id = DNTRequest.GetInt("ID", 0);
            Solvofen.Model.Feedback model = BLLFeedback.Get(id);
            if (model == null)
            {
                return JsonHelper.ToJson("0", "ID为" + id + "的数据不存在");
            }
            else
            {
                model.ReplyContent = StringHelper.UnEscape(DNTRequest.GetString("ReplyContent"));
                // Replytime is reset on every update, and State falls back to 0 when the request
                // does not send it.
                model.Replytime = DateTime.Now;
                model.State = DNTRequest.GetInt("State", 0);
                if (BLLFeedback.Update(model,ref error))
                {
                    return JsonHelper.ToJson("1", "修改成功");
                }
                else
                {
                    return JsonHelper.ToJson("0", error);
                }
            }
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
