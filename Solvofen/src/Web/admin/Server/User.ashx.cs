/*
 * Manages administrator accounts over AJAX for superadmins only, answering with JSON.
 * ProcessRequest dispatches on Act to list, fetch, add or update. List and fetch blank the
 * password field before serializing, and add and update store only an MD5 hash of the password
 * given. Grade is capped at 9, and a superadmin's grade is not taken from the request.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.SessionState;

using Solvofen.Common;
using Solvofen.BLL;
using Solvofen.Model;

namespace Web.admin.Server
{
    public class User : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Built per request, as IsReusable is false, so Act comes from the current request.
        /// </summary>
        private string Act = DNTRequest.GetString("Act");
        private string html = string.Empty;
        private Solvofen.BLL.Admin BLLAdmin = new Solvofen.BLL.Admin();

        public void ProcessRequest(HttpContext context)
        {
            //判断权限--管理员管理只有最高权限可以管理
            if (Solvofen.BLL.Session.CheckSuperadmin())
            {
                switch (Act)
                {
                    case "GetList":
                        html = GetList();
                        break;
                    case "Add":
                        html = Add();
                        break;
                    case "Get":
                        html = Get();
                        break;
                    case "Update":
                        html = Update();
                        break;
                    // An unknown Act leaves html empty, so the response body is empty, with no
                    // 参数错误 reply as in the other handlers.
                    default:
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

        #region GetList 取数据列表
        private string GetList()
        {
            List<Solvofen.Model.Admin> List = BLLAdmin.GetList();
            // Blanks the stored hash on every item in place, so the hash does not reach the JSON.
            List.ForEach(x => x.PassWord = "");
            return JsonHelper.ObjectToJson(List, false);
        }
        #endregion

        #region Get 获取单条数据
        private string Get()
        {
            int ID = DNTRequest.GetInt("ID", 0);
            Solvofen.Model.Admin Model = BLLAdmin.Get(ID);
            // A missing admin is serialized as-is, skipping the blanking.
            if (Model != null) Model.PassWord = "";
            return JsonHelper.ObjectToJson(Model, true);
        }
        #endregion

        #region Add 添加
        private string Add()
        {
            string errorMsg = string.Empty;

            Solvofen.Model.Admin model = new Solvofen.Model.Admin();
            model.UserName = StringHelper.UnEscape(DNTRequest.GetString("Username"));
            string password = StringHelper.UnEscape(DNTRequest.GetString("Password"));
            model.NickName = StringHelper.UnEscape(DNTRequest.GetString("NickName"));
            model.Grade = DNTRequest.GetInt("Grade", 0);
            model.Remark = StringHelper.UnEscape(DNTRequest.GetString("Remark"));
            // A password is required only when adding; this check runs after the other fields are
            // read.
            if (password == "")
            {
                return JsonHelper.ToJson("0", "请输入密码");
            }
            // Only the hash is stored on the model.
            model.PassWord = Security.MD5(password);
            // Lastip holds the text 未登录过, and both times are set to now.
            model.Lastip = "未登录过";
            model.Lasttime = DateTime.Now;
            model.Addtime = DateTime.Now;
            // Only the upper bound is applied: a Grade of 12 is stored as 9, while lower values
            // pass as sent.
            if (model.Grade > 9)
            {
                model.Grade = 9;
            }

            model.ID = BLLAdmin.Add(model, ref errorMsg);
            if (model.ID > 0)
            {
                return JsonHelper.ToJson("1", "添加成功");
            }
            else
            {
                return JsonHelper.ToJson("0", errorMsg);
            }
        }
        #endregion

        #region Update 修改管理员
        private string Update()
        {
            string errorMsg = string.Empty;

            int ID = DNTRequest.GetInt("ID", 0);
            Solvofen.Model.Admin model = BLLAdmin.Get(ID);
            if (model == null)
            {
                return JsonHelper.ToJson("0", "用户不存在");
            }
            model.UserName = StringHelper.UnEscape(DNTRequest.GetString("Username"));
            string password = StringHelper.UnEscape(DNTRequest.GetString("Password"));
            model.NickName = StringHelper.UnEscape(DNTRequest.GetString("NickName"));
            // A superadmin's Grade stays as stored whatever the request sends; other admins get
            // the same cap of 9 as in Add.
            if (!model.Superadmin)
            {
                model.Grade = DNTRequest.GetInt("Grade", 0);
                if (model.Grade > 9)
                {
                    model.Grade = 9;
                }
            }
            model.Remark = StringHelper.UnEscape(DNTRequest.GetString("Remark"));
            // An empty password keeps the current hash, so the edit form may leave the field
            // blank.
            if (password != "")
            {
                model.PassWord = Security.MD5(password);
            }


            if (BLLAdmin.Update(model, ref errorMsg))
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
