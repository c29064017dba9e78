/*
 * Handles admin article requests: the Act value picks listing, adding, updating, toggling the top
 * flag, fetching one article or bulk deletion, and each action returns a JSON string that
 * ProcessRequest writes before ending the response. After the "普通管理员" purview check passes, the
 * signed-in Admin is taken from session into ModelUser. Add, Update and DelList use it for the
 * author ID and for Grade checks: below grade 2 a user may only touch their own articles, and
 * every save sends the article back to review. Add and Update check channel, model, custom URL
 * format, unique title and file name, and non-empty extended attributes before saving, then write
 * the attribute values keyed by article ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using System.IO;
using Solvofen.Common;
using Solvofen.Model;

namespace Web.admin.Server
{
    /// <summary>
    /// 文章管理
    /// </summary>
    public class Article : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        #region 初始化数据
        /// <summary>
        /// Read when the handler is constructed; IsReusable is false, so every request builds a new
        /// handler and sees its own Act.
        /// </summary>
        private string Act = DNTRequest.GetString("Act");
        string html = string.Empty;
        Solvofen.BLL.Article BLLArticle = new Solvofen.BLL.Article();
        Solvofen.BLL.Channel BLLChannel = new Solvofen.BLL.Channel();
        Solvofen.BLL.Model BLLModel = new Solvofen.BLL.Model();
        Solvofen.BLL.Attribute BLLAttribute = new Solvofen.BLL.Attribute();
        Solvofen.BLL.AttributeValue BLLAttributeValue = new Solvofen.BLL.AttributeValue();
        Solvofen.BLL.Attach BLLAttach = new Solvofen.BLL.Attach();
        /// <summary>
        /// Set only in ProcessRequest after the purview check, so the action methods rely on being
        /// called from that switch; before that it is null.
        /// </summary>
        Admin ModelUser;

        #endregion
        public void ProcessRequest(HttpContext context)
        {
            //判断权限
            if (Solvofen.BLL.Session.CheckPurview("普通管理员"))
            {
                // The purview check has already passed at this point, so the session entry under
                // Config.Sessionname is taken to be the logged-in Admin.
                ModelUser = (Admin)HttpContext.Current.Session[Solvofen.Common.Config.Sessionname];
                switch (Act)
                {
                    case "GetPageList"://获取数据                      
                        html = GetPageList();
                        break;
                    case "Add"://添加
                        html = Add(context);
                        break;
                    case "Update"://修改
                        html = Update(context);
                        break;
                    case "Tuijian":
                        html = Tuijian();
                        break;
                    case "DelList"://删除
                        html = DelList();
                        break;
                    case "Get"://详情
                        html = Get();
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

        #region 文章管理=============================
        /// <summary>
        /// 获取文章
        /// </summary>
        private string GetPageList()
        {
            // Paging defaults to page 1 with 10 rows when the values are missing.
            int Pageindex = DNTRequest.GetInt("Pageindex", 1);
            int Pagesize = DNTRequest.GetInt("Pagesize", 10);
            int ChannelID = DNTRequest.GetInt("ChannelID", 0);
            int ModelID = DNTRequest.GetInt("ModelID", 0);
            string Keyword = StringHelper.UnEscape(DNTRequest.GetString("Keyword"));
            int AllCount = 0;
            // A row matches only when its channel equals ChannelID exactly and the keyword appears
            // in either title or content; AllCount receives the total number of matches so the
            // client can page.
            List<Solvofen.Model.Article> list = BLLArticle.GetPageList(p => (p.Channelid == ChannelID && (p.Title.Contains(Keyword) || p.Content.Contains(Keyword))), Pagesize, Pageindex, out AllCount);
            // Password fields of the linked Admin are blanked so they never reach the serialized
            // JSON.
            foreach (Solvofen.Model.Article p in list)
            {
                p.Admin.PassWord = "";
            }
            string json = JsonHelper.ObjectToJson(list);
            // Doubled braces are literal braces in string.Format. For example, 10 rows out of 37
            // matches give {"List":[...],"AllCount":"37"}, with the count sent as a string.
            return string.Format("{{\"List\":{0},\"AllCount\":\"{1}\"}}", json, AllCount);
        }
        /// <summary>
        /// 发布文章
        /// </summary>
        private string Add(HttpContext context)
        {
            // Filled by BLL calls with a message; used as the error text when a save returns no
            // ID.
            string safeValue = string.Empty;
            Solvofen.Model.Article model = new Solvofen.Model.Article();
            model.Clicks = DNTRequest.GetInt("Clicks", 0);
            model.Title = StringHelper.UnEscape(DNTRequest.GetString("Title"));
            model.Channelid = DNTRequest.GetInt("ChannelID", 0);
            model.Areaid = DNTRequest.GetInt("Areaid", 0);
            model.Specialid = DNTRequest.GetInt("Specialid", 0);
            model.Modelid = DNTRequest.GetInt("Modelid", 0);
            model.IsTop = DNTRequest.GetInt("IsTop", 0);
            model.PageTheme = StringHelper.UnEscape(DNTRequest.GetString("PageTheme"));
            model.Img = StringHelper.UnEscape(DNTRequest.GetString("Img"));
            model.Filename = StringHelper.UnEscape(DNTRequest.GetString("Filename"));
            model.Content = StringHelper.UnEscape(DNTRequest.GetString("Content"));
            // Addtime and Updatetime start out equal; Update later changes only Updatetime.
            model.Addtime = DateTime.Now;
            model.Updatetime = DateTime.Now;
            model.SeoTitle = StringHelper.UnEscape(DNTRequest.GetString("SeoTitle"));
            model.SeoKeywords = StringHelper.UnEscape(DNTRequest.GetString("SeoKeywords"));
            model.SeoDescription = StringHelper.UnEscape(DNTRequest.GetString("SeoDescription"));
            model.Url = StringHelper.UnEscape(DNTRequest.GetString("Url"));
            // The author is always the session user; it is never taken from the request.
            model.Adminid = ModelUser.ID;
            model.FromWhere = StringHelper.UnEscape(DNTRequest.GetString("FromWhere"));
            model.FromUrl = StringHelper.UnEscape(DNTRequest.GetString("FromUrl"));
            model.Summary = StringHelper.UnEscape(DNTRequest.GetString("Summary"));
            model.Digg = DNTRequest.GetInt("Digg", 0);
            model.Bury = DNTRequest.GetInt("Bury", 0);
            // Below grade 2 an article waits for review (State 1).
            model.State = ModelUser.Grade < 2 ? 1 : DNTRequest.GetInt("State", 0);
            // State 2 means timed publishing. A Tasktime that parses as a date is stored, and an
            // empty one leaves Tasktime as the new model has it. Any other state gets the current
            // time.
            if (model.State == 2)
            {
                string Tasktime = StringHelper.UnEscape(DNTRequest.GetString("Tasktime"));
                if (Tasktime != "")
                {
                    if (StringHelper.IsDate(Tasktime))
                    {
                        model.Tasktime = Convert.ToDateTime(Tasktime);
                    }
                    else
                    {
                        // The rejected raw value is appended to the message so the user can see
                        // what was sent.
                        return JsonHelper.ToJson("0", "定时发布时间格式不正确" + Tasktime);
                    }
                }

            }
            else
            {
                model.Tasktime = DateTime.Now;
            }
            // Both the channel and the model must exist before anything is written; the model's
            // Type is copied onto the article.
            Solvofen.Model.Channel cmodel = BLLChannel.Get(model.Channelid);
            if (cmodel == null)
            {
                return JsonHelper.ToJson("0", "所属栏目不存在");
            }
            Solvofen.Model.Model mmodel = BLLModel.Get(model.Modelid);
            if (mmodel == null)
            {
                return JsonHelper.ToJson("0", "所属模型不存在");
            }
            model.Type = mmodel.Type;
            // CheckZifu decides whether the custom file name is acceptable; the rejected value is
            // echoed back in the message.
            if (!StringHelper.CheckZifu(model.Filename))
            {
                return JsonHelper.ToJson("0", "自定义Url“" + model.Filename + "”格式不正确");
            }
            // Titles must be unique across all articles.
            if (BLLArticle.GetList(p => p.Title == model.Title).Count() > 0)
            {
                return JsonHelper.ToJson("0", "已经有标题为“" + model.Title + "”的文章");
            }
            // The model.Filename!="" term is a captured constant, so when the file name is empty
            // the predicate matches nothing; any number of articles may share an empty file name.
            if (BLLArticle.GetList(p => (p.Filename == model.Filename) && model.Filename!="").Count() > 0)
            {
                return JsonHelper.ToJson("0", "已经有自定义Url为“" + model.Filename + "”的文章");
            }
            if (model.Summary == "")
            {
                // Fallback summary: HTML stripped by ReplaceHtml, outer whitespace trimmed, then
                // cut by Substr(0, 200).
                model.Summary = model.Content.ReplaceHtml().TrimStart().TrimEnd().Substr(0, 200);
            }
            // FileList holds entries split by '|', each as "url,title", for example
            // "/up/a.jpg,Photo|/up/b.pdf,Guide|". Entries without a comma are ignored.
            string FileList = StringHelper.UnEscape(DNTRequest.GetString("FileList"));
            List<Solvofen.Model.Attribute> ALattribute = BLLAttribute.GetList(p => p.Modelid == model.Modelid);
            // This validation pass runs before the save, so an empty extended attribute rejects
            // the article before any row is written. The values are read again from the form after
            // the save.
            foreach (Solvofen.Model.Attribute amodel in ALattribute)
            {
                Solvofen.Model.AttributeValue avmodel = new Solvofen.Model.AttributeValue();
                avmodel.Articleid = model.ID;
                avmodel.Attributeid = amodel.ID;
                avmodel.Value = StringHelper.UnEscape(context.Request.Form["Attribute" + amodel.ID]);
                if (avmodel.Value == "")
                {

                    return JsonHelper.ToJson("0", "扩展属性“" + amodel.Name + "”不能为空");
                }
            }
            // Each attachment URL must map to an existing file on disk before the article is
            // saved.
            foreach (string f in FileList.Split('|'))
            {
                if (f.Contains(',') && !File.Exists(context.Server.MapPath(f.Split(',')[0])))
                {
                    return JsonHelper.ToJson("0", "文件地址错误");
                }
            }
            // Add returns the new ID; a value of 0 or below means failure, and safeValue then
            // explains why.
            model.ID = BLLArticle.Add(model, ref safeValue);
            if (model.ID > 0)
            {
                // Attachments are stored only when the list contains both '|' and ','. A lone
                // "/up/a.jpg,Photo" with no '|' therefore passes validation but attaches nothing.
                if (FileList.Contains("|") && FileList.Contains(","))
                {
                    string[] Files = FileList.Split('|');
                    for (int i = 0; i < Files.Length; i++)
                    {
                        if (Files[i].Contains(','))
                        {
                            string[] File = Files[i].Split(',');
                            Solvofen.Model.Attach amodel = new Solvofen.Model.Attach();
                            amodel.Url = File[0];
                            amodel.Title = File[1];
                            amodel.ArticleID = model.ID;
                            FileInfo file = new FileInfo(context.Server.MapPath(amodel.Url));
                            if (file.Exists)
                            {
                                amodel.Ext = file.Extension;
                                // The extension is lower-cased first, so ".JPG" counts as an
                                // image. Extensions outside both lists get an empty Type, and
                                // those files are not recorded.
                                switch (amodel.Ext.ToLower())
                                {
                                    case ".jpg":
                                    case ".gif":
                                    case ".png":
                                    case ".bmp":
                                        amodel.Type = "图片";
                                        break;
                                    case ".rar":
                                    case ".zip":
                                    case ".7z":
                                    case ".doc":
                                    case ".docx":
                                    case ".ppt":
                                    case ".pptx":
                                    case ".xls":
                                    case ".xlsx":
                                    case ".pdf":
                                    case ".txt":
                                    case ".mid":
                                    case ".mp3":
                                    case ".wps":
                                        amodel.Type = "文件";
                                        break;
                                    default:
                                        amodel.Type = "";
                                        break;
                                }
                                if (amodel.Type != "")
                                {
                                    BLLAttach.Add(amodel, ref safeValue);
                                }
                            }
                            else
                            {
                                // The article row already exists at this point, so this return
                                // leaves it saved with only the attachments added so far and no
                                // attribute values.
                                return JsonHelper.ToJson("0", context.Server.MapPath(amodel.Url));
                            }
                        }
                    }

                }
                // Each attribute is read from the form field "Attribute" plus its ID; attribute 7,
                // for example, comes from Attribute7.
                foreach (Solvofen.Model.Attribute amodel in ALattribute)
                {
                    Solvofen.Model.AttributeValue avmodel = new Solvofen.Model.AttributeValue();
                    avmodel.Articleid = model.ID;
                    avmodel.Attributeid = amodel.ID;
                    avmodel.Value = StringHelper.UnEscape(context.Request.Form["Attribute" + amodel.ID]);
                    BLLAttributeValue.Add(avmodel, ref safeValue);
                }
                // On success the message part carries the new article ID as a string.
                return JsonHelper.ToJson("1", model.ID + "");
            }
            else
            {
                return JsonHelper.ToJson("0", safeValue);
            }
        }
        /// <summary>
        /// 修改文章
        /// </summary>
        private string Update(HttpContext context)
        {
            string safeValue = string.Empty;
            int ArticleID = DNTRequest.GetInt("ArticleID", 0);
            // The stored row is loaded and overwritten field by field. Clicks, Addtime and Modelid
            // are not read from the request, so they keep their stored values.
            Solvofen.Model.Article model = BLLArticle.Get(ArticleID);
            if (model == null)
            {
                return JsonHelper.ToJson("0", "文章数据不存在");
            }
            // Below grade 2 the user must be the author, and the article must still be in State 1
            // (awaiting review).
            if (ModelUser.Grade < 2)
            {
                if (model.Adminid != ModelUser.ID)
                {
                    return JsonHelper.ToJson("0", "你没有权限修改该文章");
                }
                else if (model.State != 1)
                {
                    return JsonHelper.ToJson("0", "该文已通过审核，不能再修改");
                }

            }
            // The new title and content are kept aside so they can be compared with the stored
            // values before the model is overwritten.
            string NewTitle = StringHelper.UnEscape(DNTRequest.GetString("Title"));
            int NewChannelid = DNTRequest.GetInt("ChannelID", 0);
            model.IsTop = DNTRequest.GetInt("IsTop", 0);
            model.PageTheme = StringHelper.UnEscape(DNTRequest.GetString("PageTheme"));
            model.Img = StringHelper.UnEscape(DNTRequest.GetString("Img"));
            model.Filename = StringHelper.UnEscape(DNTRequest.GetString("Filename"));
            string NewContent = StringHelper.UnEscape(DNTRequest.GetString("Content"));
            model.Updatetime = DateTime.Now;
            model.SeoTitle = StringHelper.UnEscape(DNTRequest.GetString("SeoTitle"));
            model.SeoKeywords = StringHelper.UnEscape(DNTRequest.GetString("SeoKeywords"));
            model.SeoDescription = StringHelper.UnEscape(DNTRequest.GetString("SeoDescription"));
            model.Url = StringHelper.UnEscape(DNTRequest.GetString("Url"));
            model.FromWhere = StringHelper.UnEscape(DNTRequest.GetString("FromWhere"));
            model.FromUrl = StringHelper.UnEscape(DNTRequest.GetString("FromUrl"));
            model.Summary = StringHelper.UnEscape(DNTRequest.GetString("Summary"));
            model.Digg = DNTRequest.GetInt("Digg", 0);
            model.Bury = DNTRequest.GetInt("Bury", 0);
            // Below grade 2 an edited article waits for review again (State 1).
            model.State = ModelUser.Grade < 2 ? 1 : DNTRequest.GetInt("State", 0);
            Solvofen.Model.Channel newcmodel = BLLChannel.Get(NewChannelid);
            if (newcmodel == null)
            {
                return JsonHelper.ToJson("0", "所属栏目不存在");
            }
            else
            {
                //判断标题是否更改
                Solvofen.Model.Channel cmodel = BLLChannel.Get(model.Channelid);
                if (cmodel != null)
                {
                    // The old channel's folder is used here, so changing channel removes the page
                    // from where it was generated. For example, article 42 in a channel with
                    // Filename "news" deletes /kzcms/html/news/42.html.
                    if (model.Title != NewTitle || model.Content != NewContent)//标题或者内容更改，要删除原来生成的文章页
                    {
                        string path = HttpContext.Current.Server.MapPath("/kzcms/html/" + cmodel.Filename + "/" + model.ID + ".html");
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }


                    }
                }
                if (model.Summary == "")
                {
                    model.Summary = NewContent.ReplaceHtml().TrimStart().TrimEnd().Substr(0, 200);
                }

                // Assigned only after the comparison above, which needs the old values.
                model.Content = NewContent;
                model.Title = NewTitle;
                model.Channelid = NewChannelid;
                // Same scheduling rule as Add: State 2 with a valid date stores it, and an empty
                // Tasktime keeps the stored one.
                if (model.State == 2)
                {
                    string Tasktime = StringHelper.UnEscape(DNTRequest.GetString("Tasktime"));
                    if (Tasktime != "")
                    {
                        if (StringHelper.IsDate(Tasktime))
                        {
                            model.Tasktime = Convert.ToDateTime(Tasktime);
                        }
                        else
                        {
                            return JsonHelper.ToJson("0", "定时发布时间格式不正确" + Tasktime);
                        }
                    }

                }
                else
                {
                    model.Tasktime = DateTime.Now;
                }
                // The model comes from the stored Modelid, so the extended attributes checked
                // below are those of the article's existing model.
                Solvofen.Model.Model mmodel = BLLModel.Get(model.Modelid);
                if (mmodel == null)
                {
                    return JsonHelper.ToJson("0", "所属模型不存在");
                }
                model.Type = mmodel.Type;
                if (!StringHelper.CheckZifu(model.Filename))
                {
                    return JsonHelper.ToJson("0", "自定义Url“" + model.Filename + "”格式不正确");
                }
                // Both uniqueness checks exclude the article itself, so saving with an unchanged
                // title or file name passes.
                if (BLLArticle.GetList(p => (p.Title == model.Title && p.ID != model.ID)).Count() > 0)
                {
                    return JsonHelper.ToJson("0", "已经有标题为“" + model.Title + "”的文章");
                }
                if (BLLArticle.GetList(p => (p.Filename == model.Filename && p.ID != model.ID) && model.Filename != "").Count() > 0)
                {
                    return JsonHelper.ToJson("0", "已经有自定义Url为“" + model.Filename + "”的文章");
                }
                List<Solvofen.Model.Attribute> ALattribute = BLLAttribute.GetList(p => p.Modelid == model.Modelid);
                foreach (Solvofen.Model.Attribute amodel in ALattribute)
                {
                    Solvofen.Model.AttributeValue avmodel = new Solvofen.Model.AttributeValue();
                    avmodel.Articleid = model.ID;
                    avmodel.Attributeid = amodel.ID;
                    avmodel.Value = StringHelper.UnEscape(context.Request.Form["Attribute" + amodel.ID]);
                    if (avmodel.Value == "")
                    {

                        return JsonHelper.ToJson("0", "扩展属性“" + amodel.Name + "”不能为空");
                    }
                }

                if (BLLArticle.Update(model, ref safeValue))
                {
                    // The old values are cleared before the new ones are added, so each attribute
                    // ends with exactly one row. They are removed only after the article update
                    // succeeds.
                    BLLAttributeValue.DelList(p => p.Articleid == model.ID, ref safeValue);//先删除原属性值
                    foreach (Solvofen.Model.Attribute amodel in ALattribute)
                    {
                        Solvofen.Model.AttributeValue avmodel = new Solvofen.Model.AttributeValue();
                        avmodel.Articleid = model.ID;
                        avmodel.Attributeid = amodel.ID;
                        avmodel.Value = StringHelper.UnEscape(context.Request.Form["Attribute" + amodel.ID]);
                        BLLAttributeValue.Add(avmodel, ref safeValue);
                    }
                    return JsonHelper.ToJson("1", "更新成功");
                }
                else
                {
                    return JsonHelper.ToJson("0", safeValue);
                }

            }
        }
        /// <summary>
        /// 推荐
        /// </summary>
        private string Tuijian()
        {
            // Any IsTop other than 1 is forced to 0, so only 0 or 1 is ever stored.
            int ArticleID = DNTRequest.GetInt("ArticleID", 0);
            int IsTop = DNTRequest.GetInt("IsTop", 0);
            if (IsTop != 1)
            {
                IsTop = 0;
            }
            string safeValue = string.Empty;
            Solvofen.Model.Article model = BLLArticle.Get(ArticleID);
            if (model == null)
            {
                return JsonHelper.ToJson("0", "文章数据不存在");
            }
            model.IsTop = IsTop;
            if (BLLArticle.Update(model, ref safeValue))
            {
                return IsTop == 1 ? JsonHelper.ToJson("1", "置顶成功") : JsonHelper.ToJson("1", "取消置顶成功");
            }
            else
            {
                return JsonHelper.ToJson("0", safeValue);
            }
        }
        /// <summary>
        /// 获取文章
        /// </summary>
        private string Get()
        {
            int ArticleID = DNTRequest.GetInt("ArticleID", 0);
            Solvofen.Model.Article model = BLLArticle.Get(ArticleID);
            if (model == null)
            {
                return JsonHelper.ToJson("0", "文章数据不存在");
            }
            // The password is blanked before serializing, as in GetPageList.
            model.Admin.PassWord = "";
            return JsonHelper.ObjectToJson(model, true);
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        private string DelList()
        {
            int count = 0;
            int ID = 0;
            string safeValue = string.Empty;
            string strIDlist = DNTRequest.GetString("IDList");
            // A trailing comma is removed first, so "3,5," becomes "3,5" and splits to ["3","5"];
            // an empty list is rejected.
            string idlist = strIDlist.TrimEnd(',');
            if (idlist == "")
            {
                return JsonHelper.ToJson("0", "参数错误");
            }
            string[] IDArr = idlist.Split(',');
            // Below grade 2 only one's own articles may be deleted, as in Update.
            if (ModelUser.Grade < 2 && BLLArticle.GetList(p => IDArr.Contains(p.ID + "") && p.Adminid != ModelUser.ID).Count() > 0)
            {
                return JsonHelper.ToJson("0", "你没有权限删除该文章");
            }
            // Attribute values are deleted per article before the articles themselves. A
            // non-numeric entry makes Convert.ToInt32 throw.
            foreach (string s in IDArr)
            {
                if (s != "")
                {
                    ID = Convert.ToInt32(s);
                    foreach (Solvofen.Model.AttributeValue p in BLLAttributeValue.GetList(p => p.Articleid == ID))
                    {
                        BLLAttributeValue.Del(p, ref safeValue);
                    }
                }
            }
            // Rows match by comparing each ID, as text, with the entries in IDArr. The reply
            // carries the deleted count, or safeValue when nothing was deleted.
            count = BLLArticle.DelList(p => IDArr.Contains(p.ID + ""), ref safeValue);
            return count > 0 ? JsonHelper.ToJson("1", count) : JsonHelper.ToJson("0", safeValue);
        }
        #endregion
        /// <summary>
        /// Returning false stops ASP.NET from reusing this instance, which the request-bound field
        /// initializers need.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
