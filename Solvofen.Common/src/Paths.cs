/*
 * Maps a site path such as ~/App_Data/x or /App_Data/x to a physical path, falling back to the
 * application base folder when no ASP.NET host is present.
 */
using System;
using System.IO;
using System.Web.Hosting;

namespace Solvofen.Common
{
    /// <summary>
    /// 站点相对路径转物理路径（无请求时亦可用，如定时任务）
    /// </summary>
    static class Paths
    {
        public static string Map(string virtualPath)
        {
            string path = virtualPath.TrimStart('~');
            string mapped = HostingEnvironment.IsHosted ? HostingEnvironment.MapPath("~" + (path.StartsWith("/") ? path : "/" + path)) : null;
            // Leading slashes are trimmed because Path.Combine would otherwise discard the base
            // folder.
            return mapped ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.TrimStart('/'));
        }
    }
}
