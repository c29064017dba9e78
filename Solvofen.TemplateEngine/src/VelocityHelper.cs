/*
 * Merges page variables with NVelocity templates from one theme directory and writes the HTML to
 * the current HTTP response. Each instance has its own engine and one context; Put, LoadCommon and
 * NotFound all add to that same context, so variables set before Display are visible in the merge.
 * Display checks that the template exists, may serve or refresh a file in the static cache, and
 * otherwise renders through BuildString. FindTemplate resolves template names without regard to
 * case for Display, BuildString and NotFound. ModelConfig must be set before LoadCommon or
 * NotFound is called.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using NVelocity;
using NVelocity.App;
using NVelocity.Runtime;

namespace Solvofen.TemplateEngine
{
    /// <summary>
    /// 模板引擎：把页面放入的变量与主题目录中的模板合成HTML
    /// </summary>
    public class VelocityHelper
    {
        /// <summary>
        /// 静态缓存目录（后台“清除缓存”清空此目录）
        /// </summary>
        private const string CacheFolder = "/kzcms/html";
        /// <summary>
        /// The engine and context belong to this instance, so values added with Put stay in place
        /// for every later merge done by it.
        /// </summary>
        private readonly VelocityEngine velocity = new VelocityEngine();
        private readonly VelocityContext context = new VelocityContext();
        /// <summary>
        /// 模板目录（物理路径）
        /// </summary>
        private readonly string templatePath;

        /// <summary>
        /// 主题URL，如 /kzcms/themes/default/
        /// </summary>
        public string themeurl { get; set; }

        /// <summary>
        /// 站点配置
        /// </summary>
        public Model.Config ModelConfig { get; set; }

        /// <summary>
        /// 初始化模板引擎
        /// </summary>
        /// <param name="templatePath">模板目录（物理路径）</param>
        public VelocityHelper(string templatePath)
        {
            this.templatePath = templatePath;
            // Template names passed to GetTemplate are resolved relative to this directory.
            velocity.SetProperty(RuntimeConstants.FILE_RESOURCE_LOADER_PATH, templatePath);
            velocity.SetProperty(RuntimeConstants.INPUT_ENCODING, "utf-8");
            // Init must come after the SetProperty calls, or the loader path and encoding do not
            // take effect.
            velocity.Init();
        }

        /// <summary>
        /// 放入模板变量
        /// </summary>
        public void Put(string key, object value)
        {
            context.Put(key, value);
        }

        /// <summary>
        /// 放入公共变量：站点配置、主题URL、系统信息和模板调用的方法对象
        /// </summary>
        public void LoadCommon()
        {
            Put(TagFields.CONFIG, ModelConfig);
            Put(TagFields.SITENAME, ModelConfig.Sitename);
            Put(TagFields.SITEURL, ModelConfig.Url);
            Put(TagFields.COPYRIGHT, ModelConfig.Copyright.Replace("${url}", ModelConfig.Url).Replace("${sitename}", ModelConfig.Sitename).Replace("${icp}", ModelConfig.Icp).Replace("${statscript}", ModelConfig.StatScript));
            Put(TagFields.THEMEURL, themeurl);
            Put(TagFields.SYSTEM_NAME, Solvofen.Common.Config.Systemname);
            Put(TagFields.SYSTEM_VERSION, Solvofen.Common.Config.Version);
            // Fresh helper objects are placed on every call, so templates can call their methods.
            Put(TagFields.METHOD_ARTICLE, new Article());
            Put(TagFields.METHOD_CHANNEL, new Channel());
            Put(TagFields.METHOD_PAGER, new Pager());
            Put(TagFields.METHOD_LINK, new Link());
            Put(TagFields.METHOD_SEARCH, new Search());
        }

        /// <summary>
        /// 合成模板并输出；模板不存在时显示404页面。
        /// Config.CacheTime（分钟）大于0时，没有查询串的页面按其URL存入静态缓存目录
        /// （/news/5.html → /kzcms/html/news/5.html，/news → /kzcms/html/news/index.html），在这段时间内直接输出缓存文件
        /// </summary>
        /// <param name="templateFile">模板文件名</param>
        public void Display(string templateFile)
        {
            HttpContext http = HttpContext.Current;
            // The template is checked before the cache, so a missing template gives a 404 even
            // when a cached file exists.
            if (FindTemplate(templateFile) == null)
            {
                NotFound();
                return;
            }
            string cacheFile = null;
            // Pages with any query string are never cached, because the cache file is keyed only
            // by path.
            if (ModelConfig != null && ModelConfig.CacheTime > 0 && http.Request.QueryString.Count == 0)
            {
                string path = http.Request.Path;
                // "/news/5.html" maps to /kzcms/html/news/5.html; "/news/" and "/news" both map to
                // /kzcms/html/news/index.html, and "/" maps to /kzcms/html/index.html.
                cacheFile = http.Server.MapPath(CacheFolder + (path.EndsWith(".html", StringComparison.OrdinalIgnoreCase) ? path : path.TrimEnd('/') + "/index.html"));
                // With CacheTime 10, a file written at 12:00 is served until 12:10; after that the
                // page is rendered again and the file rewritten.
                if (File.Exists(cacheFile) && File.GetLastWriteTime(cacheFile).AddMinutes(ModelConfig.CacheTime) > DateTime.Now)
                {
                    http.Response.Write(File.ReadAllText(cacheFile, Encoding.UTF8));
                    return;
                }
            }
            string html = BuildString(templateFile);
            if (cacheFile != null)
            {
                try
                {
                    // The cache subfolder may not exist yet, so it is created before writing.
                    Directory.CreateDirectory(Path.GetDirectoryName(cacheFile));
                    File.WriteAllText(cacheFile, html, Encoding.UTF8);
                }
                catch (IOException)
                {
                    //同时写同一缓存文件时，本次不缓存
                }
            }
            http.Response.Write(html);
        }

        /// <summary>
        /// 合成模板，返回HTML
        /// </summary>
        /// <param name="templateFile">模板文件名</param>
        public string BuildString(string templateFile)
        {
            // FindTemplate supplies the file name with its real casing; if it finds nothing, the
            // raw name is passed on unchanged.
            Template template = velocity.GetTemplate(FindTemplate(templateFile) ?? templateFile);
            StringWriter writer = new StringWriter();
            template.Merge(context, writer);
            return writer.ToString();
        }

        /// <summary>
        /// 404：状态码404，显示主题的404.html，并结束响应
        /// </summary>
        public void NotFound()
        {
            HttpResponse response = HttpContext.Current.Response;
            LoadCommon();
            // With SeoTitle "MySite" the title becomes "页面没有找到-MySite".
            Put(TagFields.TITLE, string.Format("{0}-{1}", "页面没有找到", ModelConfig.SeoTitle));
            Put(TagFields.KEYWORDS, ModelConfig.SeoKeywords);
            Put(TagFields.DESCRIPTION, ModelConfig.SeoDescription);
            // The 404 status is set before any output, and the status stays 404 even when the
            // theme has no 404.html.
            response.StatusCode = 404;
            if (FindTemplate("404.html") != null)
            {
                response.Write(BuildString("404.html"));
            }
            // Ends the response, so no code after a NotFound call runs for this request.
            response.End();
        }

        /// <summary>
        /// 模板目录中的文件名，不区分大小写（栏目可以写 List.html 或 list.html）；不存在时为null
        /// </summary>
        private string FindTemplate(string templateFile)
        {
            // An exact match on disk is checked first; the folder is listed only when that fails.
            string file = Path.Combine(templatePath, templateFile);
            if (File.Exists(file))
            {
                return templateFile;
            }
            string dir = Path.GetDirectoryName(file);
            if (Directory.Exists(dir))
            {
                foreach (string f in Directory.GetFiles(dir))
                {
                    if (string.Equals(Path.GetFileName(f), Path.GetFileName(file), StringComparison.OrdinalIgnoreCase))
                    {
                        // For "list.html" in a folder holding "List.html" this returns
                        // "List.html", keeping the folder part of the name given.
                        return Path.Combine(Path.GetDirectoryName(templateFile), Path.GetFileName(f));
                    }
                }
            }
            return null;
        }
    }
}
