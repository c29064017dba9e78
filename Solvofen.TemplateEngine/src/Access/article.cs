/*
 * Lets templates look up an article by its Filename by passing the name to a Solvofen.BLL.article
 * instance and returning its result.
 */
namespace Solvofen.TemplateEngine
{
	/// <summary>
	/// 旧版模板中的文章对象（method_article）
	/// </summary>
	public class article
	{
		private readonly Solvofen.BLL.article bll=new Solvofen.BLL.article();
		public article()
		{}

		/// <summary>
		/// 得到一个对象实体,根据文件名称获取
		/// </summary>
		public Solvofen.Model.article GetModelByFilename(string Filename)
		{
			return bll.GetModelByFilename(Filename);
		}
	}
}
