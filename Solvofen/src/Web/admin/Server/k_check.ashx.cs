/*
 * Handles admin login, password change and an online-count request, selected by the Act parameter.
 * Login checks the required fields, optionally a one-time verification code from session, then the
 * stored MD5 hash. On success it records the time and IP, sets a username cookie and stores the
 * admin model in session. UpdatePassword reads that session model, so it works only after a
 * successful login in the same session.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Solvofen.Common;

namespace Web.admin.Server
{
    /// <summary>
    /// 登录验证
    /// </summary>
    public class Check : IHttpHandler, IRequiresSessionState
    {
        private string Act = DNTRequest.GetString("Act");
        private string html = string.Empty;
        private Solvofen.BLL.Admin BLLAdmin = new Solvofen.BLL.Admin();      

        public void ProcessRequest(HttpContext context)
        {
            // No login or purview check is made before dispatch, and an Act matching none of the
            // cases writes an empty body.
            switch (Act)
            {
                case "Login":
                    html = Login(context);
                    break;
                case "UpdatePassword":
                    html = UpdatePassword();
                    break;
                case "Online":
                    html = Online();
                    break;
            }
            context.Response.Write(html);
            context.Response.End();
        }

        /// <summary>
        /// 获取在线人数
        /// </summary>
        private string Online()
        {
            return "";
        }

        /// <summary>
        /// 登录验证
        /// </summary>
        private string Login(HttpContext context)
        {
            var Username = DNTRequest.GetString("Username");
            var password = DNTRequest.GetString("Password");
            // Empty fields are rejected before any database or session access.
            if (Username == "") return Solvofen.Common.JsonHelper.ToJson("0", "请输入帐号");
            if (password == "") return Solvofen.Common.JsonHelper.ToJson("0", "请输入密码");

            var config = new Solvofen.BLL.Config().GetMaxModel();
            if (config != null)
            {
                // The code is checked only when a config record exists and its CodeAdmin flag is
                // 1.
                if (config.CodeAdmin == 1)
                {
                    #region --验证码
                    // The stored code is removed before comparing, so each code can be tried once.
                    // The comparison ignores case, and an empty stored code always fails, so a
                    // request made without a code in session is rejected.
                    string CheckCodes = (context.Session["CheckCodeAdmin"] ?? "").ToString().ToLower();
                    context.Session.Remove("CheckCodeAdmin");

                    if (DNTRequest.GetString("CheckCode").ToLower() != CheckCodes || CheckCodes == "")
                    {
                        return Solvofen.Common.JsonHelper.ToJson("0", "验证码不正确");
                    }
                    #endregion
                }
            }

            var AdminModel = BLLAdmin.GetModel(Username);
            if (AdminModel == null)
            {
                // An unknown account gets a "0" reply of the same form as a wrong password.
                return Solvofen.Common.JsonHelper.ToJson("0", "帐号或密码不正确");
            }
            else
            {
                if (Solvofen.Common.Security.MD5(password) == AdminModel.PassWord)
                {
                    string Msg = string.Empty;
                    AdminModel.Lasttime =DateTime.Now;
                    AdminModel.Lastip = DNTRequest.GetIP();
                    // The cookie and session are set only after the time and IP update succeeds;
                    // if it fails, the login is refused with the update message.
                    if (BLLAdmin.Update(AdminModel, ref Msg))
                    {
                        CookieHelper.SetCookie("Username", Username);//保存登录信息
                        //保存session
                        System.Web.HttpContext.Current.Session.Add(Solvofen.Common.Config.Sessionname, AdminModel);
                        return Solvofen.Common.JsonHelper.ToJson("1", "登录成功");
                    }
                    else
                    {
                        return Solvofen.Common.JsonHelper.ToJson("0", Msg);
                    }
                }
                else
                {
                    return Solvofen.Common.JsonHelper.ToJson("0", "登录失败，帐号或密码不正确");
                }
            }
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        private string UpdatePassword()
        {
            string OldPassword = DNTRequest.GetString("OldPassword");
            string Password = DNTRequest.GetString("Password");
            if (OldPassword == "" || Password == "")
                return Solvofen.Common.JsonHelper.ToJson("0", "请输入密码");
            // The session holds the model stored at login; without it the change is refused.
            var AdminModel = (Solvofen.Model.Admin)System.Web.HttpContext.Current.Session[Solvofen.Common.Config.Sessionname];
            if (AdminModel == null)
            {
                return Solvofen.Common.JsonHelper.ToJson("0", "请先登录");
            }
            // The old password is checked against the hash held in the session model, not one read
            // again from the database.
            if (Solvofen.Common.Security.MD5(OldPassword) == AdminModel.PassWord)
            {
                string Msg = string.Empty;
                AdminModel.PassWord = Solvofen.Common.Security.MD5(Password);
                // On success the updated model is added again under the same session key,
                // replacing the stored entry.
                if (BLLAdmin.Update(AdminModel, ref Msg))
                {
                    //保存session
                    System.Web.HttpContext.Current.Session.Add(Solvofen.Common.Config.Sessionname, AdminModel);
                    return Solvofen.Common.JsonHelper.ToJson("1", "修改密码成功");
                }
                else
                {
                    return Solvofen.Common.JsonHelper.ToJson("0", Msg);
                }
            }
            else
            {
                return Solvofen.Common.JsonHelper.ToJson("0", "修改密码失败，原密码不正确");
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
