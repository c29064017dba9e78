/*
 * Reads, pages, inserts, updates and deletes Model rows through one Entity Framework context kept
 * per instance. Predicate queries take a Func and so filter in memory after the table is read; the
 * plain filtered list is sorted by Sortid ascending, while pages come newest ID first. Add and
 * Update check the context's validation errors and report the first through ErrorMessage instead
 * of saving; the deletions save straight away.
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
    public class Model : BaseBLL<Solvofen.Model.Model>
    {

        /// <summary>
        /// One context per instance; entities loaded by any method remain tracked for later calls
        /// on the same object.
        /// </summary>
        SolvofenContext db = new SolvofenContext();
        /// <summary>
        /// 获取所有数据
        /// </summary>
        /// <returns></returns>
        public List<Solvofen.Model.Model> GetList()
        {
            return db.Models.ToList<Solvofen.Model.Model>();  
        }
        /// <summary>
        /// 按条件查询所有
        /// </summary>
        /// <param name="wherelambda"></param>
        /// <returns></returns>
        public List<Solvofen.Model.Model> GetList(Func<Solvofen.Model.Model, bool> wherelambda)
        {
            // Filtered in memory, then ordered by Sortid ascending; GetPageList below orders by
            // descending ID instead.
            return db.Models.Where<Solvofen.Model.Model>(wherelambda).OrderBy(p => p.Sortid).ToList();
        }
        /// <summary>
        /// 分页 功能实现 （Skip Take）
        /// </summary>
        /// <param name="Pagesize">每页显示行数</param>
        /// <param name="Pageindex">当前页</param>
        /// <param name="AllCount">out 总记录数</param>
        public List<Solvofen.Model.Model> GetPageList(Func<Solvofen.Model.Model, bool> wherelambda,int Pagesize, int Pageindex, out int AllCount)
        {
            //过滤
            var st = db.Models.Where(wherelambda);
            //总记录数 
            AllCount = st.Count();
            //当前页
            int Currentindex = (Pageindex - 1) * Pagesize;
            // Skip starts at (Pageindex - 1) * Pagesize, so Pageindex 1 with Pagesize 15 returns
            // the first 15 matches; AllCount is the match count before paging.
            return st.OrderByDescending(p => p.ID).Skip(Currentindex).Take(Pagesize).ToList();
        }
        /// <summary>
        /// 按条件删除多条数据
        /// </summary>
        /// <param name="wherelambda"></param>
        public int DelList(Func<Solvofen.Model.Model, bool> wherelambda, ref string ErrorMessage)
        {
            int row = 0;
            List <Solvofen.Model.Model> list = db.Models.Where(wherelambda).ToList();
            // No validation step here: each matching row is marked Deleted and saved in its own
            // SaveChanges, and row sums the affected counts.
            foreach (Solvofen.Model.Model model in list)
            {
                //删除功能
                db.Models.Attach(model);
                db.Entry<Solvofen.Model.Model>(model).State = System.Data.Entity.EntityState.Deleted;
                row += db.SaveChanges();
            }
            return row;
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Solvofen.Model.Model model,ref string ErrorMessage)
        {  
             db.Models.Add(model);
             // Validation runs over every tracked entity in the context, not only this one; a
             // rejected model is detached again so that it blocks no later call.
             IEnumerable<DbEntityValidationResult> validationErrorInfo = db.GetValidationErrors().Where(vr => vr.IsValid == false);
             IEnumerable<DbValidationError> validationErrors = validationErrorInfo.SelectMany(vr => vr.ValidationErrors);
             //获取所有异常
             if (validationErrors.Count() > 0)
             {
                 db.Entry(model).State = EntityState.Detached;
                 ErrorMessage = validationErrors.FirstOrDefault().ErrorMessage;
                 return 0;
             }
             else 
             {
                 // A nonzero SaveChanges result returns the key EF filled into model.ID after the
                 // insert.
                 return db.SaveChanges() > 0?model.ID:0;
             }

        }
        /// <summary>
        /// 获取一条数据
        /// </summary>
        /// <returns></returns>
        public Solvofen.Model.Model Get(int ID)
        {
            // Null when no row matches.
            return db.Models.FirstOrDefault(p => p.ID == ID);
        }
        /// <summary>
        /// 修改一条数据
        /// </summary>
        public bool Update(Solvofen.Model.Model model,ref string ErrorMessage)
        {
                // Marks all properties modified, so fields left unset on model overwrite the
                // stored values; the context must not already track an entity with this key.
                db.Models.Attach(model);
                db.Entry<Solvofen.Model.Model>(model).State = EntityState.Modified;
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
        public bool Del(Solvofen.Model.Model model, ref string ErrorMessage)
        {
                // True when SaveChanges affected at least one row.
                db.Models.Attach(model);
                db.Entry<Solvofen.Model.Model>(model).State = EntityState.Deleted;
                return db.SaveChanges() > 0;
        }  
    }
}
