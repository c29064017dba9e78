/*
 * Binds an instance to one site-relative file path, then reads, writes, tests or deletes that file
 * through Paths.Map. The path comes from the constructor or from CacheUrl, which rebinds the
 * instance to a static cache page, so RemoveCache and later calls to file or exist act on that
 * page. The directory methods take their own paths and ignore the bound one.
 */
using System.IO;
using System.Text;
using System.Web.UI.WebControls;

namespace Solvofen.Common
{
    /// <summary>
    /// 文件操作：静态缓存页、文本文件读写、目录清理
    /// </summary>
    public class FileHelper
    {
        /// <summary>所操作文件的站点相对路径</summary>
        string path;

        public FileHelper() { }

        /// <summary>绑定站点相对路径的文件</summary>
        public FileHelper(string path)
        {
            this.path = path;
        }

        /// <summary>读取或写入（新建或覆盖）所绑定文件的内容</summary>
        public string file
        {
            get { return File.ReadAllText(Paths.Map(path), Encoding.UTF8); }
            set
            {
                string physical = Paths.Map(path);
                // Creates any missing parent folders, so a new cache page in a new channel folder
                // can be written.
                Directory.CreateDirectory(Path.GetDirectoryName(physical));
                File.WriteAllText(physical, value, Encoding.UTF8);
            }
        }

        /// <summary>所绑定文件是否存在</summary>
        public bool exist()
        {
            return File.Exists(Paths.Map(path));
        }

        /// <summary>栏目、文章、页码对应的静态缓存文件（旧版 /CaChe/），并绑定到该文件</summary>
        public string CacheUrl(string channelurl, string articleurl, int page)
        {
            string name = articleurl != "" ? articleurl : "index";
            // Example: ("news", "", 2) gives /CaChe/news/index_2.html; ("", "about", 1) gives
            // /CaChe/_home/about_1.html.
            path = string.Format("/CaChe/{0}/{1}_{2}.html", channelurl == "" ? "_home" : channelurl, name, page);
            return path;
        }

        /// <summary>删除栏目、文章、页码对应的静态缓存文件</summary>
        public void RemoveCache(string channelurl, string articleurl, int page)
        {
            CacheUrl(channelurl, articleurl, page);
            if (exist())
            {
                File.Delete(Paths.Map(path));
            }
        }

        /// <summary>清空目录（物理路径）中的文件与子目录</summary>
        public static void DeleteFolder(string physicalPath)
        {
            DirectoryInfo dir = new DirectoryInfo(physicalPath);
            if (!dir.Exists) return;
            foreach (FileInfo f in dir.GetFiles()) f.Delete();
            // Only the contents go; the folder itself remains.
            foreach (DirectoryInfo d in dir.GetDirectories()) d.Delete(true);
        }

        /// <summary>删除目录（物理路径）及其子目录中的文件</summary>
        public void DeleteFiles(string physicalPath)
        {
            if (!Directory.Exists(physicalPath)) return;
            // Files are removed from every level, but the emptied subfolders stay.
            foreach (string f in Directory.GetFiles(physicalPath, "*", SearchOption.AllDirectories)) File.Delete(f);
        }

        /// <summary>把站点目录 virtualDir 中扩展名为 ext 的文件名填入下拉框</summary>
        public void GetFileNameList(string virtualDir, string ext, DropDownList list)
        {
            string dir = Paths.Map(virtualDir);
            if (!Directory.Exists(dir)) return;
            // ext is given without the dot; names are appended, so items already in list stay.
            foreach (string f in Directory.GetFiles(dir, "*." + ext))
            {
                list.Items.Add(Path.GetFileName(f));
            }
        }
    }
}
