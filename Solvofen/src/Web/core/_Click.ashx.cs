/*
 * Returns an article's click count as a script snippet for a page to embed: ID 12 with 40 clicks
 * gives document.write(40).
 */
using System.Web;
using System.Web.SessionState;

using Solvofen.Common;
using Solvofen.BLL;
using Solvofen.Model;

namespace Web.core
{
    public class _Click : IHttpHandler
    {
        private int ID = DNTRequest.GetInt("ID", 0);

        public void ProcessRequest(HttpContext context)
        {
            string Num = "";
            // A missing, zero or negative ID, or an unknown article, leaves Num empty, so the
            // reply is document.write().
            if (ID > 0)
            {
                Solvofen.BLL.Article Article = new Solvofen.BLL.Article();

                Solvofen.Model.Article ArticleModel = Article.Get(ID);
                if (ArticleModel != null)
                {
                    Num = ArticleModel.Clicks.ToString();
                }
            }

            context.Response.Write("document.write("+Num+")");
            context.Response.End();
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
