/*
 * Stores keyword search rows through one Entity Framework context created with each instance.
 * Filters arrive as delegates, so the table is read and then filtered, counted and paged in
 * memory. Each write attaches or adds the entity, checks validation errors and then calls
 * SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using Solvofen.Model;
using System.Web;
using Solvofen.Common;
namespace Solvofen.BLL
{
    /// <summary>
    /// 关键字搜索数据层
    /// </summary>
    public class Search : BaseBLL<Solvofen.Model.Search>
    {

        /// <summary>
        /// Holds tracked search entities across calls on this instance.
        /// </summary>
        DAL.SolvofenContext db = new DAL.SolvofenContext();
        /// <summary>
        /// 获得列表
        /// </summary>
        /// <returns></returns>
        public List<Solvofen.Model.Search> GetList()
        {
            return db.Searchs.ToList();
        }
        public List<Solvofen.Model.Search> GetList(System.Func<Solvofen.Model.Search, bool> wherelambda)
        {

            return db.Searchs.Where(wherelambda).ToList();
        }
        public List<Solvofen.Model.Search> GetPageList(System.Func<Solvofen.Model.Search, bool> wherelambda, int Pagesize, int Pageindex, out int AllCount)
        {
            var list =  db.Searchs.Where(wherelambda);
            AllCount = list.Count();
            // One-based paging: Pageindex 1 skips nothing, and Pageindex 4 with Pagesize 20 skips
            // 60.
            int RemoveNum = (Pageindex - 1) * Pagesize;
            // Newest first by ID, so recent searches lead each page.
            return (from P in list
                    orderby P.ID descending
                    select P).Skip(RemoveNum).Take(Pagesize).ToList();
        }
        public int DelList(System.Func<Solvofen.Model.Search, bool> wherelambda, ref string ErrorMessage)
        {
            int count = 0;
            var list = db.Searchs.Where(wherelambda).ToList();
            foreach (Solvofen.Model.Search model in list)
            {



                db.Searchs.Attach(model);
                db.Entry(model).State = System.Data.Entity.EntityState.Deleted;
                // Validation is checked before each save; on the first failure the loop stops and
                // returns 0, but rows removed in earlier passes are already committed.
                var errors = db.GetValidationErrors().Where(vr => !vr.IsValid).SelectMany(vr => vr.ValidationErrors);
                if (errors.Count() > 0)
                {
                    ErrorMessage = errors.FirstOrDefault().ErrorMessage;
                    return 0;
                }
                count += db.SaveChanges();
            }
            return count;
        }
        public int Add(Solvofen.Model.Search model, ref string ErrorMessage)
        {

            db.Searchs.Add(model);

            var errors = db.GetValidationErrors().Where(vr => !vr.IsValid).SelectMany(vr => vr.ValidationErrors);
            if (errors.Count() > 0)
            {
                // Detached so a later SaveChanges on the shared context does not retry this
                // invalid row.
                db.Entry(model).State = EntityState.Detached;
                ErrorMessage = errors.FirstOrDefault().ErrorMessage;
                return 0;
            }
            // Gives back the ID the entity holds after the save, or 0 if no row was written.
            return db.SaveChanges() > 0 ? model.ID : 0;
        }
        public Solvofen.Model.Search Get(int ID)
        {
            return db.Searchs.Where(p => p.ID == ID).FirstOrDefault();
        }
        public bool Update(Solvofen.Model.Search model, ref string ErrorMessage)
        {
            db.Searchs.Attach(model);
            // Marking the entity Modified overwrites every column with the model's values.
            db.Entry(model).State = EntityState.Modified;
            var errors = db.GetValidationErrors().Where(vr => !vr.IsValid).SelectMany(vr => vr.ValidationErrors);
            if (errors.Count() > 0)
            {
                ErrorMessage = errors.FirstOrDefault().ErrorMessage;
                return false;
            }
            return db.SaveChanges() > 0;
        }
        public bool Del(Solvofen.Model.Search model, ref string ErrorMessage)
        {
            db.Searchs.Attach(model);
            db.Entry(model).State = EntityState.Deleted;
            // Deletes without validation; returns true when a row was removed.
            return db.SaveChanges() > 0;
        }

    }
}
