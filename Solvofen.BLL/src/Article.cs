/*
 * Reads and writes article rows through one Entity Framework context per instance, so entities
 * loaded or attached in one call stay tracked for the next. Filters are plain delegates, so rows
 * are loaded and then filtered in memory. Writes run validation first and return the first message
 * through ErrorMessage.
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
    /// 文章/新闻/视频/图片数据处理层
    /// </summary>
    public class Article : BaseBLL<Solvofen.Model.Article>
    {

        /// <summary>
        /// Every method below shares this context and commits through its SaveChanges.
        /// </summary>
        DAL.SolvofenContext db = new DAL.SolvofenContext();
        /// <summary>
        /// 获得列表
        /// </summary>
        /// <returns></returns>
        public List<Solvofen.Model.Article> GetList()
        {
            return db.Articles.ToList();
        }
        public List<Solvofen.Model.Article> GetList(System.Func<Solvofen.Model.Article, bool> wherelambda)
        {
            return db.Articles.Where(wherelambda).ToList();
        }

        public List<Solvofen.Model.Article> GetPageList(System.Func<Solvofen.Model.Article, bool> wherelambda, int Pagesize, int Pageindex, out int AllCount)
        {
            var list = db.Articles.Where(wherelambda);
            AllCount = list.Count();
            // Pages start at 1: Pageindex 3 with Pagesize 10 skips 20 rows and returns rows 21 to
            // 30, while AllCount is the filtered total before paging.
            int RemoveNum = (Pageindex - 1) * Pagesize;
            // Rows flagged IsTop come first, then the highest ID.
            return list.OrderByDescending(p => p.IsTop).ThenByDescending(p => p.ID).Skip(RemoveNum).Take(Pagesize).ToList();
        }
        public int DelList(System.Func<Solvofen.Model.Article, bool> wherelambda, ref string ErrorMessage)
        {
            int count = 0;
            var list = db.Articles.Where(wherelambda).ToList();
            foreach (Solvofen.Model.Article model in list)
            {



                db.Articles.Attach(model);
                db.Entry(model).State = System.Data.Entity.EntityState.Deleted;
                var errors = db.GetValidationErrors().Where(vr => !vr.IsValid).SelectMany(vr => vr.ValidationErrors);
                if (errors.Count() > 0)
                {
                    ErrorMessage = errors.FirstOrDefault().ErrorMessage;
                    return 0;
                }
                // Each row is committed on its own, so rows deleted in earlier passes stay deleted
                // even if a later row fails validation and 0 is returned.
                count += db.SaveChanges();
            }
            return count;
        }
        public int Add(Solvofen.Model.Article model, ref string ErrorMessage)
        {
            // Channel and Admin are looked up by their foreign key ids to fill the navigation
            // properties; an unknown id leaves them null.
            model.Channel = db.Channels.FirstOrDefault(p => p.ID == model.Channelid);
            model.Admin = db.Admins.FirstOrDefault(p => p.ID == model.Adminid);
            db.Articles.Add(model);

            var errors = db.GetValidationErrors().Where(vr => !vr.IsValid).SelectMany(vr => vr.ValidationErrors);
            if (errors.Count() > 0)
            {
                // Detaching keeps the rejected entity out of any later SaveChanges on this shared
                // context.
                db.Entry(model).State = EntityState.Detached;
                ErrorMessage = errors.FirstOrDefault().ErrorMessage;
                return 0;
            }
            // Returns the ID the entity holds after saving, or 0 if nothing was written.
            return db.SaveChanges() > 0 ? model.ID : 0;
        }
        public Solvofen.Model.Article Get(int ID)
        {
            return db.Articles.Where(p => p.ID == ID).FirstOrDefault();
        }
        public bool Update(Solvofen.Model.Article model, ref string ErrorMessage)
        {
            model.Channel = db.Channels.FirstOrDefault(p => p.ID == model.Channelid);
            model.Admin = db.Admins.FirstOrDefault(p => p.ID == model.Adminid);

            db.Articles.Attach(model);
            // Modified writes every column, so the model must carry all current values.
            db.Entry(model).State = EntityState.Modified;
            var errors = db.GetValidationErrors().Where(vr => !vr.IsValid).SelectMany(vr => vr.ValidationErrors);
            if (errors.Count() > 0)
            {
                // The entity is not detached here, so a later SaveChanges on this context still
                // writes it.
                ErrorMessage = errors.FirstOrDefault().ErrorMessage;
                return false;
            }
            return db.SaveChanges() > 0;
        }
        public bool Del(Solvofen.Model.Article model, ref string ErrorMessage)
        {
            db.Articles.Attach(model);
            db.Entry(model).State = EntityState.Deleted;
            return db.SaveChanges() > 0;
        }

    }
}
