/*
 * Reads and writes rows of the Access table k_admin through OleDbHelper and the Access connection
 * string in Conn. Add, Update and Delete build parameterised SQL and report success from the
 * affected row count. Both GetModel overloads go through GetModelWhere, which takes the first
 * matching row and maps it with DataRowToModel. GetList returns every column, Password included,
 * as a DataSet sorted by ID.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Solvofen.DBUtility;
namespace Solvofen.DAL
{
	/// <summary>
	/// 数据访问类:admin（后台管理员 k_admin）
	/// </summary>
	public class admin
	{
		public admin()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据，返回新记录的ID
		/// </summary>
		public int Add(Solvofen.Model.admin model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into k_admin(");
			// Password is bracketed because it is a reserved word in Access SQL.
			strSql.Append("Username,[Password],Nickname,Purview,Superadmin,Lasttime)");
			strSql.Append(" values (");
			strSql.Append("@Username,@Password,@Nickname,@Purview,@Superadmin,@Lasttime)");
			// OleDb binds parameters by position, not by name, so this array must keep the order
			// of the placeholders in the SQL.
			OleDbParameter[] parameters = {
					new OleDbParameter("@Username", OleDbType.VarChar,50),
					new OleDbParameter("@Password", OleDbType.VarChar,50),
					new OleDbParameter("@Nickname", OleDbType.VarChar,50),
					new OleDbParameter("@Purview", OleDbType.VarChar,255),
					new OleDbParameter("@Superadmin", OleDbType.Integer,4),
					new OleDbParameter("@Lasttime", OleDbType.VarChar,50)};
			parameters[0].Value = model.Username;
			parameters[1].Value = model.Password;
			parameters[2].Value = model.Nickname;
			parameters[3].Value = model.Purview;
			parameters[4].Value = model.Superadmin;
			parameters[5].Value = model.Lasttime;

			// Only when the insert touched a row is the highest ID read back as the new record's
			// ID; otherwise 0 is returned.
			if (OleDbHelper.ExecuteNonQuery(Conn.ConnectionStringACCESS, CommandType.Text, strSql.ToString(), parameters) > 0)
			{
				string sqlmaxid = "select max(ID) from k_admin";
				return Convert.ToInt32(OleDbHelper.ExecuteScalar(Conn.ConnectionStringACCESS, CommandType.Text, sqlmaxid));
			}
			else
			{
				return 0;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Solvofen.Model.admin model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update k_admin set ");
			strSql.Append("Username=@Username,");
			strSql.Append("[Password]=@Password,");
			strSql.Append("Nickname=@Nickname,");
			strSql.Append("Purview=@Purview,");
			strSql.Append("Superadmin=@Superadmin,");
			strSql.Append("Lasttime=@Lasttime");
			strSql.Append(" where ID=@ID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@Username", OleDbType.VarChar,50),
					new OleDbParameter("@Password", OleDbType.VarChar,50),
					new OleDbParameter("@Nickname", OleDbType.VarChar,50),
					new OleDbParameter("@Purview", OleDbType.VarChar,255),
					new OleDbParameter("@Superadmin", OleDbType.Integer,4),
					new OleDbParameter("@Lasttime", OleDbType.VarChar,50),
					new OleDbParameter("@ID", OleDbType.Integer,4)};
			parameters[0].Value = model.Username;
			parameters[1].Value = model.Password;
			parameters[2].Value = model.Nickname;
			parameters[3].Value = model.Purview;
			parameters[4].Value = model.Superadmin;
			parameters[5].Value = model.Lasttime;
			// @ID comes last because its placeholder is in the WHERE clause, after all the SET
			// placeholders.
			parameters[6].Value = model.ID;

			return OleDbHelper.ExecuteNonQuery(Conn.ConnectionStringACCESS, CommandType.Text, strSql.ToString(), parameters) > 0;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from k_admin ");
			strSql.Append(" where ID=@ID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
			parameters[0].Value = ID;

			return OleDbHelper.ExecuteNonQuery(Conn.ConnectionStringACCESS, CommandType.Text, strSql.ToString(), parameters) > 0;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Solvofen.Model.admin GetModel(int ID)
		{
			OleDbParameter parameter = new OleDbParameter("@ID", OleDbType.Integer,4);
			parameter.Value = ID;
			return GetModelWhere("ID=@ID", parameter);
		}

		/// <summary>
		/// 得到一个对象实体,根据帐号获取
		/// </summary>
		public Solvofen.Model.admin GetModel(string Username)
		{
			OleDbParameter parameter = new OleDbParameter("@Username", OleDbType.VarChar,50);
			parameter.Value = Username;
			return GetModelWhere("Username=@Username", parameter);
		}

		/// <summary>
		/// 按条件得到第一个对象实体，没有时为 null
		/// </summary>
		private Solvofen.Model.admin GetModelWhere(string where, OleDbParameter parameter)
		{
			// The where text is joined into the SQL as written, so it must refer by name to the
			// one parameter passed with it.
			DataSet ds=OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS, CommandType.Text, "select  top 1 ID,Username,[Password],Nickname,Purview,Superadmin,Lasttime from k_admin where "+where, parameter);
			if(ds.Tables[0].Rows.Count>0)
			{
				return DataRowToModel(ds.Tables[0].Rows[0]);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		private Solvofen.Model.admin DataRowToModel(DataRow row)
		{
			Solvofen.Model.admin model=new Solvofen.Model.admin();
			// A NULL column turns into "" through ToString, so the field is skipped: a NULL
			// Superadmin leaves it null and a NULL ID leaves 0.
			if(row["ID"].ToString()!="")
			{
				model.ID=int.Parse(row["ID"].ToString());
			}
			model.Username=row["Username"].ToString();
			model.Password=row["Password"].ToString();
			model.Nickname=row["Nickname"].ToString();
			model.Purview=row["Purview"].ToString();
			if(row["Superadmin"].ToString()!="")
			{
				model.Superadmin=int.Parse(row["Superadmin"].ToString());
			}
			model.Lasttime=row["Lasttime"].ToString();
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,Username,[Password],Nickname,Purview,Superadmin,Lasttime ");
			strSql.Append(" FROM k_admin ");
			// A blank or whitespace-only strWhere lists all rows; anything else is added as a raw
			// SQL condition.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by ID");
			return OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS, CommandType.Text, strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
