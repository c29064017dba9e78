namespace Solvofen.TemplateEngine
{
	/// <summary>
	/// 旧版模板中的标签对象（method_lable）；C# 代码不调用它的成员
	/// </summary>
	public class Lable
	{
		public Lable()
		{}
	}
}
