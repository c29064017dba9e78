/*
 * Runs the application's lifecycle events. At startup it probes the database connection to set
 * Config.Install and turns off the EF initializer for SolvofenContext. When the app is installed,
 * it starts a repeating 60-second timer that runs Autotask.DoTask, registers routes, fetches
 * system messages and logs the start. When it is not installed, it only registers routes and,
 * outside the integrated pipeline, redirects to the install page. Unhandled errors are logged
 * locally and posted to Config.LogUrl. Shutdown is logged only when Autotask.End reports true.
 */
using Solvofen.BLL;
using Solvofen.Common;
using Solvofen.DAL;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Routing;
using Config = Solvofen.Common.Config;
using Route = Solvofen.BLL.Route;

namespace Web
{
    public class Global : System.Web.HttpApplication
    {

        protected void Application_Start(object sender, EventArgs e)
        {

            try
            {
                // Any exception from the connection check counts as not installed, so a database
                // that can't be reached sends the app down the install branch.
                Config.Install = new Install().CheckConn();
            }
            catch (Exception)
            {
               Config.Install = false;
            }
            // The null initializer must be set before the context is first used, so EF never
            // creates or migrates the database itself.
            System.Data.Entity.Database.SetInitializer<SolvofenContext>(null);//禁止ef创建数据库和迁移
            if (Config.Install)  //判断是否安装
            {
                try
                {
                    System.Timers.Timer myTimer = new System.Timers.Timer(60000);//计时器 
                    myTimer.Elapsed += new System.Timers.ElapsedEventHandler(myTimer_Elapsed);//60秒执行一次
                    myTimer.Enabled = true;
                    // AutoReset makes the timer fire every 60 s, not just once. Its handler runs
                    // on a thread-pool thread with no HttpContext.
                    myTimer.AutoReset = true;
                    new Route().RegisterRoutes(RouteTable.Routes);//路由映射                                                                  
                    Autotask.GetMsg();//获取系统消息
                    Log.SaveNote("Application", "Application Start!");//记录启动日志
                }
                catch (Exception ex)
                {
                    // If any startup step fails, the app domain is unloaded so that the next
                    // request starts the application again from Application_Start.
                    HttpRuntime.UnloadAppDomain();//将本应用程序域识别项目当前所在的应用程序域，然后调用AppDomain.Unload方法将此应用程序域从运行时进程中卸载。
                    Log.SaveException("Exception", ex);
                    // Under IIS's integrated pipeline Application_Start has no response to end.
                    if (!HttpRuntime.UsingIntegratedPipeline) HttpContext.Current.Response.End();
                }
            }
            else
            {
                // Routes are still registered when the app is not installed, so the install page
                // can be reached.
                new Route().RegisterRoutes(RouteTable.Routes);//路由映射    
                // Under IIS's integrated pipeline there is no response here; the catch-all route
                // then leads to the install page.
                if (!HttpRuntime.UsingIntegratedPipeline) HttpContext.Current.Response.Redirect("/kzcms/Install");
            }
        }
        /// <summary>
        /// 定时任务
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void myTimer_Elapsed(object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // A failing task is logged here, and the timer goes on to the next run 60 s later.
                Autotask.DoTask();
            }
            catch (Exception ex)
            {
                Log.SaveException("Exception", ex);
            }
        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 应用程序级别错误处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Application_Error(object sender, EventArgs e)
        {
            Exception exp = Server.GetLastError();//获取当前异常

            // Request-validation failures get a short message with a back link, and the error is
            // cleared so no error page follows. Every other error is logged and reported instead.
            if (HttpContext.Current.Server.GetLastError() is HttpRequestValidationException)
            {
                HttpContext.Current.Response.Write("请输入合法的字符串【<a href=\"javascript:history.back(0);\">返回</a>】");
                HttpContext.Current.Server.ClearError();
            }
            else
            {
                Log.SaveException("Exception", exp);//记录本地日志
                // The report sent to the log server carries the stack trace, message, request URL,
                // local time, Config.Version and Config.Systemname.
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("StackTrace", exp.StackTrace);
                dic.Add("Message", exp.Message);
                dic.Add("Url", DNTRequest.GetUrl());
                dic.Add("DateTime", DateTime.Now.ToString());
                dic.Add("Version", Config.Version);
                dic.Add("Systemname", Config.Systemname);
                new Http().Post(Config.LogUrl, dic);//发送到日志服务器
            }
        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

            if (Autotask.End())
            {
                Log.SaveNote("Application", "Application End!");
            }
        }
    }
}
