/*
 * Serves the admin JSON API for channels, the tree of site sections. ProcessRequest checks the
 * session's purview, then dispatches on the "Act" value to list, tree-order, get, add, update or
 * delete. Each branch returns a JSON string that is written out before the response ends. Channels
 * carry Parentid, Depth and a Treelist path of ancestor IDs such as ",3,7,". Add and Update keep
 * these fields consistent with the parent and reject duplicate names, duplicate or malformed
 * filenames, and the reserved filename "search".
 */
using System;
using System.Web;
using System.Web.SessionState;

using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Linq;

using Solvofen.Common;

using Solvofen.BLL;
using Solvofen.Model;

namespace Web.admin.Server
{
    /// <summary>
    /// Channel 的摘要说明
    /// </summary>
    public class Channel : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Read in a field initializer, i.e. once per handler instance; IsReusable returning false
        /// means every request gets a fresh instance, so the value matches the current request.
        /// </summary>
        string Act = DNTRequest.GetString("Act");//请求类型
        string html = string.Empty;
        Solvofen.BLL.Channel BLLChannel = new Solvofen.BLL.Channel();
        Solvofen.BLL.Model BLLModel = new Solvofen.BLL.Model();
        Solvofen.BLL.Article BLLArticle = new Solvofen.BLL.Article();

        public void ProcessRequest(HttpContext context)
        {
            // Callers failing the purview check get a "0" JSON error and no action runs.
            if (Solvofen.BLL.Session.CheckPurview("普通管理员"))
            {
                switch (Act)
                {
                    //获取排序后的列表
                    case "GetListOrder":
                        html = GetListOrder();
                        break;
                    //获取列表
                    case "GetList":
                        html = GetList();
                        break;
                    //获取对象
                    case "Get":
                        html = Get();
                        break;
                    //添加
                    case "Add":
                        html = Add();
                        break;
                    //更新
                    case "Update":
                        html = Update();
                        break;
                    //删除
                    case "Del":
                        html = Del();
                        break;
                    default:
                        // Unknown or missing Act values fall through to a "0" parameter-error
                        // reply.
                        html = JsonHelper.ToJson("0", "参数错误");
                        break;
                }
            }
            else
            {
                html = JsonHelper.ToJson("0", "没有权限访问");
            }

            context.Response.Write(html);
            // Ending the response stops further pipeline output from being appended after the
            // JSON.
            context.Response.End();
        }
        /// <summary>
        /// 得到栏目列表
        /// </summary>
        /// <returns></returns>
        string GetList()
        {
            return JsonHelper.ObjectToJson(BLLChannel.GetList(),false);
        }     

        /// <summary>
        /// 得到排序后栏目列表
        /// </summary>
        /// <returns></returns>
        string GetListOrder()
        {
            // Parentid defaults to 0, so with no parameter the whole tree from the top-level
            // channels down is returned.
            int Parentid = DNTRequest.GetInt("Parentid", 0);
            List<Solvofen.Model.Channel> ChannelList = BLLChannel.GetList();
            return JsonHelper.ObjectToJson(GetListByPid(Parentid, ChannelList),false);
        }

