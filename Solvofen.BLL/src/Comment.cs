/*
 * Keeps admin comment rows in the database through one Entity Framework context per instance, and
 * that context is shared by every call. Delegate filters run in memory after the rows are read.
 * Add and Update validate before saving and report the first error message. The delete methods
 * save without that check.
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
    /// 首页评论(管理员评论)数据层
    /// </summary>
    public class Comment : BaseBLL<Solvofen.Model.Comment>
    {

        /// <summary>
        /// All methods share this context, so tracked comments carry over between calls.
        /// </summary>
        DAL.SolvofenContext db = new DAL.SolvofenContext();
        /// <summary>
        /// 获得列表
        /// </summary>
        /// <returns></returns>
        public List<Solvofen.Model.Comment> GetList()
        {
            return db.Comments.ToList();
        }
        public List<Solvofen.Model.Comment> GetList(System.Func<Solvofen.Model.Comment, bool> wherelambda)
        {
            return db.Comments.Where(wherelambda).ToList();
        }
        public List<Solvofen.Model.Comment> GetPageList(System.Func<Solvofen.Model.Comment, bool> wherelambda, int Pagesize, int Pageindex, out int AllCount)
        {
            var list = db.Comments.Where(wherelambda);
            AllCount = list.Count();
            // Pageindex starts at 1: page 2 of size 15 skips 15 rows.
            int RemoveNum = (Pageindex - 1) * Pagesize;
            // There is no ordering, so a page holds rows in whatever order the query enumerates
            // them.
            return list.Skip(RemoveNum).Take(Pagesize).ToList();
        }
        public int DelList(System.Func<Solvofen.Model.Comment, bool> wherelambda, ref string ErrorMessage)
        {
            int count = 0;
            var list = db.Comments.Where(wherelambda).ToList();
            foreach (Solvofen.Model.Comment model in list)
            {
                db.Comments.Attach(model);
                db.Entry(model).State = System.Data.Entity.EntityState.Deleted;
                // No validation runs here and ErrorMessage is never set; count sums the rows each
                // SaveChanges reports.
                count += db.SaveChanges();
            }
            return count;
        }
        public int Add(Solvofen.Model.Comment model, ref string ErrorMessage)
        {

            db.Comments.Add(model);

            var errors = db.GetValidationErrors().Where(vr => !vr.IsValid).SelectMany(vr => vr.ValidationErrors);
            if (errors.Count() > 0)
            {
                // Detached so a rejected comment is not saved by a later call on this context.
                db.Entry(model).State = EntityState.Detached;
                ErrorMessage = errors.FirstOrDefault().ErrorMessage;
                return 0;
            }
            // Returns the saved comment's ID, or 0 when SaveChanges reports no rows.
            return db.SaveChanges() > 0 ? model.ID : 0;
        }
        public Solvofen.Model.Comment Get(int ID)
        {
            return db.Comments.Where(p => p.ID == ID).FirstOrDefault();
        }
        public bool Update(Solvofen.Model.Comment model, ref string ErrorMessage)
        {
            db.Comments.Attach(model);
            // Attach fails if an entity with the same key is already tracked here, for example one
            // read through Get on this instance.
            db.Entry(model).State = EntityState.Modified;
            var errors = db.GetValidationErrors().Where(vr => !vr.IsValid).SelectMany(vr => vr.ValidationErrors);
            if (errors.Count() > 0)
            {
                ErrorMessage = errors.FirstOrDefault().ErrorMessage;
                return false;
            }
            return db.SaveChanges() > 0;
        }
        public bool Del(Solvofen.Model.Comment model, ref string ErrorMessage)
        {
            db.Comments.Attach(model);
            db.Entry(model).State = EntityState.Deleted;
            // True only if at least one row was deleted; ErrorMessage is not touched.
            return db.SaveChanges() > 0;
        }

    }
}
