using System.Data;
namespace Solvofen.BLL
{
	/// <summary>
	/// 表单留言（旧版 Access 表 k_form）
	/// </summary>
	public class form
	{
		private readonly Solvofen.DAL.form dal=new Solvofen.DAL.form();
		public form()
		{}

		/// <summary>
		/// 获取最大ID
		/// </summary>
		public int GetMaxId()
		{
			return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			return dal.Exists(ID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Solvofen.Model.form model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Solvofen.Model.form model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int ID)
		{
			return dal.Delete(ID);
		}

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string IDlist)
		{
			return dal.DeleteList(IDlist);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Solvofen.Model.form GetModel(int ID)
		{
			return dal.GetModel(ID);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			return dal.GetList(Top,strWhere,filedOrder);
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetCount(string strWhere)
		{
			return dal.GetCount(strWhere);
		}

		/// <summary>
		/// 获取指定栏目（含子栏目）的记录总数，0表示所有
		/// </summary>
		public int GetCount(int Channelid)
		{
			return dal.GetCount(Channelid);
		}

		/// <summary>
		/// 分页获取数据列表，count 为符合条件的记录总数
		/// </summary>
		public DataSet GetListPage(int pagesize,int page,string strWhere,string filedOrder,ref int count)
		{
			return dal.GetListPage(pagesize,page,strWhere,filedOrder,ref count);
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetListPage(int pagesize,int page,string strWhere,string filedOrder)
		{
			return dal.GetListPage(pagesize,page,strWhere,filedOrder);
		}

		/// <summary>
		/// 分页获取指定栏目的数据列表
		/// </summary>
		public DataSet GetListPage(int pagesize,int page,int classid)
		{
			return dal.GetListPage(pagesize,page,classid);
		}
	}
}
