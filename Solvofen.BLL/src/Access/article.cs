using System.Data;
namespace Solvofen.BLL
{
	/// <summary>
	/// 文章（旧版 Access 表 k_article）
	/// </summary>
	public class article
	{
		private readonly Solvofen.DAL.article dal=new Solvofen.DAL.article();
		public article()
		{}

		/// <summary>
		/// 获取最大ID
		/// </summary>
		public int GetMaxId()
		{
			return dal.GetMaxId();
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Solvofen.Model.article model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Solvofen.Model.article model)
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
		/// 把一个栏目的文章全部转移到另一栏目
		/// </summary>
		public bool ChangeChannel(int fromid,int toid)
		{
			return dal.ChangeChannel(fromid,toid);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Solvofen.Model.article GetModel(int ID)
		{
			return dal.GetModel(ID);
		}

		/// <summary>
		/// 得到一个对象实体,根据文件名称获取
		/// </summary>
		public Solvofen.Model.article GetModelByFilename(string Filename)
		{
			return dal.GetModelByFilename(Filename);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		/// <summary>
		/// 获得记录总数
		/// </summary>
		public int GetCount(string strWhere)
		{
			return dal.GetCount(strWhere);
		}

		/// <summary>
		/// 分页获取数据列表，count 为符合条件的记录总数
		/// </summary>
		public DataSet GetListPage(int pagesize,int page,string strWhere,string filedOrder,out int count)
		{
			count=0;
			return dal.GetListPage(pagesize,page,strWhere,filedOrder,ref count);
		}
	}
}
