/*
 * Handles Link records through a SolvofenContext owned by each service instance and reused across
 * its calls. Reads return lists: a filtered form evaluated in memory, and two paging forms ordered
 * by descending ID, one filtered and one over the whole table. Add, Update, DelList and Del change
 * entity states and call SaveChanges. Add, Update and DelList first check validation errors and
 * report the first message through ErrorMessage.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using Solvofen.DAL;
using Solvofen.Model;
using System.Data.Entity.Validation;

namespace Solvofen.BLL
{
    /// <summary>
    /// 链接服务类
    /// </summary>
    public class Link : BaseBLL<Solvofen.Model.Link>
    {
        readonly SolvofenContext db = new SolvofenContext();
        #region  方法
        /// <summary>
        /// 返回所有链接记录
        /// </summary>
        public List<Solvofen.Model.Link> GetList()
        {
            return db.Links.ToList();
        }

        public List<Solvofen.Model.Link> GetList(Func<Solvofen.Model.Link, bool> wherelambda)
        {
            // Func predicates run through Enumerable.Where, so all links are fetched before
            // filtering.
            return db.Links.Where(wherelambda).ToList();
        }

        public List<Solvofen.Model.Link> GetPageList(Func<Solvofen.Model.Link, bool> wherelambda, int Pagesize, int Pageindex, out int AllCount)
        {
            var temp = db.Links.Where(wherelambda);
            AllCount = temp.Count();
            // Pageindex starts at 1: Pagesize 15 and Pageindex 4 give skipindex 45, returning rows
            // 46 to 60 of the filtered set sorted by ID descending.
            var skipindex = (Pageindex - 1) * Pagesize;
            return temp.OrderByDescending(p => p.ID).Skip(skipindex).Take(Pagesize).ToList();

        }
        /// <summary>
        /// 分页查询链接记录
        /// </summary>
        /// <param name="Pagesize"></param>
        /// <param name="Pageindex"></param>
        /// <param name="AllCount"></param>
        /// <returns></returns>
        public List<Solvofen.Model.Link> GetPageList(int Pagesize, int Pageindex, out int AllCount)
        {
            // Here temp stays a DbSet, so Count, ordering and paging are sent to the database as
            // query operators instead of running over loaded rows.
            var temp = db.Links;

            AllCount = temp.Count();
            var skipindex = (Pageindex - 1) * Pagesize;
            return temp.OrderByDescending(p => p.ID).Skip(skipindex).Take(Pagesize).ToList();
        }
        /// <summary>
        /// 删除链接记录
        /// </summary>
        /// <param name="wherelambda"></param>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        public int DelList(Func<Solvofen.Model.Link, bool> wherelambda, ref string ErrorMessage)
        {
            var result = 0;
            List<Solvofen.Model.Link> list = db.Links.Where(wherelambda).ToList();
            foreach (var item in list)
            {
                db.Links.Attach(item);

                db.Entry<Solvofen.Model.Link>(item).State = System.Data.Entity.EntityState.Deleted;
                //验证
                var errors = db.GetValidationErrors().Where(vr => !vr.IsValid).
                    SelectMany(vr => vr.ValidationErrors);
                // Returns 0 on the first validation error, though links saved in earlier
                // iterations stay deleted.
                if (errors.Count() > 0)
                {
                    ErrorMessage = errors.FirstOrDefault().ErrorMessage;
                    return 0;
                }
                // One SaveChanges per link, summed into result.
                result += db.SaveChanges();
            }
            return result;

        }
        /// <summary>
        /// 添加链接记录
        /// </summary>
        /// <param name="model"></param>
        public int Add(Solvofen.Model.Link model, ref string ErrorMessage)
        {
            db.Links.Add(model);
            var errors = db.GetValidationErrors().Where(vr => !vr.IsValid).
                      SelectMany(vr => vr.ValidationErrors);
            if (errors.Count() > 0)
            {
                // Removing the rejected link from tracking keeps it out of later saves by this
                // context.
                db.Entry(model).State = EntityState.Detached;
                ErrorMessage = errors.FirstOrDefault().ErrorMessage;
                return 0;
            }
            // The ID read after SaveChanges is the caller's result; 0 signals nothing was saved.
            return db.SaveChanges() > 0 ? model.ID : 0;
        }

        public Solvofen.Model.Link Get(int ID)
        {
            return db.Links.FirstOrDefault(p => p.ID == ID);
        }
        /// <summary>
        /// 修改链接记录
        /// </summary>
        /// <param name="model"></param>
        public bool Update(Solvofen.Model.Link model, ref string ErrorMessage)
        {

            db.Links.Attach(model);

            // Modified on the attached model causes all mapped columns to be updated from it.
            db.Entry<Solvofen.Model.Link>(model).State = System.Data.Entity.EntityState.Modified;
            var errors = db.GetValidationErrors().Where(vr => !vr.IsValid).
                SelectMany(vr => vr.ValidationErrors);
            if (errors.Count() > 0)
            {
                ErrorMessage = errors.FirstOrDefault().ErrorMessage;
                return false;
            }
            return db.SaveChanges() > 0;
        }
        /// <summary>
        /// 删除链接
        /// </summary>
        /// <param name="model"></param>
        public bool Del(Solvofen.Model.Link model, ref string ErrorMessage)
        {
            db.Links.Attach(model);
            // Del checks no validation: the attached model is marked Deleted and true means at
            // least one row was affected.
            db.Entry<Solvofen.Model.Link>(model).State = System.Data.Entity.EntityState.Deleted;
            return db.SaveChanges() > 0;
        }
        #endregion
    }
}
