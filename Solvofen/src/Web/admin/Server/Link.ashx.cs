using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.SessionState;

using Solvofen.Common;
using Solvofen.BLL;
using Solvofen.Model;

namespace Web.admin.Server
{
    public class Link : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Built per request, as IsReusable is false, so Act comes from the current request.
        /// </summary>
        private string Act = DNTRequest.GetString("Act");
        private string html = string.Empty;
        private Solvofen.BLL.Link BLLLink = new Solvofen.BLL.Link();

        public void ProcessRequest(HttpContext context)
        {
            if (Solvofen.BLL.Session.CheckPurview("高级管理员"))
            {
                switch (Act)
                {
                    case "GetList":
                        html = GetList();
                        break;
                    case "Get":
                        html = Get();
                        break;
                    case "Add":
                        html = Add();
                        break;
                    case "Update":
                        html = Update();
                        break;
                    case "DelList":
                        html = DelList();
                        break;
                    case "GetPageList":
                        html = GetPageList();
                        break;
                    default:
                        // A missing or unknown Act gets the 参数错误 failure reply.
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

        #region 分页数据
        private string GetPageList()
        {
            // Defaults are page 1 with 10 rows per page; AllCount is filled by the BLL through the
            // out parameter.
            int Pageindex = DNTRequest.GetInt("Pageindex", 1);
            int Pagesize = DNTRequest.GetInt("Pagesize", 10);
            int AllCount = 0;
            List<Solvofen.Model.Link> UInfoList = BLLLink.GetPageList(Pagesize, Pageindex, out AllCount);
            string NlistJson = JsonHelper.ObjectToJson(UInfoList,false);
            // The double braces are literal braces in string.Format. With an AllCount of 25 the
            // reply is {"List":[...],"AllCount":"25"}, with the count sent as a string.
            return string.Format("{{\"List\":{0},\"AllCount\":\"{1}\"}}", NlistJson, AllCount);
        }
        #endregion

        #region GetList 取数据列表
        private string GetList()
        {
            List<Solvofen.Model.Link> List = BLLLink.GetList();
            return JsonHelper.ObjectToJson(List,false);
        }
        #endregion

        #region Get 单条记录
        private string Get()
        {
            StringBuilder str = new StringBuilder();
            int ID = DNTRequest.GetInt("ID", 0);
            Solvofen.Model.Link model = BLLLink.Get(ID);
            if (model == null)
            {
                // A missing link returns ID "0" instead of an S flag, so clients check ID to tell
                // this case apart.
                str.Append("{\"ID\":\"0\",\"Msg\":\"没有内容\"}");
            }
            else
            {
                str.Append(JsonHelper.ObjectToJson(model, true));                
            }

            return str.ToString();
        }
        #endregion

        #region DelList 根据ID列表删除
        private string DelList()
        {
            int ReturnCount = 0;
            string errorMsg = string.Empty;

            string idlist = DNTRequest.GetString("IDList");
            // A trailing comma from the client is dropped, so "3,5,7," becomes "3,5,7". An empty
            // list, or one made only of commas, ends up as "" and is rejected.
            string idstr = idlist.TrimEnd(',');
            if (idstr == "")
            {
                return JsonHelper.ToJson("0", "参数错误");
            }

            string[] strArr = idstr.Split(',');

            // Matching compares text, so an entry must equal the id's ToString exactly: "5"
            // matches ID 5, but " 5" and "05" do not.
            Func<Solvofen.Model.Link, bool> predicate = p => strArr.Contains(p.ID.ToString());

            ReturnCount = BLLLink.DelList(predicate, ref errorMsg);

            // On success the payload is the count DelList returns.
            if (ReturnCount > 0)
            {
                return JsonHelper.ToJson("1", ReturnCount);
            }
            else
            {
                return JsonHelper.ToJson("0", errorMsg);
            }
        }
        #endregion

        #region Add 添加Link
        private string Add()
        {
            string errorMsg = string.Empty;

            Solvofen.Model.Link ModelLink = new Solvofen.Model.Link();
            ModelLink.Logo = StringHelper.UnEscape(DNTRequest.GetString("Logo"));
            ModelLink.Name = StringHelper.UnEscape(DNTRequest.GetString("Name"));
            ModelLink.Remark = StringHelper.UnEscape(DNTRequest.GetString("Remark"));
            ModelLink.Url = StringHelper.UnEscape(DNTRequest.GetString("Url"));
            ModelLink.ShowDefault = DNTRequest.GetInt("ShowDefault", 0);
            ModelLink.Sortid = DNTRequest.GetInt("Sortid", 0);
            ModelLink.State = DNTRequest.GetInt("State", 0);

            if (!ModelLink.Url.StartsWith("http://"))
            {
                return JsonHelper.ToJson("0", "Url地址必须以http://开头");
            }

            ModelLink.ID = BLLLink.Add(ModelLink, ref errorMsg);
            if (ModelLink.ID > 0)
            {
                return JsonHelper.ToJson("1", "添加成功");
            }
            else
            {
                return JsonHelper.ToJson("0", errorMsg);
            }
        }
        #endregion

        #region Update 编辑Link
        private string Update()
        {
            string errorMsg = string.Empty;

            int ID = DNTRequest.GetInt("ID", 0);

            // Update edits the stored record in place, so that record must exist first.
            Solvofen.Model.Link ModelLink = BLLLink.Get(ID);
            if (ModelLink == null)
            {
                return JsonHelper.ToJson("0", "ID为" + ID + "的数据不存在");
            }

            ModelLink.Logo = StringHelper.UnEscape(DNTRequest.GetString("Logo"));
            ModelLink.Name = StringHelper.UnEscape(DNTRequest.GetString("Name"));
            ModelLink.Remark = StringHelper.UnEscape(DNTRequest.GetString("Remark"));
            ModelLink.Url = StringHelper.UnEscape(DNTRequest.GetString("Url"));
            ModelLink.ShowDefault = DNTRequest.GetInt("ShowDefault", 0);
            ModelLink.Sortid = DNTRequest.GetInt("Sortid", 0);
            ModelLink.State = DNTRequest.GetInt("State", 0);

            // The same URL rule as Add, applied to the edited record before it is saved.
            if (!ModelLink.Url.StartsWith("http://"))
            {
                return JsonHelper.ToJson("0", "Url地址必须以http://开头");
            }

            if (BLLLink.Update(ModelLink, ref errorMsg))
            {
                return JsonHelper.ToJson("1", "修改成功");
            }
            else
            {
                return JsonHelper.ToJson("0", errorMsg);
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
