/*
 * Handles a public feedback post and writes a JSON reply. It loads the config record from
 * GetMaxModel and refuses when that record is missing or OpenFeedback is 0. When CodeFeedback is 1
 * it also checks the verification code held in the session, which is why the handler requires
 * session state. It then builds a Feedback record from the request fields and the client IP,
 * stores it, and returns either the new ID or the store's error text.
 */
using Solvofen.BLL;
using Solvofen.Common;
using System;
using System.Web;
using Config = Solvofen.BLL.Config;

namespace Solvofen.Web.core
{
    public class _FeedbackHandler : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        string html = string.Empty;
        public void ProcessRequest(HttpContext context)
        {
            // Each request gets its own instance because IsReusable is false, so this field holds
            // only the current reply.
            html = Feedback(context);
            context.Response.Write(html);
            // Response.End stops the request here, so nothing else is written after the JSON.
            context.Response.End();
        }

        private string Feedback(HttpContext context)
        {
            Solvofen.Model.Config modelConfig = new Config().GetMaxModel();
            if (modelConfig == null)
            {
                return JsonHelper.ToJson("0", "留言失败，请稍后再试");
            }
            if (modelConfig.OpenFeedback == 0)
            {
                return JsonHelper.ToJson("0", "留言功能已经关闭");
            }
            // When CodeFeedback is 1 the posted code must equal the one the image kept in the
            // session, ignoring case; a missing or empty code always fails.
            if (modelConfig.CodeFeedback == 1)
            {
                string CheckCode = (context.Session["CheckCodeFeedback"] ?? "").ToString().ToLower();
                // Each code allows only one attempt.
                context.Session.Remove("CheckCodeFeedback");  //使验证码失效
                if (DNTRequest.GetString("CheckCode").ToLower() != CheckCode || CheckCode == "")
                {
                    return JsonHelper.ToJson("0", "验证码不正确");
                }
            }
            string error = "";
            Solvofen.Model.Feedback model = new Solvofen.Model.Feedback();
            model.Title = DNTRequest.GetString("Title");
            model.Name = DNTRequest.GetString("Name");
            model.Content = DNTRequest.GetString("Content");
            model.Email = DNTRequest.GetString("Email");
            model.QQ = DNTRequest.GetString("QQ");
            model.Tel = DNTRequest.GetString("Tel");
            model.Addtime = DateTime.Now;
            // Replytime starts as the creation time, even though the entry has no reply yet.
            model.Replytime = DateTime.Now;
            // With CheckFeedback = 1 a new entry is stored with State 0, and with any other value
            // it is stored with State 1.
            model.State = (modelConfig.CheckFeedback == 1) ? 0 : 1;
            model.IP = DNTRequest.GetIP();
            // Add returns the new ID, or a value of 0 or less when it fails and puts the reason
            // into error.
            model.ID = new Solvofen.BLL.Feedback().Add(model, ref error);
            if (model.ID > 0)
            {
                return JsonHelper.ToJson("1", model.ID);
            }
            else
            {
                return JsonHelper.ToJson("0", error);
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
