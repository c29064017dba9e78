/*
 * Reads and writes rows of the k_config table in an Access database through OleDbHelper, and every
 * method runs against Conn.ConnectionStringACCESS. The class has no fields, so calls share no
 * state. Add inserts a row and then calls GetMaxId to report the new ID. GetModel and GetMaxModel
 * each copy one row, column by column, into a Solvofen.Model.config. Exists, Update, Delete and
 * DeleteList report success from a count or from the number of affected rows, and the GetList
 * overloads return the raw DataSet.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Solvofen.DBUtility;//Please add references
namespace Solvofen.DAL
{
	/// <summary>
	/// 数据访问类:config
	/// </summary>
	public class config
	{
		public config()
		{}
		#region  BasicMethod

        /// <summary>
        /// 获取ID
        /// </summary>
        public int GetMaxId()
        {
            string sql = "select max(ID) from k_config";
            object obj = OleDbHelper.ExecuteScalar(Solvofen.DBUtility.Conn.ConnectionStringACCESS,
            CommandType.Text, sql);
            // On an empty table max(ID) comes back as a database null, which maps to 0. With IDs
            // 3, 7 and 12 stored, the result is 12.
            return Convert.IsDBNull(obj) ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from k_config");
			strSql.Append(" where ID=@ID");
			// The OLE DB provider binds parameters by position, not by name, so the order of this
			// array must follow the order of the placeholders in the SQL text.
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
			parameters[0].Value = ID;

			// Returns true when at least one row has this ID. The count comes back as a number, so
			// Convert.ToInt32 turns it into an int for the comparison.
			return (Convert.ToInt32(OleDbHelper.ExecuteScalar(Solvofen.DBUtility.Conn.ConnectionStringACCESS,CommandType.Text,strSql.ToString(),parameters))>0);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Solvofen.Model.config model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into k_config(");
			strSql.Append("Sitename,Url,Icp,StatScript,SeoTitle,SeoKeywords,SeoDescription,FormClose,UrlRewrite,Copyright,[Language],ThumbsHeight,ThumbsWidth,MaxHeight,MaxWidth,DefaultFile,CacheClose)");
			strSql.Append(" values (");
			strSql.Append("@Sitename,@Url,@Icp,@StatScript,@SeoTitle,@SeoKeywords,@SeoDescription,@FormClose,@UrlRewrite,@Copyright,@Language,@ThumbsHeight,@ThumbsWidth,@MaxHeight,@MaxWidth,@DefaultFile,@CacheClose)");
			// The parameters are matched to the placeholders by position. Each entry therefore
			// sits at the same index as its placeholder in the values list above, and at the same
			// index as its column in the column list.
			OleDbParameter[] parameters = {
					new OleDbParameter("@Sitename", OleDbType.VarChar,50),
					new OleDbParameter("@Url", OleDbType.VarChar,200),
					new OleDbParameter("@Icp", OleDbType.VarChar,200),
					new OleDbParameter("@StatScript", OleDbType.LongVarChar),
					new OleDbParameter("@SeoTitle", OleDbType.VarChar,200),
					new OleDbParameter("@SeoKeywords", OleDbType.VarChar,200),
					new OleDbParameter("@SeoDescription", OleDbType.LongVarChar),
					new OleDbParameter("@FormClose", OleDbType.Integer,4),
					new OleDbParameter("@UrlRewrite", OleDbType.Integer,4),
					new OleDbParameter("@Copyright", OleDbType.LongVarChar),
					new OleDbParameter("@Language", OleDbType.VarChar,50),
					new OleDbParameter("@ThumbsHeight", OleDbType.Integer,4),
					new OleDbParameter("@ThumbsWidth", OleDbType.Integer,4),
					new OleDbParameter("@MaxHeight", OleDbType.Integer,4),
					new OleDbParameter("@MaxWidth", OleDbType.Integer,4),
					new OleDbParameter("@DefaultFile", OleDbType.VarChar,200),
					new OleDbParameter("@CacheClose", OleDbType.Integer,4)};
			// Index i gets the value for the i-th placeholder. To add a column, add it at the same
			// position in the column list, the placeholder list, the parameter array and these
			// assignments.
			parameters[0].Value = model.Sitename;
			parameters[1].Value = model.Url;
			parameters[2].Value = model.Icp;
			parameters[3].Value = model.StatScript;
			parameters[4].Value = model.SeoTitle;
			parameters[5].Value = model.SeoKeywords;
			parameters[6].Value = model.SeoDescription;
			parameters[7].Value = model.FormClose;
			parameters[8].Value = model.UrlRewrite;
			parameters[9].Value = model.Copyright;
			parameters[10].Value = model.Language;
			parameters[11].Value = model.ThumbsHeight;
			parameters[12].Value = model.ThumbsWidth;
			parameters[13].Value = model.MaxHeight;
			parameters[14].Value = model.MaxWidth;
			parameters[15].Value = model.DefaultFile;
			parameters[16].Value = model.CacheClose;

			// ExecuteNonQuery returns the number of inserted rows, so a count above zero means the
			// row was written.
			if (OleDbHelper.ExecuteNonQuery(Solvofen.DBUtility.Conn.ConnectionStringACCESS, CommandType.Text, strSql.ToString(),parameters) > 0)
            {
                // The new row's ID is not returned by the insert itself. It is read back by a
                // second query as the largest ID now in the table.
                return GetMaxId();
            }
            else
            {
                // A result of 0 tells the caller that no row was inserted.
                return 0;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Solvofen.Model.config model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update k_config set ");
			strSql.Append("Sitename=@Sitename,");
			strSql.Append("Url=@Url,");
			strSql.Append("Icp=@Icp,");
			strSql.Append("StatScript=@StatScript,");
			strSql.Append("SeoTitle=@SeoTitle,");
			strSql.Append("SeoKeywords=@SeoKeywords,");
			strSql.Append("SeoDescription=@SeoDescription,");
			strSql.Append("FormClose=@FormClose,");
			strSql.Append("UrlRewrite=@UrlRewrite,");
			strSql.Append("Copyright=@Copyright,");
			strSql.Append("[Language]=@Language,");
			strSql.Append("ThumbsHeight=@ThumbsHeight,");
			strSql.Append("ThumbsWidth=@ThumbsWidth,");
			strSql.Append("MaxHeight=@MaxHeight,");
			strSql.Append("MaxWidth=@MaxWidth,");
			strSql.Append("DefaultFile=@DefaultFile,");
			strSql.Append("CacheClose=@CacheClose");
			strSql.Append(" where ID=@ID");
			// @ID is the last entry in this array because its placeholder is the last one in the
			// SQL, in the where clause. Binding is by position, so moving it would put the ID
			// value into the wrong column.
			OleDbParameter[] parameters = {
					new OleDbParameter("@Sitename", OleDbType.VarChar,200),
					new OleDbParameter("@Url", OleDbType.VarChar,200),
					new OleDbParameter("@Icp", OleDbType.VarChar,200),
					new OleDbParameter("@StatScript", OleDbType.LongVarChar),
					new OleDbParameter("@SeoTitle", OleDbType.VarChar,200),
					new OleDbParameter("@SeoKeywords", OleDbType.VarChar,200),
					new OleDbParameter("@SeoDescription", OleDbType.LongVarChar),
					new OleDbParameter("@FormClose", OleDbType.Integer,4),
					new OleDbParameter("@UrlRewrite", OleDbType.Integer,4),
					new OleDbParameter("@Copyright", OleDbType.LongVarChar),
					new OleDbParameter("@Language", OleDbType.VarChar,200),
					new OleDbParameter("@ThumbsHeight", OleDbType.Integer,4),
					new OleDbParameter("@ThumbsWidth", OleDbType.Integer,4),
					new OleDbParameter("@MaxHeight", OleDbType.Integer,4),
					new OleDbParameter("@MaxWidth", OleDbType.Integer,4),
					new OleDbParameter("@DefaultFile", OleDbType.VarChar,200),
					new OleDbParameter("@CacheClose", OleDbType.Integer,4),
					new OleDbParameter("@ID", OleDbType.Integer,4)};
			parameters[0].Value = model.Sitename;
			parameters[1].Value = model.Url;
			parameters[2].Value = model.Icp;
			parameters[3].Value = model.StatScript;
			parameters[4].Value = model.SeoTitle;
			parameters[5].Value = model.SeoKeywords;
			parameters[6].Value = model.SeoDescription;
			parameters[7].Value = model.FormClose;
			parameters[8].Value = model.UrlRewrite;
			parameters[9].Value = model.Copyright;
			parameters[10].Value = model.Language;
			parameters[11].Value = model.ThumbsHeight;
			parameters[12].Value = model.ThumbsWidth;
			parameters[13].Value = model.MaxHeight;
			parameters[14].Value = model.MaxWidth;
			parameters[15].Value = model.DefaultFile;
			parameters[16].Value = model.CacheClose;
			// The value set here on the model's ID selects which row is changed. If it matches no
			// row, nothing is updated and the method returns false.
			parameters[17].Value = model.ID;

			// The result is true only when at least one row was changed.
			int rows=OleDbHelper.ExecuteNonQuery(Solvofen.DBUtility.Conn.ConnectionStringACCESS, CommandType.Text, strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from k_config ");
			strSql.Append(" where ID=@ID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
			parameters[0].Value = ID;

			// Returns false when no row had this ID, so deleting the same ID a second time gives
			// false.
			int rows=OleDbHelper.ExecuteNonQuery(Solvofen.DBUtility.Conn.ConnectionStringACCESS, CommandType.Text, strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string IDlist )
		{
			// Each comma-separated piece must parse as an integer after trimming; otherwise the
			// method returns false before any SQL runs. For example, "3, 7,12" passes, but "3,x"
			// and "3,,7" fail. A null or empty list becomes one empty piece, which also fails.
			foreach (string id in (IDlist ?? "").Split(','))
			{
				int n;
				if (!int.TryParse(id.Trim(), out n))
				{
					return false;
				}
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from k_config ");
			// After the check above, the list is placed into the SQL text as given, spaces
			// included. For example, "3, 7" yields "where ID in (3, 7)".
			strSql.Append(" where ID in ("+IDlist + ")  ");
			// The result is true when at least one listed ID was deleted, so a list that matches
			// no rows returns false.
			int rows=OleDbHelper.ExecuteNonQuery(Solvofen.DBUtility.Conn.ConnectionStringACCESS, CommandType.Text, strSql.ToString());
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Solvofen.Model.config GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// Fetches at most one row with the given ID. Every field of the model is filled from
			// this single row.
			strSql.Append("select  top 1 ID,Sitename,Url,Icp,StatScript,SeoTitle,SeoKeywords,SeoDescription,FormClose,UrlRewrite,Copyright,[Language],ThumbsHeight,ThumbsWidth,MaxHeight,MaxWidth,DefaultFile,CacheClose from k_config ");
			strSql.Append(" where ID=@ID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
			parameters[0].Value = ID;

			Solvofen.Model.config model=new Solvofen.Model.config();
			DataSet ds=OleDbHelper.ExecuteDataset(Solvofen.DBUtility.Conn.ConnectionStringACCESS,CommandType.Text,strSql.ToString(),parameters);
            //模型绑定赋值
			if(ds.Tables[0].Rows.Count>0)
			{
				// A database null becomes "" when turned into a string. For this column and for
				// each number column below, a null value is skipped, so the model keeps its
				// default value.
				if(ds.Tables[0].Rows[0]["ID"].ToString()!="")
				{
					model.ID=int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
				}
				// The row indexer gives DBNull rather than a C# null for an empty column. So this
				// check and the similar checks on the next text fields always pass, and a null
				// column is stored as an empty string.
				if(ds.Tables[0].Rows[0]["Sitename"]!=null)
				{
					model.Sitename=ds.Tables[0].Rows[0]["Sitename"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Url"]!=null)
				{
					model.Url=ds.Tables[0].Rows[0]["Url"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Icp"]!=null)
				{
					model.Icp=ds.Tables[0].Rows[0]["Icp"].ToString();
				}   
				if(ds.Tables[0].Rows[0]["StatScript"]!=null)
				{
					model.StatScript=ds.Tables[0].Rows[0]["StatScript"].ToString();
				}
				if(ds.Tables[0].Rows[0]["SeoTitle"]!=null)
				{
					model.SeoTitle=ds.Tables[0].Rows[0]["SeoTitle"].ToString();
				}
				if(ds.Tables[0].Rows[0]["SeoKeywords"]!=null)
				{
					model.SeoKeywords=ds.Tables[0].Rows[0]["SeoKeywords"].ToString();
				}
				if(ds.Tables[0].Rows[0]["SeoDescription"]!=null)
				{
					model.SeoDescription=ds.Tables[0].Rows[0]["SeoDescription"].ToString();
				}
				// The number columns are parsed from their string form. For example, a stored 1
				// becomes "1" and then the int 1.
				if(ds.Tables[0].Rows[0]["FormClose"].ToString()!="")
				{
					model.FormClose=int.Parse(ds.Tables[0].Rows[0]["FormClose"].ToString());
				}
				if(ds.Tables[0].Rows[0]["UrlRewrite"].ToString()!="")
				{
					model.UrlRewrite=int.Parse(ds.Tables[0].Rows[0]["UrlRewrite"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Copyright"].ToString()!="")
				{
					model.Copyright=ds.Tables[0].Rows[0]["Copyright"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Language"].ToString()!="")
				{
					model.Language=ds.Tables[0].Rows[0]["Language"].ToString();
				}
				if(ds.Tables[0].Rows[0]["ThumbsHeight"].ToString()!="")
				{
					model.ThumbsHeight=int.Parse(ds.Tables[0].Rows[0]["ThumbsHeight"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ThumbsWidth"].ToString()!="")
				{
					model.ThumbsWidth=int.Parse(ds.Tables[0].Rows[0]["ThumbsWidth"].ToString());
				}
				if(ds.Tables[0].Rows[0]["MaxHeight"].ToString()!="")
				{
					model.MaxHeight=int.Parse(ds.Tables[0].Rows[0]["MaxHeight"].ToString());
				}
				if(ds.Tables[0].Rows[0]["MaxWidth"].ToString()!="")
				{
					model.MaxWidth=int.Parse(ds.Tables[0].Rows[0]["MaxWidth"].ToString());
				}
				if(ds.Tables[0].Rows[0]["DefaultFile"].ToString()!="")
				{
					model.DefaultFile=ds.Tables[0].Rows[0]["DefaultFile"].ToString();
				}
				if(ds.Tables[0].Rows[0]["CacheClose"].ToString()!="")
				{
					model.CacheClose=int.Parse(ds.Tables[0].Rows[0]["CacheClose"].ToString());
				}
				return model;
			}
			else
			{
				// Returns null when no row has this ID, so callers must check for null before
				// using the result.
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,Sitename,Url,Icp,StatScript,SeoTitle,SeoKeywords,SeoDescription,FormClose,UrlRewrite,Copyright,[Language],ThumbsHeight,ThumbsWidth,MaxHeight,MaxWidth,DefaultFile,CacheClose ");
			strSql.Append(" FROM k_config ");
			// strWhere must not be null; pass "" to get all rows. Any other value is added to the
			// SQL as written, so it must be a complete condition such as "ID>5".
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return OleDbHelper.ExecuteDataset(Solvofen.DBUtility.Conn.ConnectionStringACCESS, CommandType.Text, strSql.ToString());
		}
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less adds no top clause and returns every matching row. For
            // example, a Top of 5 gives "select  top 5 ID,...".
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" ID,Sitename,Url,Icp,StatScript,SeoTitle,SeoKeywords,SeoDescription,FormClose,UrlRewrite,Copyright,[Language],ThumbsHeight,ThumbsWidth,MaxHeight,MaxWidth,DefaultFile,CacheClose ");
            strSql.Append(" FROM k_config ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is always appended after "order by", so it must name a sort expression
            // such as "ID desc".
            strSql.Append(" order by " + filedOrder);
            return OleDbHelper.ExecuteDataset(Solvofen.DBUtility.Conn.ConnectionStringACCESS,CommandType.Text,strSql.ToString());
        }

        /// <summary>
        /// 得到一个对象实体（ID最大）
        /// </summary>
        public Solvofen.Model.config GetMaxModel()
        {
            // Sorting by ID in descending order and taking the top 1 selects the row with the
            // largest ID. No parameters are needed.
            string strSql = "select top 1 ID,Sitename,Url,Icp,StatScript,SeoTitle,SeoKeywords,SeoDescription,FormClose,UrlRewrite,Copyright,[Language],ThumbsHeight,ThumbsWidth,MaxHeight,MaxWidth,DefaultFile,CacheClose from k_config order by ID desc";
            Solvofen.Model.config model = new Solvofen.Model.config();
            DataSet ds = OleDbHelper.ExecuteDataset(Solvofen.DBUtility.Conn.ConnectionStringACCESS, CommandType.Text, strSql);
            //模型绑定赋值
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["ID"].ToString() != "")
                {
                    model.ID = int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Sitename"] != null)
                {
                    model.Sitename = ds.Tables[0].Rows[0]["Sitename"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Url"] != null)
                {
                    model.Url = ds.Tables[0].Rows[0]["Url"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Icp"] != null)
                {
                    model.Icp = ds.Tables[0].Rows[0]["Icp"].ToString();
                }
                if (ds.Tables[0].Rows[0]["StatScript"] != null)
                {
                    model.StatScript = ds.Tables[0].Rows[0]["StatScript"].ToString();
                }
                if (ds.Tables[0].Rows[0]["SeoTitle"] != null)
                {
                    model.SeoTitle = ds.Tables[0].Rows[0]["SeoTitle"].ToString();
                }
                if (ds.Tables[0].Rows[0]["SeoKeywords"] != null)
                {
                    model.SeoKeywords = ds.Tables[0].Rows[0]["SeoKeywords"].ToString();
                }
                if (ds.Tables[0].Rows[0]["SeoDescription"] != null)
                {
                    model.SeoDescription = ds.Tables[0].Rows[0]["SeoDescription"].ToString();
                }
                if (ds.Tables[0].Rows[0]["FormClose"].ToString() != "")
                {
                    model.FormClose = int.Parse(ds.Tables[0].Rows[0]["FormClose"].ToString());
                }
                if (ds.Tables[0].Rows[0]["UrlRewrite"].ToString() != "")
                {
                    model.UrlRewrite = int.Parse(ds.Tables[0].Rows[0]["UrlRewrite"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Copyright"].ToString() != "")
                {
                    model.Copyright = ds.Tables[0].Rows[0]["Copyright"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Language"].ToString() != "")
                {
                    model.Language = ds.Tables[0].Rows[0]["Language"].ToString();
                }
                if (ds.Tables[0].Rows[0]["ThumbsHeight"].ToString() != "")
                {
                    model.ThumbsHeight = int.Parse(ds.Tables[0].Rows[0]["ThumbsHeight"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ThumbsWidth"].ToString() != "")
                {
                    model.ThumbsWidth = int.Parse(ds.Tables[0].Rows[0]["ThumbsWidth"].ToString());
                }
                if (ds.Tables[0].Rows[0]["MaxHeight"].ToString() != "")
                {
                    model.MaxHeight = int.Parse(ds.Tables[0].Rows[0]["MaxHeight"].ToString());
                }
                if (ds.Tables[0].Rows[0]["MaxWidth"].ToString() != "")
                {
                    model.MaxWidth = int.Parse(ds.Tables[0].Rows[0]["MaxWidth"].ToString());
                }
                if (ds.Tables[0].Rows[0]["DefaultFile"].ToString() != "")
                {
                    model.DefaultFile = ds.Tables[0].Rows[0]["DefaultFile"].ToString();
                }
                if (ds.Tables[0].Rows[0]["CacheClose"].ToString() != "")
                {
                    model.CacheClose = int.Parse(ds.Tables[0].Rows[0]["CacheClose"].ToString());
                }
                return model;
            }
            else
            {
                // Returns null only when the table has no rows.
                return null;
            }
        }
		#endregion  BasicMethod
	}
}
