namespace Solvofen.BLL
{
	/// <summary>
	/// 网站配置（旧版 Access 表 k_config）
	/// </summary>
	public class config
	{
		private readonly Solvofen.DAL.config dal=new Solvofen.DAL.config();
		public config()
		{}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Solvofen.Model.config model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Solvofen.Model.config model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Solvofen.Model.config GetModel(int ID)
		{
			return dal.GetModel(ID);
		}

		/// <summary>
		/// 得到当前使用的配置
		/// </summary>
		public Solvofen.Model.config GetMaxModel()
		{
			return dal.GetMaxModel();
		}
	}
}
