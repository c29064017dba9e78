/*
 * Provides create, read, update and delete operations for Attribute records through one
 * SolvofenContext held for the life of the service object. Reads return lists. Writes add or
 * attach the entity, set its Entity Framework state, check validation errors where present and
 * call SaveChanges. Validation failures come back as 0 or false, with the message in ErrorMessage.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using Solvofen.DAL;

namespace Solvofen.BLL
{
    /// <summary>
    /// 属性表服务类
    /// </summary>
    public class Attribute : BaseBLL<Solvofen.Model.Attribute>
    {
        /// <summary>
        /// Shared by every method of the instance, so entities loaded by one call stay tracked and
        /// are seen by later calls on the same object.
        /// </summary>
        readonly SolvofenContext db = new SolvofenContext();
        #region  方法
        /// <summary>
        /// 返回所有属性表记录
        /// </summary>
        public List<Solvofen.Model.Attribute> GetList()
        {
            return db.Attributes.ToList();
        }

        public List<Solvofen.Model.Attribute> GetList(Func<Solvofen.Model.Attribute, bool> wherelambda)
        {
            // Because the predicate is a Func rather than an expression, Where binds to the
            // in-memory overload, so every row is read and then filtered.
            return db.Attributes.Where(wherelambda).ToList();
        }

        public List<Solvofen.Model.Attribute> GetPageList(Func<Solvofen.Model.Attribute, bool> wherelambda, int Pagesize, int Pageindex, out int AllCount)
        {
            var temp = db.Attributes.Where(wherelambda);
            AllCount = temp.Count();
            // Pageindex is 1-based: with Pagesize 10 and Pageindex 3, skipindex is 20 and rows 21
            // to 30 of the filtered sequence are returned, unordered.
            var skipindex = (Pageindex - 1) * Pagesize;
            return temp.Skip(skipindex).Take(Pagesize).ToList();

        }
        /// <summary>
        /// 删除属性表记录
        /// </summary>
        /// <param name="wherelambda"></param>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        public int DelList(Func<Solvofen.Model.Attribute, bool> wherelambda, ref string ErrorMessage)
        {
            var result = 0;
            List<Solvofen.Model.Attribute> list = db.Attributes.Where(wherelambda).ToList();
            foreach (var item in list)
            {
                db.Attributes.Attach(item);

                // Each item is marked and saved on its own, so result sums affected rows and
                // earlier deletions stay if a later save throws.
                db.Entry<Solvofen.Model.Attribute>(item).State = System.Data.Entity.EntityState.Deleted;
                result += db.SaveChanges();
            }
            return result;

        }
        /// <summary>
        /// 添加属性表记录
        /// </summary>
        /// <param name="model"></param>
        public int Add(Solvofen.Model.Attribute model, ref string ErrorMessage)
        {
            db.Attributes.Add(model);
            var errors = db.GetValidationErrors().Where(vr => !vr.IsValid).
                      SelectMany(vr => vr.ValidationErrors);
            if (errors.Count() > 0)
            {
                // Detaching keeps the rejected entity out of later SaveChanges calls on the shared
                // context.
                db.Entry(model).State = EntityState.Detached;
                ErrorMessage = errors.FirstOrDefault().ErrorMessage;
                return 0;
            }
            return db.SaveChanges() > 0 ? model.ID : 0;
        }

        public Solvofen.Model.Attribute Get(int ID)
        {
            return db.Attributes.FirstOrDefault(p => p.ID == ID);
        }
        /// <summary>
        /// 修改属性表记录
        /// </summary>
        /// <param name="model"></param>
        public bool Update(Solvofen.Model.Attribute model, ref string ErrorMessage)
        {

            db.Attributes.Attach(model);

            // Marking the whole entity Modified makes SaveChanges write every mapped column from
            // model.
            db.Entry<Solvofen.Model.Attribute>(model).State = System.Data.Entity.EntityState.Modified;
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
        /// 删除属性
        /// </summary>
        /// <param name="model"></param>
        public bool Del(Solvofen.Model.Attribute model, ref string ErrorMessage)
        {
            db.Attributes.Attach(model);
            db.Entry<Solvofen.Model.Attribute>(model).State = System.Data.Entity.EntityState.Deleted;
            return db.SaveChanges() > 0;
        }
        #endregion
    }
}
