/*
 * Lets templates get the site configuration currently in use from a Solvofen.BLL.config instance.
 */
namespace Solvofen.TemplateEngine
{
	/// <summary>
	/// 旧版模板中的网站配置
	/// </summary>
	public class config
	{
		private readonly Solvofen.BLL.config bll=new Solvofen.BLL.config();
		public config()
		{}

		/// <summary>
		/// 得到当前使用的配置
		/// </summary>
		public Solvofen.Model.config GetMaxModel()
		{
			return bll.GetMaxModel();
		}
	}
}
