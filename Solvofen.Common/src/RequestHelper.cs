/*
 * Reads form and query-string values from the current request and fetches a URL's text in a chosen
 * encoding. Missing values become "" or the given default instead of null.
 */
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace Solvofen.Common
{
    /// <summary>
    /// 请求参数（旧版）
    /// </summary>
    public class RequestHelper
    {
        /// <summary>Form 中的值，没有时为 ""</summary>
        public static string FormString(string key)
        {
            return HttpContext.Current.Request.Form[key] ?? "";
        }

        /// <summary>QueryString 中的整数，缺少或不是整数时为 defValue</summary>
        public static int QueryInt(string key, int defValue)
        {
            int value;
            // A missing key gives null, which TryParse rejects, so the result is defValue.
            return int.TryParse(HttpContext.Current.Request.QueryString[key], out value) ? value : defValue;
        }

        /// <summary>QueryString 中的值，没有时为 ""；sqlSafe 时去掉引号等SQL字符</summary>
        public static string QueryString(string key, bool sqlSafe)
        {
            string value = HttpContext.Current.Request.QueryString[key] ?? "";
            // Removes single and double quotes, semicolons and the pair --, so a'--b becomes ab.
            return sqlSafe ? System.Text.RegularExpressions.Regex.Replace(value, "['\";]|--", "") : value;
        }

        /// <summary>来源页地址</summary>
        public static string UrlReferrer
        {
            get
            {
                System.Uri referrer = HttpContext.Current.Request.UrlReferrer;
                return referrer == null ? "" : referrer.ToString();
            }
        }

        /// <summary>GET 请求，按 encoding 读取返回内容</summary>
        public string GetData(string url, string encoding)
        {
            using (WebClient client = new WebClient())
            {
                // An unknown encoding name throws here, and network errors also propagate because
                // nothing catches them.
                client.Encoding = Encoding.GetEncoding(encoding);
                return client.DownloadString(url);
            }
        }
    }
}
