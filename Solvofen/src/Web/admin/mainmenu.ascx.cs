/*
 * Builds the admin side menu as HTML and the channel tree as an array of object literals.
 * Page_Load fills ModelList from a fixed set of function links and ChannelList from all channels.
 * A link is marked selected, and its group shown open, when the request URL contains that link's
 * directory. GetModelList clears the stored URL on the first match, and Page_Load reads the URL
 * afterwards to decide whether the content section is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solvofen.Common;
using System.Text;

namespace Web.admin
{
    /// <summary>
    /// 主菜单
    /// </summary>
    public partial class Menu : System.Web.UI.UserControl
    {
        protected string ModelList = "";
        protected string ChannelList = "";
        /// <summary>
        /// Empty shows the content section, and "display:none" hides it as an inline style value.
        /// </summary>
        protected string ShowContent = "";
        public string MenuType = "";//主菜单类型

        /// <summary>
        /// Captured when the control is constructed; GetModelList may replace it with an empty
        /// string.
        /// </summary>
        protected string Url = DNTRequest.GetUrl();//用于判断是哪一个菜单需要展开
        protected int ChannelID = DNTRequest.GetInt("ChannelID", 0);
        protected int ModelID = DNTRequest.GetInt("ModelID", 0);

        private Solvofen.BLL.Model BLLModel = new Solvofen.BLL.Model();
        private Solvofen.BLL.Channel BLLChannel = new Solvofen.BLL.Channel();


        protected void Page_Load(object sender, EventArgs e)
        {
            ModelList = GetModelList();
            ChannelList = GetChannelList();
            // This runs after GetModelList, which may already have emptied Url. The article and
            // channel directories are not among the fixed menu links, so their URLs remain for
            // this check.
            if (Url.Contains("/kzcms/admin/k_article/") || Url.Contains("/kzcms/admin/k_channel/"))
                ShowContent = "";
            else
                ShowContent = "display:none";
        }

        /// <summary>
        /// 获取栏目树
        /// </summary>
        private string GetChannelList()
        {
            StringBuilder Str = new StringBuilder();
            Str.Append("[");
            // Roots are channels with Parentid 0. Each channel entry ends with a comma, and the
            // fixed add-channel node, which has no trailing comma, closes the array.
            Str.Append(GetChildChannelList(0, BLLChannel.GetList()));
            Str.Append("{ id: -1, pId: 0, name: \"添加栏目\",url: \"/kzcms/admin/k_channel/add.aspx\",target:\"_self\", icon: \"/kzcms/images/add.gif\" }");
            Str.Append("]");
            return Str.Replace(",]", "]").ToString();
        }

        /// <summary>
        /// 获取栏目树子级
        /// </summary>
        private string GetChildChannelList(int Pid, List<Solvofen.Model.Channel> list)
        {
            // Walks the tree depth first, writing each parent before its children; for example,
            // channels 1 (parent 0) and 2 (parent 1) give entry 1 and then entry 2. Every level
            // scans the full list.
            StringBuilder Str = new StringBuilder();
            var ChildList = list.Where(p => p.Parentid == Pid);
            foreach (var model in ChildList)
            {
                // Doubled braces emit literal braces in the format string, and names and file
                // names are placed between quotes as they are.
                Str.AppendFormat("{{ id: {0}, pId: {1}, name: \"{2}\",file: \"{3}\",url: \"/kzcms/admin/k_article/list.aspx?channelid={0}\",target:\"_self\" }},", model.ID, model.Parentid, model.Name, model.Filename);
                Str.Append(GetChildChannelList(model.ID, list));
            }
            return Str.ToString();
        }

        /// <summary>
        /// 获取模型树
        /// </summary>
        private string GetModelList()
        {
            StringBuilder Str = new StringBuilder();
            switch (MenuType)
            {
                case "内容":
                    break;
                case "栏目":
                    break;
                case "站点":
                    break;
            }
            var ModelLists = BLLModel.GetList(p => p.Sortid > 0);
            var ChannelLists = BLLChannel.GetList();
            #region 菜单类型
            // The function group and its links are defined here in code, not read from data.
            List<Nav> NavList = new List<Nav>()
            {
                new Nav()
                {
                    name = "功能管理",
                    url = "",
                    ico = "ico_8",
                    list = new List<Nav>()
                    {
                           new Nav()
                           {
                               url = "/kzcms/admin/k_config/modify.aspx",
                               ico = "ico_2",
                               name = "系统设置"
                           },
                           new Nav()
                           {
                               url = "/kzcms/admin/k_admin/list.aspx",
                               ico = "ico_11",
                               name = "后台用户"
                           },
                           new Nav()
                           {
                               url="/kzcms/admin/k_model/list.aspx",
                               ico =  "ico_8",
                               name = "模型管理"
                           },
                           new Nav()
                           {
                               url=  "/kzcms/admin/k_theme/list.aspx",
                               ico = "ico_6",
                               name = "模版管理"
                           },
                           new Nav()
                           {
                               url="/kzcms/admin/k_link/list.aspx",
                               ico = "ico_17",
                               name = "友情链接"
                           },
                           new Nav()
                           {
                               url="/kzcms/admin/k_feedback/list.aspx",
                               ico = "ico_3",
                               name = "留言管理"
                           },
                           new Nav()
                           {
                               url="/kzcms/admin/k_cache/modify.aspx",
                               ico="ico_0",
                               name= "缓存管理"
                           }
                    }
                }
            };
            #endregion
            StringBuilder SubStr = new StringBuilder();
            bool Expand = false;
            string AUrl = "";
            // Each group is written as a header list followed by its sub-list, which is hidden
            // unless one of its links matches or the page is the main page.
            foreach (var model in NavList)
            {
                Str.Append("<ul class=\"b1t\">");
                Str.AppendFormat("<li><a href=\"javascript:;\"><strong><span class=\"{0}\">{1}</span></strong></a></li>", model.ico, model.name);
                Str.Append("</ul>");
                if (model.list.Count() > 0)
                {
                    // SubStr and Expand are reset for each group, so one group's links and open
                    // state do not carry into the next.
                    SubStr.Clear();
                    Expand=false;
                    foreach (var SubModel in model.list)
                    {
                        // AUrl is the link's directory; for example
                        // "/kzcms/admin/k_config/modify.aspx" gives "/kzcms/admin/k_config", so
                        // any page in that directory selects the link.
                        AUrl = SubModel.url.Substring(0, SubModel.url.LastIndexOf('/'));
                        //左侧菜单展开样式
                        if (Url.Contains(AUrl)&&!SubModel.url.Equals(string.Empty))
                        {
                            // Clearing Url makes every later Contains check fail, so at most one
                            // link across all groups is marked selected and the main-page check
                            // below no longer matches.
                            Url = string.Empty;
                            Expand = true;
                            SubStr.AppendFormat("<li><a class=\"selected\" href=\"{0}\"><span class=\"{1}\">{2}</span></a></li> ", SubModel.url, SubModel.ico, SubModel.name);    

                        }
                        else
                        {
                            SubStr.AppendFormat("<li><a href=\"{0}\"><span class=\"{1}\">{2}</span></a></li> ", SubModel.url, SubModel.ico, SubModel.name);                    
                        }
                    }
                    // On the main page the group is shown open even though none of its links
                    // matched.
                    if(Url.Contains("/kzcms/admin/main.aspx"))
                    {
                        Expand = true;
                    }
                    if (Expand)
                    {
                        Str.Append("<ul class=\"b2t list\">");
                    }
                    else
                    {
                        Str.Append("<ul class=\"b2t list\" style=\"display:none\">");
                    }
                    Str.Append(SubStr);
                    Str.Append("</ul>");
                }
            }
            return Str.ToString();
        }

        /// <summary>
        /// 侧栏菜单的数据结构
        /// </summary>
        public class Nav
        {
            /// <summary>
            /// 侧栏菜单名称
            /// </summary>
            private string _name;
            public string name
            {
                get { return this._name; }
                set { this._name = value; }
            }
            /// <summary>
            /// 菜单连接
            /// </summary>
            private string _url;
            public string url
            {
                get { return this._url; }
                set { this._url = value; }
            }
            /// <summary>
            /// 菜单图标
            /// </summary>
            private string _ico;
            public string ico
            {
                get { return this._ico; }
                set { this._ico = value; }
            }

            /// <summary>
            /// 菜单列表
            /// </summary>
            private List<Nav> _list;
            /// <summary>
            /// Top-level items fill list, while child items leave it unset, and only top-level
            /// lists are read.
            /// </summary>
            public List<Nav> list
            {
                get { return this._list; }
                set { this._list = value; }
            }
        }

    }
}
