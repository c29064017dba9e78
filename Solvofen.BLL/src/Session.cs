/*
 * Checks admin rights against the admin object stored in the ASP.NET session under
 * Config.Sessionname. Both checks first require a login, and a superadmin passes every check.
 */
using Solvofen.Common;
using System.Web;
using Solvofen.Model;

namespace Solvofen.BLL
{
	public class Session
	{
		/// <summary>
		/// 验证Session权限是否不小于Purview
		/// </summary>
		/// <param name="Purview">权限名称</param>
		/// <returns></returns>
		public static bool CheckPurview(string Purview)
		{
			if (!IsLogin()) return false;
			int Grade = 0;
			// For example, "高级管理员" needs Grade 2, so a non-superadmin with Grade 1 fails. An
			// unknown name gives 0, which any admin with a Grade of 0 or more meets.
			switch (Purview)
			{
				case "普通管理员": Grade = 1; break;
				case "高级管理员": Grade = 2; break;
				case "超级管理员": Grade = 10; break;
				default: Grade = 0; break;
			}
			Solvofen.Model.Admin admin = (Solvofen.Model.Admin)HttpContext.Current.Session[Solvofen.Common.Config.Sessionname];
			if (admin != null && (admin.Superadmin || admin.Grade >= Grade))
			{
				return true;
			}
			else 
			{ 
				return false; 
			}
			
		}
		/// <summary>
		/// 验证Session是否是超级管理员
		/// </summary>
		/// <returns></returns>
		public static bool CheckSuperadmin()
		{
			if (!IsLogin()) return false;
			Solvofen.Model.Admin admin = (Solvofen.Model.Admin)HttpContext.Current.Session[Solvofen.Common.Config.Sessionname];
			if (admin != null && admin.Superadmin)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// 判断是否在登录状态
		/// </summary>
		/// <returns></returns>
		public static bool IsLogin()
		{
			// This needs a current HTTP context that has session state.
			return HttpContext.Current.Session[Solvofen.Common.Config.Sessionname] != null;
		}

	}
}
