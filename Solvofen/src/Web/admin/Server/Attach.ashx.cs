/*
 * Answers admin AJAX calls about article attachments with JSON. ProcessRequest checks the session
 * for the 普通管理员 right, then picks GetList, Add or Del by the Act parameter. Each returns a JSON
 * string, which is written once before the response is ended. Add checks that the article exists
 * and that the file is on disk, then derives Ext and Type from the file's extension before saving.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.IO;

using Solvofen.Common;
using Solvofen.BLL;
using Solvofen.Model;

namespace Web.admin.Server
{
    public class Attach : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Read when the handler is built; because IsReusable is false, ASP.NET makes a new
        /// instance per request, so Act belongs to the current request.
        /// </summary>
        private string Act = DNTRequest.GetString("Act");
        private string html = string.Empty;
        private Solvofen.BLL.Attach BLLAttach = new Solvofen.BLL.Attach();

        public void ProcessRequest(HttpContext context)
        {
            //判断权限
            if (Solvofen.BLL.Session.CheckPurview("普通管理员"))
            {
                switch (Act)
                {
                    case "GetList":
                        html = GetList();
                        break;
                    case "Add":
                        html = Add(context);
                        break;
                    case "Del":
                        html = Del();
                        break;
                    // A missing or unknown Act gets the 参数错误 failure reply.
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
            // Response.End stops the request right after the JSON, so nothing else is appended to
            // the body.
            context.Response.End();
        }

        #region GetList 取数据列表
        private string GetList()
        {
            // A missing ArticleID becomes 0 and lists the attachments whose ArticleID is 0.
            int ArticleID = DNTRequest.GetInt("ArticleID", 0);
            List<Solvofen.Model.Attach> List = BLLAttach.GetList(p => p.ArticleID == ArticleID);
            return JsonHelper.ObjectToJson(List, false);
        }
        #endregion

        #region Add 添加
        private string Add(HttpContext context)
        {
            string errorMsg = string.Empty;

            Solvofen.Model.Attach model = new Solvofen.Model.Attach();
            // A missing ArticleID becomes -1 and then goes through the same article lookup as any
            // other id.
            model.ArticleID = DNTRequest.GetInt("ArticleID", -1);
            // FileUrl is unescaped and then treated as a virtual path, which is mapped to disk
            // below.
            model.Url = StringHelper.UnEscape(DNTRequest.GetString("FileUrl"));
            model.Title = StringHelper.UnEscape(DNTRequest.GetString("FileRemark"));

            Solvofen.Model.Article Marticle = new Solvofen.BLL.Article().Get(model.ArticleID);
            if (Marticle == null)
            {
                return JsonHelper.ToJson("0", "数据错误");
            }
            //获取文件后缀
            FileInfo file = new FileInfo(context.Server.MapPath(model.Url));
            if (file.Exists)
            {
                // Extension keeps the leading dot and the original case, so "a.JPG" stores ".JPG".
                // Only the switch lowercases it, so ".JPG" still counts as 图片.
                model.Ext = file.Extension;

                switch (model.Ext.ToLower())
                {
                    case ".jpg":
                    case ".gif":
                    case ".png":
                    case ".bmp":
                        model.Type = "图片";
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
                        model.Type = "文件";
                        break;
                    // Any other extension leaves Type empty, which blocks the save below.
                    default:
                        model.Type = "";
                        break;
                }
                // For an unlisted extension such as .exe, BLLAttach.Add is not called and errorMsg
                // stays empty, so the reply depends on the ID the new model was created with.
                if (model.Type != "")
                {
                    model.ID = BLLAttach.Add(model, ref errorMsg);
                }
                if (model.ID > 0)
                {
                    // On success the payload is the new attachment id.
                    return JsonHelper.ToJson("1", model.ID);
                }
                else
                {
                    return JsonHelper.ToJson("0", errorMsg);
                }
            }
            else
            {
                return JsonHelper.ToJson("0", "文件地址错误");
            }
        }
        #endregion

        #region Del 删除附件
        private string Del()
        {
            string errorMsg = string.Empty;

            // A missing ID becomes -1; if Get returns null for the id, the reply is 该模型不存在.
            int ID = DNTRequest.GetInt("ID", -1);
            Solvofen.Model.Attach model = BLLAttach.Get(ID);
            if (model == null)
            {
                return JsonHelper.ToJson("0", "该模型不存在");
            }

            // Del reports success through its bool result and the reason for a failure through
            // errorMsg.
            if (BLLAttach.Del(model, ref errorMsg))
            {
                return JsonHelper.ToJson("1", "删除成功");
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
