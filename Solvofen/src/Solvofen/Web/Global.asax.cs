/*
 * When the first request is not from the local machine, Application_Start records the request host
 * in system.Url. It then formats sign, site name, host and version into the query string of a
 * remote authorization page and stores the UTF-8 response text in system.Err. Start is set to true
 * afterwards in both the local and the remote case. The other application and session handlers are
 * empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;

namespace Solvofen.Web {
    public class Global : System.Web.HttpApplication {

        protected void Application_Start(object sender, EventArgs e) {
            if (!HttpContext.Current.Request.IsLocal) {
                try {
                    try {
                        // Url has to be set before the query string is formatted, because the host
                        // is one of the four values placed into it.
                        Solvofen.Model.system.Url = HttpContext.Current.Request.Url.Host;
                        Solvofen.Common.RequestHelper helper = new Solvofen.Common.RequestHelper();
                        string url = "http://auth.vendor.example/auth.aspx?sign={0}&sitename={1}&url={2}&version={3}";
                        url = string.Format(url, Solvofen.Model.system.Sign, Solvofen.Model.system.Sitename, Solvofen.Model.system.Url, Solvofen.Model.system.Version);
                        Solvofen.Model.system.Err = helper.GetData(url, "utf-8");
                    } catch (Exception) {
                        // Any exception from the request or the formatting is swallowed here, so
                        // Err ends up as an empty string and application start continues.
                        Solvofen.Model.system.Err = "";
                    }
                } finally {

                }

            }
            Solvofen.Model.system.Start = true;
        }

        protected void Session_Start(object sender, EventArgs e) {

        }

        protected void Application_BeginRequest(object sender, EventArgs e) {

        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e) {

        }

        protected void Application_Error(object sender, EventArgs e) {

        }

        protected void Session_End(object sender, EventArgs e) {

        }

        protected void Application_End(object sender, EventArgs e) {

        }
    }
}
