/*
 * Adds a name/value cookie to the current response; with no expiry set, browsers keep it only for
 * the session.
 */
using System.Web;

namespace Solvofen.Common
{
    /// <summary>
    /// Cookie
    /// </summary>
    public static class CookieHelper
    {
        /// <summary>写入响应Cookie</summary>
        public static void SetCookie(string name, string value)
        {
            HttpContext.Current.Response.Cookies.Add(new HttpCookie(name, value));
        }
    }
}
