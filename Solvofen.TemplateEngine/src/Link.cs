/*
 * Returns friendly-link records from the data context, either all of them or split by whether Logo
 * is non-empty (image links) or empty (text links), with no Url formatting applied.
 */
using System.Collections.Generic;
using System.Linq;
using Solvofen.DAL;
using Solvofen.Model;

namespace Solvofen.TemplateEngine
{
    /// <summary>
    /// 友情链接
    /// </summary>
    public class Link
    {
        /// <summary>
        /// 数据访问上下文
        /// </summary>
        readonly SolvofenContext db = new SolvofenContext();

        /// <summary>
        /// 获取友情链接列表
        /// </summary>
        /// <returns>友情链接集合</returns>
        public List<Model.Link> GetList()
        {
            return db.Links.ToList();
        }

        /// <summary>
        /// 获取友情链接列表
        /// </summary>
        /// <returns>友情链接集合</returns>
        public List<Model.Link> GetImgList()
        {
            // GetImgList and GetTextList use opposite Logo length tests, so together they cover
            // every link with a non-null Logo.
            return db.Links.Where(p=>p.Logo.Length>0).ToList();
        }

        /// <summary>
        /// 获取友情链接列表
        /// </summary>
        /// <returns>友情链接集合</returns>
        public List<Model.Link> GetTextList()
        {
            return db.Links.Where(p => p.Logo.Length == 0).ToList();
        }
    }
}
