/*
 * Reports whether a path under the site root can be written, for the install pages, and records
 * each path that passes. The lowercased "file" parameter goes to Check, which tries real create,
 * open and delete operations. Check returns a green mark or the exception text. On success,
 * ProcessRequest adds the path to the comma-separated Config.InstallWriteable list and bumps
 * Config.WriteableNum, unless the list already contains it.
 */
using System;
using System.Data;
using System.Web;
using System.IO;
using System.Text;

using Solvofen.Common;

namespace Solvofen.Web.kzcms.install
{
    /// <summary>
    /// 检测文件夹是否可读写。
    /// </summary>
    public class CheckWriteable : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            String result = ""; 
            string file = DNTRequest.GetString("file").ToLower();
               
            // result is filled in by Check on every path, so the response always carries either
            // the success mark or an error message.
            bool writeable= Check(file, ref result);
            if (writeable)
            {
                // The Contains guard keeps WriteableNum from counting the same path twice when a
                // page re-checks it.
                if (!Config.InstallWriteable.Contains(file))
                {
                    Config.InstallWriteable += "," + file;
                    Config.WriteableNum += 1;
                }
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(result);
        }

         /// <summary>
         /// Paths starting with "/" are treated as folders: a "_tmp" subfolder and then a
         /// "_tmp.txt" file are created and deleted inside them. Any other path is a file under the
         /// site root that must already exist and open for read-write. The first exception ends the
         /// check and returns its message.
         /// </summary>
         bool Check(string path, ref string result) {
            result = "<font color=red>×</font>:";
            if (path.StartsWith("/"))
            {
                string path1 = HttpContext.Current.Server.MapPath(path + "/_tmp");
                string path2 = HttpContext.Current.Server.MapPath(path + "/_tmp.txt");
                DirectoryInfo di = new DirectoryInfo(path1);
                try
                {
                    di.Create();
                    di.Delete();
                }
                catch (Exception ex)
                { 
                    result = ex.Message;
                    return false;
                }
                FileInfo fi = new FileInfo(path2);
                try
                {
                    // OpenOrCreate makes the file if absent, so this proves the folder accepts new
                    // files, not just that one exists.
                    FileStream fs = new FileStream(path2, FileMode.OpenOrCreate);
                    fs.Close();
                    fi.Delete();
                }
                catch (Exception ex)
                { 
                    result = ex.Message;
                    return false;
                }
                result ="<font color=green>√</font>";
                return true;
            }
            else {
                string path2 = HttpContext.Current.Server.MapPath("/" + path);
                try
                {
                    // FileMode.Open throws if the file is missing, so a missing file reports as
                    // not writable.
                    FileStream fs = new FileStream(path2, FileMode.Open, FileAccess.ReadWrite);
                    fs.Close();
                }
                catch (Exception ex)
                {
                    result = ex.Message;
                    return false;
                }
                result ="<font color=green>√</font>";
                return true;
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
