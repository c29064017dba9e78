using System.Data;
namespace Solvofen.BLL
{
	/// <summary>
	/// 栏目（旧版 Access 表 k_channel）
	/// </summary>
	public class channel
	{
		private readonly Solvofen.DAL.channel dal=new Solvofen.DAL.channel();
		public channel()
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
		public int Add(Solvofen.Model.channel model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Solvofen.Model.channel model)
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
		public Solvofen.Model.channel GetModel(int ID)
		{
			return dal.GetModel(ID);
		}

		/// <summary>
		/// 得到一个对象实体,根据文件名称获取
		/// </summary>
		public Solvofen.Model.channel GetModelByFilename(string Filename)
		{
			return dal.GetModelByFilename(Filename);
		}

		/// <summary>
		/// 得到首页栏目
		/// </summary>
		public Solvofen.Model.channel GetDefault()
		{
			return dal.GetDefault();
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
		/// 获得某栏目下的所有子栏目
		/// </summary>
		public DataSet GetList(int Parentid)
		{
			return dal.GetList(Parentid);
		}

		/// <summary>
		/// 获得导航路径数据
		/// </summary>
		public DataSet GetListNav(int Parentid,int Channelid)
		{
			return dal.GetListNav(Parentid,Channelid);
		}

		/// <summary>
		/// 根据ID列表获得数据
		/// </summary>
		public DataSet GetTreeList(string TreeList)
		{
			return dal.GetTreeList(TreeList);
		}

		/// <summary>
		/// 按树形顺序获得某栏目下的栏目
		/// </summary>
		public DataSet GetDataSet(int PId)
		{
			return dal.GetDataSet(PId);
		}

		/// <summary>
		/// 获得数据总数
		/// </summary>
		public int GetCount(string strWhere)
		{
			return dal.GetCount(strWhere);
		}
	}
}
