/*
 * An install page that stops at once when the configured connection already works. Otherwise, on
 * submit, it checks that all four database fields are filled and that Config.WriteableNum equals
 * 6, creates the database if needed, runs the schema script batch by batch, writes the connection
 * string into web.config, and redirects. Button1_Click copies the trimmed inputs into the four
 * public fields, which CheckDtabase and SaveConfig read. Setup re-reads the same text boxes
 * directly. CheckDtabase must run before Setup, because Setup's connection names the database that
 * CheckDtabase creates.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using MySql.Data.MySqlClient;
using System.IO;
using Solvofen.Common;
using System.Xml;

namespace Solvofen.Web.kzcms.install
{
    public partial class Default : System.Web.UI.Page
    {
        /// <summary>
        /// These four fields start empty on each request, because Web Forms builds a new page
        /// object per request, and only Button1_Click fills them.
        /// </summary>
        public string DataSource = "";
        public string InitialCatalog = "";
        public string UserID = "";
        public string Password = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            Solvofen.Common.Install install = new Solvofen.Common.Install();
            // When the current web.config connection already works, Response.End stops the
            // request, so neither the form nor the Button1_Click handler runs.
            if (install.CheckConn())
            {
                Response.Write("程序已经安装过，如需重新安装，请重新上传web.config文件");
                Response.End();
            }
            // Defaults are set only on the first load, so a postback keeps what the user typed.
            if (!IsPostBack)
            {
                Label1.Text = Config.Systemname;
                Label2.Text = Config.Version;
                TextBox1.Text = "127.0.0.1";
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Label8.Text = "";
            DataSource = TextBox1.Text.Trim();
            InitialCatalog = TextBox2.Text.Trim();
            UserID = TextBox3.Text.Trim();
            Password = TextBox4.Text.Trim();
            // All four values are required, so an empty password is rejected just like an empty
            // server name.
            if (DataSource == "" || InitialCatalog == "" || UserID == "" || Password == "")
            {
                Label8.Text = "请填写数据库配置参数";
                return;
            }
            // The install goes on only when this count is exactly 6; any other value shows the
            // permission message and nothing is touched.
            if (Config.WriteableNum == 6)
            {
                // CheckDtabase returns nothing, and a failure there only writes Label8, so Setup
                // still runs afterwards.
                CheckDtabase();
                // Each step gates the next: web.config is saved only after the whole script ran,
                // and the redirect happens only after the save succeeded.
                if (Setup())
                {
                    if (SaveConfig())
                    {
                        Response.Redirect("Success.aspx");
                    }
                }
            }
            else
            {
                Label8.Text = "文件权限检测失败，请设置";
                return;
            }
        }

        //保存根目录下的Web.Config
        private bool SaveConfig()
        {
            FileInfo webfile =new FileInfo(this.Server.MapPath("~/web.config"));
            if (!webfile.Exists)
            {
                Label8.Text = string.Format("文件 : {0} 不存在", Server.MapPath("~/web.config"));
                return false;
            }

            try
            {
                //是否找到标志
                bool HaveFindFlag = false;
                // The builder quotes values such as a password holding ';' or quotes.
                MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
                builder.Server = DataSource;
                builder.Database = InitialCatalog;
                builder.UserID = UserID;
                builder.Password = Password;
                builder.CharacterSet = "utf8mb4";
                builder.ConnectionTimeout = 20;
                //创建XML文档实例
                XmlDocument xmlelement = new XmlDocument();
                xmlelement.Load(webfile.FullName);
                //得到根节点
                XmlNode XmlNodeRoot = xmlelement.SelectSingleNode("//connectionStrings");
                if (XmlNodeRoot.HasChildNodes)
                {
                    // Only children named "add" are examined, so XML comments and clear/remove
                    // elements are skipped, and every add whose name matches is rewritten.
                    for (int i = 0; i < XmlNodeRoot.ChildNodes.Count; i++)
                    {
                        XmlNode tempXml = XmlNodeRoot.ChildNodes[i];
                        if (tempXml.Name == "add")
                        {
                            try
                            {
                                // GetNamedItem returns null for a missing attribute, so an add
                                // without name or connectionString throws here and the inner catch
                                // abandons the whole save.
                                if (tempXml.Attributes.GetNamedItem("name").Value == Config.SolvofenConn)
                                {
                                    tempXml.Attributes.GetNamedItem("connectionString").Value = builder.ConnectionString;
                                    HaveFindFlag = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                Label8.Text = "修改web.config 时出错，请检查是否对web.config拥有写权限" + ex.ToString();
                                return false;
                            }
                        }
                    }
                }
                // When no matching entry exists, one is appended with the MySql provider, so
                // the saved file always holds the connection.
                if (!HaveFindFlag)
                {
                    XmlElement xe = xmlelement.CreateElement("add");
                    XmlAttribute xattname = xmlelement.CreateAttribute("name");
                    XmlAttribute xattconn = xmlelement.CreateAttribute("connectionString");
                    XmlAttribute xattprovider = xmlelement.CreateAttribute("providerName");
                    xattname.Value = Config.SolvofenConn;
                    xattconn.Value = builder.ConnectionString;
                    xattprovider.Value = "MySql.Data.MySqlClient";
                    xe.Attributes.Append(xattname);
                    xe.Attributes.Append(xattconn);
                    xe.Attributes.Append(xattprovider);
                    XmlNodeRoot.AppendChild(xe);
                }
                // The document is written back only at this point, so any earlier failure leaves
                // web.config unchanged.
                xmlelement.Save(webfile.FullName);
                return true;
            }
            catch (Exception ex)
            {
                Label8.Text = "修改web.config 时出错，请检查是否对web.config拥有写权限" + ex.ToString();
                return false;
            }
        }

        private void CheckDtabase()
        {
            MySqlConnectionStringBuilder s = new MySqlConnectionStringBuilder();
            s.Server = DataSource;
            // No database is named because the target database may not exist yet.
            s.UserID = UserID;
            s.Password = Password;
            // The server, user and password come from the same fields that SaveConfig stores.
            MySqlConnection conn = new MySqlConnection(s.ConnectionString);
            MySqlCommand cmd = new MySqlCommand();
            cmd.Connection = conn;
            // The name is passed as a parameter and quoted as an identifier inside dynamic SQL,
            // since CREATE DATABASE does not accept a variable as the name.
            cmd.CommandText = "EXECUTE IMMEDIATE CONCAT('CREATE DATABASE IF NOT EXISTS `', REPLACE(@name, '`', '``'), '` CHARACTER SET utf8mb4')";
            cmd.Parameters.AddWithValue("@name", InitialCatalog);

            cmd.CommandType = CommandType.Text;

            try
            {
                // A failure to open the connection and a failure of the statement both land in the
                // catch, and the connection is closed in either case.
                conn.Open();
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Label8.Text = ex.Message;
            }
            finally
            {
                conn.Close();
            }
        }

        private bool Setup()
        {
            // The script is expected at a fixed site-root path regardless of the folder this page
            // is served from.
            string SchemaFileName = Server.MapPath("/kzcms/Install/script.sql");
            if (!File.Exists(SchemaFileName))
            {
                Label8.Text = "文件" + SchemaFileName + " 未找到!";
                return false;
            }
            // The reader is opened before the try block but is closed in its finally, together
            // with the connection.
            StreamReader reader = new StreamReader(File.OpenRead(SchemaFileName));

            string strCmd = "";
            MySqlConnectionStringBuilder s = new MySqlConnectionStringBuilder();
            // The database name is included here, unlike in CheckDtabase, so this connection needs
            // the database created earlier.
            s.Server = TextBox1.Text.Trim();
            s.Database = TextBox2.Text.Trim();
            s.CharacterSet = "utf8mb4";
            s.UserID = TextBox3.Text.Trim();
            s.Password = TextBox4.Text.Trim();
            MySqlConnection conn = new MySqlConnection(s.ConnectionString);
            MySqlCommand cmd = new MySqlCommand();
            cmd.Connection = conn;
            cmd.CommandText = strCmd;

            cmd.CommandType = CommandType.Text;

            try
            {
                conn.Open();

                // Batches run in file order on one open connection; the first failing batch stops
                // the loop, and batches already run stay applied.
                while ((null != (strCmd = ReadNextFromStream(reader))))
                {
                    cmd.CommandText = strCmd;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {

                // The text of the batch that failed is shown after the error message, so the
                // faulty part of the script can be found.
                Label8.Text = ex.Message + "<br>" + strCmd;


                return false;
            }
            finally
            {
                reader.Close();
                conn.Close();
            }
            return true;
        }


        /// <summary>
        /// 获取SQL命令
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private string ReadNextFromStream(StreamReader reader)
        {
            // Lines are collected until one reads GO, ignoring case and trailing spaces; the GO
            // line itself is dropped. For example, "CREATE TABLE a (...);", "go  ", "INSERT ..."
            // returns "CREATE TABLE a (...);\r\n" first, then "INSERT ...\r\n", then null. A line
            // with leading spaces before GO is kept as SQL, and two GO lines in a row return an
            // empty string rather than null, so the loop in Setup continues.
            StringBuilder sb = new StringBuilder();
            while (true)
            {
                string line = reader.ReadLine();
                if (line == null)
                {
                    if (sb.Length > 0)
                        return sb.ToString();
                    else
                        return null;
                }
                if (line.TrimEnd().ToUpper() == "GO")
                    break;
                sb.AppendFormat("{0}\r\n", line);
            }
            return sb.ToString();
        }

    }
}
