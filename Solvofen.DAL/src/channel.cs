/*
 * Reads and writes rows of the k_channel table in an Access database by passing SQL text, and
 * sometimes an OleDbParameter array, to OleDbHelper with Conn.ConnectionStringACCESS on every
 * call. GetModel, GetModelByFilename and GetDefault copy the first matching row into a
 * Solvofen.Model.channel and return null when nothing matches, while the list reads return the
 * helper's DataSet as it comes back. Channels form a tree through Parentid, Depth and a
 * comma-delimited Treelist. GetListNav and GetList(int) match Treelist against a pattern that
 * needs a comma on each side of an id, and GetDataSet follows Parentid links recursively to
 * flatten a subtree into one table. The class keeps no fields, so calls share nothing and need no
 * order, and comma-separated ID lists pass through SafeIdList before they enter SQL text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Solvofen.DBUtility;
using Solvofen.Model;
namespace Solvofen.DAL
{
	 	//channel
		public class channel
	{
   		     
      	
		/// <summary>
		/// Holds no state; every method works only from its arguments and the database.
		/// </summary>
		public channel()
		{}
		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
			// Takes the largest ID stored. Example: with IDs 3 and 7 present the result is 7, and
			// with no rows it is 0.
			string strSql="select max(ID) from k_channel";
			object obj = OleDbHelper.ExecuteScalar(Conn.ConnectionStringACCESS, CommandType.Text,strSql);
			// On an empty table max yields a database NULL, which arrives as DBNull and is mapped
			// to 0; any other value goes through Convert.ToInt32.
			return Convert.IsDBNull(obj) ? 0 : Convert.ToInt32(obj);
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			// Counts rows with the given ID and reports whether the count is above zero, so it
			// answers true for one match or for several and false for none.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from k_channel");
			strSql.Append(" where ID=@ID");
			// The OleDb provider binds parameters by their position in the array, not by the @
			// name in the SQL text, so this array and every one below must list parameters in the
			// same order as the placeholders appear in the statement.
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
			parameters[0].Value = ID;

			// An aggregate count without grouping always returns exactly one row, so the scalar
			// here is a number and Convert.ToInt32 receives a value even when no row matches.
			return Convert.ToInt32(OleDbHelper.ExecuteScalar(Conn.ConnectionStringACCESS, CommandType.Text,strSql.ToString(),parameters))>0;
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Solvofen.Model.channel model)
		{
			// Inserts every column except ID, which the database fills in, and returns the new
			// row's ID or 0. The column list, the placeholder list and the parameter array below
			// each hold 51 entries in the same order; adding or moving a column means editing all
			// three plus the value assignments.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into k_channel(");
			strSql.Append("Channelname,Channeltype,Parentid,Showintop,Showinbottom,Content,Link,Target,Orderid,SeoTitle,SeoKeywords,SeoDescription,Pagesize,Treelist,Depth,ListTheme,PageTheme,Img,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename)");
			strSql.Append(" values (");
			strSql.Append("@Channelname,@Channeltype,@Parentid,@Showintop,@Showinbottom,@Content,@Link,@Target,@Orderid,@SeoTitle,@SeoKeywords,@SeoDescription,@Pagesize,@Treelist,@Depth,@ListTheme,@PageTheme,@Img,@T1,@T2,@T3,@T4,@T5,@T6,@T7,@T8,@T9,@T10,@T11,@T12,@T13,@T14,@T15,@T16,@C1,@C2,@C3,@C4,@C5,@C6,@C7,@C8,@C9,@C10,@C11,@C12,@C13,@C14,@C15,@C16,@Filename)");
			// Integer columns are declared with 4 bytes, short text columns with 50 characters and
			// SeoDescription with 500, while Content, Treelist and C1 to C16 are LongVarChar with
			// no size given.
			OleDbParameter[] parameters = {
					new OleDbParameter("@Channelname", OleDbType.VarChar,50),
					new OleDbParameter("@Channeltype", OleDbType.VarChar,50),
					new OleDbParameter("@Parentid", OleDbType.Integer,4),
					new OleDbParameter("@Showintop", OleDbType.Integer,4),
					new OleDbParameter("@Showinbottom", OleDbType.Integer,4),
					new OleDbParameter("@Content", OleDbType.LongVarChar),
					new OleDbParameter("@Link", OleDbType.VarChar,50),
					new OleDbParameter("@Target", OleDbType.VarChar,50),
					new OleDbParameter("@Orderid", OleDbType.Integer,4),
					new OleDbParameter("@SeoTitle", OleDbType.VarChar,50),
					new OleDbParameter("@SeoKeywords", OleDbType.VarChar,50),
					new OleDbParameter("@SeoDescription", OleDbType.VarChar,500),
					new OleDbParameter("@Pagesize", OleDbType.Integer,4),
					new OleDbParameter("@Treelist", OleDbType.LongVarChar),
					new OleDbParameter("@Depth", OleDbType.Integer,4),
					new OleDbParameter("@ListTheme", OleDbType.VarChar,50),
					new OleDbParameter("@PageTheme", OleDbType.VarChar,50),
					new OleDbParameter("@Img", OleDbType.VarChar,50),
					new OleDbParameter("@T1", OleDbType.VarChar,50),
					new OleDbParameter("@T2", OleDbType.VarChar,50),
					new OleDbParameter("@T3", OleDbType.VarChar,50),
					new OleDbParameter("@T4", OleDbType.VarChar,50),
					new OleDbParameter("@T5", OleDbType.VarChar,50),
					new OleDbParameter("@T6", OleDbType.VarChar,50),
					new OleDbParameter("@T7", OleDbType.VarChar,50),
					new OleDbParameter("@T8", OleDbType.VarChar,50),
					new OleDbParameter("@T9", OleDbType.VarChar,50),
					new OleDbParameter("@T10", OleDbType.VarChar,50),
					new OleDbParameter("@T11", OleDbType.VarChar,50),
					new OleDbParameter("@T12", OleDbType.VarChar,50),
					new OleDbParameter("@T13", OleDbType.VarChar,50),
					new OleDbParameter("@T14", OleDbType.VarChar,50),
					new OleDbParameter("@T15", OleDbType.VarChar,50),
					new OleDbParameter("@T16", OleDbType.VarChar,50),
					new OleDbParameter("@C1", OleDbType.LongVarChar),
					new OleDbParameter("@C2", OleDbType.LongVarChar),
					new OleDbParameter("@C3", OleDbType.LongVarChar),
					new OleDbParameter("@C4", OleDbType.LongVarChar),
					new OleDbParameter("@C5", OleDbType.LongVarChar),
					new OleDbParameter("@C6", OleDbType.LongVarChar),
					new OleDbParameter("@C7", OleDbType.LongVarChar),
					new OleDbParameter("@C8", OleDbType.LongVarChar),
					new OleDbParameter("@C9", OleDbType.LongVarChar),
					new OleDbParameter("@C10", OleDbType.LongVarChar),
					new OleDbParameter("@C11", OleDbType.LongVarChar),
					new OleDbParameter("@C12", OleDbType.LongVarChar),
					new OleDbParameter("@C13", OleDbType.LongVarChar),
					new OleDbParameter("@C14", OleDbType.LongVarChar),
					new OleDbParameter("@C15", OleDbType.LongVarChar),
					new OleDbParameter("@C16", OleDbType.LongVarChar),
					new OleDbParameter("@Filename", OleDbType.VarChar,50)};
			// Index k carries the k-th placeholder, so parameters[0] is @Channelname and
			// parameters[50] is @Filename. A value put at the wrong index would land in the wrong
			// column without any error as long as its type converts.
			parameters[0].Value = model.Channelname;
			parameters[1].Value = model.Channeltype;
			// Parentid links the new channel to its parent row.
			parameters[2].Value = model.Parentid;
			parameters[3].Value = model.Showintop;
			parameters[4].Value = model.Showinbottom;
			parameters[5].Value = model.Content;
			parameters[6].Value = model.Link;
			parameters[7].Value = model.Target;
			parameters[8].Value = model.Orderid;
			parameters[9].Value = model.SeoTitle;
			parameters[10].Value = model.SeoKeywords;
			parameters[11].Value = model.SeoDescription;
			parameters[12].Value = model.Pagesize;
			// Treelist and Depth are stored exactly as the caller set them on the model; nothing
			// in this method derives them from Parentid, so the caller keeps them consistent with
			// the tree.
			parameters[13].Value = model.Treelist;
			parameters[14].Value = model.Depth;
			parameters[15].Value = model.ListTheme;
			parameters[16].Value = model.PageTheme;
			parameters[17].Value = model.Img;
			// parameters[18] through [33] take T1 to T16 in order, each bound as VarChar of 50.
			parameters[18].Value = model.T1;
			parameters[19].Value = model.T2;
			parameters[20].Value = model.T3;
			parameters[21].Value = model.T4;
			parameters[22].Value = model.T5;
			parameters[23].Value = model.T6;
			parameters[24].Value = model.T7;
			parameters[25].Value = model.T8;
			parameters[26].Value = model.T9;
			parameters[27].Value = model.T10;
			parameters[28].Value = model.T11;
			parameters[29].Value = model.T12;
			parameters[30].Value = model.T13;
			parameters[31].Value = model.T14;
			parameters[32].Value = model.T15;
			parameters[33].Value = model.T16;
			// parameters[34] through [49] take C1 to C16 in order, each bound as LongVarChar.
			parameters[34].Value = model.C1;
			parameters[35].Value = model.C2;
			parameters[36].Value = model.C3;
			parameters[37].Value = model.C4;
			parameters[38].Value = model.C5;
			parameters[39].Value = model.C6;
			parameters[40].Value = model.C7;
			parameters[41].Value = model.C8;
			parameters[42].Value = model.C9;
			parameters[43].Value = model.C10;
			parameters[44].Value = model.C11;
			parameters[45].Value = model.C12;
			parameters[46].Value = model.C13;
			parameters[47].Value = model.C14;
			parameters[48].Value = model.C15;
			parameters[49].Value = model.C16;
			parameters[50].Value = model.Filename;

			 // The insert counts as done when at least one row is affected. The method then runs
			 // max(id) as a separate query and returns that as the new record's ID. Example: with
			 // IDs 1 to 12 present, a row stored with ID 13 makes the method return 13.
			 if (OleDbHelper.ExecuteNonQuery(Conn.ConnectionStringACCESS, CommandType.Text, strSql.ToString(), parameters) > 0)
            {
                string sqlmaxid = "select max(id) from k_channel";
                return Convert.ToInt32(OleDbHelper.ExecuteScalar(Conn.ConnectionStringACCESS, CommandType.Text, sqlmaxid));
            }
            else
            {
                // Zero signals that nothing was inserted; callers that compare the result to 0
                // depend on this path.
                return 0;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Solvofen.Model.channel model)
		{
			// Overwrites all 51 data columns of the row with the given ID from the model. Any
			// property left unset on the model therefore replaces the stored value rather than
			// keeping it. Returns true when at least one row matched.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update k_channel set ");
			strSql.Append("Channelname=@Channelname,");
			strSql.Append("Channeltype=@Channeltype,");
			strSql.Append("Parentid=@Parentid,");
			strSql.Append("Showintop=@Showintop,");
			strSql.Append("Showinbottom=@Showinbottom,");
			strSql.Append("Content=@Content,");
			strSql.Append("Link=@Link,");
			strSql.Append("Target=@Target,");
			strSql.Append("Orderid=@Orderid,");
			strSql.Append("SeoTitle=@SeoTitle,");
			strSql.Append("SeoKeywords=@SeoKeywords,");
			strSql.Append("SeoDescription=@SeoDescription,");
			strSql.Append("Pagesize=@Pagesize,");
			strSql.Append("Treelist=@Treelist,");
			strSql.Append("Depth=@Depth,");
			strSql.Append("ListTheme=@ListTheme,");
			strSql.Append("PageTheme=@PageTheme,");
			strSql.Append("Img=@Img,");
			strSql.Append("T1=@T1,");
			strSql.Append("T2=@T2,");
			strSql.Append("T3=@T3,");
			strSql.Append("T4=@T4,");
			strSql.Append("T5=@T5,");
			strSql.Append("T6=@T6,");
			strSql.Append("T7=@T7,");
			strSql.Append("T8=@T8,");
			strSql.Append("T9=@T9,");
			strSql.Append("T10=@T10,");
			strSql.Append("T11=@T11,");
			strSql.Append("T12=@T12,");
			strSql.Append("T13=@T13,");
			strSql.Append("T14=@T14,");
			strSql.Append("T15=@T15,");
			strSql.Append("T16=@T16,");
			strSql.Append("C1=@C1,");
			strSql.Append("C2=@C2,");
			strSql.Append("C3=@C3,");
			strSql.Append("C4=@C4,");
			strSql.Append("C5=@C5,");
			strSql.Append("C6=@C6,");
			strSql.Append("C7=@C7,");
			strSql.Append("C8=@C8,");
			strSql.Append("C9=@C9,");
			strSql.Append("C10=@C10,");
			strSql.Append("C11=@C11,");
			strSql.Append("C12=@C12,");
			strSql.Append("C13=@C13,");
			strSql.Append("C14=@C14,");
			strSql.Append("C15=@C15,");
			strSql.Append("C16=@C16,");
			strSql.Append("Filename=@Filename");
			strSql.Append(" where ID=@ID");
			// The same 51 parameters in the same order as in Add, with @ID appended last because
			// the where clause holds the final placeholder; under positional binding, moving @ID
			// elsewhere would shift every value by one column.
			OleDbParameter[] parameters = {
					new OleDbParameter("@Channelname", OleDbType.VarChar,50),
					new OleDbParameter("@Channeltype", OleDbType.VarChar,50),
					new OleDbParameter("@Parentid", OleDbType.Integer,4),
					new OleDbParameter("@Showintop", OleDbType.Integer,4),
					new OleDbParameter("@Showinbottom", OleDbType.Integer,4),
					new OleDbParameter("@Content", OleDbType.LongVarChar),
					new OleDbParameter("@Link", OleDbType.VarChar,50),
					new OleDbParameter("@Target", OleDbType.VarChar,50),
					new OleDbParameter("@Orderid", OleDbType.Integer,4),
					new OleDbParameter("@SeoTitle", OleDbType.VarChar,50),
					new OleDbParameter("@SeoKeywords", OleDbType.VarChar,50),
					new OleDbParameter("@SeoDescription", OleDbType.VarChar,500),
					new OleDbParameter("@Pagesize", OleDbType.Integer,4),
					new OleDbParameter("@Treelist", OleDbType.LongVarChar),
					new OleDbParameter("@Depth", OleDbType.Integer,4),
					new OleDbParameter("@ListTheme", OleDbType.VarChar,50),
					new OleDbParameter("@PageTheme", OleDbType.VarChar,50),
					new OleDbParameter("@Img", OleDbType.VarChar,50),
					new OleDbParameter("@T1", OleDbType.VarChar,50),
					new OleDbParameter("@T2", OleDbType.VarChar,50),
					new OleDbParameter("@T3", OleDbType.VarChar,50),
					new OleDbParameter("@T4", OleDbType.VarChar,50),
					new OleDbParameter("@T5", OleDbType.VarChar,50),
					new OleDbParameter("@T6", OleDbType.VarChar,50),
					new OleDbParameter("@T7", OleDbType.VarChar,50),
					new OleDbParameter("@T8", OleDbType.VarChar,50),
					new OleDbParameter("@T9", OleDbType.VarChar,50),
					new OleDbParameter("@T10", OleDbType.VarChar,50),
					new OleDbParameter("@T11", OleDbType.VarChar,50),
					new OleDbParameter("@T12", OleDbType.VarChar,50),
					new OleDbParameter("@T13", OleDbType.VarChar,50),
					new OleDbParameter("@T14", OleDbType.VarChar,50),
					new OleDbParameter("@T15", OleDbType.VarChar,50),
					new OleDbParameter("@T16", OleDbType.VarChar,50),
					new OleDbParameter("@C1", OleDbType.LongVarChar),
					new OleDbParameter("@C2", OleDbType.LongVarChar),
					new OleDbParameter("@C3", OleDbType.LongVarChar),
					new OleDbParameter("@C4", OleDbType.LongVarChar),
					new OleDbParameter("@C5", OleDbType.LongVarChar),
					new OleDbParameter("@C6", OleDbType.LongVarChar),
					new OleDbParameter("@C7", OleDbType.LongVarChar),
					new OleDbParameter("@C8", OleDbType.LongVarChar),
					new OleDbParameter("@C9", OleDbType.LongVarChar),
					new OleDbParameter("@C10", OleDbType.LongVarChar),
					new OleDbParameter("@C11", OleDbType.LongVarChar),
					new OleDbParameter("@C12", OleDbType.LongVarChar),
					new OleDbParameter("@C13", OleDbType.LongVarChar),
					new OleDbParameter("@C14", OleDbType.LongVarChar),
					new OleDbParameter("@C15", OleDbType.LongVarChar),
					new OleDbParameter("@C16", OleDbType.LongVarChar),
					new OleDbParameter("@Filename", OleDbType.VarChar,50),
					new OleDbParameter("@ID", OleDbType.Integer,4)};
			// Assignments 0 to 50 match Add exactly, so the two methods can be compared statement
			// by statement when a column changes.
			parameters[0].Value = model.Channelname;
			parameters[1].Value = model.Channeltype;
			parameters[2].Value = model.Parentid;
			parameters[3].Value = model.Showintop;
			parameters[4].Value = model.Showinbottom;
			parameters[5].Value = model.Content;
			parameters[6].Value = model.Link;
			parameters[7].Value = model.Target;
			parameters[8].Value = model.Orderid;
			parameters[9].Value = model.SeoTitle;
			parameters[10].Value = model.SeoKeywords;
			parameters[11].Value = model.SeoDescription;
			parameters[12].Value = model.Pagesize;
			parameters[13].Value = model.Treelist;
			parameters[14].Value = model.Depth;
			parameters[15].Value = model.ListTheme;
			parameters[16].Value = model.PageTheme;
			parameters[17].Value = model.Img;
			parameters[18].Value = model.T1;
			parameters[19].Value = model.T2;
			parameters[20].Value = model.T3;
			parameters[21].Value = model.T4;
			parameters[22].Value = model.T5;
			parameters[23].Value = model.T6;
			parameters[24].Value = model.T7;
			parameters[25].Value = model.T8;
			parameters[26].Value = model.T9;
			parameters[27].Value = model.T10;
			parameters[28].Value = model.T11;
			parameters[29].Value = model.T12;
			parameters[30].Value = model.T13;
			parameters[31].Value = model.T14;
			parameters[32].Value = model.T15;
			parameters[33].Value = model.T16;
			parameters[34].Value = model.C1;
			parameters[35].Value = model.C2;
			parameters[36].Value = model.C3;
			parameters[37].Value = model.C4;
			parameters[38].Value = model.C5;
			parameters[39].Value = model.C6;
			parameters[40].Value = model.C7;
			parameters[41].Value = model.C8;
			parameters[42].Value = model.C9;
			parameters[43].Value = model.C10;
			parameters[44].Value = model.C11;
			parameters[45].Value = model.C12;
			parameters[46].Value = model.C13;
			parameters[47].Value = model.C14;
			parameters[48].Value = model.C15;
			parameters[49].Value = model.C16;
			parameters[50].Value = model.Filename;
			// ID takes index 51, the final slot, matching the where clause.
			parameters[51].Value = model.ID;

			// An ID that matches no row is not an error: ExecuteNonQuery returns 0 and the method
			// returns false.
			int rows=OleDbHelper.ExecuteNonQuery(Conn.ConnectionStringACCESS, CommandType.Text,strSql.ToString(),parameters);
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
			
			// Removes the single row with this ID and reports whether one was removed. Rows whose
			// Parentid points at it are not touched by this statement.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from k_channel ");
			strSql.Append(" where ID=@ID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
			parameters[0].Value = ID;

			// A false result means no row had this ID; the statement does not fail in that case.
			int rows=OleDbHelper.ExecuteNonQuery(Conn.ConnectionStringACCESS, CommandType.Text,strSql.ToString(),parameters);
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
			// Deletes every row whose ID appears in a comma-separated list after SafeIdList
			// reduces the list to integer entries. Example: "3, x ,5" becomes "3,5", so rows 3 and
			// 5 are deleted and the non-numeric entry is dropped. Returns true when any row was
			// deleted, even if some listed IDs did not exist.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from k_channel ");
			strSql.Append(" where ID in ("+SafeIdList(IDlist) + ")  ");
			// No parameter array is passed; the ID list is written into the SQL text itself, which
			// is why it goes through SafeIdList first.
			int rows=OleDbHelper.ExecuteNonQuery(Conn.ConnectionStringACCESS, CommandType.Text,strSql.ToString());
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
		/// 只保留ID列表中的整数
		/// </summary>
		private static string SafeIdList(string IDlist)
		{
			// Splits on commas, trims each piece and keeps only pieces that int.TryParse accepts,
			// each written back from the parsed int. A null list yields an empty string. Example:
			// " 4,abc, 007 ,4,-2" gives "4,7,4,-2": duplicates and negatives stay, leading zeros
			// go, and the order is kept.
			List<string> ids=new List<string>();
			if(IDlist!=null)
			{
				foreach(string item in IDlist.Split(','))
				{
					int id;
					// TryParse fails on empty pieces, on text and on values outside the int range,
					// so in "1,,2" or "5,99999999999" those entries contribute nothing.
					if(int.TryParse(item.Trim(),out id))
					{
						ids.Add(id.ToString());
					}
				}
			}
			// Joining with bare commas gives text that fits directly inside an SQL in (...)
			// clause.
			return string.Join(",",ids.ToArray());
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Solvofen.Model.channel GetModel(int ID)
		{
			
			// Loads one channel by ID into a new model, or returns null when no row has that ID.
			// The select lists ID plus the same 51 columns as Add, and top 1 caps the result at
			// one row.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 ID,Channelname,Channeltype,Parentid,Showintop,Showinbottom,Content,Link,Target,Orderid,SeoTitle,SeoKeywords,SeoDescription,Pagesize,Treelist,Depth,ListTheme,PageTheme,Img,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename from k_channel ");
			strSql.Append(" where ID=@ID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
			parameters[0].Value = ID;

			// The model is built before the query but is returned only when a row is found.
			Solvofen.Model.channel model=new Solvofen.Model.channel();
			DataSet ds=OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS, CommandType.Text,strSql.ToString(),parameters);
			// An empty result leads to the null return below, so callers must check the result
			// before reading properties.
			if(ds.Tables[0].Rows.Count>0)
			{
				// Integer columns are tested through ToString: a database NULL arrives as DBNull,
				// whose text is empty, so the property keeps its default instead of int.Parse
				// throwing on "".
				if(ds.Tables[0].Rows[0]["ID"].ToString()!="")
				{
					model.ID=int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
				}
				// The DataRow indexer gives DBNull rather than null for a NULL value, and DBNull
				// turns into an empty string through ToString, so a NULL text column is stored on
				// the model as "".
				if(ds.Tables[0].Rows[0]["Channelname"]!=null)
				{
					model.Channelname=ds.Tables[0].Rows[0]["Channelname"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Channeltype"]!=null)
				{
					model.Channeltype=ds.Tables[0].Rows[0]["Channeltype"].ToString();
				}
				// Parentid, Showintop, Showinbottom, Orderid, Pagesize and Depth are the integer
				// columns in this mapping; all other columns are copied as text.
				if(ds.Tables[0].Rows[0]["Parentid"].ToString()!="")
				{
					model.Parentid=int.Parse(ds.Tables[0].Rows[0]["Parentid"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Showintop"].ToString()!="")
				{
					model.Showintop=int.Parse(ds.Tables[0].Rows[0]["Showintop"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Showinbottom"].ToString()!="")
				{
					model.Showinbottom=int.Parse(ds.Tables[0].Rows[0]["Showinbottom"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Content"]!=null)
				{
					model.Content=ds.Tables[0].Rows[0]["Content"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Link"]!=null)
				{
					model.Link=ds.Tables[0].Rows[0]["Link"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Target"]!=null)
				{
					model.Target=ds.Tables[0].Rows[0]["Target"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Orderid"].ToString()!="")
				{
					model.Orderid=int.Parse(ds.Tables[0].Rows[0]["Orderid"].ToString());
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
				if(ds.Tables[0].Rows[0]["Pagesize"].ToString()!="")
				{
					model.Pagesize=int.Parse(ds.Tables[0].Rows[0]["Pagesize"].ToString());
				}
				// Treelist is copied as stored; GetListNav and GetList(int) search this same text
				// for an id with a comma on each side.
				if(ds.Tables[0].Rows[0]["Treelist"]!=null)
				{
					model.Treelist=ds.Tables[0].Rows[0]["Treelist"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Depth"].ToString()!="")
				{
					model.Depth=int.Parse(ds.Tables[0].Rows[0]["Depth"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ListTheme"]!=null)
				{
					model.ListTheme=ds.Tables[0].Rows[0]["ListTheme"].ToString();
				}
				if(ds.Tables[0].Rows[0]["PageTheme"]!=null)
				{
					model.PageTheme=ds.Tables[0].Rows[0]["PageTheme"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Img"]!=null)
				{
					model.Img=ds.Tables[0].Rows[0]["Img"].ToString();
				}
				// T1 to T16 and C1 to C16 follow the text rule, each becoming "" when the column
				// is NULL.
				if(ds.Tables[0].Rows[0]["T1"]!=null)
				{
					model.T1=ds.Tables[0].Rows[0]["T1"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T2"]!=null)
				{
					model.T2=ds.Tables[0].Rows[0]["T2"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T3"]!=null)
				{
					model.T3=ds.Tables[0].Rows[0]["T3"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T4"]!=null)
				{
					model.T4=ds.Tables[0].Rows[0]["T4"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T5"]!=null)
				{
					model.T5=ds.Tables[0].Rows[0]["T5"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T6"]!=null)
				{
					model.T6=ds.Tables[0].Rows[0]["T6"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T7"]!=null)
				{
					model.T7=ds.Tables[0].Rows[0]["T7"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T8"]!=null)
				{
					model.T8=ds.Tables[0].Rows[0]["T8"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T9"]!=null)
				{
					model.T9=ds.Tables[0].Rows[0]["T9"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T10"]!=null)
				{
					model.T10=ds.Tables[0].Rows[0]["T10"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T11"]!=null)
				{
					model.T11=ds.Tables[0].Rows[0]["T11"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T12"]!=null)
				{
					model.T12=ds.Tables[0].Rows[0]["T12"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T13"]!=null)
				{
					model.T13=ds.Tables[0].Rows[0]["T13"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T14"]!=null)
				{
					model.T14=ds.Tables[0].Rows[0]["T14"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T15"]!=null)
				{
					model.T15=ds.Tables[0].Rows[0]["T15"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T16"]!=null)
				{
					model.T16=ds.Tables[0].Rows[0]["T16"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C1"]!=null)
				{
					model.C1=ds.Tables[0].Rows[0]["C1"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C2"]!=null)
				{
					model.C2=ds.Tables[0].Rows[0]["C2"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C3"]!=null)
				{
					model.C3=ds.Tables[0].Rows[0]["C3"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C4"]!=null)
				{
					model.C4=ds.Tables[0].Rows[0]["C4"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C5"]!=null)
				{
					model.C5=ds.Tables[0].Rows[0]["C5"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C6"]!=null)
				{
					model.C6=ds.Tables[0].Rows[0]["C6"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C7"]!=null)
				{
					model.C7=ds.Tables[0].Rows[0]["C7"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C8"]!=null)
				{
					model.C8=ds.Tables[0].Rows[0]["C8"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C9"]!=null)
				{
					model.C9=ds.Tables[0].Rows[0]["C9"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C10"]!=null)
				{
					model.C10=ds.Tables[0].Rows[0]["C10"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C11"]!=null)
				{
					model.C11=ds.Tables[0].Rows[0]["C11"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C12"]!=null)
				{
					model.C12=ds.Tables[0].Rows[0]["C12"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C13"]!=null)
				{
					model.C13=ds.Tables[0].Rows[0]["C13"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C14"]!=null)
				{
					model.C14=ds.Tables[0].Rows[0]["C14"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C15"]!=null)
				{
					model.C15=ds.Tables[0].Rows[0]["C15"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C16"]!=null)
				{
					model.C16=ds.Tables[0].Rows[0]["C16"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Filename"]!=null)
				{
					model.Filename=ds.Tables[0].Rows[0]["Filename"].ToString();
				}
				// All 52 selected columns have been copied by this point.
				return model;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Solvofen.Model.channel GetModelByFilename(string Filename)
		{
			
			// The row is chosen by Filename instead of ID. With no order by, when several rows
			// share a Filename, which one top 1 returns is left to the database.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 ID,Channelname,Channeltype,Parentid,Showintop,Showinbottom,Content,Link,Target,Orderid,SeoTitle,SeoKeywords,SeoDescription,Pagesize,Treelist,Depth,ListTheme,PageTheme,Img,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename from k_channel ");
			strSql.Append(" where Filename=@Filename");
			OleDbParameter[] parameters = {
					new OleDbParameter("@Filename", OleDbType.VarChar,200)			};
			parameters[0].Value = Filename;

			Solvofen.Model.channel model=new Solvofen.Model.channel();
			// The result is read from the first table of the DataSet, as in every read in this
			// class.
			DataSet ds=OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS, CommandType.Text,strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// The copying below mirrors GetModel step for step: integer columns are parsed
				// only when their text is non-empty, and text columns turn NULL into an empty
				// string.
				if(ds.Tables[0].Rows[0]["ID"].ToString()!="")
				{
					model.ID=int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Channelname"]!=null)
				{
					model.Channelname=ds.Tables[0].Rows[0]["Channelname"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Channeltype"]!=null)
				{
					model.Channeltype=ds.Tables[0].Rows[0]["Channeltype"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Parentid"].ToString()!="")
				{
					model.Parentid=int.Parse(ds.Tables[0].Rows[0]["Parentid"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Showintop"].ToString()!="")
				{
					model.Showintop=int.Parse(ds.Tables[0].Rows[0]["Showintop"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Showinbottom"].ToString()!="")
				{
					model.Showinbottom=int.Parse(ds.Tables[0].Rows[0]["Showinbottom"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Content"]!=null)
				{
					model.Content=ds.Tables[0].Rows[0]["Content"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Link"]!=null)
				{
					model.Link=ds.Tables[0].Rows[0]["Link"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Target"]!=null)
				{
					model.Target=ds.Tables[0].Rows[0]["Target"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Orderid"].ToString()!="")
				{
					model.Orderid=int.Parse(ds.Tables[0].Rows[0]["Orderid"].ToString());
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
				if(ds.Tables[0].Rows[0]["Pagesize"].ToString()!="")
				{
					model.Pagesize=int.Parse(ds.Tables[0].Rows[0]["Pagesize"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Treelist"]!=null)
				{
					model.Treelist=ds.Tables[0].Rows[0]["Treelist"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Depth"].ToString()!="")
				{
					model.Depth=int.Parse(ds.Tables[0].Rows[0]["Depth"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ListTheme"]!=null)
				{
					model.ListTheme=ds.Tables[0].Rows[0]["ListTheme"].ToString();
				}
				if(ds.Tables[0].Rows[0]["PageTheme"]!=null)
				{
					model.PageTheme=ds.Tables[0].Rows[0]["PageTheme"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Img"]!=null)
				{
					model.Img=ds.Tables[0].Rows[0]["Img"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T1"]!=null)
				{
					model.T1=ds.Tables[0].Rows[0]["T1"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T2"]!=null)
				{
					model.T2=ds.Tables[0].Rows[0]["T2"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T3"]!=null)
				{
					model.T3=ds.Tables[0].Rows[0]["T3"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T4"]!=null)
				{
					model.T4=ds.Tables[0].Rows[0]["T4"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T5"]!=null)
				{
					model.T5=ds.Tables[0].Rows[0]["T5"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T6"]!=null)
				{
					model.T6=ds.Tables[0].Rows[0]["T6"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T7"]!=null)
				{
					model.T7=ds.Tables[0].Rows[0]["T7"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T8"]!=null)
				{
					model.T8=ds.Tables[0].Rows[0]["T8"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T9"]!=null)
				{
					model.T9=ds.Tables[0].Rows[0]["T9"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T10"]!=null)
				{
					model.T10=ds.Tables[0].Rows[0]["T10"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T11"]!=null)
				{
					model.T11=ds.Tables[0].Rows[0]["T11"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T12"]!=null)
				{
					model.T12=ds.Tables[0].Rows[0]["T12"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T13"]!=null)
				{
					model.T13=ds.Tables[0].Rows[0]["T13"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T14"]!=null)
				{
					model.T14=ds.Tables[0].Rows[0]["T14"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T15"]!=null)
				{
					model.T15=ds.Tables[0].Rows[0]["T15"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T16"]!=null)
				{
					model.T16=ds.Tables[0].Rows[0]["T16"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C1"]!=null)
				{
					model.C1=ds.Tables[0].Rows[0]["C1"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C2"]!=null)
				{
					model.C2=ds.Tables[0].Rows[0]["C2"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C3"]!=null)
				{
					model.C3=ds.Tables[0].Rows[0]["C3"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C4"]!=null)
				{
					model.C4=ds.Tables[0].Rows[0]["C4"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C5"]!=null)
				{
					model.C5=ds.Tables[0].Rows[0]["C5"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C6"]!=null)
				{
					model.C6=ds.Tables[0].Rows[0]["C6"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C7"]!=null)
				{
					model.C7=ds.Tables[0].Rows[0]["C7"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C8"]!=null)
				{
					model.C8=ds.Tables[0].Rows[0]["C8"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C9"]!=null)
				{
					model.C9=ds.Tables[0].Rows[0]["C9"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C10"]!=null)
				{
					model.C10=ds.Tables[0].Rows[0]["C10"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C11"]!=null)
				{
					model.C11=ds.Tables[0].Rows[0]["C11"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C12"]!=null)
				{
					model.C12=ds.Tables[0].Rows[0]["C12"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C13"]!=null)
				{
					model.C13=ds.Tables[0].Rows[0]["C13"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C14"]!=null)
				{
					model.C14=ds.Tables[0].Rows[0]["C14"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C15"]!=null)
				{
					model.C15=ds.Tables[0].Rows[0]["C15"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C16"]!=null)
				{
					model.C16=ds.Tables[0].Rows[0]["C16"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Filename"]!=null)
				{
					model.Filename=ds.Tables[0].Rows[0]["Filename"].ToString();
				}
				return model;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			// Returns all columns of rows matching strWhere, sorted by Orderid ascending and then
			// by ID descending. strWhere is inserted verbatim after "where"; a blank string
			// selects every row, and null is not accepted because Trim is called on it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,Channelname,Channeltype,Parentid,Showintop,Showinbottom,Content,Link,Target,Orderid,SeoTitle,SeoKeywords,SeoDescription,Pagesize,Treelist,Depth,ListTheme,PageTheme,Img,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename  ");
			strSql.Append(" FROM k_channel ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// Example: rows (Orderid 1, ID 5), (Orderid 1, ID 9) and (Orderid 0, ID 2) come back
			// in the order 2, 9, 5.
			strSql.Append("  order by OrderID asc,Id desc");
            return OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS, CommandType.Text, strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			// Works like GetList(string) but adds an optional row cap and a caller-chosen sort. A
			// Top above zero adds "top N"; zero or a negative value returns every matching row.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			{
				// Access's top keeps rows tied with the last one on the sort key, so top 5 can
				// return more than five rows when sort values repeat.
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,Channelname,Channeltype,Parentid,Showintop,Showinbottom,Content,Link,Target,Orderid,SeoTitle,SeoKeywords,SeoDescription,Pagesize,Treelist,Depth,ListTheme,PageTheme,Img,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename  ");
			strSql.Append(" FROM k_channel ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// "order by" is always appended, so filedOrder must hold a sort expression such as
			// "Orderid asc".
			strSql.Append(" order by " + filedOrder);
            return OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS, CommandType.Text, strSql.ToString());
		}

		/// <summary>
		/// 获得导航路径数据
		/// </summary>
		public DataSet GetListNav(int Parentid,int Channelid)
		{
			// Selects rows whose Treelist contains the Parentid value with a comma on each side
			// and whose Depth is no greater than the Depth of the row with ID Channelid, sorted
			// from shallowest to deepest. Example: for Parentid 4, a Treelist of ",1,4,9," matches
			// while ",14," does not, because the pattern needs ",4,".
			string sql="select ID,Channelname,Channeltype,Parentid,Showintop,Showinbottom,Content,Link,Target,Orderid,SeoTitle,SeoKeywords,SeoDescription,Pagesize,Treelist,Depth,ListTheme,PageTheme,Img,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename  from k_channel where TreeList like '%,"+Parentid+",%' and  Depth<=(select min(Depth) from k_channel where id=@Channelid) order by Depth ";
			OleDbParameter[] parameters ={
											new OleDbParameter("@Channelid",OleDbType.Integer)
										 };
			// Only @Channelid is bound as a parameter, and Parentid, being an int, enters the text
			// as digits. If no row has ID Channelid, the subquery gives NULL, no Depth comparison
			// holds, and the result is empty.
			parameters[0].Value=Channelid;
			return OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS, CommandType.Text, sql, parameters);

		}
		/// <summary>
		/// 根据ID列表获得数据
		/// </summary>
		public DataSet GetTreeList(string TreeList)
		{
			// Returns the rows whose IDs appear in a comma-separated list, ordered by Depth. The
			// list is reduced by SafeIdList and written into the in (...) clause, so the order of
			// IDs in the list does not affect the order of the result.
			string sql="select ID,Channelname,Channeltype,Parentid,Showintop,Showinbottom,Content,Link,Target,Orderid,SeoTitle,SeoKeywords,SeoDescription,Pagesize,Treelist,Depth,ListTheme,PageTheme,Img,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename  from k_channel where ID in ("+SafeIdList(TreeList)+")  order by Depth ";
			OleDbParameter[] parameters ={
										 	new OleDbParameter("@TreeList",SqlDbType.VarChar)
										 };
			parameters[0].Value=TreeList;
			return OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS, CommandType.Text, sql, parameters);

		}




		/// <summary>
		/// Appends every descendant of PId to data, depth first: each child row is added, then its
		/// own children through a recursive call, before the next sibling. Siblings come in Orderid
		/// ascending, ID descending order. Example: if 0 has children A (ID 1) and B (ID 2) with
		/// equal Orderid, and A has child C (ID 3), the rows land as B, A, C.
		/// </summary>
		private void GetChannelChild(DataTable data,int PId)
		{
			// Each call fetches only the direct children of PId, so the method runs once for the
			// starting id and once for each descendant, issuing one query per run.
			string sql="select ID,Channelname,Channeltype,Parentid,Showintop,Showinbottom,Content,Link,Target,Orderid,SeoTitle,SeoKeywords,SeoDescription,Pagesize,Treelist,Depth,ListTheme,PageTheme,[Img],T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename  from k_channel where ParentId=@PId order by OrderID asc,Id desc";
			OleDbParameter[] parameters ={
										 	new OleDbParameter("@PId",OleDbType.Integer)
										 };
			parameters[0].Value=PId;
			DataSet ds=OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS, CommandType.Text, sql, parameters);
			if (ds.Tables[0].Rows.Count>0)
			{
				for(int i=0;i<ds.Tables[0].Rows.Count;i++)
				{
					// dr is filled by position, so index k must match the k-th column GetDataSet
					// adds; Id is index 0 and Filename is index 51.
					DataRow row = ds.Tables[0].Rows[i];
					DataRow dr=data.NewRow();
					// DataRow lookup by column name ignores case when no two columns differ only
					// by case, so "Id" finds the selected ID column.
					dr[0]=int.Parse(row["Id"].ToString());
					dr[1]=row["Channelname"].ToString();
					dr[2]=row["Channeltype"].ToString();
					// Integer columns are parsed here with no empty-text check, unlike GetModel: a
					// NULL in Parentid, Showintop, Showinbottom, Orderid, Pagesize or Depth gives
					// empty text, int.Parse throws FormatException, and the whole walk ends.
					dr[3]=int.Parse(row["Parentid"].ToString());
					dr[4]=int.Parse(row["Showintop"].ToString());
					dr[5]=int.Parse(row["Showinbottom"].ToString());
					dr[6]=row["Content"].ToString();
					dr[7]=row["Link"].ToString();
					dr[8]=row["Target"].ToString();
					dr[9]=int.Parse(row["Orderid"].ToString());
					dr[10]=row["SeoTitle"].ToString();
					dr[11]=row["SeoKeywords"].ToString();
					dr[12]=row["SeoDescription"].ToString();
					dr[13]=int.Parse(row["Pagesize"].ToString());
					dr[14]=row["Treelist"].ToString();
					dr[15]=int.Parse(row["Depth"].ToString());
					dr[16]=row["ListTheme"].ToString();
					dr[17]=row["PageTheme"].ToString();
					dr[18]=row["Img"].ToString();
					dr[19]=row["T1"].ToString();
					dr[20]=row["T2"].ToString();
					dr[21]=row["T3"].ToString();
					dr[22]=row["T4"].ToString();
					dr[23]=row["T5"].ToString();
					dr[24]=row["T6"].ToString();
					dr[25]=row["T7"].ToString();
					dr[26]=row["T8"].ToString();
					dr[27]=row["T9"].ToString();
					dr[28]=row["T10"].ToString();
					dr[29]=row["T11"].ToString();
					dr[30]=row["T12"].ToString();
					dr[31]=row["T13"].ToString();
					dr[32]=row["T14"].ToString();
					dr[33]=row["T15"].ToString();
					dr[34]=row["T16"].ToString();
					dr[35]=row["C1"].ToString();
					dr[36]=row["C2"].ToString();
					dr[37]=row["C3"].ToString();
					dr[38]=row["C4"].ToString();
					dr[39]=row["C5"].ToString();
					dr[40]=row["C6"].ToString();
					dr[41]=row["C7"].ToString();
					dr[42]=row["C8"].ToString();
					dr[43]=row["C9"].ToString();
					dr[44]=row["C10"].ToString();
					dr[45]=row["C11"].ToString();
					dr[46]=row["C12"].ToString();
					dr[47]=row["C13"].ToString();
					dr[48]=row["C14"].ToString();
					dr[49]=row["C15"].ToString();
					dr[50]=row["C16"].ToString();
					dr[51]=row["Filename"].ToString();
                    // The row is added before the recursive call, so a parent always comes before
                    // its descendants in the table.
                    data.Rows.Add(dr);
					// No record of visited ids is kept, so a Parentid chain that leads back to an
					// earlier row would keep this recursion going until the stack runs out.
					GetChannelChild(data,int.Parse(row["Id"].ToString()));
				}
			}
		}


		/// <summary>
		/// Returns a DataSet with one table holding all descendants of PId in depth-first order.
		/// PId's own row is left out, because GetChannelChild only fetches rows whose ParentId
		/// equals the id it is given. An id with no children yields an empty table with the full
		/// column set.
		/// </summary>
		public DataSet GetDataSet(int PId)
		{
			
			DataSet ds=new DataSet();
			DataTable data=new DataTable();
			// Builds 52 typed columns, Id plus the same 51 data columns as Add, with integer
			// columns typed int and the rest string. GetChannelChild writes into them by index, so
			// this order and the dr indexes there must change together.
			DataColumn dcId = new DataColumn("Id",typeof(int));
			DataColumn dcChannelname = new DataColumn("Channelname",typeof(string));
			DataColumn dcChanneltype = new DataColumn("Channeltype",typeof(string));
			DataColumn dcParentid = new DataColumn("Parentid",typeof(int));
			DataColumn dcShowintop = new DataColumn("Showintop",typeof(int));
			DataColumn dcShowinbottom = new DataColumn("Showinbottom",typeof(int));
			DataColumn dcContent = new DataColumn("Content",typeof(string));
			DataColumn dcLink = new DataColumn("Link",typeof(string));
			DataColumn dcTarget = new DataColumn("Target",typeof(string));
			DataColumn dcOrderid = new DataColumn("Orderid",typeof(int));
			DataColumn dcSeoTitle = new DataColumn("SeoTitle",typeof(string));
			DataColumn dcSeoKeywords = new DataColumn("SeoKeywords",typeof(string));
			DataColumn dcSeoDescription = new DataColumn("SeoDescription",typeof(string));
			DataColumn dcPagesize = new DataColumn("Pagesize",typeof(int));
			DataColumn dcTreelist = new DataColumn("Treelist",typeof(string));
			DataColumn dcDepth = new DataColumn("Depth",typeof(int));
			DataColumn dcListTheme = new DataColumn("ListTheme",typeof(string));
			DataColumn dcPageTheme = new DataColumn("PageTheme",typeof(string));
			DataColumn dcImg = new DataColumn("Img",typeof(string));
			DataColumn dcT1 = new DataColumn("T1",typeof(string));
			DataColumn dcT2 = new DataColumn("T2",typeof(string));
			DataColumn dcT3 = new DataColumn("T3",typeof(string));
			DataColumn dcT4 = new DataColumn("T4",typeof(string));
			DataColumn dcT5 = new DataColumn("T5",typeof(string));
			DataColumn dcT6 = new DataColumn("T6",typeof(string));
			DataColumn dcT7 = new DataColumn("T7",typeof(string));
			DataColumn dcT8 = new DataColumn("T8",typeof(string));
			DataColumn dcT9 = new DataColumn("T9",typeof(string));
			DataColumn dcT10 = new DataColumn("T10",typeof(string));
			DataColumn dcT11 = new DataColumn("T11",typeof(string));
			DataColumn dcT12 = new DataColumn("T12",typeof(string));
			DataColumn dcT13 = new DataColumn("T13",typeof(string));
			DataColumn dcT14 = new DataColumn("T14",typeof(string));
			DataColumn dcT15 = new DataColumn("T15",typeof(string));
			DataColumn dcT16 = new DataColumn("T16",typeof(string));
			DataColumn dcC1 = new DataColumn("C1",typeof(string));
			DataColumn dcC2 = new DataColumn("C2",typeof(string));
			DataColumn dcC3 = new DataColumn("C3",typeof(string));
			DataColumn dcC4 = new DataColumn("C4",typeof(string));
			DataColumn dcC5 = new DataColumn("C5",typeof(string));
			DataColumn dcC6 = new DataColumn("C6",typeof(string));
			DataColumn dcC7 = new DataColumn("C7",typeof(string));
			DataColumn dcC8 = new DataColumn("C8",typeof(string));
			DataColumn dcC9 = new DataColumn("C9",typeof(string));
			DataColumn dcC10 = new DataColumn("C10",typeof(string));
			DataColumn dcC11 = new DataColumn("C11",typeof(string));
			DataColumn dcC12 = new DataColumn("C12",typeof(string));
			DataColumn dcC13 = new DataColumn("C13",typeof(string));
			DataColumn dcC14 = new DataColumn("C14",typeof(string));
			DataColumn dcC15 = new DataColumn("C15",typeof(string));
			DataColumn dcC16 = new DataColumn("C16",typeof(string));
			DataColumn dcFilename = new DataColumn("Filename",typeof(string));
			data.Columns.Add(dcId);
			data.Columns.Add(dcChannelname);
			data.Columns.Add(dcChanneltype);
			data.Columns.Add(dcParentid);
			data.Columns.Add(dcShowintop);
			data.Columns.Add(dcShowinbottom);
			data.Columns.Add(dcContent);
			data.Columns.Add(dcLink);
			data.Columns.Add(dcTarget);
			data.Columns.Add(dcOrderid);
			data.Columns.Add(dcSeoTitle);
			data.Columns.Add(dcSeoKeywords);
			data.Columns.Add(dcSeoDescription);
			data.Columns.Add(dcPagesize);
			data.Columns.Add(dcTreelist);
			data.Columns.Add(dcDepth);
			data.Columns.Add(dcListTheme);
			data.Columns.Add(dcPageTheme);
			data.Columns.Add(dcImg);
			data.Columns.Add(dcT1);
			data.Columns.Add(dcT2);
			data.Columns.Add(dcT3);
			data.Columns.Add(dcT4);
			data.Columns.Add(dcT5);
			data.Columns.Add(dcT6);
			data.Columns.Add(dcT7);
			data.Columns.Add(dcT8);
			data.Columns.Add(dcT9);
			data.Columns.Add(dcT10);
			data.Columns.Add(dcT11);
			data.Columns.Add(dcT12);
			data.Columns.Add(dcT13);
			data.Columns.Add(dcT14);
			data.Columns.Add(dcT15);
			data.Columns.Add(dcT16);
			data.Columns.Add(dcC1);
			data.Columns.Add(dcC2);
			data.Columns.Add(dcC3);
			data.Columns.Add(dcC4);
			data.Columns.Add(dcC5);
			data.Columns.Add(dcC6);
			data.Columns.Add(dcC7);
			data.Columns.Add(dcC8);
			data.Columns.Add(dcC9);
			data.Columns.Add(dcC10);
			data.Columns.Add(dcC11);
			data.Columns.Add(dcC12);
			data.Columns.Add(dcC13);
			data.Columns.Add(dcC14);
			data.Columns.Add(dcC15);
			data.Columns.Add(dcC16);
			data.Columns.Add(dcFilename);

			// The table is filled before it joins the DataSet, and the recursive walk is the only
			// source of its rows.
			GetChannelChild(data,PId);
			ds.Tables.Add(data);
			return ds;
		}

		/// <summary>
		/// 获得数据总数
		/// </summary>
		public int GetCount(string strWhere)
		{
			// Counts rows matching strWhere, which is inserted verbatim after "where" as in
			// GetList(string); a blank string counts every row and null is not accepted because of
			// Trim. count(ID) skips rows whose ID is NULL.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(ID) ");
			strSql.Append(" FROM k_channel ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            return Convert.ToInt32(OleDbHelper.ExecuteScalar(Conn.ConnectionStringACCESS, CommandType.Text, strSql.ToString()));
		}

        /// <summary>
        /// 获得某栏目下的所有子栏目
        /// </summary>
		public DataSet GetList(int Parentid)
		{
			// Returns every row whose Treelist contains Parentid with a comma on each side, in no
			// set order since there is no order by. Parentid enters the SQL text directly as an
			// int.
			string sql="select ID,Channelname,Channeltype,Parentid,Showintop,Showinbottom,Content,Link,Target,Orderid,SeoTitle,SeoKeywords,SeoDescription,Pagesize,Treelist,Depth,ListTheme,PageTheme,Img,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename  from k_channel where TreeList like '%,"+Parentid+",%' ";
			OleDbParameter[] parameters ={
										 	new OleDbParameter("@Parentid",SqlDbType.Int)
										 };
			parameters[0].Value=Parentid;
			return OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS, CommandType.Text, sql, parameters);
		}


		/// <summary>
		/// Loads the first row whose Channeltype equals the fixed literal in the where clause, or
		/// returns null if there is none. The query has no parameters and no order by, so when
		/// several rows carry that type, the database picks which one comes back.
		/// </summary>
		public Solvofen.Model.channel GetDefault()
		{
			
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 ID,Channelname,Channeltype,Parentid,Showintop,Showinbottom,Content,Link,Target,Orderid,SeoTitle,SeoKeywords,SeoDescription,Pagesize,Treelist,Depth,ListTheme,PageTheme,Img,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename  from k_channel ");
			strSql.Append(" where Channeltype='首页'");

			Solvofen.Model.channel model=new Solvofen.Model.channel();
			DataSet ds=OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS, CommandType.Text,strSql.ToString());
			// The mapping below repeats the one in GetModel and GetModelByFilename; a change to
			// the column set must be made in all three copies, in Add and Update, and in
			// GetDataSet and GetChannelChild.
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["ID"].ToString()!="")
				{
					model.ID=int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Channelname"]!=null)
				{
					model.Channelname=ds.Tables[0].Rows[0]["Channelname"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Channeltype"]!=null)
				{
					model.Channeltype=ds.Tables[0].Rows[0]["Channeltype"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Parentid"].ToString()!="")
				{
					model.Parentid=int.Parse(ds.Tables[0].Rows[0]["Parentid"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Showintop"].ToString()!="")
				{
					model.Showintop=int.Parse(ds.Tables[0].Rows[0]["Showintop"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Showinbottom"].ToString()!="")
				{
					model.Showinbottom=int.Parse(ds.Tables[0].Rows[0]["Showinbottom"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Content"]!=null)
				{
					model.Content=ds.Tables[0].Rows[0]["Content"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Link"]!=null)
				{
					model.Link=ds.Tables[0].Rows[0]["Link"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Target"]!=null)
				{
					model.Target=ds.Tables[0].Rows[0]["Target"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Orderid"].ToString()!="")
				{
					model.Orderid=int.Parse(ds.Tables[0].Rows[0]["Orderid"].ToString());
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
				if(ds.Tables[0].Rows[0]["Pagesize"].ToString()!="")
				{
					model.Pagesize=int.Parse(ds.Tables[0].Rows[0]["Pagesize"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Treelist"]!=null)
				{
					model.Treelist=ds.Tables[0].Rows[0]["Treelist"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Depth"].ToString()!="")
				{
					model.Depth=int.Parse(ds.Tables[0].Rows[0]["Depth"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ListTheme"]!=null)
				{
					model.ListTheme=ds.Tables[0].Rows[0]["ListTheme"].ToString();
				}
				if(ds.Tables[0].Rows[0]["PageTheme"]!=null)
				{
					model.PageTheme=ds.Tables[0].Rows[0]["PageTheme"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Img"]!=null)
				{
					model.Img=ds.Tables[0].Rows[0]["Img"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T1"]!=null)
				{
					model.T1=ds.Tables[0].Rows[0]["T1"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T2"]!=null)
				{
					model.T2=ds.Tables[0].Rows[0]["T2"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T3"]!=null)
				{
					model.T3=ds.Tables[0].Rows[0]["T3"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T4"]!=null)
				{
					model.T4=ds.Tables[0].Rows[0]["T4"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T5"]!=null)
				{
					model.T5=ds.Tables[0].Rows[0]["T5"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T6"]!=null)
				{
					model.T6=ds.Tables[0].Rows[0]["T6"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T7"]!=null)
				{
					model.T7=ds.Tables[0].Rows[0]["T7"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T8"]!=null)
				{
					model.T8=ds.Tables[0].Rows[0]["T8"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T9"]!=null)
				{
					model.T9=ds.Tables[0].Rows[0]["T9"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T10"]!=null)
				{
					model.T10=ds.Tables[0].Rows[0]["T10"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T11"]!=null)
				{
					model.T11=ds.Tables[0].Rows[0]["T11"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T12"]!=null)
				{
					model.T12=ds.Tables[0].Rows[0]["T12"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T13"]!=null)
				{
					model.T13=ds.Tables[0].Rows[0]["T13"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T14"]!=null)
				{
					model.T14=ds.Tables[0].Rows[0]["T14"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T15"]!=null)
				{
					model.T15=ds.Tables[0].Rows[0]["T15"].ToString();
				}
				if(ds.Tables[0].Rows[0]["T16"]!=null)
				{
					model.T16=ds.Tables[0].Rows[0]["T16"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C1"]!=null)
				{
					model.C1=ds.Tables[0].Rows[0]["C1"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C2"]!=null)
				{
					model.C2=ds.Tables[0].Rows[0]["C2"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C3"]!=null)
				{
					model.C3=ds.Tables[0].Rows[0]["C3"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C4"]!=null)
				{
					model.C4=ds.Tables[0].Rows[0]["C4"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C5"]!=null)
				{
					model.C5=ds.Tables[0].Rows[0]["C5"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C6"]!=null)
				{
					model.C6=ds.Tables[0].Rows[0]["C6"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C7"]!=null)
				{
					model.C7=ds.Tables[0].Rows[0]["C7"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C8"]!=null)
				{
					model.C8=ds.Tables[0].Rows[0]["C8"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C9"]!=null)
				{
					model.C9=ds.Tables[0].Rows[0]["C9"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C10"]!=null)
				{
					model.C10=ds.Tables[0].Rows[0]["C10"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C11"]!=null)
				{
					model.C11=ds.Tables[0].Rows[0]["C11"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C12"]!=null)
				{
					model.C12=ds.Tables[0].Rows[0]["C12"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C13"]!=null)
				{
					model.C13=ds.Tables[0].Rows[0]["C13"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C14"]!=null)
				{
					model.C14=ds.Tables[0].Rows[0]["C14"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C15"]!=null)
				{
					model.C15=ds.Tables[0].Rows[0]["C15"].ToString();
				}
				if(ds.Tables[0].Rows[0]["C16"]!=null)
				{
					model.C16=ds.Tables[0].Rows[0]["C16"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Filename"]!=null)
				{
					model.Filename=ds.Tables[0].Rows[0]["Filename"].ToString();
				}
				return model;
			}
			else
			{
				return null;
			}
		}

		#endregion  BasicMethod
   }
}
