/*
 * Gives create, read, update and delete access to the Channels table through one Entity Framework
 * context that each instance keeps for its whole life. List reads sort by Sortid ascending, then
 * by ID descending. Writes call SaveChanges at once. Add and Update check validation first and
 * pass back the first message through ErrorMessage. The predicates are plain delegates, so
 * filtering happens in memory over the rows the context enumerates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solvofen.Model;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity;

namespace Solvofen.BLL
{
	//Channel BLL
	public class Channel : BaseBLL<Solvofen.Model.Channel>
	{
		/// <summary>
		/// Entities loaded or attached here stay tracked across calls on the same instance.
		/// </summary>
		private DAL.SolvofenContext db = new DAL.SolvofenContext();//数据上下文

		/// <summary>
		/// 按排序方式获取全部列表
		/// </summary>
		/// <returns></returns>
		public List<Solvofen.Model.Channel> GetList()
		{
			var query = from p in db.Channels orderby p.Sortid, p.ID descending select p;
			return query.ToList();
		}

		/// <summary>
		/// 根据指定条件和排序方式获取列表
		/// </summary>
		/// <param name="wherelambda">条件</param>
		/// <returns></returns>
		public List<Solvofen.Model.Channel> GetList(Func<Solvofen.Model.Channel, bool> wherelambda)
		{
			return db.Channels.Where(wherelambda).OrderBy(p => p.Sortid).ThenByDescending(p => p.ID).ToList();
		}

		/// <summary>
		/// 获取分页列表
		/// </summary>
		/// <param name="wherelambda">条件</param>
		/// <param name="Pagesize">pageSize:每页显示记录数</param>
		/// <param name="Pageindex">pageIndex:当前页：</param>
		/// <param name="AllCount">输出参数:总记录数</param>
		/// <returns></returns>
		public List<Solvofen.Model.Channel> GetPageList(Func<Solvofen.Model.Channel, bool> wherelambda, int Pagesize, int Pageindex, out int AllCount)
		{
			var query = db.Channels.Where(wherelambda).OrderBy(p => p.Sortid).ThenByDescending(p => p.ID);
			// The count is taken before Skip and Take, so it covers every matching row and not
			// just one page.
			AllCount = query.Count();
			// Pages start at 1. For example, Pageindex 3 and Pagesize 10 skip 20 rows and return
			// rows 21 to 30, while Pageindex 1 skips nothing.
			int skipcount = (Pageindex - 1) * Pagesize;
			return query.Skip(skipcount).Take(Pagesize).ToList();
		}

		/// <summary>
		/// Returns the total rows affected, summed over the saves.
		/// </summary>
		public int DelList(Func<Solvofen.Model.Channel, bool> wherelambda, ref  string ErrorMessage)
		{
			int resint = 0;
			List<Solvofen.Model.Channel> modellist = db.Channels.Where(wherelambda).ToList();
			foreach (Solvofen.Model.Channel m in modellist)
			{
				db.Channels.Attach(m);
				db.Entry(m).State = EntityState.Deleted;
				// Each entity is saved on its own, so rows deleted before a failure stay deleted.
				resint = resint + db.SaveChanges();
			}

			return resint;
		}

		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="model">Model.Channel 模型</param>
		/// <param name="ErrorMessage">输出参数：错误信息</param>
		/// <returns>int:0表示操作失败，大于0表示成功</returns>
		public int Add(Solvofen.Model.Channel model, ref string ErrorMessage)
		{
			db.Channels.Add(model);
			var errorlist = db.GetValidationErrors().Where(vr => !vr.IsValid).SelectMany(vr => vr.ValidationErrors);
			if (errorlist.Count() > 0)
			{
				// Detaching removes the invalid entity from the shared context, so a later
				// SaveChanges on this instance does not insert it.
				db.Entry(model).State = EntityState.Detached;
				ErrorMessage = errorlist.FirstOrDefault().ErrorMessage;
				return 0;
			}
			else
			{
				// After the save, model.ID holds the key generated by the store.
				return db.SaveChanges() > 0 ? model.ID : 0;
			}

		}

		/// <summary>
		/// 获取单条记录
		/// </summary>
		/// <param name="ID">记录ID</param>
		/// <returns>Model.Channel 模型</returns>
		public Solvofen.Model.Channel Get(int ID)
		{
			// Null when no channel has this ID.
			return db.Channels.FirstOrDefault(p => p.ID == ID);

		}

		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="model">Model.Channel 模型</param>
		/// <param name="ErrorMessage">输出参数：错误信息</param>
		/// <returns>bool：成功为true，失败为false</returns>
		public bool Update(Solvofen.Model.Channel model, ref string ErrorMessage)
		{
			db.Channels.Attach(model);
			// Modified writes every property, so fields left unset on the model overwrite the
			// stored values.
			db.Entry(model).State = EntityState.Modified;
			var errorlist = db.GetValidationErrors().Where(vr => !vr.IsValid).SelectMany(vr => vr.ValidationErrors);
			if (errorlist.Count() > 0)
			{
				ErrorMessage = errorlist.FirstOrDefault().ErrorMessage;
				return false;
			}
			else
			{
				return db.SaveChanges() > 0;
			}
		}


		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="model">Model.Channel 模型</param>
		/// <param name="ErrorMessage">输出参数：错误信息</param>
		/// <returns>bool：成功为true，失败为false</returns>
		public bool Del(Solvofen.Model.Channel model, ref string ErrorMessage)
		{
			db.Channels.Attach(model);
			// Rows are deleted without a validation check.
			db.Entry(model).State = EntityState.Deleted;
			return db.SaveChanges() > 0;
		}

	}
}
