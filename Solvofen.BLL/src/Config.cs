/*
 * Manages system configuration records with the pattern used by the other services: one long-lived
 * SolvofenContext per instance, predicate queries evaluated in memory, 1-based paging ordered by
 * descending ID, and writes that check validation errors before SaveChanges. Validation failures
 * set ErrorMessage and return 0 or false. GetMaxModel gives callers a single configuration row
 * without a filter.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using Solvofen.DAL;
using Solvofen.Model;

namespace Solvofen.BLL
{
    /// <summary>
    /// 系统配置服务类
    /// </summary>
    public class Config : BaseBLL<Solvofen.Model.Config>
    {
        readonly SolvofenContext db = new SolvofenContext();
        #region  方法
        /// <summary>
        /// 返回所有系统配置记录
        /// </summary>
        public List<Solvofen.Model.Config> GetList()
        {
            return db.Configs.ToList();
        }

        public List<Solvofen.Model.Config> GetList(Func<Solvofen.Model.Config, bool> wherelambda)
        {
            // The Func predicate binds to Enumerable.Where, so the table is loaded and filtered in
            // memory.
            return db.Configs.Where(wherelambda).ToList();
        }

        public Solvofen.Model.Config GetMaxModel() {
            // Takes the first row with no ordering, so which row comes back is decided by the
            // database; returns null when the table is empty.
            return db.Configs.FirstOrDefault();
        }

        public List<Solvofen.Model.Config> GetPageList(Func<Solvofen.Model.Config, bool> wherelambda, int Pagesize, int Pageindex, out int AllCount)
        {
            var temp = db.Configs.Where(wherelambda);
            AllCount = temp.Count();
            // With Pagesize 20 and Pageindex 2, skipindex is 20 and rows 21 to 40 after sorting by
            // ID descending are returned; AllCount is the total before paging.
            var skipindex = (Pageindex - 1) * Pagesize;
            return temp.OrderByDescending(p => p.ID).Skip(skipindex).Take(Pagesize).ToList();

        }
        /// <summary>
        /// 删除系统配置记录
        /// </summary>
        /// <param name="wherelambda"></param>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        public int DelList(Func<Solvofen.Model.Config, bool> wherelambda, ref string ErrorMessage)
        {
            var result = 0;
            List<Solvofen.Model.Config> list = db.Configs.Where(wherelambda).ToList();
            foreach (var item in list)
            {
                db.Configs.Attach(item);

                db.Entry<Solvofen.Model.Config>(item).State = System.Data.Entity.EntityState.Deleted;
                //验证
                var errors = db.GetValidationErrors().Where(vr => !vr.IsValid).
                    SelectMany(vr => vr.ValidationErrors);
                // On the first validation error the loop stops and returns 0, but rows saved in
                // earlier iterations remain deleted.
                if (errors.Count() > 0)
                {
                    ErrorMessage = errors.FirstOrDefault().ErrorMessage;
                    return 0;
                }
                // Saving per item makes result the running count of affected rows.
                result += db.SaveChanges();
            }
            return result;

        }
        /// <summary>
        /// 添加系统配置记录
        /// </summary>
        /// <param name="model"></param>
        public int Add(Solvofen.Model.Config model, ref string ErrorMessage)
        {
            db.Configs.Add(model);
            var errors = db.GetValidationErrors().Where(vr => !vr.IsValid).
                      SelectMany(vr => vr.ValidationErrors);
            if (errors.Count() > 0)
            {
                // Detached so the invalid entity is not picked up by the next SaveChanges on this
                // shared context.
                db.Entry(model).State = EntityState.Detached;
                ErrorMessage = errors.FirstOrDefault().ErrorMessage;
                return 0;
            }
            return db.SaveChanges() > 0 ? model.ID : 0;
        }
        /// <summary>
        /// 修改系统配置记录
        /// </summary>
        /// <param name="model"></param>
        public bool Update(Solvofen.Model.Config model, ref string ErrorMessage)
        {
            // A null model is reported as missing configuration data rather than passed to Attach.
            if (model != null)
            {
                db.Configs.Attach(model);

                // Modified state on an attached entity writes every mapped property from model.
                db.Entry<Solvofen.Model.Config>(model).State = System.Data.Entity.EntityState.Modified;
                var errors = db.GetValidationErrors().Where(vr => !vr.IsValid).
                    SelectMany(vr => vr.ValidationErrors);
                if (errors.Count() > 0)
                {
                    ErrorMessage = errors.FirstOrDefault().ErrorMessage;
                    return false;
                }
                return db.SaveChanges() > 0;
            }
            else {
                ErrorMessage = "系统配置数据不存在";
                return false;
            }
        }

        public Solvofen.Model.Config Get(int ID)
        {
            return db.Configs.FirstOrDefault(p => p.ID == ID);
        }
        /// <summary>
        /// 删除系统配置
        /// </summary>
        /// <param name="model"></param>
        public bool Del(Solvofen.Model.Config model, ref string ErrorMessage)
        {
            db.Configs.Attach(model);
            db.Entry<Solvofen.Model.Config>(model).State = System.Data.Entity.EntityState.Deleted;
            return db.SaveChanges() > 0;
        }
        #endregion
    }
}
