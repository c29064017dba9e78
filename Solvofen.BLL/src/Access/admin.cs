using System.Data;
namespace Solvofen.BLL
{
	/// <summary>
	/// 后台管理员（旧版 Access 表 k_admin）
	/// </summary>
	public class admin
	{
		private readonly Solvofen.DAL.admin dal=new Solvofen.DAL.admin();
		public admin()
		{}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Solvofen.Model.admin model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Solvofen.Model.admin model)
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
		/// 得到一个对象实体
		/// </summary>
		public Solvofen.Model.admin GetModel(int ID)
		{
			return dal.GetModel(ID);
		}

		/// <summary>
		/// 得到一个对象实体,根据帐号获取
		/// </summary>
		public Solvofen.Model.admin GetModel(string Username)
		{
			return dal.GetModel(Username);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
	}
}
