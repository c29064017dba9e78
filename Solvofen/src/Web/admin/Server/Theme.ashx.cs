/*
 * An HTTP handler for theme administration. It checks the caller's permission, then dispatches on
 * the Act parameter to list themes, zip a theme for download, list and read a theme's files,
 * overwrite a file, or delete a theme folder. Every disk path built from the Theme or Filepath
 * parameters goes through IsInside against the themes folder before use. The result string, JSON
 * or a plain URL, is written to the response and the response is ended. Because IsReusable is
 * false, each request gets a new instance, so the fields initialized at construction, including
 * Act, hold per-request values.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Solvofen.Common;
using Solvofen.Model;
using Solvofen.BLL;
using System.Data.SqlTypes;
using System.Xml;
using System.Collections.Generic;
using System.IO;

namespace Web.admin.Server
{
	public class Theme : IHttpHandler, IRequiresSessionState
	{
		/// <summary>
		/// Act is read from the request when the handler is constructed, before ProcessRequest
		/// runs.
		/// </summary>
		string Act = DNTRequest.GetString("Act");
		string html = string.Empty;
		Solvofen.BLL.Config BLLConfig = new Solvofen.BLL.Config();
		public void ProcessRequest(System.Web.HttpContext context)
		{
            if (Solvofen.BLL.Session.CheckPurview("高级管理员"))
            {
                switch (Act)
                {
                    case "GetList":
                        html = GetList();
                        break;
                    case "DownloadTheme":
                        html = DownloadTheme();
                        break;
                    case "GetFileList":
                        html = GetFileList();
                        break;
                    case "UpdateFileInfo":
                        html = UpdateFileInfo();
                        break;
                    case "Del":
                        html = Del();
                        break;
                    default:
                        html = JsonHelper.ToJson("0", "参数错误");
                        break;
                }
            }
            else
            {
                html = JsonHelper.ToJson("0", "没有权限访问");
            }
			System.Web.HttpContext.Current.Response.Write(html);
			// Response.End stops the request, so nothing else is written after the result string.
			System.Web.HttpContext.Current.Response.End();
		}
		/// <summary>
		/// Both paths are resolved to full form, which collapses ".." segments, and the base gets
		/// exactly one trailing separator. For example, with base C:\site\kzcms\themes\, the path
		/// ...\themes\..\web.config resolves to C:\site\kzcms\web.config and fails. The base itself
		/// also fails, because the path must be strictly longer than the root. The comparison
		/// ignores case.
		/// </summary>
		private static bool IsInside(string basePath, string path)
		{
			string root = Path.GetFullPath(basePath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
			return full.Length > root.Length && full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}
		/// <summary>
		/// Only the top level is scanned, and only the exact lowercase ".zip" extension matches;
		/// GetList calls this, so archives made by DownloadTheme disappear on the next listing.
		/// </summary>
		private void DelZip(string path)
		{
			DirectoryInfo dir = new DirectoryInfo(path);
			foreach (FileInfo f in dir.GetFiles())
			{
				if (f.Extension == ".zip")
				{
					System.IO.File.Delete(f.FullName);
				}
			}
		}
		private string Del()
		{
			string Theme = StringHelper.UnEscape(DNTRequest.GetString("Theme"));
			Solvofen.Model.Config m = new Solvofen.BLL.Config().GetMaxModel();
			// When no configuration is returned, the in-use check is skipped and deletion goes
			// ahead.
			if (m != null)
			{
				if (m.Theme == Theme)
				{
					return JsonHelper.ToJson("0", "模板正在使用中，不能被删除");
				}
			}
			Themes tm = new Themes();
			string MThemePath = System.Web.HttpContext.Current.Server.MapPath("/kzcms/themes/" + Theme + "/");
			// An empty Theme maps to the themes root itself, which IsInside rejects, so the whole
			// themes folder cannot be deleted this way.
			if (!IsInside(System.Web.HttpContext.Current.Server.MapPath("/kzcms/themes/"), MThemePath))
			{
				return JsonHelper.ToJson("0", "参数错误");
			}
			FileHelper.DeleteFolder(MThemePath);
			return JsonHelper.ToJson("1", "删除成功");
		}
		private string UpdateFileInfo()
		{
			string Theme = StringHelper.UnEscape(DNTRequest.GetString("Theme"));
			string Filepath = StringHelper.UnEscape(DNTRequest.GetString("Filepath"));
			string FileInfo = StringHelper.UnEscape(DNTRequest.GetString("FileInfo"));
			// A bare name such as "site.css" is looked up as css/site.css, matching the links
			// GetFileList builds from file names alone.
			if (Filepath.EndsWith(".css"))
			{
				Filepath = string.Format("css/{0}", Filepath);
			}
			Themes tm = new Themes();
			string MThemePath = System.Web.HttpContext.Current.Server.MapPath("/kzcms/themes/" + Theme + "/" + Filepath);
			string MThemeDir = System.Web.HttpContext.Current.Server.MapPath("/kzcms/themes/" + Theme + "/");
			// The theme folder must sit under the themes root, and the target file must sit under
			// that theme folder.
			if (!IsInside(System.Web.HttpContext.Current.Server.MapPath("/kzcms/themes/"), MThemeDir) || !IsInside(MThemeDir, MThemePath))
			{
				return JsonHelper.ToJson("0", "参数错误");
			}
			// Only an existing file is overwritten, and FileMode.Create truncates it first; a
			// missing file is not created, yet the reply still reports success.
			if (System.IO.File.Exists(MThemePath))
			{
				using (System.IO.FileStream fs = new System.IO.FileStream(MThemePath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
				{
					// Encoding.UTF8.GetBytes writes no byte-order mark, so the file holds only the
					// posted text.
					byte[] data = System.Text.Encoding.UTF8.GetBytes(FileInfo);
					fs.Write(data, 0, data.Length);
					fs.Close();
				}
			}
			return JsonHelper.ToJson("1", "更新成功");
		}
		/// <summary>
		/// Builds link lists of the theme's .html files and of its css folder's .css files, and
		/// returns the text of one selected file. When Filepath is empty, the first file enumerated
		/// of any extension becomes the selection. Only the file text passes through
		/// StringHelper.Escape; the two lists go into the JSON as built.
		/// </summary>
		private string GetFileList()
		{
			string Theme = StringHelper.UnEscape(DNTRequest.GetString("Theme"));
			string Filepath = StringHelper.UnEscape(DNTRequest.GetString("Filepath"));
			string HtmlList = "";
			string CssList = "";
			string FileText = "";
			Themes tm = new Themes();
			string ThemePath = System.Web.HttpContext.Current.Server.MapPath(string.Format("/kzcms/themes/{0}/", Theme));
			if (!IsInside(System.Web.HttpContext.Current.Server.MapPath("/kzcms/themes/"), ThemePath))
			{
				return JsonHelper.ToJson("0", "参数错误");
			}
			if (System.IO.Directory.Exists(ThemePath))
			{
				DirectoryInfo TheFolder = new DirectoryInfo(ThemePath);
				foreach (FileInfo f in TheFolder.GetFiles())
				{
					if (Filepath == "")
					{
						Filepath = f.Name;
					}
					if (f.Extension == ".html")
					{
						HtmlList += "<li><a href='modify.aspx?theme=" + Theme + "&filepath=" + f.Name + "'><span class='nonessential'>(" + f.Name + ")</span></a></li>";
					}
				}
			}
			// CssPath needs no separate IsInside check, because it is the css subfolder of a
			// ThemePath that has already passed.
			string CssPath = System.Web.HttpContext.Current.Server.MapPath(string.Format("/kzcms/themes/{0}/css/", Theme));
			if (System.IO.Directory.Exists(CssPath))
			{
				DirectoryInfo TheFolder = new DirectoryInfo(CssPath);

				foreach (FileInfo f in TheFolder.GetFiles())
				{
					if (Filepath == "")
					{
						Filepath = f.Name;
					}
					if (f.Extension == ".css")
					{
						CssList += "<li><a href='modify.aspx?theme=" + Theme + "&filepath=" + f.Name + "'><span class='nonessential'>(" + f.Name + ")</span></a></li>";
					}
				}
			}
			if (Filepath.EndsWith(".css"))
			{
				Filepath = string.Format("css/{0}", Filepath);
			}
			string Filedir = System.Web.HttpContext.Current.Server.MapPath("/kzcms/themes/" + Theme + "/" + Filepath);
			// The selected file must sit inside the theme folder and exist; otherwise FileInfo is
			// returned empty.
			if (IsInside(ThemePath, Filedir) && System.IO.File.Exists(Filedir))
			{
				using (System.IO.StreamReader sr = new System.IO.StreamReader(Filedir, System.Text.Encoding.UTF8))
				{
					FileText = sr.ReadToEnd();
					sr.Close();
				}
			}
			// The doubled braces produce literal braces in string.Format, so the result is a
			// hand-built JSON object with three string members.
			return string.Format("{{\"HtmlList\":\"{0}\",\"CssList\":\"{1}\",\"FileInfo\":\"{2}\"}}", HtmlList, CssList, StringHelper.Escape(FileText));
		}
		/// <summary>
		/// A subfolder yields an entry only when it has a theme.xml whose theme element has at
		/// least one child. Child tags are matched case-insensitively, unknown tags are ignored,
		/// and tags that are missing leave their properties null. Setting XmlResolver to null keeps
		/// the loader from fetching external resources referenced by the file.
		/// </summary>
		private string GetThemeList(string path, string DefaultTheme)
		{
			List<Theme.Themes> tm = new List<Theme.Themes>();
			Theme.Themes ThemeModel;
			string ThemeConfig = "";
			DirectoryInfo root = new DirectoryInfo(path);
			foreach (DirectoryInfo d in root.GetDirectories())
			{
				ThemeModel = new Theme.Themes();
				ThemeConfig = System.Web.HttpContext.Current.Server.MapPath(string.Format("/kzcms/themes/{0}/theme.xml", d.Name));
				if (System.IO.File.Exists(ThemeConfig))
				{
					XmlDocument x = new XmlDocument();
					x.XmlResolver = null;
					x.Load(ThemeConfig);
					XmlNodeList nodeList = x.SelectSingleNode("theme").ChildNodes;//指定节点：theme
					if (nodeList.Count > 0)
					{
						foreach (XmlNode xe in nodeList)
						{
							switch (xe.Name.ToLower())
							{
								case "author":
									ThemeModel.Author = xe.InnerText;
									break;
								case "email":
									ThemeModel.Email = xe.InnerText;
									break;
								case "pubdate":
									ThemeModel.Pubdate = xe.InnerText;
									break;
								case "siteurl":
									ThemeModel.Siteurl = xe.InnerText;
									break;
								case "themename":
									// A theme named "Blue" in folder "blue" becomes "Blue(blue)",
									// and the current theme later gets a red "当前使用" marker
									// appended.
									ThemeModel.Themename = xe.InnerText + "(" + d.Name + ")";
									break;
								case "themetype":
									ThemeModel.Themetype = xe.InnerText;
									break;
								case "version":
									ThemeModel.Version = xe.InnerText;
									break;
							}
						}
						ThemeModel.Dir = d.Name;
						if (DefaultTheme == d.Name)
						{
							ThemeModel.Themename = ThemeModel.Themename + "(<span style='color:#ff0000'>当前使用</span>)";
						}
						ThemeModel.Img = string.Format("/kzcms/themes/{0}/theme.jpg", d.Name);
						tm.Add(ThemeModel);
					}
				}
			}
			return JsonHelper.ObjectToJson(tm, false);
		}
		/// <summary>
		/// Zips the theme folder into a sibling file named after the theme with a .zip extension,
		/// and returns that archive's URL as plain text, not JSON; only the error path returns
		/// JSON.
		/// </summary>
		private string DownloadTheme()
		{
			string Theme = StringHelper.UnEscape(DNTRequest.GetString("Theme"));
			string spath = System.Web.HttpContext.Current.Server.MapPath(string.Format("/kzcms/themes/{0}", Theme));
			string dpath = System.Web.HttpContext.Current.Server.MapPath(string.Format("/kzcms/themes/{0}.zip", Theme));
			string themesRoot = System.Web.HttpContext.Current.Server.MapPath("/kzcms/themes/");
			if (!IsInside(themesRoot, spath) || !IsInside(themesRoot, dpath))
			{
				return JsonHelper.ToJson("0", "参数错误");
			}
			ZipHelper ziphelper = new ZipHelper();
			ziphelper.ZipFileFromDirectory(spath, dpath, 9);
			return string.Format("/kzcms/themes/{0}.zip", Theme);
		}
		/// <summary>
		/// Before listing, this removes leftover archives from the themes folder, then needs a
		/// configuration so that the theme in use can be marked.
		/// </summary>
		private string GetList()
		{
			string path = System.Web.HttpContext.Current.Server.MapPath("/kzcms/themes/");
			//判断主题文件夹文件是否存在
			if (!System.IO.Directory.Exists(path))
			{
				return JsonHelper.ToJson("0", "模版不存在");
			}

			DirectoryInfo TheFolder = new DirectoryInfo(path);
			if (TheFolder == null)
			{
				return JsonHelper.ToJson("0", "模版不存在");
			}
			DelZip(path);
			Solvofen.Model.Config m = BLLConfig.GetMaxModel();
			if (m == null)
			{
				return JsonHelper.ToJson("0", "系统设置错误");
			}
			return GetThemeList(path, m.Theme);

		}
		#region IHttpHandler 成员

		public bool IsReusable
		{
			// Returning false makes ASP.NET create a new handler per request, which the
			// per-request field initializers depend on.
			get { return false; }
		}


		#endregion

		//创建主题类
		public class Themes
		{
			/// <summary>
			/// These properties are serialized by JsonHelper.ObjectToJson into the list returned by
			/// GetList.
			/// </summary>
			public string Author { get; set; } //主题作者
			public string Dir { get; set; }//主题目录名
			public string Email { get; set; }//作者Email
			public string Img { get; set; }//预览图片
			public string Pubdate { get; set; }//发布日期
			public string Siteurl { get; set; }//主题网址
			public string Themename { get; set; }//主题名称
			public string Themetype { get; set; }//主题类型
			public string Version { get; set; }//主题版本
		}
	}
}