        /// <summary>
        /// 得到列表Channel树
        /// </summary>
        /// <returns></returns>
        private List<Solvofen.Model.Channel> GetListByPid(int Pid,   List<Solvofen.Model.Channel> ChannelList)
        {
            List<Solvofen.Model.Channel> Models = new List<Solvofen.Model.Channel>();
            var CList = ChannelList.Where(p=>p.Parentid== Pid);
            foreach (Solvofen.Model.Channel c in CList) {
                Models.Add(c);
                Models.AddRange(GetListByPid(c.ID, ChannelList));
            }
            return Models.ToList();
        }



        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>
        private string Add()
        {
            string errmsg = string.Empty;
            var model = new Solvofen.Model.Channel();

            model.Sortid = DNTRequest.GetInt("Sortid", 0);
            model.Name = StringHelper.UnEscape(DNTRequest.GetString("Channelname"));
            model.Filename = StringHelper.UnEscape(DNTRequest.GetString("Filename"));
            model.Parentid = DNTRequest.GetInt("Parentid", 0);
            model.DefaultModelid = DNTRequest.GetInt("Modelid", 0);
            model.Url =  StringHelper.UnEscape(DNTRequest.GetString("Url"));
            model.Target =  StringHelper.UnEscape(DNTRequest.GetString("Target"));
            model.Showinbottom = DNTRequest.GetInt("Showinbottom", 0) == 1;
            model.Showintop = DNTRequest.GetInt("Showintop", 0) == 1;
            model.SeoTitle = StringHelper.UnEscape( DNTRequest.GetString("SeoTitle"));
            model.SeoKeywords = StringHelper.UnEscape(DNTRequest.GetString("SeoKeywords"));
            model.SeoDescription =  StringHelper.UnEscape(DNTRequest.GetString("SeoDescription"));
           
            // The requested model must exist; Modelid defaults to 0 when absent and is looked up
            // like any other ID.
            var Modelmodel = BLLModel.Get(model.DefaultModelid);
            if (Modelmodel == null)
            {
                return JsonHelper.ToJson("0", "模型不存在");
            }
            if (!StringHelper.CheckZifu(model.Filename))
            {
                return JsonHelper.ToJson("0", "英文简写“" + model.Filename + "”格式不正确");
            }
            if (model.Filename.ToLower() == "search")
            {
                return JsonHelper.ToJson("0", "英文简写“" + model.Filename + "”不能为“search”");
            }
            // Name and filename must each be unique across all channels, since the filename
            // becomes a URL segment and an HTML folder name.
            if (BLLChannel.GetList(p=>p.Name == model.Name).Count() > 0)
            {
                return JsonHelper.ToJson("0", "已经存在栏目名“" + model.Name + "”");
            }
            if (BLLChannel.GetList(p => p.Filename == model.Filename).Count() > 0)
            {
                return JsonHelper.ToJson("0", "已经存在英文简写“" + model.Filename + "”");
            }
            // A child sits one level below its parent and starts from the parent's Treelist. A
            // top-level channel gets depth 1 and Treelist ",".
            if (model.Parentid > 0)
            {
                Solvofen.Model.Channel Parentmodel = BLLChannel.Get(model.Parentid);
                if (Parentmodel == null)
                {
                    return JsonHelper.ToJson("0", "父级栏目不存在");
                }
                model.Depth = Parentmodel.Depth + 1;
                model.Treelist = Parentmodel.Treelist;
            }
            else
            {
                model.Depth = 1;
                model.Treelist = ",";
            }
            model.ListTheme =  StringHelper.UnEscape(DNTRequest.GetString("ListTheme"));
            model.PageTheme =  StringHelper.UnEscape(DNTRequest.GetString("PageTheme"));

            // Add returns the new ID, or a value of 0 or less on failure with errmsg set.
            model.ID = BLLChannel.Add(model, ref errmsg);
            if (model.ID > 0)
            {
                // The channel's own ID is only known after insertion, so the path is completed
                // here and saved with a second write. For example, parent Treelist ",3," and new
                // ID 7 give ",3,7,"; a top-level channel with ID 7 gets ",7,".
                model.Treelist = string.Format("{0}{1},", model.Treelist, model.ID);
                BLLChannel.Update(model, ref errmsg);
                return JsonHelper.ToJson("1", model.ID);
            }
            return JsonHelper.ToJson("0", errmsg);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <returns></returns>
        private string Update()
        {
            string errmsg = string.Empty;
            int ChannelID = DNTRequest.GetInt("ChannelID", 0);
            Solvofen.Model.Channel model = BLLChannel.Get(ChannelID);
            if (model == null)
            {
                return JsonHelper.ToJson("0", "数据不存在");
            }
            model.Sortid = DNTRequest.GetInt("Sortid", 0);
            model.Name = StringHelper.UnEscape(DNTRequest.GetString("Channelname"));
            model.ListTheme = StringHelper.UnEscape( DNTRequest.GetString("ListTheme"));
            model.PageTheme = StringHelper.UnEscape(DNTRequest.GetString("PageTheme"));
            model.Url =  StringHelper.UnEscape(DNTRequest.GetString("Url"));
            string filename = StringHelper.UnEscape(DNTRequest.GetString("Filename"));
            model.Target =  StringHelper.UnEscape(DNTRequest.GetString("Target"));
            model.SeoTitle = StringHelper.UnEscape(DNTRequest.GetString("SeoTitle"));
            model.SeoKeywords =  StringHelper.UnEscape(DNTRequest.GetString("SeoKeywords"));
            model.SeoDescription = StringHelper.UnEscape(DNTRequest.GetString("SeoDescription"));
            model.Showinbottom = DNTRequest.GetInt("Showinbottom", 0) == 1;
            model.Showintop = DNTRequest.GetInt("Showintop", 0) == 1;
            int Parentid = DNTRequest.GetInt("Parentid", 0);
            model.DefaultModelid = DNTRequest.GetInt("Modelid", 0);
            // The old filename is kept so its generated HTML folder can be removed once the rename
            // is saved.
            string OldFilename = model.Filename;
            model.Filename = filename;
            if (!StringHelper.CheckZifu(model.Filename))
            {
                return JsonHelper.ToJson("0", "英文简写“" + model.Filename + "”格式不正确");
            }
            if (model.Filename.ToLower() == "search")
            {
                return JsonHelper.ToJson("0", "英文简写“" + model.Filename + "”不能为“search”");
            }
            // The uniqueness checks exclude the channel's own ID so saving without renaming does
            // not clash with itself.
            if (BLLChannel.GetList(p => p.Name == model.Name && p.ID != model.ID).Count() > 0)
            {
                return JsonHelper.ToJson("0", "已经存在栏目名“" + model.Name + "”");
            }
            if (BLLChannel.GetList(p => p.Filename == model.Filename && p.ID != model.ID).Count() > 0)
            {
                return JsonHelper.ToJson("0", "已经存在英文简写“" + model.Filename + "”");
            }
            // Depth and Treelist are recalculated only when the parent actually changes; otherwise
            // the stored values stay as they are.
            if (model.Parentid != Parentid)
            {
                if (Parentid == model.ID)
                {
                    return JsonHelper.ToJson("0", "父级栏目不能为本身");
                }
                // Moving is refused while the channel has children, because only this channel's
                // Depth and Treelist are rewritten here and descendants would keep stale paths.
                int ChildNum = BLLChannel.GetList(p=>p.Parentid == model.ID).Count();
                if (ChildNum > 0)
                {
                    return JsonHelper.ToJson("0", "该栏目下还有子栏目，不能移动");
                }
                if (Parentid > 0)
                {
                    Solvofen.Model.Channel Parentmodel = BLLChannel.Get(Parentid);
                    if (Parentmodel == null)
                    {
                        return JsonHelper.ToJson("0", "目标栏目不存在");
                    }
                    model.Depth = Parentmodel.Depth + 1;
                    // Rebuilds the path from the new parent: parent Treelist ",2," and ID 5 give
                    // ",2,5,".
                    model.Treelist = string.Format("{0}{1},", Parentmodel.Treelist, model.ID);
                    model.Parentid = Parentid;
                }
                else
                {
                    model.Depth = 1;
                    model.Treelist = string.Format(",{0},", model.ID);
                    model.Parentid = 0;
                }
            }
            if (!BLLChannel.Update(model, ref errmsg))
            {
                return JsonHelper.ToJson("0", errmsg);
            }
            // The old HTML folder is deleted only after the database update succeeds, so a failed
            // save leaves the generated pages in place.
            if (OldFilename != model.Filename)
            {
                //删除原目录
                string HTMLpath = HttpContext.Current.Server.MapPath("/kzcms/html/" + OldFilename + "/");
                FileHelper.DeleteFolder(HTMLpath);
            }
            return JsonHelper.ToJson("1", "保存成功");

        }

        /// <summary>
        /// 获取对象
        /// </summary>
        /// <returns></returns> 
        string Get()
        {
            StringBuilder modelJson = new StringBuilder();

            int id = DNTRequest.GetInt("ChannelID", 0);
          
            bool GetChild = DNTRequest.GetInt("GetChild", 0) == 1;

            var model = BLLChannel.Get(id);
            // The GetChild flag is passed straight through as ObjectToJson's second argument; a
            // missing ID returns whatever that method produces for null.
            return JsonHelper.ObjectToJson(model, GetChild);

        }


        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        private string Del()
        {
            string errmsg = string.Empty;
            int ID = DNTRequest.GetInt("ID", 0);
            Solvofen.Model.Channel model = BLLChannel.Get(ID);
            if (model == null)
            {
                return JsonHelper.ToJson("0", "数据不存在");
            }
            // Deletion is refused while any article still references this channel.
            int ArticleNum = BLLArticle.GetList(p=>p.Channelid == ID).Count();
            if (ArticleNum > 0)
            {
                return JsonHelper.ToJson("0", "栏目下还有数据，不能被删除");
            }
            else
            {
                if (BLLChannel.Del(model,ref errmsg))
                {
                    return JsonHelper.ToJson("1", "删除成功");
                }
                else {
                    return JsonHelper.ToJson("0", errmsg);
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
