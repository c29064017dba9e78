/*
 * Base page for admin pages. Its static checks read the admin record stored in session under
 * "solvofen_userinfo" to decide login, founder status and named permissions. Its instance helpers
 * emit a script block that calls a message or navigation function on the parent window. ShowError,
 * ShowNotice and ShowSuccess all route through JscriptMsg with a fixed 350 by 230 box, differing
 * only in title, bold prefix and style class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Solvofen.Model;
using Solvofen.BLL;
using System.Web.SessionState;
using Solvofen.Common;

namespace Solvofen.Web.UI {
    /// <summary>
    /// 后台管理基页
    /// </summary>
    public class admin : System.Web.UI.Page {
        #region 权限验证方法，必须先登录
        /// <summary>
        /// 判断浏览者是否有权限浏览
        /// </summary>
        /// <param name="Purview"></param>
        /// <returns></returns>
        protected static bool CheckPurview(string Purview) {
            // A missing session entry casts to null and is reported as no permission rather than
            // throwing.
            Solvofen.Model.admin solvofen_admin = (Solvofen.Model.admin)HttpContext.Current.Session["solvofen_userinfo"];
            if (solvofen_admin == null)
                return false;
            // Founders (Superadmin 1) pass every check. Others pass when the requested name
            // appears anywhere in the stored Purview text, ignoring case: stored "news,user" and
            // request "NEWS" give index 0, so true.
            if (solvofen_admin.Superadmin == 1 || solvofen_admin.Purview.ToLower().IndexOf(Purview.ToLower()) != -1) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// 检查是否为创始人
        /// </summary>
        protected static bool CheckSuperadmin() {
            Solvofen.Model.admin solvofen_admin = (Solvofen.Model.admin)HttpContext.Current.Session["solvofen_userinfo"];
            if (solvofen_admin == null)
                return false;
            // Only the value 1 counts as founder; any other number returns false.
            if (solvofen_admin.Superadmin == 1) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// 判断用户是否登录
        /// </summary>
        public static bool IsLogin() {
            // Checks only that the session entry exists, not its type or contents.
            if (HttpContext.Current.Session["solvofen_userinfo"] == null)
                return false;
            else
                return true;
        }
        #endregion

        /// <summary>
        /// 弹出信息
        /// </summary>
        protected void GotoMsg(string msg, string url, string target) {
            string alerttext;
            alerttext = "<script type=\"text/javascript\">\n";
            // The three arguments are placed inside double-quoted JavaScript string literals as
            // given.
            alerttext = alerttext + "parent.gotomsg(\"" + msg + "\",\"" + url + "\",\"" + target + "\")\n";
            alerttext = alerttext + "</script>\n";
            // ASP.NET keeps the first block registered with a given type and key, so a second
            // GotoMsg in the same request is not emitted.
            ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "GotoMsg", alerttext);
        }
        protected void Goto(string url, string target) {
            string alerttext;
            alerttext = "<script type=\"text/javascript\">\n";
            alerttext = alerttext + "parent.goto(\"" + url + "\",\"" + target + "\")\n";
            alerttext = alerttext + "</script>\n";
            ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "Goto", alerttext);
        }
        protected void JscriptMsg(int w, int h, string msgtitle, string msgbox, string url, string msgcss) {
            string alerttext = "";
            alerttext += "<script type=\"text/javascript\">\n";
            alerttext += "parent.jsmsg(";
            // Width and height are written as bare numbers, and the four strings as quoted
            // arguments.
            alerttext += w;
            alerttext += ",";
            alerttext += h;
            alerttext += ",\"";
            alerttext += msgtitle;
            alerttext += "\",\"";
            alerttext += msgbox;
            alerttext += "\",\"";
            alerttext += url;
            alerttext += "\",\"";
            alerttext += msgcss;
            alerttext += "\")\n";
            alerttext += "</script>\n";
            // All Show helpers share the "JsMsg" key, so only the first of several calls per
            // request produces a box.
            ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "JsMsg", alerttext);
        }
        /// <summary>
        /// 消息提示
        /// </summary>
        protected void ShowError(string Error) {
            // An empty url is passed when no redirect target is given.
            JscriptMsg(350, 230, "错误提示", "<b>出现错误啦！</b>" + Error, "", "Error");
        }
        protected void ShowError(string Error, string url) {
            JscriptMsg(350, 230, "错误提示", "<b>出现错误啦！</b>" + Error, url, "Error");
        }
        protected void ShowNotice(string Notice) {
            JscriptMsg(350, 230, "警告提示", "<b>出现错误啦！</b>" + Notice, "", "");
        }
        protected void ShowNotice(string Notice,string url) {
            JscriptMsg(350, 230, "错误提示", "<b>出现错误啦！</b>" + Notice, url, "");
        }
        protected void ShowSuccess(string Success) {
            JscriptMsg(350, 230, "操作成功", "<b>操作成功！</b>" + Success, "", "Success");
        }
        protected void ShowSuccess(string Success,string url)
        {
            JscriptMsg(350, 230, "操作成功", "<b>操作成功！</b>" + Success, url, "Success");
        }
    }

}
