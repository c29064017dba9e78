using System;
using System.Collections.Generic;
using System.Linq;
using Solvofen.Model;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity;

namespace Solvofen.BLL
{
	//Attach BLL
	public class Attach : BaseBLL<Solvofen.Model.Attach>
	{
		private DAL.SolvofenContext db = new DAL.SolvofenContext();//数据上下文

		/// <summary>
		/// 获取全部列表
		/// </summary>
		/// <returns></returns>
		public List<Solvofen.Model.Attach> GetList()
		{
			return db.Attachs.ToList();
		}

		/// <summary>
		/// 根据指定条件获取列表
		/// </summary>
		/// <param name="wherelambda">条件</param>
		/// <returns></returns>
		public List<Solvofen.Model.Attach> GetList(Func<Solvofen.Model.Attach, bool> wherelambda)
		{
			// The Func filter runs in memory after all Attach rows are loaded.
			return db.Attachs.Where(wherelambda).ToList();
		}

		/// <summary>
		/// 获取分页列表
		/// </summary>
		/// <param name="wherelambda">条件</param>
		/// <param name="Pagesize">pageSize:每页显示记录数</param>
		/// <param name="Pageindex">pageIndex:当前页：</param>
		/// <param name="AllCount">输出参数:总记录数</param>
		/// <returns></returns>
		public List<Solvofen.Model.Attach> GetPageList(Func<Solvofen.Model.Attach, bool> wherelambda, int Pagesize, int Pageindex, out int AllCount)
		{
			var query = db.Attachs.Where(wherelambda);
			AllCount = query.Count();
			// Pageindex is 1-based: page 2 of size 10 skips 10 rows.
			int skipcount = (Pageindex - 1) * Pagesize;
			// Unlike the channel list, attachments are paged newest ID first; the ordering is
			// applied after the count so AllCount covers all matches.
			return query.OrderByDescending(p => p.ID).Skip(skipcount).Take(Pagesize).ToList();
		}

		/// <summary>
		/// Deletes matching attachments one by one, saving after each. On a validation failure it
		/// returns 0 even though earlier rows may already be deleted.
		/// </summary>
		public int DelList(Func<Solvofen.Model.Attach, bool> wherelambda, ref  string ErrorMessage)
		{
			int resint = 0;
			List<Solvofen.Model.Attach> modellist = db.Attachs.Where(wherelambda).ToList();
			foreach (Solvofen.Model.Attach m in modellist)
			{
				db.Attachs.Attach(m);
				db.Entry(m).State = EntityState.Deleted;
				// Validation is checked per row because each row is saved before the next is
				// marked.
				var errorlist = db.GetValidationErrors().Where(vr => !vr.IsValid).SelectMany(vr => vr.ValidationErrors);
				if (errorlist.Count() > 0)
				{
					ErrorMessage = errorlist.FirstOrDefault().ErrorMessage;
					return 0;
				}
				else
				{
					resint = resint + db.SaveChanges();
				}
			}

			return resint;
		}

		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="model">Model.Attach 模型</param>
		/// <param name="ErrorMessage">输出参数：错误信息</param>
		/// <returns>int:0表示操作失败，大于0表示成功</returns>
		public int Add(Solvofen.Model.Attach model, ref string ErrorMessage)
		{
			db.Attachs.Add(model);
			// Only the first validation message is returned; a rejected entity is detached again.
			var errorlist = db.GetValidationErrors().Where(vr => !vr.IsValid).SelectMany(vr => vr.ValidationErrors);
			if (errorlist.Count() > 0)
			{
				db.Entry(model).State = EntityState.Detached;
				ErrorMessage = errorlist.FirstOrDefault().ErrorMessage;
				return 0;
			}
			else
			{
				// Returns the database-generated ID, or 0 when nothing was written.
				return db.SaveChanges() > 0 ? model.ID : 0;
			}

		}

		/// <summary>
		/// 获取单条记录
		/// </summary>
		/// <param name="ID">记录ID</param>
		/// <returns>Model.Attach 模型，不存在时为null</returns>
		public Solvofen.Model.Attach Get(int ID)
		{
			// Returns null for an unknown ID.
			return db.Attachs.FirstOrDefault(p => p.ID == ID);

		}

		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="model">Model.Attach 模型</param>
		/// <param name="ErrorMessage">输出参数：错误信息</param>
		/// <returns>bool：成功为true，失败为false</returns>
		public bool Update(Solvofen.Model.Attach model, ref string ErrorMessage)
		{
			// Every column is written, so an incomplete model overwrites stored values.
			db.Attachs.Attach(model);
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
		/// <param name="model">Model.Attach 模型</param>
		/// <param name="ErrorMessage">输出参数：错误信息</param>
		/// <returns>bool：成功为true，失败为false</returns>
		public bool Del(Solvofen.Model.Attach model, ref string ErrorMessage)
		{
			// Deletes by key alone; ErrorMessage is left untouched.
			db.Attachs.Attach(model);
			db.Entry(model).State = EntityState.Deleted;
			return db.SaveChanges() > 0;
		}

	}
}
