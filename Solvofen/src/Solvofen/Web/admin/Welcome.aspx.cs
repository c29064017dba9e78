/*
 * Shows server details on the admin welcome page: visitors who are not logged in are sent to
 * login.aspx, and on the first request showinfo fills four labels with a Windows name and matching
 * IIS version derived from the OS version string, the runtime version, and memory figures from a
 * MemoryInfo object.
 */
using Solvofen.Common;
using Solvofen.Web.UI;
using System;


namespace Solvofen.Web.admin
{
    public partial class Welcome : UI.admin
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Returning right after Goto keeps showinfo from running for a visitor who is not
            // logged in.
            if (!IsLogin())
            {
                Goto("login.aspx", "top");
                return;
            }

            if (!this.IsPostBack)
            {
                showinfo();
            }
        }


        private void showinfo()
        {
            string ServerSoftWare;
            string IISVersion = "";
            string DotNetFrameVersion;

            MemoryInfo minfo;
            if (!this.IsPostBack)
            {
                ServerSoftWare = Environment.OSVersion.ToString();
                // Substring checks run from NT 5.0 up to NT 6.1; any other OS string, such as one
                // containing NT 6.2, is shown as is and leaves IISVersion empty.
                if (ServerSoftWare.IndexOf("Microsoft Windows NT 5.0") > -1)
                {
                    ServerSoftWare = "Microsoft Windows 2000 (" + ServerSoftWare + ")";
                    IISVersion = "IIS 5";
                }
                else if (ServerSoftWare.IndexOf("Microsoft Windows NT 5.1") > -1)
                {
                    ServerSoftWare = "Microsoft Windows XP (" + ServerSoftWare + ")";
                    IISVersion = "IIS 5.1";
                }
                else if (ServerSoftWare.IndexOf("Microsoft Windows NT 5.2") > -1)
                {
                    ServerSoftWare = "Microsoft Windows 2003 (" + ServerSoftWare + ")";
                    IISVersion = "IIS 6";
                }
                else if (ServerSoftWare.IndexOf("Microsoft Windows NT 6.0") > -1)
                {
                    ServerSoftWare = "Microsoft Windows Vista (" + ServerSoftWare + ")";
                    IISVersion = "IIS 7";
                }
                else if (ServerSoftWare.IndexOf("Microsoft Windows NT 6.1") > -1)
                {
                    ServerSoftWare = "Microsoft Windows 7 (" + ServerSoftWare + ")";
                    IISVersion = "IIS 7.5";
                }

                // Environment.Version is the common language runtime version, so this label shows
                // the runtime build number rather than a framework release name.
                DotNetFrameVersion = Environment.Version.ToString();

                lbIISVer.Text = IISVersion;
                lbOperat.Text = ServerSoftWare;
                lbAspnetVer.Text = DotNetFrameVersion;

                try
                {
                    // If building or querying MemoryInfo throws, a fresh default instance is used
                    // so the memory label is still written.
                    minfo = new MemoryInfo();
                    minfo = minfo.GetMemoryInfo();
                }
                catch
                {
                    minfo = new MemoryInfo();
                }

                // A dwTotalPhys of 8589934592 divided by 1024*1024 shows 8192, and a
                // dwCurrentMemorySize of 204800 divided by 1024 shows 200, both followed by an M
                // suffix.
                lbMemory.Text = "物理内存:" + minfo.dwTotalPhys / (1024 * 1024) + "M / 当前程序已占用物理内存:" + minfo.dwCurrentMemorySize / 1024 + "M";


            }
        }
    }
}
