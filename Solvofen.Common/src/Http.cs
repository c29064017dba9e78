/*
 * Sends GET and form POST requests with WebClient and returns the response text as UTF-8. Any
 * exception, from network errors to a null argument, is swallowed and turned into "", so callers
 * cannot tell a failure from an empty reply.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Text;

namespace Solvofen.Common
{
    /// <summary>
    /// HTTP 客户端（系统消息、错误报告）
    /// </summary>
    public class Http
    {
        /// <summary>GET，返回内容；失败时为 ""</summary>
        public string Get(string url)
        {
            try
            {
                using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    return client.DownloadString(url);
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>以表单 POST 键值，返回内容；失败时为 ""</summary>
        public string Post(string url, Dictionary<string, string> data)
        {
            try
            {
                NameValueCollection form = new NameValueCollection();
                foreach (KeyValuePair<string, string> item in data)
                {
                    form.Add(item.Key, item.Value);
                }
                using (WebClient client = new WebClient())
                {
                    // UploadValues sends the pairs form-urlencoded by POST; the reply bytes are
                    // decoded as UTF-8 here because this client has no Encoding set.
                    return Encoding.UTF8.GetString(client.UploadValues(url, form));
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
