/*
 * Admin page that reads the URL-rewrite XML at Config.RewriteUrl. It copies the url attribute of
 * each item of type Feedback, Search, List, ListPage or Article into a public string for the
 * markup to show.
 */
using Solvofen.Common;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

namespace Web.admin.k_config
{
    public partial class modify : System.Web.UI.Page
    {
        /// <summary>
        /// These stay empty when the XML has no item of the matching type.
        /// </summary>
        public string Feedback = "";
        public string Search = "";
        public string List = "";
        public string ListPage = "";
        public string Article = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadRewrite();
        }

        private void LoadRewrite()
        {
            string modelpath = HttpContext.Current.Server.MapPath(Config.RewriteUrl);
            XmlDocument modelxml = new XmlDocument();
            // With no resolver, the loader does not fetch external resources that the XML refers
            // to.
            modelxml.XmlResolver = null;
            modelxml.Load(modelpath);
            // The root element must be named rewrite. Otherwise this returns null and the loop
            // below throws.
            XmlNode xmlNode = modelxml.SelectSingleNode("rewrite");
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                // Comment nodes are skipped and item names match case-insensitively. Each item
                // needs type and url attributes, or reading them throws.
                if (node.NodeType != XmlNodeType.Comment && node.Name.ToLower() == "item")
                {
                    // Unknown types are ignored. When two items share a type, the later one wins.
                    switch (node.Attributes["type"].Value)
                    {
                        case "Feedback":
                            Feedback = node.Attributes["url"].Value;
                            break;
                        case "Search":
                            Search = node.Attributes["url"].Value;
                            break;
                        case "List":
                            List = node.Attributes["url"].Value;
                            break;
                        case "ListPage":
                            ListPage = node.Attributes["url"].Value;
                            break;
                        case "Article":
                            Article = node.Attributes["url"].Value;
                            break;
                    }
                }
            }
        }
    }
}
