/*
 * Admin records are read, paged, added, updated and deleted through one database context owned by
 * each instance. The list methods take a plain delegate filter, while the lookups by ID or user
 * name pass an expression. Every write method attaches the entity, sets its state, reads the
 * context's validation errors, and then either returns the first error message through
 * ErrorMessage or calls SaveChanges. Because the context is shared, entities returned by one
 * method stay tracked for the later calls on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Linq;
using System.Linq.Expressions;
using Solvofen.DAL;
using Solvofen.Model;
namespace Solvofen.BLL
{
   public class Admin:BaseBLL<Solvofen.Model.Admin>
    {
        /// <summary>
        /// One context per instance, so every method here works against the same change tracker. An
        /// entity loaded by Get is still tracked when Update or Del is later called on the same
        /// object.
        /// </summary>
        private readonly SolvofenContext db = new SolvofenContext();//数据库

        /// <summary>
        /// 获取所有信息
        ///</summary>
        public List<Solvofen.Model.Admin> GetList()
        {
            return db.Admins.ToList();
        }

        /// <summary>
        /// 获取单表信息
        /// </summary>
        /// <returns></returns>
        public List<Solvofen.Model.Admin> GetList(System.Func<Solvofen.Model.Admin, bool> wherelambda)
        {
            // The filter is a Func, not an Expression, so this Where is LINQ to Objects. All Admin
            // rows are loaded and then filtered in memory, not in SQL.
            return db.Admins.Where(wherelambda).ToList();
        }

        /// <summary>
        /// 获取分页list
        /// </summary>
        /// <returns></returns>
        public List<Solvofen.Model.Admin> GetPageList(System.Func<Solvofen.Model.Admin, bool> wherelambda, int Pagesize, int Pageindex, out int AllCount)
        {
            //得到总条数
            var temp = db.Admins.Where(wherelambda);
            AllCount = temp.Count();
            // Pageindex counts from 1. With Pagesize 10 and Pageindex 3, Skip is 20, so rows 21 to
            // 30 of the filtered set come back, newest ID first. AllCount is the filtered total
            // before paging.
            int Skip = (Pageindex - 1) * Pagesize;
            return temp.OrderByDescending(p => p.ID).Skip(Skip).Take(Pagesize).ToList();
        }

        /// <summary>
        /// 批量删除 并验证有效性
        /// </summary>
        /// <param name="wherelambda"></param>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        public int DelList(Func<Solvofen.Model.Admin, bool> wherelambda, ref string ErrorMessage)
        {
            var result = 0;
            // Matches are loaded first, and each one is then saved on its own.
            var models = db.Admins.Where(wherelambda).ToList();
            foreach (var model in models)
            {
                db.Admins.Attach(model);
                db.Entry(model).State = EntityState.Deleted;
                var Errores = from ve in db.GetValidationErrors() where !ve.IsValid select ve.ValidationErrors;
                if (Errores.SelectMany(vr => vr).Count() > 0)
                {
                    // Deletions saved in earlier iterations are already committed, so a 0 return
                    // here does not mean nothing was removed.
                    ErrorMessage = Errores.SelectMany(vr => vr).FirstOrDefault().ErrorMessage; return 0;
                }
                result += db.SaveChanges();
            }
            return result;
        }

        /// <summary>
        /// 添加并验证有效性
        /// </summary>
        /// <returns></returns>
        public int Add(Solvofen.Model.Admin model, ref string ErrorMessage)
        {
            db.Admins.Add(model);

            var Errores = from ve in db.GetValidationErrors() where !ve.IsValid select ve.ValidationErrors;
            if (Errores.SelectMany(vr => vr).Count() > 0)
            {
                // Detaching drops the invalid entity from the shared context, so a later
                // SaveChanges on this instance does not try to insert it again.
                db.Entry(model).State = EntityState.Detached;
                ErrorMessage = Errores.SelectMany(vr => vr).FirstOrDefault().ErrorMessage; return 0;
            }


            // Returns model.ID as it stands after the save, or 0 when no row was written.
            return db.SaveChanges() > 0 ? model.ID : 0;
        }

        /// <summary>
        /// 修改并验证有效性
        /// </summary>
        /// <returns></returns>
        public bool Update(Solvofen.Model.Admin model, ref string ErrorMessage)
        {
            db.Admins.Attach(model);
            // Marking the whole entity Modified writes every mapped column, not only the changed
            // ones. Unlike Add, a failed validation below leaves the entity attached in this
            // state.
            db.Entry(model).State = EntityState.Modified;

            var Errores = from ve in db.GetValidationErrors() where !ve.IsValid select ve.ValidationErrors;
            if (Errores.SelectMany(vr => vr).Count() > 0)
            {
                ErrorMessage = Errores.SelectMany(vr => vr).FirstOrDefault().ErrorMessage; return false;
            }

            return db.SaveChanges() > 0;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        public bool Del(Solvofen.Model.Admin model,ref string ErrorMessage)
        {
            db.Admins.Attach(model);
            db.Entry(model).State = EntityState.Deleted;

            var Errores = from ve in db.GetValidationErrors() where !ve.IsValid select ve.ValidationErrors;
            if (Errores.SelectMany(vr => vr).Count() > 0)
            {
                ErrorMessage = Errores.SelectMany(vr => vr).FirstOrDefault().ErrorMessage; return false;
            }

            return db.SaveChanges() > 0;
        }

        /// <summary>
        ///  由ID得到一个模型
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public Solvofen.Model.Admin Get(int ID)
        {
            // These lookups pass an expression lambda to the IQueryable, so the filter runs in the
            // database and not in memory.
            return db.Admins.FirstOrDefault(p => p.ID == ID);
        }
  /// <summary>
  /// 由Username得到一个模型
  /// </summary>
  /// <param name="Username"></param>
  /// <returns></returns>
  public Solvofen.Model.Admin GetModel(string Username)
  {
      return db.Admins.FirstOrDefault(u => u.UserName == Username);
  }
    }
}
