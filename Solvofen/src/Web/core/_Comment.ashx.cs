/*
 * HTTP handler that answers every request with the plain text "Hello World" and reads nothing from
 * the request.
 */
using System.Web;
using Solvofen.Common;
using Solvofen.Model;
using Solvofen.BLL;
namespace Web.core
{
    public class _Comment : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            context.Response.Write("Hello World");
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
