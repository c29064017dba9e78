/*
 * Reads request values from the current HTTP context, so each method needs a live request.
 */
using System.Web;

namespace Solvofen.Common
{
    /// <summary>
    /// 请求参数
    /// </summary>
    public static class DNTRequest
    {
        /// <summary>QueryString 中的值，没有时取 Form 中的值，都没有时为 ""</summary>
        public static string GetString(string strName)
        {
            HttpRequest request = HttpContext.Current.Request;
            // QueryString wins over Form: ?id=1 posted with id=2 gives "1".
            return request.QueryString[strName] ?? request.Form[strName] ?? "";
        }

        /// <summary>整数参数，缺少或不是整数时为 defValue</summary>
        public static int GetInt(string strName, int defValue)
        {
            int value;
            // The value is trimmed first, so " 12 " gives 12; "1.5", "abc" or a missing value give
            // defValue.
            return int.TryParse(GetString(strName).Trim(), out value) ? value : defValue;
        }

        /// <summary>当前请求的地址</summary>
        public static string GetUrl()
        {
            return HttpContext.Current.Request.Url.ToString();
        }

        /// <summary>客户端IP</summary>
        public static string GetIP()
        {
            HttpRequest request = HttpContext.Current.Request;
            // When X-Forwarded-For is set, its value is returned unchanged instead of the direct
            // peer address.
            string ip = request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (string.IsNullOrEmpty(ip))
            {
                ip = request.UserHostAddress;
            }
            return ip ?? "";
        }
    }
}
