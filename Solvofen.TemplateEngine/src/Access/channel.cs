/*
 * Exposes channel records to the template engine by passing each call straight to one
 * Solvofen.BLL.channel instance and turning the DataSets it returns into lists of
 * Solvofen.Model.channel. The list methods share one route: get a DataSet from the BLL, either
 * directly or through a wrapper here, take its first table, and map every row with
 * DataTableToList. Other views build on that route: children of a parent, navigation lists sorted
 * by Depth, and lists picked by a comma-delimited tree path string. Apart from the BLL reference
 * the class keeps no state, so its methods can be called in any order.
 */
using System;
using System.Data;
using System.Collections.Generic;
namespace Solvofen.TemplateEngine
{
	public class channel
	{
		/// <summary>
		/// Created once per wrapper instance and used by every method. Nothing else here holds data
		/// between calls.
		/// </summary>
		private readonly Solvofen.BLL.channel bll=new Solvofen.BLL.channel();
		public channel()
		{}

        /// <summary>
        /// 获取最大ID
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            // Returns the BLL's value unchanged and caches nothing, so each call goes back to the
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
		public int Add(Solvofen.Model.channel model)
		{
			return bll.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Solvofen.Model.channel model)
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
		public bool DeleteList(string IDlist )
		{
			return bll.DeleteList(IDlist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Solvofen.Model.channel GetModel(int ID)
		{			
			return bll.GetModel(ID);
		}

        /// <summary>
        /// 得到一个对象实体,根据文件名称获取
        /// </summary>
        public Solvofen.Model.channel GetModelByFilename(string Filename)
        {
            return bll.GetModelByFilename(Filename);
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
			// Top, strWhere and filedOrder reach bll exactly as given. This layer does not check
			// them.
			return bll.GetList(Top,strWhere,filedOrder);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Solvofen.Model.channel> GetModelList(int Top, string strWhere, string filedOrder)
		{
			// Goes through this class's own GetList overload rather than bll, then reads only
			// Tables[0]. A DataSet with no tables makes that indexer throw.
			DataSet ds = GetList(Top, strWhere, filedOrder);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		/// <param name="strWhere">strWhere</param>
		/// <returns>List</returns>
		public List<Solvofen.Model.channel> GetModelList(string strWhere)
		{
			DataSet ds = GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		/// <param name="dt">dt</param>
		/// <returns>List</returns>
		public List<Solvofen.Model.channel> DataTableToList(DataTable dt)
		{
			// Maps each row of dt to a new model in row order. An empty table returns an empty
			// list, never null. Every column read below must exist in dt, because DataRow's string
			// indexer throws for an unknown column name.
			List<Solvofen.Model.channel> modelList = new List<Solvofen.Model.channel>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Solvofen.Model.channel model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new Solvofen.Model.channel();
					// A database NULL arrives as DBNull, whose ToString is empty, so the property
					// keeps its default. Any other non-numeric text makes int.Parse throw a
					// FormatException, which aborts the whole conversion.
					if(dt.Rows[n]["ID"].ToString()!="")
					{
						model.ID=int.Parse(dt.Rows[n]["ID"].ToString());
					}
					// Text columns are copied with ToString, so a NULL becomes an empty string
					// rather than null.
					model.Channelname=dt.Rows[n]["Channelname"].ToString();
					model.Channeltype=dt.Rows[n]["Channeltype"].ToString();
					if(dt.Rows[n]["Parentid"].ToString()!="")
					{
						model.Parentid=int.Parse(dt.Rows[n]["Parentid"].ToString());
					}
					if(dt.Rows[n]["Showintop"].ToString()!="")
					{
						model.Showintop=int.Parse(dt.Rows[n]["Showintop"].ToString());
					}
					if(dt.Rows[n]["Showinbottom"].ToString()!="")
					{
						model.Showinbottom=int.Parse(dt.Rows[n]["Showinbottom"].ToString());
					}
					model.Content=dt.Rows[n]["Content"].ToString();
					model.Link=dt.Rows[n]["Link"].ToString();
					model.Target=dt.Rows[n]["Target"].ToString();
					if(dt.Rows[n]["Orderid"].ToString()!="")
					{
						model.Orderid=int.Parse(dt.Rows[n]["Orderid"].ToString());
					}
					model.SeoTitle=dt.Rows[n]["SeoTitle"].ToString();
					model.SeoKeywords=dt.Rows[n]["SeoKeywords"].ToString();
					model.SeoDescription=dt.Rows[n]["SeoDescription"].ToString();
					if(dt.Rows[n]["Pagesize"].ToString()!="")
					{
						model.Pagesize=int.Parse(dt.Rows[n]["Pagesize"].ToString());
					}
					model.Treelist=dt.Rows[n]["Treelist"].ToString();
					if(dt.Rows[n]["Depth"].ToString()!="")
					{
						model.Depth=int.Parse(dt.Rows[n]["Depth"].ToString());
					}
					model.ListTheme=dt.Rows[n]["ListTheme"].ToString();
					model.PageTheme=dt.Rows[n]["PageTheme"].ToString();
					model.Img=dt.Rows[n]["Img"].ToString();
					// T1 to T16 and C1 to C16 are copied as text the same way, so a NULL value
					// here also ends up as an empty string.
					if (dt.Rows[n]["T1"]!=null)
					{
						model.T1=dt.Rows[n]["T1"].ToString();
					}
					if (dt.Rows[n]["T2"]!=null)
					{
						model.T2=dt.Rows[n]["T2"].ToString();
					}
					if (dt.Rows[n]["T3"]!=null)
					{
						model.T3=dt.Rows[n]["T3"].ToString();
					}
					if (dt.Rows[n]["T4"]!=null)
					{
						model.T4=dt.Rows[n]["T4"].ToString();
					}
					if (dt.Rows[n]["T5"]!=null)
					{
						model.T5=dt.Rows[n]["T5"].ToString();
					}
					if (dt.Rows[n]["T6"]!=null)
					{
						model.T6=dt.Rows[n]["T6"].ToString();
					}
					if (dt.Rows[n]["T7"]!=null)
					{
						model.T7=dt.Rows[n]["T7"].ToString();
					}
					if (dt.Rows[n]["T8"]!=null)
					{
						model.T8=dt.Rows[n]["T8"].ToString();
					}
					if (dt.Rows[n]["T9"]!=null)
					{
						model.T9=dt.Rows[n]["T9"].ToString();
					}
					if (dt.Rows[n]["T10"]!=null)
					{
						model.T10=dt.Rows[n]["T10"].ToString();
					}
					if (dt.Rows[n]["T11"]!=null)
					{
						model.T11=dt.Rows[n]["T11"].ToString();
					}
					if (dt.Rows[n]["T12"]!=null)
					{
						model.T12=dt.Rows[n]["T12"].ToString();
					}
					if (dt.Rows[n]["T13"]!=null)
					{
						model.T13=dt.Rows[n]["T13"].ToString();
					}
					if (dt.Rows[n]["T14"]!=null)
					{
						model.T14=dt.Rows[n]["T14"].ToString();
					}
					if (dt.Rows[n]["T15"]!=null)
					{
						model.T15=dt.Rows[n]["T15"].ToString();
					}
					if (dt.Rows[n]["T16"]!=null)
					{
						model.T16=dt.Rows[n]["T16"].ToString();
					}
					
					if (dt.Rows[n]["C1"]!=null)
					{
						model.C1=dt.Rows[n]["C1"].ToString();
					}
					if (dt.Rows[n]["C2"]!=null)
					{
						model.C2=dt.Rows[n]["C2"].ToString();
					}
					if (dt.Rows[n]["C3"]!=null)
					{
						model.C3=dt.Rows[n]["C3"].ToString();
					}
					if (dt.Rows[n]["C4"]!=null)
					{
						model.C4=dt.Rows[n]["C4"].ToString();
					}
					if (dt.Rows[n]["C5"]!=null)
					{
						model.C5=dt.Rows[n]["C5"].ToString();
					}
					if (dt.Rows[n]["C6"]!=null)
					{
						model.C6=dt.Rows[n]["C6"].ToString();
					}
					if (dt.Rows[n]["C7"]!=null)
					{
						model.C7=dt.Rows[n]["C7"].ToString();
					}
					if (dt.Rows[n]["C8"]!=null)
					{
						model.C8=dt.Rows[n]["C8"].ToString();
					}
					if (dt.Rows[n]["C9"]!=null)
					{
						model.C9=dt.Rows[n]["C9"].ToString();
					}
					if (dt.Rows[n]["C10"]!=null)
					{
						model.C10=dt.Rows[n]["C10"].ToString();
					}
					if (dt.Rows[n]["C11"]!=null)
					{
						model.C11=dt.Rows[n]["C11"].ToString();
					}
					if (dt.Rows[n]["C12"]!=null)
					{
						model.C12=dt.Rows[n]["C12"].ToString();
					}
					if (dt.Rows[n]["C13"]!=null)
					{
						model.C13=dt.Rows[n]["C13"].ToString();
					}
					if (dt.Rows[n]["C14"]!=null)
					{
						model.C14=dt.Rows[n]["C14"].ToString();
					}
					if (dt.Rows[n]["C15"]!=null)
					{
						model.C15=dt.Rows[n]["C15"].ToString();
					}
					if (dt.Rows[n]["C16"]!=null)
					{
						model.C16=dt.Rows[n]["C16"].ToString();
					}
					// Filename is the one column this mapper reads that the form mapper does not.
					if (dt.Rows[n]["Filename"] != null)
					{
					    model.Filename = dt.Rows[n]["Filename"].ToString();
					}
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
			// Goes through GetList(string) with an empty condition string, so whatever bll does
			// with that string decides the result.
			return GetList("");
		}
		#endregion  BasicMethod
		#region  ExtensionMethod
        public DataSet GetDataSet(int PId)
        {
            return bll.GetDataSet(PId);
        }

        /// <summary>
        /// 得到数据集
        /// </summary>
        public DataSet GetList(int  Parentid)
        {
            return bll.GetList(Parentid);
        }
        /// <summary>
        /// 得到数据对象集
        /// </summary>
        /// <param name="Parentid"></param>
        /// <returns></returns>
        public List<Solvofen.Model.channel> GetModelList(int Parentid)
        {
            // Reads from GetDataSet(Parentid), not from GetList(int), so the rows come from
            // bll.GetDataSet.
            DataSet ds = GetDataSet(Parentid);
            return DataTableToList(ds.Tables[0]);
        }

        /// <summary>
        /// Nav and Sitemap using
        /// </summary>
        /// <param name="Parentid"></param>
        /// <param name="Channelid"></param>
        /// <returns></returns>
        public DataSet GetListNav(int Parentid, int Channelid)
        {
            // Returns the raw DataSet. GetModelList(int, int) is the overload that maps and sorts
            // it.
            return bll.GetListNav(Parentid, Channelid);
        }

        /// <summary>
        /// Nav and Sitemap using
        /// </summary>
        /// <param name="Parentid"></param>
        /// <param name="Channelid"></param>
        /// <returns></returns>
        public List<Solvofen.Model.channel> GetModelList(int Parentid, int Channelid)
        {
            DataSet ds = GetListNav(Parentid, Channelid);
            List<Solvofen.Model.channel> modelList = DataTableToList(ds.Tables[0]);
            // Sorts ascending by Depth and treats a null Depth as 0. For example, depths 2, null,
            // 1 come out as null, 1, 2. List.Sort is not stable, so rows with equal depth may not
            // keep the order bll returned them in.
            modelList.Sort(delegate(Solvofen.Model.channel p1, Solvofen.Model.channel p2)
            { 
                return Comparer<int>.Default.Compare(p1.Depth ?? 0, p2.Depth ?? 0);
            });
            return modelList;
        }

        /// <summary>
        /// 返回树型列表
        /// </summary>
        /// <param name="TreeList"></param>
        /// <returns></returns>
        public DataSet GetTreeList(string TreeList)
        {
            return bll.GetTreeList(TreeList);
        }

        /// <summary>
        /// 返回树型列表
        /// </summary>
        /// <param name="TreeList"></param>
        /// <returns></returns>
        public List<Solvofen.Model.channel> GetModelTreeList(string TreeList)
        {
            // Drops the first and last character, so ",3,7,12," becomes "3,7,12". A string shorter
            // than two characters makes Substring throw, and a null TreeList throws before that.
            TreeList = TreeList.Substring(1, TreeList.Length - 2);//去前去后，去除多余的逗号
            DataSet ds = GetTreeList(TreeList);
            return DataTableToList(ds.Tables[0]);
        }

        /// <summary>
        /// 获取推荐栏目
        /// </summary>
        /// <returns></returns>
        public Solvofen.Model.channel GetDefault()
        {
            return bll.GetDefault();
        }


		#endregion  ExtensionMethod
	}
}
