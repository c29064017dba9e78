/*
 * Reads, pages, inserts, updates and deletes Feedback rows through one Entity Framework context
 * that each instance creates and keeps. Queries that take a Func predicate bind to LINQ to
 * Objects, so the table is read and filtered in memory. Writes first collect the context's
 * validation errors; when any exist, the first message goes back through ErrorMessage and nothing
 * is saved, otherwise SaveChanges commits. Because the context lives as long as the instance,
 * entities loaded by one call stay tracked for later calls.
 */
using System;    //包含类DateTime类 
using System.Data;  //用于获取Sql语句执行后返回的状态或数据 
using System.Collections.Generic;   //用于List<>泛型集合类的引用 
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Linq;
using System.Linq.Expressions;
using Solvofen.Model;
using Solvofen.DAL;
namespace Solvofen.BLL
{
    public class Feedback : BaseBLL<Solvofen.Model.Feedback>
    {

        /// <summary>
        /// Shared by every method of this instance; its change tracker holds all entities loaded or
        /// attached so far, and validation and SaveChanges act on all of them.
        /// </summary>
        SolvofenContext db = new SolvofenContext();
        /// <summary>
        /// 获取所有数据
        /// </summary>
        /// <returns></returns>
        public List<Solvofen.Model.Feedback> GetList()
        {
            return db.Feedbacks.ToList<Solvofen.Model.Feedback>();  
        }
        /// <summary>
        /// 按条件查询所有
        /// </summary>
        /// <param name="wherelambda"></param>
        /// <returns></returns>
        public List<Solvofen.Model.Feedback> GetList(Func<Solvofen.Model.Feedback, bool> wherelambda)
        {
            // The predicate is a delegate, so Where runs in memory over every row read from the
            // table rather than in SQL.
            return db.Feedbacks.Where<Solvofen.Model.Feedback>(wherelambda).ToList();
        }
        /// <summary>
        /// 分页 功能实现 （Skip Take）
        /// </summary>
        /// <param name="Pagesize">每页显示行数</param>
        /// <param name="Pageindex">当前页</param>
        /// <param name="AllCount">out 总记录数</param>
        public List<Solvofen.Model.Feedback> GetPageList(Func<Solvofen.Model.Feedback, bool> wherelambda,int Pagesize, int Pageindex, out int AllCount)
        {
            //过滤
            var st = db.Feedbacks.Where(wherelambda);
            //总记录数 
            AllCount = st.Count();
            //当前页
            int Currentindex = (Pageindex - 1) * Pagesize;
            // Count above and this chain each enumerate the filtered sequence. Pages are newest ID
            // first: with Pagesize 10 and Pageindex 3, Currentindex is 20 and rows 21 to 30 are
            // returned.
            return st.OrderByDescending(p => p.ID).Skip(Currentindex).Take(Pagesize).ToList();
        }
        /// <summary>
        /// 分页 功能实现 （Skip Take）
        /// </summary>
        /// <param name="Pagesize">每页显示行数</param>
        /// <param name="Pageindex">当前页</param>
        /// <param name="AllCount">out 总记录数</param>
        public List<Solvofen.Model.Feedback> GetPageList(int Pagesize, int Pageindex, out int AllCount)
        {
            // Unlike the overload above, this stays an IQueryable, so the count, ordering, Skip
            // and Take run in the database.
            var st = db.Feedbacks;
            //总记录数 
            AllCount = st.Count();
            //当前页
            int Currentindex = (Pageindex - 1) * Pagesize;
            return st.OrderByDescending(p => p.ID).Skip(Currentindex).Take(Pagesize).ToList();
        }
        /// <summary>
        /// 按条件删除多条数据
        /// </summary>
        /// <param name="wherelambda"></param>
        public int DelList(Func<Solvofen.Model.Feedback, bool> wherelambda, ref string ErrorMessage)
        {
            int row = 0;
            List <Solvofen.Model.Feedback> list = db.Feedbacks.Where(wherelambda).ToList();
            // Each row is deleted and saved on its own; if validation fails at a later row, rows
            // already saved stay deleted while the method returns 0.
            foreach (Solvofen.Model.Feedback model in list)
            {
                //删除功能
                db.Feedbacks.Attach(model);
                db.Entry<Solvofen.Model.Feedback>(model).State = System.Data.Entity.EntityState.Deleted;
                 IEnumerable<DbEntityValidationResult> validationErrorInfo = db.GetValidationErrors().Where(vr => vr.IsValid == false);
                 IEnumerable<DbValidationError> validationErrors = validationErrorInfo.SelectMany(vr => vr.ValidationErrors);
                 //获取所有异常
                 if (validationErrors.Count() > 0)
                 {
                     ErrorMessage = validationErrors.FirstOrDefault().ErrorMessage;
                     return 0;
                 }
                row += db.SaveChanges();
            }
            return row;
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Solvofen.Model.Feedback model,ref string ErrorMessage)
        {  
             db.Feedbacks.Add(model);
             IEnumerable<DbEntityValidationResult> validationErrorInfo = db.GetValidationErrors().Where(vr => vr.IsValid == false);
             IEnumerable<DbValidationError> validationErrors = validationErrorInfo.SelectMany(vr => vr.ValidationErrors);
             //获取所有异常
             if (validationErrors.Count() > 0)
             {
                 // Detaching the rejected model keeps it out of later SaveChanges calls on this
                 // shared context.
                 db.Entry(model).State = EntityState.Detached;
                 ErrorMessage = validationErrors.FirstOrDefault().ErrorMessage;
                 return 0;
             }
             else 
             {
                 // After SaveChanges inserts the row, a store-generated key is written back into
                 // model.ID, which becomes the return value; 0 means nothing was saved.
                 return db.SaveChanges() > 0?model.ID:0;
             }

        }
        /// <summary>
        /// 获取一条数据
        /// </summary>
        /// <returns></returns>
        public Solvofen.Model.Feedback Get(int ID)
        {
            // Returns null when no row has this ID; a found entity stays tracked by this context.
            return db.Feedbacks.FirstOrDefault(p => p.ID == ID);
        }
        /// <summary>
        /// 修改一条数据
        /// </summary>
        public bool Update(Solvofen.Model.Feedback model,ref string ErrorMessage)
        {
                // Attach fails if this context already tracks another instance with the same key,
                // such as one returned by Get on this object; Modified marks every property, so
                // the whole row is written.
                db.Feedbacks.Attach(model);
                db.Entry<Solvofen.Model.Feedback>(model).State = EntityState.Modified;
                IEnumerable<DbEntityValidationResult> validationErrorInfo = db.GetValidationErrors().Where(vr => vr.IsValid == false);
                IEnumerable<DbValidationError> validationErrors = validationErrorInfo.SelectMany(vr => vr.ValidationErrors);
                //获取所有异常
                if (validationErrors.Count() > 0)
                {
                    ErrorMessage = validationErrors.FirstOrDefault().ErrorMessage;
                    return false;
                }
                else
                {
                    return db.SaveChanges() > 0;
                }

        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Del(Solvofen.Model.Feedback model, ref string ErrorMessage)
        {
                db.Feedbacks.Attach(model);
                db.Entry<Solvofen.Model.Feedback>(model).State = EntityState.Deleted;
                return db.SaveChanges() > 0;
        }  
    }
}
