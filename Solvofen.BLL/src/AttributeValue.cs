/*
 * AttributeValue records are read, paged, added, updated and deleted through one database context
 * owned by each instance. Add and Update check the context's validation errors before saving and
 * report the first one through ErrorMessage. DelList and Del save without that check. Add also
 * links each new value to its parent Attribute before inserting it.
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
   public class AttributeValue:BaseBLL<Solvofen.Model.AttributeValue>
    {
        private readonly SolvofenContext db = new SolvofenContext();//数据库

        /// <summary>
        /// 获取所有信息
        ///</summary>
        public List<Solvofen.Model.AttributeValue> GetList()
        {
            return db.AttributeValues.ToList();
        }

        /// <summary>
        /// 获取单表信息
        /// </summary>
        /// <returns></returns>
        public List<Solvofen.Model.AttributeValue> GetList(System.Func<Solvofen.Model.AttributeValue, bool> wherelambda)
        {
            // The Func filter makes this an in-memory Where over every AttributeValue row.
            return db.AttributeValues.Where(wherelambda).ToList();
        }

        /// <summary>
        /// 获取分页list
        /// </summary>
        /// <returns></returns>
        public List<Solvofen.Model.AttributeValue> GetPageList(System.Func<Solvofen.Model.AttributeValue, bool> wherelambda, int Pagesize, int Pageindex, out int AllCount)
        {
            //得到总条数
            var temp = db.AttributeValues.Where(wherelambda);
            AllCount = temp.Count();
            // The page is Pagesize rows after skipping (Pageindex - 1) * Pagesize. For example,
            // page 2 of size 5 skips 5 and takes 5.
            int Skip = (Pageindex - 1) * Pagesize;
            // No ordering is applied, so rows fall on each page in whatever order the enumeration
            // yields them.
            return temp.Skip(Skip).Take(Pagesize).ToList();
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="wherelambda"></param>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        public int DelList(Func<Solvofen.Model.AttributeValue, bool> wherelambda, ref string ErrorMessage)
        {
            var result = 0;
            var models = db.AttributeValues.Where(wherelambda).ToList();
            foreach (var model in models)
            {
                db.AttributeValues.Attach(model);
                db.Entry(model).State = EntityState.Deleted;
                // Each deletion is saved on its own without a validation check, and ErrorMessage
                // is never set here.
                result += db.SaveChanges();
            }
            return result;
        }

        /// <summary>
        /// 添加并验证有效性
        /// </summary>
        /// <returns></returns>
        public int Add(Solvofen.Model.AttributeValue model, ref string ErrorMessage)
        {
          
            //关联属性
            model.Attribute = db.Attributes.FirstOrDefault(p => p.ID == model.Attributeid);


            // The navigation property was resolved from Attributeid just above, inside this
            // context. If no Attribute has that ID, Attribute is null and only the foreign key
            // value remains.
            db.AttributeValues.Add(model);

            var Errores = from ve in db.GetValidationErrors() where !ve.IsValid select ve.ValidationErrors;
            if (Errores.SelectMany(vr => vr).Count() > 0)
            {
                db.Entry(model).State = EntityState.Detached;
                ErrorMessage = Errores.SelectMany(vr => vr).FirstOrDefault().ErrorMessage; return 0;
            }


            return db.SaveChanges() > 0 ? model.ID : 0;
        }

        /// <summary>
        /// 修改并验证有效性
        /// </summary>
        /// <returns></returns>
        public bool Update(Solvofen.Model.AttributeValue model, ref string ErrorMessage)
        {
            db.AttributeValues.Attach(model);
            // Attach throws if this context already tracks another instance with the same key, for
            // example one loaded earlier by Get.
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
        public bool Del(Solvofen.Model.AttributeValue model, ref string ErrorMessage)
        {
            db.AttributeValues.Attach(model);
            db.Entry(model).State = EntityState.Deleted;

            // Unlike Update, no validation is read before saving, and ErrorMessage stays
            // untouched.
            return db.SaveChanges() > 0;
        }

        /// <summary>
        ///  由ID得到一个模型
        /// </summary>
        /// <returns></returns>
        public Solvofen.Model.AttributeValue Get(int ID)
        {
            return db.AttributeValues.FirstOrDefault(p => p.ID == ID);
        }
    }
}
