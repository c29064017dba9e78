/*
 * Accepts a posted form entry for a channel, and optionally an article, then answers with a script
 * alert that sends the browser back to the referring page. Field initializers read the referrer
 * and the channelid and articleid query values. guestbook then checks the site config, a
 * single-use captcha, the channel, and either the article or the channel's required fields. It
 * saves a form model and clears cached pages unless caching is switched off. Each result is
 * reported through notice, except a missing config, which writes plain text and ends the response.
 */
using Solvofen.BLL;
using Solvofen.Common;
using Solvofen.Model;
using System;
using System.Web;


namespace Solvofen.Web
{
    public partial class Form : System.Web.UI.Page
    {
        /// <summary>
        /// These initializers run when the page object is created for a request, so url, channelid
        /// and articleid reflect that request; 0 is the fallback passed for both ids and is treated
        /// below as absent.
        /// </summary>
        string url = RequestHelper.UrlReferrer;
        int channelid = RequestHelper.QueryInt("channelid", 0);
        int articleid = RequestHelper.QueryInt("articleid", 0);
        string channelurl = "";
        string articleurl = "";
        /// <summary>
        /// page is not assigned anywhere here, so it reaches RemoveCache as 0.
        /// </summary>
        int page = 0;

        Solvofen.BLL.config configServices = new Solvofen.BLL.config();
        Solvofen.BLL.channel channelServices = new Solvofen.BLL.channel();
        Solvofen.BLL.form formServices = new Solvofen.BLL.form();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                guestbook();
            }
        }


        /// <summary>
        /// Registers a startup script that shows msg in an alert and then navigates to url;
        /// JavaScriptStringEncode escapes both values so quotes in them stay inside the script's
        /// string literals.
        /// </summary>
        private void notice(string msg)
        {
            Page.ClientScript.RegisterStartupScript(Page.ClientScript.GetType(), "myscript", "<script>alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');location.href='" + HttpUtility.JavaScriptStringEncode(url) + "' </script>");
        }

        private void guestbook()
        {
            Solvofen.Model.config cfg = configServices.GetMaxModel();
            if (cfg == null)
            {
                Response.Write("系统设置不正确！");
                Response.End();
                return;
            }
            // The expected code is removed from the session before the comparison, so each code is
            // accepted once. The comparison ignores case, so a stored AbC matches a posted abc,
            // and an empty or missing stored code always fails.
            string code = (Session["CheckCode"] ?? "").ToString().ToLower();
            Session.Remove("CheckCode");
            if (RequestHelper.FormString("CheckCode").ToLower() != code || code == "")
            {
                notice("验证码不正确！");
                return;
            }

            // This fallback to cfg.Url comes after the captcha check, so a captcha notice uses the
            // referrer as read, even when it is empty.
            if (url == "")
                url = cfg.Url;

            if (channelid > 0)
            {
                Solvofen.Model.channel ch = channelServices.GetModel(channelid);
                if (ch == null)
                {
                    notice("栏目不存在！");
                    return;
                }

                // channelurl, and later articleurl, name the cached pages to remove after a
                // successful save.
                channelurl = ch.Filename;

                Solvofen.Model.form model = new Solvofen.Model.form();
                model.C1 = RequestHelper.FormString("C1");
                model.C2 = RequestHelper.FormString("C2");
                model.C3 = RequestHelper.FormString("C3");
                model.C4 = RequestHelper.FormString("C4");
                model.C5 = RequestHelper.FormString("C5");
                model.C6 = RequestHelper.FormString("C6");
                model.C7 = RequestHelper.FormString("C7");
                model.C8 = RequestHelper.FormString("C8");
                model.C9 = RequestHelper.FormString("C9");
                model.C10 = RequestHelper.FormString("C10");
                model.C11 = RequestHelper.FormString("C11");
                model.C12 = RequestHelper.FormString("C12");
                model.C13 = RequestHelper.FormString("C13");
                model.C14 = RequestHelper.FormString("C14");
                model.C15 = RequestHelper.FormString("C15");
                model.C16 = RequestHelper.FormString("C16");
                // An entry posted without Content is stored with the channel name as its content.
                model.Content = RequestHelper.FormString("Content");
                if (model.Content == "")
                    model.Content = ch.Channelname;
                model.Channelid = ch.ID;
                model.Posttime = DateTime.Now.ToString();
                model.Replytime = DateTime.Now.ToString();
                // New entries start with State 0 and Articleid 0; Articleid is replaced only when
                // a matching article is found.
                model.State = 0;
                model.Articleid = 0;

                // When an article id is given, the article must exist and the per-field required
                // checks below are skipped; without one, each of the 16 slots is checked.
                if (channelid > 0 && articleid > 0)
                {
                    Solvofen.Model.article articleInfo = new Solvofen.BLL.article().GetModel(articleid);
                    if (articleInfo != null)
                    {
                        model.Articleid = articleInfo.ID;
                        articleurl = articleInfo.File;
                    }
                    else
                    {
                        notice("文章不存在！");
                        return;
                    }
                }
                else
                {
                    if (channelid > 0)
                    {
                        // A non-empty value in the channel's C1 to C16 marks that slot as
                        // required, and the matching T1 to T16 value is its label in the message.
                        // Slots are checked from 1 to 16 and the first empty one stops the post,
                        // so a set ch.C3 with C3 posted empty reports T3.
                        if (ch.C1 != "" && model.C1 == "")
                        {
                            notice(ch.T1 + "不能为空！");
                            return;
                        }

                        if (ch.C2 != "" && model.C2 == "")
                        {
                            notice(ch.T2 + "不能为空！");
                            return;
                        }
                        if (ch.C3 != "" && model.C3 == "")
                        {
                            notice(ch.T3 + "不能为空！");
                            return;
                        }
                        if (ch.C4 != "" && model.C4 == "")
                        {
                            notice(ch.T4 + "不能为空！");
                            return;
                        }
                        if (ch.C5 != "" && model.C5 == "")
                        {
                            notice(ch.T5 + "不能为空！");
                            return;
                        }
                        if (ch.C6 != "" && model.C6 == "")
                        {
                            notice(ch.T6 + "不能为空！");
                            return;
                        }
                        if (ch.C7 != "" && model.C7 == "")
                        {
                            notice(ch.T7 + "不能为空！");
                            return;
                        }
                        if (ch.C8 != "" && model.C8 == "")
                        {
                            notice(ch.T8 + "不能为空！");
                            return;
                        }
                        if (ch.C9 != "" && model.C9 == "")
                        {
                            notice(ch.T9 + "不能为空！");
                            return;
                        }
                        if (ch.C10 != "" && model.C10 == "")
                        {
                            notice(ch.T10 + "不能为空！");
                            return;
                        }
                        if (ch.C11 != "" && model.C11 == "")
                        {
                            notice(ch.T11 + "不能为空！");
                            return;
                        }
                        if (ch.C12 != "" && model.C12 == "")
                        {
                            notice(ch.T12 + "不能为空！");
                            return;
                        }
                        if (ch.C13 != "" && model.C13 == "")
                        {
                            notice(ch.T13 + "不能为空！");
                            return;
                        }
                        if (ch.C14 != "" && model.C14 == "")
                        {
                            notice(ch.T14 + "不能为空！");
                            return;
                        }
                        if (ch.C15 != "" && model.C15 == "")
                        {
                            notice(ch.T15 + "不能为空！");
                            return;
                        }
                        if (ch.C16 != "" && model.C16 == "")
                        {
                            notice(ch.T16 + "不能为空！");
                            return;
                        }

                    }
                    else
                    {
                        notice("栏目不存在！");
                        return;
                    }
                }


                // Add returning more than 0 counts as saved; cached pages are removed only when
                // cfg.CacheClose is not 1, using the channel filename, the article file (empty
                // when no article is given) and page.
                if (formServices.Add(model) > 0)
                {
                    if (cfg.CacheClose != 1)
                    {
                        FileHelper fh = new FileHelper();
                        fh.RemoveCache(channelurl, articleurl, this.page);
                    }
                    notice("留言成功！");
                }
                else
                {
                    notice("留言失败！");
                }
            }
            else
            {
                // A channelid of 0 or below, including the fallback 0, ends here without saving.
                notice("栏目不存在！");
            }

        }
    }
}
