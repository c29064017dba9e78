/*
 * Gives the template engine access to message records by forwarding each call to one
 * Solvofen.BLL.form instance and turning the DataSets it returns into lists of
 * Solvofen.Model.form. Every list method takes the same route: get a DataSet from the BLL, take
 * its first table, and map each row through DataTableToList. Paging comes in three forms: with a
 * count passed by reference, with a caller-supplied condition and order, and by a numeric classid.
 * Each paged DataSet method has a GetModelListPage twin that only adds the mapping step. Apart
 * from the BLL reference the class holds no state.
 */
using System.Data;
using System.Collections.Generic;
using Solvofen.Model;
namespace Solvofen.TemplateEngine
{
    /// <summary>
    /// 留言信息管理BLL简化类
    /// </summary>
    public class form
    {
        /// <summary>
        /// One BLL instance shared by every method of this wrapper. Each method passes its
        /// arguments straight to it.
        /// </summary>
        private readonly Solvofen.BLL.form bll = new Solvofen.BLL.form();
        public form()
        { }

        /// <summary>
        /// 获取最大ID
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            // Returns the BLL's value directly and caches nothing, so each call goes back to the
            // BLL.
            return bll.GetMaxId();
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int ID)
        {
            return bll.Exists(ID);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Solvofen.Model.form model)
        {
            return bll.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Solvofen.Model.form model)
        {
            return bll.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {
            return bll.Delete(ID);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string IDlist)
        {
            // IDlist goes to bll as a single string. Its expected format is set by the BLL, not
            // checked here.
            return bll.DeleteList(IDlist);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Solvofen.Model.form GetModel(int ID)
        {
            return bll.GetModel(ID);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return bll.GetList(strWhere);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            // The arguments reach bll unchanged. This layer does not validate Top or the condition
            // and order strings.
            return bll.GetList(Top, strWhere, filedOrder);
        }
        /// <summary>
        /// 得到数据对象集合
        /// </summary>
        /// <param name="strWhere">strWhere</param>
        /// <returns>List</returns>
        public List<Solvofen.Model.form> GetModelList(string strWhere)
        {
            // Calls bll.GetList directly instead of this class's GetList(string), so the two give
            // the same rows only while that overload stays a plain pass-through.
            DataSet ds = bll.GetList(strWhere);
            // Only Tables[0] is read. A DataSet with no tables makes the indexer throw.
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="dt">dt</param>
        /// <returns>List</returns>
        public List<Solvofen.Model.form> DataTableToList(DataTable dt)
        {
            // Builds one model per row in table order and returns an empty list, not null, for an
            // empty table. Every named column must be present in dt, because DataRow's string
            // indexer throws for a missing column.
            List<Solvofen.Model.form> modelList = new List<Solvofen.Model.form>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Solvofen.Model.form model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Solvofen.Model.form();
                    // A NULL value arrives as DBNull and gives an empty string, so ID keeps its
                    // default. Non-numeric text makes int.Parse throw, which aborts the whole
                    // list.
                    if (dt.Rows[n]["ID"].ToString() != "")
                    {
                        model.ID = int.Parse(dt.Rows[n]["ID"].ToString());
                    }
                    model.Content = dt.Rows[n]["Content"].ToString();
                    model.Reply = dt.Rows[n]["Reply"].ToString();
                    // State follows the same rule as ID: an empty value leaves the default, and
                    // anything else must parse as an int.
                    if (dt.Rows[n]["State"].ToString() != "")
                    {
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    // Posttime and Replytime are stored as text. If the column holds a DateTime,
                    // ToString formats it with the current culture, so the text can differ between
                    // machines with different culture settings.
                    model.Posttime = dt.Rows[n]["Posttime"].ToString();
                    model.Replytime = dt.Rows[n]["Replytime"].ToString();

                    // The sixteen T fields and sixteen C fields are copied as text, so a NULL
                    // value becomes an empty string.
                    if (dt.Rows[n]["T1"] != null)
                    {
                        model.T1 = dt.Rows[n]["T1"].ToString();
                    }
                    if (dt.Rows[n]["T2"] != null)
                    {
                        model.T2 = dt.Rows[n]["T2"].ToString();
                    }
                    if (dt.Rows[n]["T3"] != null)
                    {
                        model.T3 = dt.Rows[n]["T3"].ToString();
                    }
                    if (dt.Rows[n]["T4"] != null)
                    {
                        model.T4 = dt.Rows[n]["T4"].ToString();
                    }
                    if (dt.Rows[n]["T5"] != null)
                    {
                        model.T5 = dt.Rows[n]["T5"].ToString();
                    }
                    if (dt.Rows[n]["T6"] != null)
                    {
                        model.T6 = dt.Rows[n]["T6"].ToString();
                    }
                    if (dt.Rows[n]["T7"] != null)
                    {
                        model.T7 = dt.Rows[n]["T7"].ToString();
                    }
                    if (dt.Rows[n]["T8"] != null)
                    {
                        model.T8 = dt.Rows[n]["T8"].ToString();
                    }
                    if (dt.Rows[n]["T9"] != null)
                    {
                        model.T9 = dt.Rows[n]["T9"].ToString();
                    }
                    if (dt.Rows[n]["T10"] != null)
                    {
                        model.T10 = dt.Rows[n]["T10"].ToString();
                    }
                    if (dt.Rows[n]["T11"] != null)
                    {
                        model.T11 = dt.Rows[n]["T11"].ToString();
                    }
                    if (dt.Rows[n]["T12"] != null)
                    {
                        model.T12 = dt.Rows[n]["T12"].ToString();
                    }
                    if (dt.Rows[n]["T13"] != null)
                    {
                        model.T13 = dt.Rows[n]["T13"].ToString();
                    }
                    if (dt.Rows[n]["T14"] != null)
                    {
                        model.T14 = dt.Rows[n]["T14"].ToString();
                    }
                    if (dt.Rows[n]["T15"] != null)
                    {
                        model.T15 = dt.Rows[n]["T15"].ToString();
                    }
                    if (dt.Rows[n]["T16"] != null)
                    {
                        model.T16 = dt.Rows[n]["T16"].ToString();
                    }

                    if (dt.Rows[n]["C1"] != null)
                    {
                        model.C1 = dt.Rows[n]["C1"].ToString();
                    }
                    if (dt.Rows[n]["C2"] != null)
                    {
                        model.C2 = dt.Rows[n]["C2"].ToString();
                    }
                    if (dt.Rows[n]["C3"] != null)
                    {
                        model.C3 = dt.Rows[n]["C3"].ToString();
                    }
                    if (dt.Rows[n]["C4"] != null)
                    {
                        model.C4 = dt.Rows[n]["C4"].ToString();
                    }
                    if (dt.Rows[n]["C5"] != null)
                    {
                        model.C5 = dt.Rows[n]["C5"].ToString();
                    }
                    if (dt.Rows[n]["C6"] != null)
                    {
                        model.C6 = dt.Rows[n]["C6"].ToString();
                    }
                    if (dt.Rows[n]["C7"] != null)
                    {
                        model.C7 = dt.Rows[n]["C7"].ToString();
                    }
                    if (dt.Rows[n]["C8"] != null)
                    {
                        model.C8 = dt.Rows[n]["C8"].ToString();
                    }
                    if (dt.Rows[n]["C9"] != null)
                    {
                        model.C9 = dt.Rows[n]["C9"].ToString();
                    }
                    if (dt.Rows[n]["C10"] != null)
                    {
                        model.C10 = dt.Rows[n]["C10"].ToString();
                    }
                    if (dt.Rows[n]["C11"] != null)
                    {
                        model.C11 = dt.Rows[n]["C11"].ToString();
                    }
                    if (dt.Rows[n]["C12"] != null)
                    {
                        model.C12 = dt.Rows[n]["C12"].ToString();
                    }
                    if (dt.Rows[n]["C13"] != null)
                    {
                        model.C13 = dt.Rows[n]["C13"].ToString();
                    }
                    if (dt.Rows[n]["C14"] != null)
                    {
                        model.C14 = dt.Rows[n]["C14"].ToString();
                    }
                    if (dt.Rows[n]["C15"] != null)
                    {
                        model.C15 = dt.Rows[n]["C15"].ToString();
                    }
                    if (dt.Rows[n]["C16"] != null)
                    {
                        model.C16 = dt.Rows[n]["C16"].ToString();
                    }
                    // Unlike the channel mapper, this one reads no Filename column.
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获取全部数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // Passes an empty condition string to GetList(string). Which rows that yields is
            // decided by bll.
            return GetList("");
        }
        
        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetCount(string strWhere)
        {
            // Counts through bll with the caller's condition string passed on unchanged.
            return bll.GetCount(strWhere);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetListPage(int pagesize, int page, string strWhere, string filedOrder, ref int count)
        {
            // count is passed by reference, so any value bll assigns to it is visible to the
            // caller once the call returns.
            return bll.GetListPage(pagesize, page, strWhere, filedOrder, ref count);
        }
        /// <summary>
        /// 获取指定页的数据
        /// </summary>
        /// <param name="pagesize"></param>
        /// <param name="page"></param>
        /// <param name="strWhere"></param>
        /// <param name="filedOrder"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<Solvofen.Model.form> GetModelListPage(int pagesize, int page, string strWhere, string filedOrder, ref int count)
        {
            // Forwards the same count variable, so the caller reads it after this method returns.
            // The page rows come from Tables[0] only.
            DataSet ds = GetListPage(pagesize, page, strWhere, filedOrder, ref count);
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 获取指定页的数据
        /// </summary>
        /// <param name="pagesize"></param>
        /// <param name="page"></param>
        /// <param name="strWhere"></param>
        /// <param name="filedOrder"></param>
        /// <returns></returns>
        public DataSet GetListPage(int pagesize, int page, string strWhere, string filedOrder)
        {
            // The same paging call without the count. A caller that needs a total must use the ref
            // overload or GetCount.
            return bll.GetListPage(pagesize, page, strWhere, filedOrder);
        }
        /// <summary>
        /// Maps the page returned by GetListPage(int, int, string, string) through DataTableToList,
        /// reading only Tables[0].
        /// </summary>
        public List<Solvofen.Model.form> GetModelListPage(int pagesize, int page, string strWhere, string filedOrder)
        {
            DataSet ds = GetListPage(pagesize, page, strWhere, filedOrder);
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 获取指定页数据
        /// </summary>
        /// <param name="pagesize"></param>
        /// <param name="page"></param>
        /// <param name="classid"></param>
        /// <returns></returns>
        public DataSet GetListPage(int pagesize, int page, int classid)
        {
            // Selects a page by a numeric classid instead of by a condition string.
            return bll.GetListPage(pagesize, page, classid);
        }
        public List<Solvofen.Model.form> GetModelListPage(int pagesize, int page, int classid)
        {
            // Maps the classid-based page the same way, reading only the first table.
            DataSet ds = GetListPage(pagesize, page, classid);
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 获取指定栏目下记录总数
        /// </summary>
        public int GetCount(int Channelid)
        {
            // Counts by Channelid. C# picks this overload or GetCount(string) from whether the
            // argument is an int or a string.
            return bll.GetCount(Channelid);
        }
        #endregion  BasicMethod
    }
}
