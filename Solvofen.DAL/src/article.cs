/*
 * Reads and writes rows of the k_article table of an Access database through OleDbHelper, passing
 * Conn.ConnectionStringACCESS on every call, and turns single rows into Solvofen.Model.article
 * objects. Inserts, updates, deletes by ID and lookups by ID, Filename or neighbouring ID bind
 * their values as OLE DB parameters. That provider binds parameters by position, not by name, so
 * each parameter array must list values in the same order as the placeholders appear in the SQL
 * text. The listing, counting and paging methods instead splice caller-supplied condition and
 * ordering text, page sizes and channel numbers straight into the SQL. Several of them join
 * k_channel so they can test its TreeList column. The class keeps no state between calls; each
 * method builds and runs its own statement or statements.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.OleDb;
using Solvofen.DBUtility;
using Solvofen.Model;

namespace Solvofen.DAL
{
	/// <summary>
	/// 数据访问类:article
	/// </summary>
	public class article
	{
		/// <summary>
		/// The class has no fields, so this constructor sets nothing up and any instance behaves
		/// the same as any other.
		/// </summary>
		public article()
		{}
		#region  BasicMethod
                /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
		// max(ID) over an empty table still returns one row holding Null rather than no row at
		// all, which the next lines map to 0.
		string sql="select max(ID) from k_article";
                 object obj = OleDbHelper.ExecuteScalar(Conn.ConnectionStringACCESS,CommandType.Text, sql);
                 // Convert.IsDBNull catches that Null; otherwise the scalar is converted, so
                 // stored IDs 3, 8 and 11 give 11. The result is the highest ID present at the
                 // moment of the query, not a reserved next value.
                 return Convert.IsDBNull(obj) ? 0 : Convert.ToInt32(obj);
        }
	/// <summary>
	/// 是否存在该记录
	/// </summary>
	public bool Exists(int ID)
	{
		StringBuilder strSql=new StringBuilder();
		// count(1) always yields exactly one row, so ExecuteScalar has a number to convert even
		// when nothing matches.
		strSql.Append("select count(1) from k_article");
		strSql.Append(" where ID=@ID");
		OleDbParameter[] parameters = {
				new OleDbParameter("@ID", OleDbType.Integer,4)			};
		parameters[0].Value = ID;

		// The result is true only when at least one row carries this ID; a count of 0 gives false.
		return Convert.ToInt32(OleDbHelper.ExecuteScalar(Conn.ConnectionStringACCESS,CommandType.Text, strSql.ToString(),parameters))>0;
	}


	/// <summary>
	/// 增加一条数据
	/// </summary>
	public int Add(Solvofen.Model.article model)
	{
		StringBuilder strSql=new StringBuilder();
		// ID is not in the column list, so its value comes from the table itself and this method
		// never reads it back.
		strSql.Append("insert into k_article(");
		strSql.Append("Channelid,Title,Content,Img,Author,Addtime,Updatetime,Clicks,Istop,Istuijian,Forecolor,SeoTitle,SeoKeywords,SeoDescription,Orderid,File,Url,MoreImg,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename)");
		strSql.Append(" values (");
		// The OLE DB provider binds these placeholders by position, so this list, the column list
		// above and the parameters array below must agree in order. Inserting a column in only one
		// of them shifts every later value into the wrong column without any error about names.
		strSql.Append("@Channelid,@Title,@Content,@Img,@Author,@Addtime,@Updatetime,@Clicks,@Istop,@Istuijian,@Forecolor,@SeoTitle,@SeoKeywords,@SeoDescription,@Orderid,@File,@Url,@MoreImg,@T1,@T2,@T3,@T4,@T5,@T6,@T7,@T8,@T9,@T10,@T11,@T12,@T13,@T14,@T15,@T16,@C1,@C2,@C3,@C4,@C5,@C6,@C7,@C8,@C9,@C10,@C11,@C12,@C13,@C14,@C15,@C16,@Filename)");
		// Integer entries carry size 4 and short text entries a declared maximum. The LongVarChar
		// entries, used for Content, Img, MoreImg and C1 to C16, carry no size.
		OleDbParameter[] parameters = {
					new OleDbParameter("@Channelid", OleDbType.Integer,4),
					new OleDbParameter("@Title", OleDbType.VarChar,50),
					new OleDbParameter("@Content", OleDbType.LongVarChar),
					new OleDbParameter("@Img", OleDbType.LongVarChar),
					new OleDbParameter("@Author", OleDbType.VarChar,50),
					new OleDbParameter("@Addtime", OleDbType.VarChar,50),
					new OleDbParameter("@Updatetime", OleDbType.VarChar,50),
					new OleDbParameter("@Clicks", OleDbType.Integer,4),
					new OleDbParameter("@Istop", OleDbType.Integer,4),
					new OleDbParameter("@Istuijian", OleDbType.Integer,4),
					new OleDbParameter("@Forecolor", OleDbType.VarChar,50),
					new OleDbParameter("@SeoTitle", OleDbType.VarChar,50),
					new OleDbParameter("@SeoKeywords", OleDbType.VarChar,500),
					new OleDbParameter("@SeoDescription", OleDbType.VarChar,500),
					new OleDbParameter("@Orderid", OleDbType.Integer,4),
					new OleDbParameter("@File", OleDbType.VarChar,500),
					new OleDbParameter("@Url", OleDbType.VarChar,500),
					new OleDbParameter("@MoreImg", OleDbType.LongVarChar),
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
		// Array indices follow the declaration order above: 0 is Channelid, 17 is MoreImg, 18 to
		// 33 are T1 to T16, 34 to 49 are C1 to C16 and 50 is Filename.
		parameters[0].Value = model.Channelid;
		parameters[1].Value = model.Title;
		parameters[2].Value = model.Content;
		parameters[3].Value = model.Img;
		parameters[4].Value = model.Author;
		parameters[5].Value = model.Addtime;
		parameters[6].Value = model.Updatetime;
		parameters[7].Value = model.Clicks;
		parameters[8].Value = model.Istop;
		parameters[9].Value = model.Istuijian;
		parameters[10].Value = model.Forecolor;
		parameters[11].Value = model.SeoTitle;
		parameters[12].Value = model.SeoKeywords;
		parameters[13].Value = model.SeoDescription;
		parameters[14].Value = model.Orderid;
		parameters[15].Value = model.File;
		parameters[16].Value = model.Url;
		parameters[17].Value = model.MoreImg;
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

		// Returns the affected-row count from OleDbHelper, so a successful single insert gives 1.
		// The new row's ID is not returned; a caller that needs it has to look it up afterwards.
		return OleDbHelper.ExecuteNonQuery(Conn.ConnectionStringACCESS,CommandType.Text, strSql.ToString(),parameters);
	}
	/// <summary>
	/// 更新一条数据
	/// </summary>
	public bool Update(Solvofen.Model.article model)
	{
		StringBuilder strSql=new StringBuilder();
		// Every column except ID is overwritten from the model. A caller changing one field must
		// first load the whole row, for instance with GetModel; otherwise the other columns take
		// whatever the model holds, such as empty strings or zeros.
		strSql.Append("update k_article set ");
		strSql.Append("Channelid=@Channelid,");
		strSql.Append("Title=@Title,");
		strSql.Append("Content=@Content,");
		strSql.Append("Img=@Img,");
		strSql.Append("Author=@Author,");
		strSql.Append("Addtime=@Addtime,");
		strSql.Append("Updatetime=@Updatetime,");
		strSql.Append("Clicks=@Clicks,");
		strSql.Append("Istop=@Istop,");
		strSql.Append("Istuijian=@Istuijian,");
		strSql.Append("Forecolor=@Forecolor,");
		strSql.Append("SeoTitle=@SeoTitle,");
		strSql.Append("SeoKeywords=@SeoKeywords,");
		strSql.Append("SeoDescription=@SeoDescription,");
		strSql.Append("Orderid=@Orderid,");
		strSql.Append("File=@File,");
		strSql.Append("Url=@Url,");
		strSql.Append("MoreImg=@MoreImg,");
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
		// The ID placeholder comes last in the text, so under positional binding its parameter
		// must stay last in the array as well.
		strSql.Append(" where ID=@ID");
		// The first 51 entries repeat Add's order, and @ID is entry 51. The sizes here are
		// declared separately from Add's array, so a change to a column's size has to be made in
		// both places.
		OleDbParameter[] parameters = {
					new OleDbParameter("@Channelid", OleDbType.Integer,4),
					new OleDbParameter("@Title", OleDbType.VarChar,50),
					new OleDbParameter("@Content", OleDbType.LongVarChar),
					new OleDbParameter("@Img", OleDbType.LongVarChar),
					new OleDbParameter("@Author", OleDbType.VarChar,50),
					new OleDbParameter("@Addtime", OleDbType.VarChar,50),
					new OleDbParameter("@Updatetime", OleDbType.VarChar,50),
					new OleDbParameter("@Clicks", OleDbType.Integer,4),
					new OleDbParameter("@Istop", OleDbType.Integer,4),
					new OleDbParameter("@Istuijian", OleDbType.Integer,4),
					new OleDbParameter("@Forecolor", OleDbType.VarChar,50),
					new OleDbParameter("@SeoTitle", OleDbType.VarChar,50),
					new OleDbParameter("@SeoKeywords", OleDbType.VarChar,255),
					new OleDbParameter("@SeoDescription", OleDbType.LongVarChar),
					new OleDbParameter("@Orderid", OleDbType.Integer,4),
					new OleDbParameter("@File", OleDbType.VarChar,255),
					new OleDbParameter("@Url", OleDbType.VarChar,255),
					new OleDbParameter("@MoreImg", OleDbType.LongVarChar),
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
		parameters[0].Value = model.Channelid;
		parameters[1].Value = model.Title;
		parameters[2].Value = model.Content;
		parameters[3].Value = model.Img;
		parameters[4].Value = model.Author;
		parameters[5].Value = model.Addtime;
		parameters[6].Value = model.Updatetime;
		parameters[7].Value = model.Clicks;
		parameters[8].Value = model.Istop;
		parameters[9].Value = model.Istuijian;
		parameters[10].Value = model.Forecolor;
		parameters[11].Value = model.SeoTitle;
		parameters[12].Value = model.SeoKeywords;
		parameters[13].Value = model.SeoDescription;
		parameters[14].Value = model.Orderid;
		parameters[15].Value = model.File;
		parameters[16].Value = model.Url;
		parameters[17].Value = model.MoreImg;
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
		// ID is used only in the where clause. If no row has it, nothing changes.
		parameters[51].Value = model.ID;

		// rows is 1 when the matching row was written and 0 when the ID does not exist, which the
		// branch below turns into true or false.
		int rows=OleDbHelper.ExecuteNonQuery(Conn.ConnectionStringACCESS,CommandType.Text, strSql.ToString(),parameters);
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
		// Removes only rows with exactly this ID; nothing in other tables is touched here.
		strSql.Append("delete from k_article ");
		strSql.Append(" where ID=@ID");
		OleDbParameter[] parameters = {
				new OleDbParameter("@ID", OleDbType.Integer,4)			};
		parameters[0].Value = ID;

		// An ID that matches no row affects 0 rows, so false here means nothing had that ID.
		int rows=OleDbHelper.ExecuteNonQuery(Conn.ConnectionStringACCESS,CommandType.Text, strSql.ToString(),parameters);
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
		// The null test comes first because Regex.IsMatch throws on null input. The pattern admits
		// only decimal numbers separated by commas, with optional spaces around each. "3, 7,12"
		// passes; an empty string, "3," and anything with letters or other symbols fail and return
		// false before any SQL runs. This check is what keeps the text usable as a literal list in
		// the in clause below.
		if (IDlist == null || !Regex.IsMatch(IDlist, @"^\s*\d+(\s*,\s*\d+)*\s*$"))
		{
			return false;
		}
		StringBuilder strSql=new StringBuilder();
		strSql.Append("delete from k_article ");
		// The list is inserted as literal text, so "3, 7,12" becomes where ID in (3, 7,12).
		// Duplicates such as "5,5" do no harm, because in matches each row once.
		strSql.Append(" where ID in ("+IDlist + ")  ");
		int rows=OleDbHelper.ExecuteNonQuery(Conn.ConnectionStringACCESS,CommandType.Text, strSql.ToString());
		// Returns true as soon as at least one listed ID was deleted. Listed IDs that match no row
		// are ignored, so true does not mean that all of them existed.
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
	/// 变更栏目
	/// </summary>		
	public bool ChangeChannel(int fromid,int toid)        
	{
		StringBuilder strSql=new StringBuilder();
		// Moves every article of channel fromid to toid in one statement. The placeholder for toid
		// comes first in the text, so toid must be parameter 0 and fromid parameter 1.
		strSql.Append("update k_article set channelid=@toid where channelid=@fromid");
		OleDbParameter[] parameters = {
					new OleDbParameter("@toid", OleDbType.Integer,4),
					new OleDbParameter("@fromid", OleDbType.Integer,4)};
		parameters[0].Value = toid;
		parameters[1].Value = fromid;
		int rows=OleDbHelper.ExecuteNonQuery(Conn.ConnectionStringACCESS,CommandType.Text, strSql.ToString(), parameters);
		// Returns false when no article had Channelid equal to fromid. Otherwise it returns true
		// however many articles moved.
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
	/// 增加点击数
	/// </summary>
    public bool AddClicks(int id)
    {
        // The increment happens inside the update, so the database reads and writes the count in
        // one statement; the caller does not load, add to and save the model. A Null clicks value
        // stays Null, since Null plus 1 is Null in SQL.
        string strSql = "update k_article set clicks=clicks+1 where id=@id";

        OleDbParameter[] parameters = {
				new OleDbParameter("@id", OleDbType.Integer,4)			};
        parameters[0].Value = id;

        int rows = OleDbHelper.ExecuteNonQuery(Conn.ConnectionStringACCESS, CommandType.Text, strSql,parameters);
        // Returns false when no row has this id, so a click on a missing article leaves the table
        // unchanged.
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
	public Solvofen.Model.article GetModel(int ID)
	{
		
		StringBuilder strSql=new StringBuilder();
		// The select list fixes which columns the lookups below can find by name. top 1 limits the
		// result to a single row even if several rows share the ID.
		strSql.Append("select  top 1 ID,Channelid,Title,Content,Img,Author,Addtime,Updatetime,Clicks,Istop,Istuijian,Forecolor,SeoTitle,SeoKeywords,SeoDescription,Orderid,File,Url,MoreImg,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename from k_article ");
		strSql.Append(" where ID=@ID");
		OleDbParameter[] parameters = {
				new OleDbParameter("@ID", OleDbType.Integer,4)			};
		parameters[0].Value = ID;

		// The model is created before the query but returned only when a row is found. When
		// nothing matches, the method returns null, so callers must test for it.
		Solvofen.Model.article model=new Solvofen.Model.article();
		// Only the first table of the returned DataSet and its first row are read. Columns are
		// looked up by name, so dropping a column from the select list above makes its lookup
		// below throw.
		DataSet ds=OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS,CommandType.Text, strSql.ToString(),parameters);
		if(ds.Tables[0].Rows.Count>0)
		{
			// Numeric columns are guarded by comparing ToString() with an empty string. A Null
			// cell holds DBNull.Value, whose ToString() is empty, so a Null column leaves the
			// property at its default. Any other text goes to int.Parse, which throws if it is not
			// a whole number within int range.
			if(ds.Tables[0].Rows[0]["ID"].ToString()!="")
			{
				model.ID=int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
			}
			if(ds.Tables[0].Rows[0]["Channelid"].ToString()!="")
			{
				model.Channelid=int.Parse(ds.Tables[0].Rows[0]["Channelid"].ToString());
			}
			// For text columns, a Null cell also holds DBNull.Value, whose ToString() is empty. A
			// Null Title therefore arrives in the model as an empty string, not as null.
			if(ds.Tables[0].Rows[0]["Title"]!=null)
			{
				model.Title=ds.Tables[0].Rows[0]["Title"].ToString();
			}
			if(ds.Tables[0].Rows[0]["Content"]!=null)
			{
				model.Content=ds.Tables[0].Rows[0]["Content"].ToString();
			}
			if(ds.Tables[0].Rows[0]["Img"]!=null)
			{
				model.Img=ds.Tables[0].Rows[0]["Img"].ToString();
			}
			if(ds.Tables[0].Rows[0]["Author"]!=null)
			{
				model.Author=ds.Tables[0].Rows[0]["Author"].ToString();
			}
			if(ds.Tables[0].Rows[0]["Addtime"]!=null)
			{
				model.Addtime=ds.Tables[0].Rows[0]["Addtime"].ToString();
			}
			if(ds.Tables[0].Rows[0]["Updatetime"]!=null)
			{
				model.Updatetime=ds.Tables[0].Rows[0]["Updatetime"].ToString();
			}
			// Clicks, Istop, Istuijian and Orderid use the same empty-string guard as ID. A Null
			// count or flag keeps the model's default instead of being parsed.
			if(ds.Tables[0].Rows[0]["Clicks"].ToString()!="")
			{
				model.Clicks=int.Parse(ds.Tables[0].Rows[0]["Clicks"].ToString());
			}
			if(ds.Tables[0].Rows[0]["Istop"].ToString()!="")
			{
				model.Istop=int.Parse(ds.Tables[0].Rows[0]["Istop"].ToString());
			}
			if(ds.Tables[0].Rows[0]["Istuijian"].ToString()!="")
			{
				model.Istuijian=int.Parse(ds.Tables[0].Rows[0]["Istuijian"].ToString());
			}
			if(ds.Tables[0].Rows[0]["Forecolor"]!=null)
			{
				model.Forecolor=ds.Tables[0].Rows[0]["Forecolor"].ToString();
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
			if(ds.Tables[0].Rows[0]["Orderid"].ToString()!="")
			{
				model.Orderid=int.Parse(ds.Tables[0].Rows[0]["Orderid"].ToString());
			}
			if(ds.Tables[0].Rows[0]["File"]!=null)
			{
				model.File=ds.Tables[0].Rows[0]["File"].ToString();
			}
			if(ds.Tables[0].Rows[0]["Url"]!=null)
			{
				model.Url=ds.Tables[0].Rows[0]["Url"].ToString();
			}
			if(ds.Tables[0].Rows[0]["MoreImg"]!=null)
			{
				model.MoreImg=ds.Tables[0].Rows[0]["MoreImg"].ToString();
			}
			// T1 to T16 and, further down, C1 to C16 and Filename are copied the same way, each as
			// text, whatever the column holds.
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
    /// 得到一个对象实体
    /// </summary>
    public Solvofen.Model.article GetModelByFilename(string Filename)
    {

        StringBuilder strSql = new StringBuilder();
        // Uses the same columns and the same field-by-field mapping as GetModel, but chooses the
        // row by Filename instead of ID.
        strSql.Append("select  top 1 ID,Channelid,Title,Content,Img,Author,Addtime,Updatetime,Clicks,Istop,Istuijian,Forecolor,SeoTitle,SeoKeywords,SeoDescription,Orderid,File,Url,MoreImg,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename from k_article ");
        // top 1 has no order by here. If several articles share a Filename, the database decides
        // which of them comes back.
        strSql.Append(" where Filename=@Filename");
        OleDbParameter[] parameters = {
				new OleDbParameter("@Filename", OleDbType.VarChar,200)			};
        parameters[0].Value = Filename;

        Solvofen.Model.article model = new Solvofen.Model.article();
        // Returns null when no article has this Filename. The match uses the database's own text
        // equality, which in Access ignores letter case.
        DataSet ds = OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS, CommandType.Text, strSql.ToString(), parameters);
        if (ds.Tables[0].Rows.Count > 0)
        {
            // This copying block matches GetModel's, so a column added to the table must be added
            // to all four row-to-model blocks in this class: GetModel, GetModelByFilename,
            // GetNextModel and GetLastModel.
            if (ds.Tables[0].Rows[0]["ID"].ToString() != "")
            {
                model.ID = int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
            }
            if (ds.Tables[0].Rows[0]["Channelid"].ToString() != "")
            {
                model.Channelid = int.Parse(ds.Tables[0].Rows[0]["Channelid"].ToString());
            }
            if (ds.Tables[0].Rows[0]["Title"] != null)
            {
                model.Title = ds.Tables[0].Rows[0]["Title"].ToString();
            }
            if (ds.Tables[0].Rows[0]["Content"] != null)
            {
                model.Content = ds.Tables[0].Rows[0]["Content"].ToString();
            }
            if (ds.Tables[0].Rows[0]["Img"] != null)
            {
                model.Img = ds.Tables[0].Rows[0]["Img"].ToString();
            }
            if (ds.Tables[0].Rows[0]["Author"] != null)
            {
                model.Author = ds.Tables[0].Rows[0]["Author"].ToString();
            }
            if (ds.Tables[0].Rows[0]["Addtime"] != null)
            {
                model.Addtime = ds.Tables[0].Rows[0]["Addtime"].ToString();
            }
            if (ds.Tables[0].Rows[0]["Updatetime"] != null)
            {
                model.Updatetime = ds.Tables[0].Rows[0]["Updatetime"].ToString();
            }
            if (ds.Tables[0].Rows[0]["Clicks"].ToString() != "")
            {
                model.Clicks = int.Parse(ds.Tables[0].Rows[0]["Clicks"].ToString());
            }
            if (ds.Tables[0].Rows[0]["Istop"].ToString() != "")
            {
                model.Istop = int.Parse(ds.Tables[0].Rows[0]["Istop"].ToString());
            }
            if (ds.Tables[0].Rows[0]["Istuijian"].ToString() != "")
            {
                model.Istuijian = int.Parse(ds.Tables[0].Rows[0]["Istuijian"].ToString());
            }
            if (ds.Tables[0].Rows[0]["Forecolor"] != null)
            {
                model.Forecolor = ds.Tables[0].Rows[0]["Forecolor"].ToString();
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
            if (ds.Tables[0].Rows[0]["Orderid"].ToString() != "")
            {
                model.Orderid = int.Parse(ds.Tables[0].Rows[0]["Orderid"].ToString());
            }
            if (ds.Tables[0].Rows[0]["File"] != null)
            {
                model.File = ds.Tables[0].Rows[0]["File"].ToString();
            }
            if (ds.Tables[0].Rows[0]["Url"] != null)
            {
                model.Url = ds.Tables[0].Rows[0]["Url"].ToString();
            }
            if (ds.Tables[0].Rows[0]["MoreImg"] != null)
            {
                model.MoreImg = ds.Tables[0].Rows[0]["MoreImg"].ToString();
            }
            if (ds.Tables[0].Rows[0]["T1"] != null)
            {
                model.T1 = ds.Tables[0].Rows[0]["T1"].ToString();
            }
            if (ds.Tables[0].Rows[0]["T2"] != null)
            {
                model.T2 = ds.Tables[0].Rows[0]["T2"].ToString();
            }
            if (ds.Tables[0].Rows[0]["T3"] != null)
            {
                model.T3 = ds.Tables[0].Rows[0]["T3"].ToString();
            }
            if (ds.Tables[0].Rows[0]["T4"] != null)
            {
                model.T4 = ds.Tables[0].Rows[0]["T4"].ToString();
            }
            if (ds.Tables[0].Rows[0]["T5"] != null)
            {
                model.T5 = ds.Tables[0].Rows[0]["T5"].ToString();
            }
            if (ds.Tables[0].Rows[0]["T6"] != null)
            {
                model.T6 = ds.Tables[0].Rows[0]["T6"].ToString();
            }
            if (ds.Tables[0].Rows[0]["T7"] != null)
            {
                model.T7 = ds.Tables[0].Rows[0]["T7"].ToString();
            }
            if (ds.Tables[0].Rows[0]["T8"] != null)
            {
                model.T8 = ds.Tables[0].Rows[0]["T8"].ToString();
            }
            if (ds.Tables[0].Rows[0]["T9"] != null)
            {
                model.T9 = ds.Tables[0].Rows[0]["T9"].ToString();
            }
            if (ds.Tables[0].Rows[0]["T10"] != null)
            {
                model.T10 = ds.Tables[0].Rows[0]["T10"].ToString();
            }
            if (ds.Tables[0].Rows[0]["T11"] != null)
            {
                model.T11 = ds.Tables[0].Rows[0]["T11"].ToString();
            }
            if (ds.Tables[0].Rows[0]["T12"] != null)
            {
                model.T12 = ds.Tables[0].Rows[0]["T12"].ToString();
            }
            if (ds.Tables[0].Rows[0]["T13"] != null)
            {
                model.T13 = ds.Tables[0].Rows[0]["T13"].ToString();
            }
            if (ds.Tables[0].Rows[0]["T14"] != null)
            {
                model.T14 = ds.Tables[0].Rows[0]["T14"].ToString();
            }
            if (ds.Tables[0].Rows[0]["T15"] != null)
            {
                model.T15 = ds.Tables[0].Rows[0]["T15"].ToString();
            }
            if (ds.Tables[0].Rows[0]["T16"] != null)
            {
                model.T16 = ds.Tables[0].Rows[0]["T16"].ToString();
            }
            if (ds.Tables[0].Rows[0]["C1"] != null)
            {
                model.C1 = ds.Tables[0].Rows[0]["C1"].ToString();
            }
            if (ds.Tables[0].Rows[0]["C2"] != null)
            {
                model.C2 = ds.Tables[0].Rows[0]["C2"].ToString();
            }
            if (ds.Tables[0].Rows[0]["C3"] != null)
            {
                model.C3 = ds.Tables[0].Rows[0]["C3"].ToString();
            }
            if (ds.Tables[0].Rows[0]["C4"] != null)
            {
                model.C4 = ds.Tables[0].Rows[0]["C4"].ToString();
            }
            if (ds.Tables[0].Rows[0]["C5"] != null)
            {
                model.C5 = ds.Tables[0].Rows[0]["C5"].ToString();
            }
            if (ds.Tables[0].Rows[0]["C6"] != null)
            {
                model.C6 = ds.Tables[0].Rows[0]["C6"].ToString();
            }
            if (ds.Tables[0].Rows[0]["C7"] != null)
            {
                model.C7 = ds.Tables[0].Rows[0]["C7"].ToString();
            }
            if (ds.Tables[0].Rows[0]["C8"] != null)
            {
                model.C8 = ds.Tables[0].Rows[0]["C8"].ToString();
            }
            if (ds.Tables[0].Rows[0]["C9"] != null)
            {
                model.C9 = ds.Tables[0].Rows[0]["C9"].ToString();
            }
            if (ds.Tables[0].Rows[0]["C10"] != null)
            {
                model.C10 = ds.Tables[0].Rows[0]["C10"].ToString();
            }
            if (ds.Tables[0].Rows[0]["C11"] != null)
            {
                model.C11 = ds.Tables[0].Rows[0]["C11"].ToString();
            }
            if (ds.Tables[0].Rows[0]["C12"] != null)
            {
                model.C12 = ds.Tables[0].Rows[0]["C12"].ToString();
            }
            if (ds.Tables[0].Rows[0]["C13"] != null)
            {
                model.C13 = ds.Tables[0].Rows[0]["C13"].ToString();
            }
            if (ds.Tables[0].Rows[0]["C14"] != null)
            {
                model.C14 = ds.Tables[0].Rows[0]["C14"].ToString();
            }
            if (ds.Tables[0].Rows[0]["C15"] != null)
            {
                model.C15 = ds.Tables[0].Rows[0]["C15"].ToString();
            }
            if (ds.Tables[0].Rows[0]["C16"] != null)
            {
                model.C16 = ds.Tables[0].Rows[0]["C16"].ToString();
            }
            if (ds.Tables[0].Rows[0]["Filename"] != null)
            {
                model.Filename = ds.Tables[0].Rows[0]["Filename"].ToString();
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
		StringBuilder strSql=new StringBuilder();
		// Returns every column, including the long Content and C1 to C16 bodies, for every
		// matching row. There is no row limit, so an empty condition reads the whole table.
		strSql.Append("select ID,Channelid,Title,Content,Img,Author,Addtime,Updatetime,Clicks,Istop,Istuijian,Forecolor,SeoTitle,SeoKeywords,SeoDescription,Orderid,File,Url,MoreImg,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename ");
		strSql.Append(" FROM k_article ");
        // strWhere is spliced in unchanged after where, so it must be a complete SQL condition
        // such as "Channelid=3 and Istop=1". Blank or whitespace-only text means no filter, and
        // null throws when Trim is called.
        if (strWhere.Trim() != "")
        {
            strSql.Append(" where " + strWhere);
        }
		// No parameters are sent, so any values inside strWhere must already be written as literal
		// SQL text.
		return OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS,CommandType.Text,strSql.ToString());
	}

	/// <summary>
	/// 获得前几行数据
	/// </summary>
	public DataSet GetList(int Top,string strWhere,string filedOrder)
	{
		StringBuilder strSql=new StringBuilder();
		strSql.Append("select ");
		// A Top of 0 or below means no limit. Top=5 inserts " top 5", giving "select  top 5
		// ID,...". Access's TOP also keeps any rows tied with the fifth under the order by.
		if(Top>0)
		{
			strSql.Append(" top "+Top.ToString());
		}
		strSql.Append(" ID,Channelid,Title,Content,Img,Author,Addtime,Updatetime,Clicks,Istop,Istuijian,Forecolor,SeoTitle,SeoKeywords,SeoDescription,Orderid,File,Url,MoreImg,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename ");
		strSql.Append(" FROM k_article ");
        // Same condition rule as the one-argument GetList: the text must be empty, whitespace or a
        // full condition, and null throws at Trim.
        if (strWhere.Trim() != "")
        {
            strSql.Append(" where " + strWhere);
        }
		// The order by is always appended, so filedOrder must be a non-empty ordering such as
		// "Orderid asc,ID desc". Empty text leaves a dangling order by and the statement fails.
		strSql.Append(" order by " + filedOrder);
		return OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS,CommandType.Text,strSql.ToString());
	}

	#endregion  BasicMethod
	#region  ExtensionMethod
    /// <summary>
    /// 分页获取数据列表
    /// </summary>
    public DataSet GetListPage(int pagesize, int page, string strWhere, string filedOrder, ref int count)
    {
        // Only an empty string is replaced, with 1=1, so that the where clauses below stay valid.
        // Any other text must be a full condition, because it lands after where in all three
        // queries this method builds.
        if (strWhere == "")
        {
            strWhere = "1=1";
        }
        int start;
        // start is the number of rows on earlier pages: pagesize 10 and page 3 give 20. It is used
        // only when page is above 1. A page of 1 or less goes to the first-page branch, so a page
        // of 0 never turns a negative start into SQL.
        start = pagesize * (page - 1);

        string strSql = "";
        // The first page is simply the first pagesize rows under filedOrder.
        if (page <= 1)
        {
            strSql += "select top  " + pagesize + " ID,Channelid,Title,Content,Img,Author,Addtime,Updatetime,Clicks,Istop,Istuijian,Forecolor,SeoTitle,SeoKeywords,SeoDescription,Orderid,File,Url,MoreImg,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename from k_article  where " + strWhere + " order by " + filedOrder;
        }
        else
        {
            // Later pages take the first pagesize rows whose ID is not among the first start rows
            // under the same filter and order. With pagesize 10 and page 3, the rows ranked 1 to
            // 20 are excluded and the next 10 are returned. filedOrder goes into both the inner
            // and the outer select, and pages line up only if it gives every row a fixed place,
            // for example by ending with ID.
            strSql += "select top  " + pagesize + " ID,Channelid,Title,Content,Img,Author,Addtime,Updatetime,Clicks,Istop,Istuijian,Forecolor,SeoTitle,SeoKeywords,SeoDescription,Orderid,File,Url,MoreImg,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename from k_article where " + strWhere + "  and  ID not in(select top " + start + " ID from k_article  where " + strWhere + " order by " + filedOrder + ") order by " + filedOrder;
        }

        // The statement text has no placeholders. The page size and offset are already written
        // into it as numbers above, and these values are simply passed along with the call.
        OleDbParameter[] parameters = {
					new OleDbParameter("@pagesize", OleDbType.Integer),
					new OleDbParameter("@page", OleDbType.Integer) };

        parameters[0].Value = pagesize;
        parameters[1].Value = page;
        // The total comes from a separate count over the same condition. It covers all matching
        // rows, not just this page. For example, 45 matches with pagesize 10 give count 45: pages
        // 1 to 4 are full and page 5 holds 5 rows.
        string strCount = "select count(id) from k_article where " + strWhere;
        // The total leaves through the ref parameter, while the method's own result is the page.
        // The two queries run one after the other, so a row added or removed between them can make
        // count and page disagree.
        count = Convert.ToInt32(OleDbHelper.ExecuteScalar(Conn.ConnectionStringACCESS, CommandType.Text, strCount));
        return OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS, CommandType.Text, strSql.ToString(), parameters);
    }
    /// <summary>
    /// 分页获取数据列表
    /// </summary>
    public DataSet GetListPage(int pagesize, int page, string strWhere, string filedOrder)
    {
        // Builds the same page queries as the overload above but runs no count query. An empty
        // condition again becomes 1=1.
        if (strWhere == "")
        {
            strWhere = "1=1";
        }
        int start;
        // With pagesize 8 and page 2, start is 8: the inner select lists the first 8 IDs and the
        // outer select returns the next 8.
        start = pagesize * (page - 1);

        string strSql = "";
        if (page <= 1)
        {
            strSql += "select top  " + pagesize + " ID,Channelid,Title,Content,Img,Author,Addtime,Updatetime,Clicks,Istop,Istuijian,Forecolor,SeoTitle,SeoKeywords,SeoDescription,Orderid,File,Url,MoreImg,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename from k_article  where " + strWhere + " order by " + filedOrder;
        }
        else
        {
            // Here too filedOrder appears in both selects. An ordering with ties lets the inner
            // and outer top pick different rows, so consecutive pages can repeat or skip rows.
            strSql += "select top  " + pagesize + " ID,Channelid,Title,Content,Img,Author,Addtime,Updatetime,Clicks,Istop,Istuijian,Forecolor,SeoTitle,SeoKeywords,SeoDescription,Orderid,File,Url,MoreImg,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename from k_article where " + strWhere + "  and  ID not in(select top " + start + " ID from k_article  where " + strWhere + " order by " + filedOrder + ") order by " + filedOrder;
        }

        OleDbParameter[] parameters = {
					new OleDbParameter("@pagesize", OleDbType.Integer),
					new OleDbParameter("@page", OleDbType.Integer) };

        parameters[0].Value = pagesize;
        parameters[1].Value = page;


        return OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS, CommandType.Text, strSql.ToString(), parameters);
    }

	/// <summary>
	/// 分页获取数据列表
	/// </summary>
    public DataSet GetListPage(int pagesize, int page, int classid)
    {
        // For classid above 0, the filter keeps articles whose channel's TreeList contains the
        // text ,classid, — with classid 5, a TreeList of ",1,5,9," matches but ",15," does not,
        // because the commas on both sides bound the number. The % wildcards are the ANSI form the
        // OLE DB provider accepts. A classid of 0 or less gives 1=1, which selects every article.
        string and = classid > 0 ? " k_channel.TreeList like '%," + classid + ",%' " : " 1=1 ";
        int start;
        start = pagesize * (page - 1);
        string strSql = "";
        if (page <= 1)
        {
            // The left join keeps articles without a matching channel row, but their TreeList is
            // Null and fails the like test, so only the 1=1 case returns them. Columns carry the
            // k_article prefix because both tables have an id column.
            strSql += "select top  " + pagesize + " k_article.ID,k_article.Channelid,k_article.Title,k_article.Content,k_article.Img,k_article.Author,k_article.Addtime,k_article.Updatetime,k_article.Clicks,k_article.Istop,k_article.Istuijian,k_article.Forecolor,k_article.SeoTitle,k_article.SeoKeywords,k_article.SeoDescription,k_article.Orderid,k_article.File,k_article.Url,k_article.MoreImg,k_article.T1,k_article.T2,k_article.T3,k_article.T4,k_article.T5,k_article.T6,k_article.T7,k_article.T8,k_article.T9,k_article.T10,k_article.T11,k_article.T12,k_article.T13,k_article.T14,k_article.T15,k_article.T16,k_article.C1,k_article.C2,k_article.C3,k_article.C4,k_article.C5,k_article.C6,k_article.C7,k_article.C8,k_article.C9,k_article.C10,k_article.C11,k_article.C12,k_article.C13,k_article.C14,k_article.C15,k_article.C16,k_article.Filename from k_article left join k_channel on k_article.Channelid=k_channel.id where " + and + " order by k_article.IsTop desc,k_article.OrderID asc,k_article.id desc";
        }
        else
        {
            // Order is fixed: Istop descending first, then Orderid ascending, then the newest ID,
            // so ties on the first two keys are settled by ID. Page 2 and later exclude the IDs of
            // the first start rows from the same joined, filtered and ordered query, so the inner
            // and outer order by must stay identical.
            strSql += "select top  " + pagesize + " k_article.ID,k_article.Channelid,k_article.Title,k_article.Content,k_article.Img,k_article.Author,k_article.Addtime,k_article.Updatetime,k_article.Clicks,k_article.Istop,k_article.Istuijian,k_article.Forecolor,k_article.SeoTitle,k_article.SeoKeywords,k_article.SeoDescription,k_article.Orderid,k_article.File,k_article.Url,k_article.MoreImg,k_article.T1,k_article.T2,k_article.T3,k_article.T4,k_article.T5,k_article.T6,k_article.T7,k_article.T8,k_article.T9,k_article.T10,k_article.T11,k_article.T12,k_article.T13,k_article.T14,k_article.T15,k_article.T16,k_article.C1,k_article.C2,k_article.C3,k_article.C4,k_article.C5,k_article.C6,k_article.C7,k_article.C8,k_article.C9,k_article.C10,k_article.C11,k_article.C12,k_article.C13,k_article.C14,k_article.C15,k_article.C16,k_article.Filename from k_article left join k_channel on k_article.Channelid=k_channel.id where " + and + "  and  k_article.Id not in(select top " + start + " k_article.Id from k_article left join k_channel on k_article.Channelid=k_channel.id where " + and + " order by k_article.IsTop desc,k_article.OrderID asc,k_article.id desc) order by k_article.IsTop desc,k_article.OrderID asc,k_article.id desc";
        }

        // No placeholder in the text uses these values. classid, the page size and the offset are
        // already written into the SQL as numbers.
        OleDbParameter[] parameters = {
					new OleDbParameter("@pagesize", SqlDbType.Int),
					new OleDbParameter("@page", SqlDbType.Int),
					new OleDbParameter("@classid", SqlDbType.Int)
										};

        parameters[0].Value = pagesize;
        parameters[1].Value = page;
        parameters[2].Value = classid;

        return OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS, CommandType.Text, strSql.ToString(), parameters);
    }

	/// <summary>
	/// 分页获取数据列表
	/// </summary>
    public DataSet GetListPage(int pagesize, int page, string strWhere)
    {
        // An empty condition becomes " 1=1 ". Any other condition runs against the join, so it may
        // test k_channel columns, but a bare ID must be written as k_article.ID or k_channel.id to
        // say which table it means.
        if (strWhere == "")
        {
            strWhere = " 1=1 ";
        }
        int start;
        // pagesize 12 and page 4 give start 36: the inner select returns the first 36 IDs and the
        // outer select the next 12.
        start = pagesize * (page - 1);

        string strSql = "";
        if (page <= 1)
        {
            strSql += "select top  " + pagesize + " k_article.ID,k_article.Channelid,k_article.Title,k_article.Content,k_article.Img,k_article.Author,k_article.Addtime,k_article.Updatetime,k_article.Clicks,k_article.Istop,k_article.Istuijian,k_article.Forecolor,k_article.SeoTitle,k_article.SeoKeywords,k_article.SeoDescription,k_article.Orderid,k_article.File,k_article.Url,k_article.MoreImg,k_article.T1,k_article.T2,k_article.T3,k_article.T4,k_article.T5,k_article.T6,k_article.T7,k_article.T8,k_article.T9,k_article.T10,k_article.T11,k_article.T12,k_article.T13,k_article.T14,k_article.T15,k_article.T16,k_article.C1,k_article.C2,k_article.C3,k_article.C4,k_article.C5,k_article.C6,k_article.C7,k_article.C8,k_article.C9,k_article.C10,k_article.C11,k_article.C12,k_article.C13,k_article.C14,k_article.C15,k_article.C16,k_article.Filename from k_article left join k_channel on k_article.Channelid=k_channel.id where " + strWhere + " order by k_article.IsTop desc,k_article.OrderID asc,k_article.id desc";
        }
        else
        {
            // Uses the same fixed Istop, Orderid, ID ordering as the classid overload. So this
            // overload with strWhere " k_channel.TreeList like '%,5,%' " builds the same
            // statements, and returns the same pages, as that one with classid 5.
            strSql += "select top  " + pagesize + " k_article.ID,k_article.Channelid,k_article.Title,k_article.Content,k_article.Img,k_article.Author,k_article.Addtime,k_article.Updatetime,k_article.Clicks,k_article.Istop,k_article.Istuijian,k_article.Forecolor,k_article.SeoTitle,k_article.SeoKeywords,k_article.SeoDescription,k_article.Orderid,k_article.File,k_article.Url,k_article.MoreImg,k_article.T1,k_article.T2,k_article.T3,k_article.T4,k_article.T5,k_article.T6,k_article.T7,k_article.T8,k_article.T9,k_article.T10,k_article.T11,k_article.T12,k_article.T13,k_article.T14,k_article.T15,k_article.T16,k_article.C1,k_article.C2,k_article.C3,k_article.C4,k_article.C5,k_article.C6,k_article.C7,k_article.C8,k_article.C9,k_article.C10,k_article.C11,k_article.C12,k_article.C13,k_article.C14,k_article.C15,k_article.C16,k_article.Filename from k_article left join k_channel on k_article.Channelid=k_channel.id where " + strWhere + "  and  k_article.Id not in(select top " + start + " k_article.Id from k_article left join k_channel on k_article.Channelid=k_channel.id where " + strWhere + " order by k_article.IsTop desc,k_article.OrderID asc,k_article.id desc) order by k_article.IsTop desc,k_article.OrderID asc,k_article.id desc";
        }

        // As in the other overloads, the statement text has no placeholders; pagesize and page are
        // already written into it as numbers.
        OleDbParameter[] parameters = {
					new OleDbParameter("@pagesize", SqlDbType.Int),
					new OleDbParameter("@page", SqlDbType.Int)
										};

        parameters[0].Value = pagesize;
        parameters[1].Value = page;


        return OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS, CommandType.Text, strSql.ToString(), parameters);
    }
	/// <summary>
	/// 获得记录总数
	/// </summary>
        public int GetCountByChannel(string strWhere)
        {
		StringBuilder strSql=new StringBuilder();
		// Counting over the same join lets the condition use k_channel columns. It gives the total
		// for a condition that the three-argument GetListPage pages through.
		strSql.Append("select count(k_article.ID) ");
		strSql.Append(" FROM k_article left join k_channel on k_article.Channelid=k_channel.id ");
        // Blank or whitespace-only text means no where clause, and null throws at Trim.
        if (strWhere.Trim() != "")
        {
            strSql.Append(" where " + strWhere);
        }
                // count always returns one row, so the conversion has a number to work with and a
                // filter that matches nothing gives 0.
                return Convert.ToInt32(OleDbHelper.ExecuteScalar(Conn.ConnectionStringACCESS,CommandType.Text,strSql.ToString()));
        }
	/// <summary>
	/// 获得记录总数
	/// </summary>
        public int GetCount(string strWhere)
        {
		StringBuilder strSql=new StringBuilder();
		// Counts over k_article alone, so the condition may name only article columns. It matches
		// the filter used by the one-argument GetList and the four-argument GetListPage.
		strSql.Append("select count(ID) ");
		strSql.Append(" FROM k_article ");
        if (strWhere.Trim() != "")
        {
            strSql.Append(" where " + strWhere);
        }
                // As with GetCountByChannel, a condition that matches nothing still yields a
                // single row holding 0.
                return Convert.ToInt32(OleDbHelper.ExecuteScalar(Conn.ConnectionStringACCESS,CommandType.Text,strSql.ToString()));
        }
	/// <summary>
	/// 获得记录总数
	/// </summary>
        public int GetCount(int Channelid)
        {
            // For Channelid above 0, this uses the same ,Channelid, TreeList test as
            // GetListPage(pagesize, page, classid), so the two agree on the total. A value of 0 or
            // less counts every article, including those without a channel row.
            string sql = Channelid>0?"select count(k_article.id) from k_article left join k_channel on k_article.Channelid=k_channel.id where  k_channel.TreeList like '%," + Channelid + ",%' ":"select count(k_article.id) from k_article";
            // The query text has no placeholder; Channelid is already written into it as a number.
            OleDbParameter[] parameters = {
                    new OleDbParameter("@Channelid", SqlDbType.Int)};
            parameters[0].Value = Channelid;

            return Convert.ToInt32(OleDbHelper.ExecuteScalar(Conn.ConnectionStringACCESS, CommandType.Text, sql, parameters));
        }
	/// <summary>
	/// 获取下一条记录
	/// </summary>
        public Solvofen.Model.article GetNextModel(int id, int Channelid)
        {
            // Finds the neighbour by ID among articles whose Channelid equals the argument: the
            // result is the smallest ID above id. With IDs 4, 9 and 15 in the channel and id 9, it
            // returns article 15. This is ID order, not the Istop, Orderid order the paging
            // methods use, so it can differ from the order a listing shows. id itself need not
            // exist; only the comparison uses it.
            string strSql = "select top 1 ID,Channelid,Title,Content,Img,Author,Addtime,Updatetime,Clicks,Istop,Istuijian,Forecolor,SeoTitle,SeoKeywords,SeoDescription,Orderid,File,Url,MoreImg,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename from k_article where id>@id and Channelid=@Channelid order by ID";
            // id appears before Channelid in the text, and positional binding needs the array in
            // that same order.
            OleDbParameter[] parameters = {
				new OleDbParameter("@id", OleDbType.Integer),
                             new OleDbParameter("@Channelid", OleDbType.Integer)			};
            parameters[0].Value = id;
            parameters[1].Value = Channelid;

            Solvofen.Model.article model = new Solvofen.Model.article();
            DataSet ds = OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS, CommandType.Text, strSql.ToString(), parameters);
            // When no larger ID exists in the channel, the table is empty and the method returns
            // null, as it does for the last article of a channel.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // The field mapping repeats GetModel's, including the empty-string guard on
                // numeric columns and the empty string for Null text.
                if (ds.Tables[0].Rows[0]["ID"].ToString() != "")
                {
                    model.ID = int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Channelid"].ToString() != "")
                {
                    model.Channelid = int.Parse(ds.Tables[0].Rows[0]["Channelid"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Title"] != null)
                {
                    model.Title = ds.Tables[0].Rows[0]["Title"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Content"] != null)
                {
                    model.Content = ds.Tables[0].Rows[0]["Content"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Img"] != null)
                {
                    model.Img = ds.Tables[0].Rows[0]["Img"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Author"] != null)
                {
                    model.Author = ds.Tables[0].Rows[0]["Author"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Addtime"] != null)
                {
                    model.Addtime = ds.Tables[0].Rows[0]["Addtime"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Updatetime"] != null)
                {
                    model.Updatetime = ds.Tables[0].Rows[0]["Updatetime"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Clicks"].ToString() != "")
                {
                    model.Clicks = int.Parse(ds.Tables[0].Rows[0]["Clicks"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Istop"].ToString() != "")
                {
                    model.Istop = int.Parse(ds.Tables[0].Rows[0]["Istop"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Istuijian"].ToString() != "")
                {
                    model.Istuijian = int.Parse(ds.Tables[0].Rows[0]["Istuijian"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Forecolor"] != null)
                {
                    model.Forecolor = ds.Tables[0].Rows[0]["Forecolor"].ToString();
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
                if (ds.Tables[0].Rows[0]["Orderid"].ToString() != "")
                {
                    model.Orderid = int.Parse(ds.Tables[0].Rows[0]["Orderid"].ToString());
                }
                if (ds.Tables[0].Rows[0]["File"] != null)
                {
                    model.File = ds.Tables[0].Rows[0]["File"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Url"] != null)
                {
                    model.Url = ds.Tables[0].Rows[0]["Url"].ToString();
                }
                if (ds.Tables[0].Rows[0]["MoreImg"] != null)
                {
                    model.MoreImg = ds.Tables[0].Rows[0]["MoreImg"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T1"] != null)
                {
                    model.T1 = ds.Tables[0].Rows[0]["T1"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T2"] != null)
                {
                    model.T2 = ds.Tables[0].Rows[0]["T2"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T3"] != null)
                {
                    model.T3 = ds.Tables[0].Rows[0]["T3"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T4"] != null)
                {
                    model.T4 = ds.Tables[0].Rows[0]["T4"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T5"] != null)
                {
                    model.T5 = ds.Tables[0].Rows[0]["T5"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T6"] != null)
                {
                    model.T6 = ds.Tables[0].Rows[0]["T6"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T7"] != null)
                {
                    model.T7 = ds.Tables[0].Rows[0]["T7"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T8"] != null)
                {
                    model.T8 = ds.Tables[0].Rows[0]["T8"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T9"] != null)
                {
                    model.T9 = ds.Tables[0].Rows[0]["T9"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T10"] != null)
                {
                    model.T10 = ds.Tables[0].Rows[0]["T10"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T11"] != null)
                {
                    model.T11 = ds.Tables[0].Rows[0]["T11"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T12"] != null)
                {
                    model.T12 = ds.Tables[0].Rows[0]["T12"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T13"] != null)
                {
                    model.T13 = ds.Tables[0].Rows[0]["T13"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T14"] != null)
                {
                    model.T14 = ds.Tables[0].Rows[0]["T14"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T15"] != null)
                {
                    model.T15 = ds.Tables[0].Rows[0]["T15"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T16"] != null)
                {
                    model.T16 = ds.Tables[0].Rows[0]["T16"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C1"] != null)
                {
                    model.C1 = ds.Tables[0].Rows[0]["C1"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C2"] != null)
                {
                    model.C2 = ds.Tables[0].Rows[0]["C2"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C3"] != null)
                {
                    model.C3 = ds.Tables[0].Rows[0]["C3"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C4"] != null)
                {
                    model.C4 = ds.Tables[0].Rows[0]["C4"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C5"] != null)
                {
                    model.C5 = ds.Tables[0].Rows[0]["C5"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C6"] != null)
                {
                    model.C6 = ds.Tables[0].Rows[0]["C6"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C7"] != null)
                {
                    model.C7 = ds.Tables[0].Rows[0]["C7"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C8"] != null)
                {
                    model.C8 = ds.Tables[0].Rows[0]["C8"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C9"] != null)
                {
                    model.C9 = ds.Tables[0].Rows[0]["C9"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C10"] != null)
                {
                    model.C10 = ds.Tables[0].Rows[0]["C10"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C11"] != null)
                {
                    model.C11 = ds.Tables[0].Rows[0]["C11"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C12"] != null)
                {
                    model.C12 = ds.Tables[0].Rows[0]["C12"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C13"] != null)
                {
                    model.C13 = ds.Tables[0].Rows[0]["C13"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C14"] != null)
                {
                    model.C14 = ds.Tables[0].Rows[0]["C14"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C15"] != null)
                {
                    model.C15 = ds.Tables[0].Rows[0]["C15"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C16"] != null)
                {
                    model.C16 = ds.Tables[0].Rows[0]["C16"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Filename"] != null)
                {
                    model.Filename = ds.Tables[0].Rows[0]["Filename"].ToString();
                }
                return model;
            }
            else
            {
                return null;
            }
        }
		/// <summary>
	/// 获取上一条记录
	/// </summary>
        public Solvofen.Model.article GetLastModel(int id, int Channelid)
        {
            // Mirror of GetNextModel: returns the largest ID below id with the same Channelid.
            // With IDs 4, 9 and 15 and id 9, it returns article 4; with id 4, it returns null.
            string strSql = "select top 1 ID,Channelid,Title,Content,Img,Author,Addtime,Updatetime,Clicks,Istop,Istuijian,Forecolor,SeoTitle,SeoKeywords,SeoDescription,Orderid,File,Url,MoreImg,T1,T2,T3,T4,T5,T6,T7,T8,T9,T10,T11,T12,T13,T14,T15,T16,C1,C2,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12,C13,C14,C15,C16,Filename from k_article where id<@id and Channelid=@Channelid  order by ID desc";
            // The array order again follows the text: the id placeholder before the Channelid
            // placeholder.
            OleDbParameter[] parameters = {
				new OleDbParameter("@id", OleDbType.Integer),
                            new OleDbParameter("@Channelid", OleDbType.Integer)			};
            parameters[0].Value = id;
            parameters[1].Value = Channelid;

            Solvofen.Model.article model = new Solvofen.Model.article();
            DataSet ds = OleDbHelper.ExecuteDataset(Conn.ConnectionStringACCESS, CommandType.Text, strSql.ToString(), parameters);
            // When no smaller ID exists in the channel, the method returns null, as it does for
            // the first article of a channel.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Same column-by-column copying as the other three lookups, so a column added to
                // the table has to be added here too.
                if (ds.Tables[0].Rows[0]["ID"].ToString() != "")
                {
                    model.ID = int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Channelid"].ToString() != "")
                {
                    model.Channelid = int.Parse(ds.Tables[0].Rows[0]["Channelid"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Title"] != null)
                {
                    model.Title = ds.Tables[0].Rows[0]["Title"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Content"] != null)
                {
                    model.Content = ds.Tables[0].Rows[0]["Content"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Img"] != null)
                {
                    model.Img = ds.Tables[0].Rows[0]["Img"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Author"] != null)
                {
                    model.Author = ds.Tables[0].Rows[0]["Author"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Addtime"] != null)
                {
                    model.Addtime = ds.Tables[0].Rows[0]["Addtime"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Updatetime"] != null)
                {
                    model.Updatetime = ds.Tables[0].Rows[0]["Updatetime"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Clicks"].ToString() != "")
                {
                    model.Clicks = int.Parse(ds.Tables[0].Rows[0]["Clicks"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Istop"].ToString() != "")
                {
                    model.Istop = int.Parse(ds.Tables[0].Rows[0]["Istop"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Istuijian"].ToString() != "")
                {
                    model.Istuijian = int.Parse(ds.Tables[0].Rows[0]["Istuijian"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Forecolor"] != null)
                {
                    model.Forecolor = ds.Tables[0].Rows[0]["Forecolor"].ToString();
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
                if (ds.Tables[0].Rows[0]["Orderid"].ToString() != "")
                {
                    model.Orderid = int.Parse(ds.Tables[0].Rows[0]["Orderid"].ToString());
                }
                if (ds.Tables[0].Rows[0]["File"] != null)
                {
                    model.File = ds.Tables[0].Rows[0]["File"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Url"] != null)
                {
                    model.Url = ds.Tables[0].Rows[0]["Url"].ToString();
                }
                if (ds.Tables[0].Rows[0]["MoreImg"] != null)
                {
                    model.MoreImg = ds.Tables[0].Rows[0]["MoreImg"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T1"] != null)
                {
                    model.T1 = ds.Tables[0].Rows[0]["T1"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T2"] != null)
                {
                    model.T2 = ds.Tables[0].Rows[0]["T2"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T3"] != null)
                {
                    model.T3 = ds.Tables[0].Rows[0]["T3"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T4"] != null)
                {
                    model.T4 = ds.Tables[0].Rows[0]["T4"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T5"] != null)
                {
                    model.T5 = ds.Tables[0].Rows[0]["T5"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T6"] != null)
                {
                    model.T6 = ds.Tables[0].Rows[0]["T6"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T7"] != null)
                {
                    model.T7 = ds.Tables[0].Rows[0]["T7"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T8"] != null)
                {
                    model.T8 = ds.Tables[0].Rows[0]["T8"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T9"] != null)
                {
                    model.T9 = ds.Tables[0].Rows[0]["T9"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T10"] != null)
                {
                    model.T10 = ds.Tables[0].Rows[0]["T10"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T11"] != null)
                {
                    model.T11 = ds.Tables[0].Rows[0]["T11"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T12"] != null)
                {
                    model.T12 = ds.Tables[0].Rows[0]["T12"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T13"] != null)
                {
                    model.T13 = ds.Tables[0].Rows[0]["T13"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T14"] != null)
                {
                    model.T14 = ds.Tables[0].Rows[0]["T14"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T15"] != null)
                {
                    model.T15 = ds.Tables[0].Rows[0]["T15"].ToString();
                }
                if (ds.Tables[0].Rows[0]["T16"] != null)
                {
                    model.T16 = ds.Tables[0].Rows[0]["T16"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C1"] != null)
                {
                    model.C1 = ds.Tables[0].Rows[0]["C1"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C2"] != null)
                {
                    model.C2 = ds.Tables[0].Rows[0]["C2"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C3"] != null)
                {
                    model.C3 = ds.Tables[0].Rows[0]["C3"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C4"] != null)
                {
                    model.C4 = ds.Tables[0].Rows[0]["C4"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C5"] != null)
                {
                    model.C5 = ds.Tables[0].Rows[0]["C5"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C6"] != null)
                {
                    model.C6 = ds.Tables[0].Rows[0]["C6"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C7"] != null)
                {
                    model.C7 = ds.Tables[0].Rows[0]["C7"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C8"] != null)
                {
                    model.C8 = ds.Tables[0].Rows[0]["C8"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C9"] != null)
                {
                    model.C9 = ds.Tables[0].Rows[0]["C9"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C10"] != null)
                {
                    model.C10 = ds.Tables[0].Rows[0]["C10"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C11"] != null)
                {
                    model.C11 = ds.Tables[0].Rows[0]["C11"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C12"] != null)
                {
                    model.C12 = ds.Tables[0].Rows[0]["C12"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C13"] != null)
                {
                    model.C13 = ds.Tables[0].Rows[0]["C13"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C14"] != null)
                {
                    model.C14 = ds.Tables[0].Rows[0]["C14"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C15"] != null)
                {
                    model.C15 = ds.Tables[0].Rows[0]["C15"].ToString();
                }
                if (ds.Tables[0].Rows[0]["C16"] != null)
                {
                    model.C16 = ds.Tables[0].Rows[0]["C16"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Filename"] != null)
                {
                    model.Filename = ds.Tables[0].Rows[0]["Filename"].ToString();
                }
                return model;
            }
            else
            {
                return null;
            }
        }
	#endregion  ExtensionMethod
	}
}
