/*
 * Reads and writes rows of the k_form table in an Access database through OleDbHelper, mapping
 * each row to and from a Solvofen.Model.form that holds an ID, eight core columns, sixteen text
 * columns T1–T16 sized at 50 characters and sixteen long text columns C1–C16. The class has no
 * fields, so its methods share no state and need no call order. Each data method builds its own
 * SQL text, passes Conn.ConnectionStringACCESS to one or two OleDbHelper calls and turns the
 * returned scalar, row count or DataSet into its result. The single-row methods bind their values
 * as parameters, while the list, count and paging methods insert caller-supplied filter and order
 * text directly into the statement, so those arguments must already be valid SQL fragments.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Solvofen.DBUtility;
namespace Solvofen.DAL
{
	/// <summary>
	/// 表单数据访问类。
	/// </summary>
	public class form
	{
		public form()
		{}
		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
			string strSql = "select max(ID) from k_form";
			object obj = OleDbHelper.ExecuteScalar(Conn.ConnectionStringACCESS,CommandType.Text,strSql);
			// On an empty table, max(ID) yields a database null, which is mapped to 0; otherwise
			// the scalar is converted to the highest ID, for example 57.
			return Convert.IsDBNull(obj) ? 0 : Convert.ToInt32(obj);
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from k_form");
			strSql.Append(" where ID=@ID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
			parameters[0].Value = ID;

			// count(1) returns the number of rows with this ID, so any positive count means the
			// record exists and 0 means it does not.
			return Convert.ToInt32(OleDbHelper.ExecuteScalar(Conn.ConnectionStringACCESS,CommandType.Text,strSql.ToString(),parameters)) > 0;
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Solvofen.Model.form model)
		{
			// The result is whatever OleDbHelper.ExecuteNonQuery returns for the insert, not the
			// new ID; a caller that needs the generated ID can read it afterwards, for example
			// with GetMaxId.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into k_form(");
			// ID is left out of the column list, so the database assigns it; the 40 columns here
			// must stay in the same order as the placeholders in the values clause.
			strSql.Append("Content,Reply,State,Posttime,Replytime,Channelid,Articleid,Userid,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16)");
			strSql.Append(" values (");
			strSql.Append("@Content,@Reply,@State,@Posttime,@Replytime,@Channelid,@Articleid,@Userid,@T1,@T2,@T3,@T4,@T5,@T6,@T7,@T8,@T9,@T10,@T11,@T12,@T13,@T14,@T15,@T16,@C1,@C2,@C3,@C4,@C5,@C6,@C7,@C8,@C9,@C10,@C11,@C12,@C13,@C14,@C15,@C16)");
			// OLE DB text commands bind parameters by position rather than by name, so this array
			// must follow the order of the placeholders in the SQL exactly; inserting or
			// reordering a column in only one of the two lists shifts every later value into the
			// wrong column.
			OleDbParameter[] parameters = {
					new OleDbParameter("@Content", OleDbType.LongVarChar),
					new OleDbParameter("@Reply", OleDbType.LongVarChar),
					new OleDbParameter("@State", OleDbType.Integer,4),
					new OleDbParameter("@Posttime", OleDbType.VarChar,50),
					new OleDbParameter("@Replytime", OleDbType.VarChar,50),
					new OleDbParameter("@Channelid", OleDbType.Integer,4),
					new OleDbParameter("@Articleid", OleDbType.Integer,4),
					new OleDbParameter("@Userid", OleDbType.Integer,4),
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
					new OleDbParameter("@C16", OleDbType.LongVarChar)};
			// The indexes 0–39 mirror the array above: 0–7 for the core columns, 8–23 for T1–T16
			// and 24–39 for C1–C16.
			parameters[0].Value = model.Content;
			parameters[1].Value = model.Reply;
			parameters[2].Value = model.State;
			parameters[3].Value = model.Posttime;
			parameters[4].Value = model.Replytime;
			parameters[5].Value = model.Channelid;
			parameters[6].Value = model.Articleid;
			parameters[7].Value = model.Userid;
			parameters[8].Value = model.T1;
			parameters[9].Value = model.T2;
			parameters[10].Value = model.T3;
			parameters[11].Value = model.T4;
			parameters[12].Value = model.T5;
			parameters[13].Value = model.T6;
			parameters[14].Value = model.T7;
			parameters[15].Value = model.T8;
			parameters[16].Value = model.T9;
			parameters[17].Value = model.T10;
			parameters[18].Value = model.T11;
			parameters[19].Value = model.T12;
			parameters[20].Value = model.T13;
			parameters[21].Value = model.T14;
			parameters[22].Value = model.T15;
			parameters[23].Value = model.T16;
			parameters[24].Value = model.C1;
			parameters[25].Value = model.C2;
			parameters[26].Value = model.C3;
			parameters[27].Value = model.C4;
			parameters[28].Value = model.C5;
			parameters[29].Value = model.C6;
			parameters[30].Value = model.C7;
			parameters[31].Value = model.C8;
			parameters[32].Value = model.C9;
			parameters[33].Value = model.C10;
			parameters[34].Value = model.C11;
			parameters[35].Value = model.C12;
			parameters[36].Value = model.C13;
			parameters[37].Value = model.C14;
			parameters[38].Value = model.C15;
			parameters[39].Value = model.C16;

			// Returns the affected-row count reported by the helper; after one successful insert
			// it is 1.
			return OleDbHelper.ExecuteNonQuery(Conn.ConnectionStringACCESS,CommandType.Text,strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Solvofen.Model.form model)
		{
			// Every column except ID is overwritten, so a model read with GetModel and only partly
			// changed still writes all its fields back, including empty strings for text that was
			// null.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update k_form set ");
			strSql.Append("Content=@Content,");
			strSql.Append("Reply=@Reply,");
			strSql.Append("State=@State,");
			strSql.Append("Posttime=@Posttime,");
			strSql.Append("Replytime=@Replytime,");
			strSql.Append("Channelid=@Channelid,");
			strSql.Append("Articleid=@Articleid,");
			strSql.Append("Userid=@Userid,");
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
			strSql.Append("C16=@C16");
			strSql.Append(" where ID=@ID");
			// The parameters are bound by position, and @ID comes last because the where clause
			// follows the 40 set assignments; its index, 40, must stay at the end of both the SQL
			// and this array.
			OleDbParameter[] parameters = {
					new OleDbParameter("@Content", OleDbType.LongVarChar),
					new OleDbParameter("@Reply", OleDbType.LongVarChar),
					new OleDbParameter("@State", OleDbType.Integer,4),
					new OleDbParameter("@Posttime", OleDbType.VarChar,50),
					new OleDbParameter("@Replytime", OleDbType.VarChar,50),
					new OleDbParameter("@Channelid", OleDbType.Integer,4),
					new OleDbParameter("@Articleid", OleDbType.Integer,4),
					new OleDbParameter("@Userid", OleDbType.Integer,4),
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
					new OleDbParameter("@ID", OleDbType.Integer,4)};
			parameters[0].Value = model.Content;
			parameters[1].Value = model.Reply;
			parameters[2].Value = model.State;
			parameters[3].Value = model.Posttime;
			parameters[4].Value = model.Replytime;
			parameters[5].Value = model.Channelid;
			parameters[6].Value = model.Articleid;
			parameters[7].Value = model.Userid;
			parameters[8].Value = model.T1;
			parameters[9].Value = model.T2;
			parameters[10].Value = model.T3;
			parameters[11].Value = model.T4;
			parameters[12].Value = model.T5;
			parameters[13].Value = model.T6;
			parameters[14].Value = model.T7;
			parameters[15].Value = model.T8;
			parameters[16].Value = model.T9;
			parameters[17].Value = model.T10;
			parameters[18].Value = model.T11;
			parameters[19].Value = model.T12;
			parameters[20].Value = model.T13;
			parameters[21].Value = model.T14;
			parameters[22].Value = model.T15;
			parameters[23].Value = model.T16;
			parameters[24].Value = model.C1;
			parameters[25].Value = model.C2;
			parameters[26].Value = model.C3;
			parameters[27].Value = model.C4;
			parameters[28].Value = model.C5;
			parameters[29].Value = model.C6;
			parameters[30].Value = model.C7;
			parameters[31].Value = model.C8;
			parameters[32].Value = model.C9;
			parameters[33].Value = model.C10;
			parameters[34].Value = model.C11;
			parameters[35].Value = model.C12;
			parameters[36].Value = model.C13;
			parameters[37].Value = model.C14;
			parameters[38].Value = model.C15;
			parameters[39].Value = model.C16;
			// The model's ID selects the row to change; a model whose ID matches no row updates
			// nothing.
			parameters[40].Value = model.ID;

			// Zero affected rows, for example when the ID no longer exists, gives false; one
			// updated row gives true.
			return OleDbHelper.ExecuteNonQuery(Conn.ConnectionStringACCESS,CommandType.Text,strSql.ToString(),parameters) > 0;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from k_form ");
			strSql.Append(" where ID=@ID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
			parameters[0].Value = ID;

			// Returns true only when the helper reports at least one deleted row, so deleting an
			// ID that does not exist returns false.
			return OleDbHelper.ExecuteNonQuery(Conn.ConnectionStringACCESS,CommandType.Text,strSql.ToString(),parameters) > 0;
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string IDlist )
		{
			StringBuilder idList=new StringBuilder();
			// A null argument is treated as an empty string, which leads to the early false return
			// below.
			foreach(string item in (IDlist ?? "").Split(','))
			{
				int id;
				// Each item is trimmed and kept only if it parses as an int, so "3, x ,7" becomes
				// "3,7" and the invalid item is dropped without any error.
				if(int.TryParse(item.Trim(),out id))
				{
					if(idList.Length>0){idList.Append(",");}
					idList.Append(id);
				}
			}
			// If no item parses, the method returns false without touching the database, because
			// an empty "in ()" list would not be valid SQL.
			if(idList.Length==0){return false;}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from k_form ");
			// Only parsed integers and commas reach this statement, so the in-list consists of
			// numbers alone; for "3,7" the query removes IDs 3 and 7 and returns true if at least
			// one of them existed.
			strSql.Append(" where ID in ("+idList.ToString() + ")  ");
			return OleDbHelper.ExecuteNonQuery(Conn.ConnectionStringACCESS,CommandType.Text,strSql.ToString()) > 0;
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Solvofen.Model.form GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// top 1 limits the result to a single row even if the ID were repeated, so only
			// Rows[0] is read below.
			strSql.Append("select  top 1 ID,Content,Reply,State,Posttime,Replytime,Channelid,Articleid,Userid,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16 from k_form ");
			strSql.Append(" where ID=@ID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
			parameters[0].Value = ID;

			Solvofen.Model.form model=new Solvofen.Model.form();
			DataSet ds=OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS,CommandType.Text,strSql.ToString(),parameters);
			// When no row matches, the method returns null rather than an empty model, so callers
			// must check for null.
			if(ds.Tables[0].Rows.Count>0)
			{
																																																						// A database null converts to an empty string
																																																						// through ToString, so this test leaves ID at the
																																																						// model's default instead of passing "" to
																																																						// int.Parse.
																																																						if(ds.Tables[0].Rows[0]["ID"].ToString()!="")
				{
					model.ID=int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
				}
																																				// For text columns a database null becomes an empty
																																				// string through ToString, so these fields receive
																																				// "" instead of null when the column is empty.
																																				if(ds.Tables[0].Rows[0]["Content"]!=null)
				{
					model.Content=ds.Tables[0].Rows[0]["Content"].ToString();
				}
																																				if(ds.Tables[0].Rows[0]["Reply"]!=null)
				{
					model.Reply=ds.Tables[0].Rows[0]["Reply"].ToString();
				}
																																// State, Channelid, Articleid and Userid follow the
																																// same pattern as ID: they are parsed only when the
																																// column text is non-empty, otherwise they keep the
																																// model's default.
																																if(ds.Tables[0].Rows[0]["State"].ToString()!="")
				{
					model.State=int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
				}
																																				if(ds.Tables[0].Rows[0]["Posttime"]!=null)
				{
					model.Posttime=ds.Tables[0].Rows[0]["Posttime"].ToString();
				}
																																				if(ds.Tables[0].Rows[0]["Replytime"]!=null)
				{
					model.Replytime=ds.Tables[0].Rows[0]["Replytime"].ToString();
				}
																																if(ds.Tables[0].Rows[0]["Channelid"].ToString()!="")
				{
					model.Channelid=int.Parse(ds.Tables[0].Rows[0]["Channelid"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["Articleid"].ToString()!="")
				{
					model.Articleid=int.Parse(ds.Tables[0].Rows[0]["Articleid"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["Userid"].ToString()!="")
				{
					model.Userid=int.Parse(ds.Tables[0].Rows[0]["Userid"].ToString());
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
																														return model;
			}
			else
			{
				// A missing record is signalled by null, not by an exception.
				return null;
			}
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,Content,Reply,State,Posttime,Replytime,Channelid,Articleid,Userid,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16 ");
			strSql.Append(" FROM k_form ");
			// An empty or whitespace-only filter returns the whole table; the filter is appended
			// after "where" as given, for example "State=1", and a null filter throws on Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS,CommandType.Text,strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of 0 or less drops the top clause and returns every matching row; Top=5 yields
			// "select  top 5 ID,...".
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,Content,Reply,State,Posttime,Replytime,Channelid,Articleid,Userid,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16 ");
			strSql.Append(" FROM k_form ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The order clause is always appended, so filedOrder must be a non-empty expression
			// such as "ID desc", or the statement ends in a bare "order by".
			strSql.Append(" order by " + filedOrder);
			return OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS,CommandType.Text,strSql.ToString());
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetCount(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(ID) ");
			strSql.Append(" FROM k_form ");
			if(strWhere.Trim()!="")
			{
				// With an empty filter this counts every row; otherwise, for example,
				// "Channelid=4" counts only that channel's rows.
				strSql.Append(" where "+strWhere);
			}
			return Convert.ToInt32(OleDbHelper.ExecuteScalar(Conn.ConnectionStringACCESS,CommandType.Text,strSql.ToString()));
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetListPage(int pagesize, int page,string strWhere,string filedOrder,ref int count)
		{
			// Only an exact empty string is replaced, and "1=1" keeps the "where ... and ..." text
			// below valid when there is no real filter; a whitespace-only filter is not replaced.
			if(strWhere==""){strWhere="1=1";}
			// start is the number of rows on the earlier pages: pagesize=10 and page=3 give 20.
			int start=pagesize*(page-1);
			string strSql="";
			if (page <= 1)
			{
				// The first page, or any page value of 1 or less, needs no skipping and simply
				// takes the first pagesize rows in filedOrder.
				strSql="select top  "+pagesize+" ID,Content,Reply,State,Posttime,Replytime,Channelid,Articleid,Userid,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16 from k_form  where "+strWhere+" order by "+filedOrder;
			}
			else
			{
			// Later pages skip rows by excluding the IDs of the first start rows in the same
			// order, then take the next pagesize; with pagesize=10, page=3 the subquery selects
			// the top 20 IDs and the outer query returns rows 21–30. Both the subquery and the
			// outer query must use the same filter and order, or the excluded set and the page
			// will not line up.
			strSql="select top  "+pagesize+" ID,Content,Reply,State,Posttime,Replytime,Channelid,Articleid,Userid,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16 from k_form where "+strWhere+"  and  ID not in(select top "+start+" ID from k_form  where "+strWhere+" order by "+filedOrder+") order by "+filedOrder;
			}
			OleDbParameter[] parameters = {
					new OleDbParameter("@pagesize", OleDbType.Integer),
					new OleDbParameter("@page", OleDbType.Integer)};
			parameters[0].Value = pagesize;
			parameters[1].Value = page;
			// The total is counted with the same filter before the page is fetched and returned
			// through count, so a caller can compute the page total, for example 95 rows at 10 per
			// page gives 10 pages.
			string strSqlCount="select count(id) from k_form where "+strWhere;
			count = Convert.ToInt32(OleDbHelper.ExecuteScalar(Conn.ConnectionStringACCESS,CommandType.Text,strSqlCount));
			return OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS,CommandType.Text,strSql,parameters);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetListPage(int pagesize, int page,string strWhere,string filedOrder)
		{
			// This overload pages in the same way as the one above but does not report a total
			// count.
			if(strWhere==""){strWhere="1=1";}
			int start=pagesize*(page-1);
			string strSql="";
			if (page <= 1)
			{
				strSql="select top  "+pagesize+" ID,Content,Reply,State,Posttime,Replytime,Channelid,Articleid,Userid,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16 from k_form  where "+strWhere+" order by "+filedOrder;
			}
			else
			{
			strSql="select top  "+pagesize+" ID,Content,Reply,State,Posttime,Replytime,Channelid,Articleid,Userid,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16 from k_form where "+strWhere+"  and  ID not in(select top "+start+" ID from k_form  where "+strWhere+" order by "+filedOrder+") order by "+filedOrder;
			}
			OleDbParameter[] parameters = {
					new OleDbParameter("@pagesize", OleDbType.Integer),
					new OleDbParameter("@page", OleDbType.Integer)};
			parameters[0].Value = pagesize;
			parameters[1].Value = page;
			return OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS,CommandType.Text,strSql,parameters);
		}
	  	/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetListPage(int pagesize, int page, int classid)
		{
			// start counts the rows before the requested page, for example pagesize=20 and page=2
			// give 20.
			int start=pagesize*(page-1);
			string strSql="";
			if (page <= 1)
			{
				// Here the filter is fixed to one channel and the order to ascending ID, so the
				// skip-by-ID scheme always uses the same order as the page itself.
				strSql="select top  "+pagesize+" ID,Content,Reply,State,Posttime,Replytime,Channelid,Articleid,Userid,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16 from k_form  where Channelid="+classid+" order by ID";
			}
			else
			{
			// The outer condition uses the @classid placeholder, which the single parameter below
			// fills by position, while the subquery has the channel number inserted as text; both
			// refer to the same classid value.
			strSql="select top  "+pagesize+" ID,Content,Reply,State,Posttime,Replytime,Channelid,Articleid,Userid,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16 from k_form where channelid=  @classid  and  ID not in(select top "+start+" ID from k_form  where channelid="+classid+"  order by ID) order by ID";
			}
			OleDbParameter[] parameters = {
					new OleDbParameter("@classid", OleDbType.Integer,4)};
			parameters[0].Value = classid;
			return OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS,CommandType.Text,strSql,parameters);
		}

        /// <summary>
        /// 获取指定栏目的指定数量的记录
        /// </summary>
        /// <param name="Channelid">栏目ID 0表示所有</param>
        /// <returns></returns>
        public int GetCount(int Channelid)
		{
			string strSql;
            // For a positive Channelid, a form is counted when its channel's TreeList contains
            // ",Channelid,", so a TreeList of ",1,3,7," matches Channelid 3 but not 13, because of
            // the commas on both sides. The where test on k_channel also excludes forms whose
            // channel row is missing. A value of 0 or less counts every form.
            strSql = Channelid > 0 ? "select count(k_form.id) from k_form left join k_channel on k_form.Channelid=k_channel.id where  k_channel.TreeList like '%," + Channelid + ",%' " : "select count(k_form.id) from k_form";
			OleDbParameter[] parameters = {
					new OleDbParameter("@Channelid", System.Data.SqlDbType.Int)
			};
			parameters[0].Value = Channelid;
			return Convert.ToInt32(OleDbHelper.ExecuteScalar(Conn.ConnectionStringACCESS,CommandType.Text,strSql,parameters));
		}

		#endregion  BasicMethod
	}
}
