using System;
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Solvofen.BLL
{
	/// <summary>
	/// CRUD模型的接口.
	/// </summary>
	public interface BaseBLL<T> where T : class, new()
	{

		#region Read

		/// <summary>
		/// 根据ID获取T实体.
		/// </summary>
		/// <param name="ID">T实体的唯一标识-ID.</param>
		/// <returns>指定T实体.</returns>
		T Get(int ID);

		/// <summary>
		/// 获取符合条件的T实体集.
		/// </summary>
		/// <param name="whereLambda">条件表达式</param>
		/// <returns>T实体集</returns>
		List<T> GetList(Func<T, bool> whereLambda);


		/// <summary>
		/// 获取分页列表
		/// </summary>
		/// <param name="whereLambda">条件</param>
		/// <param name="pageSize">pageSize:每页显示记录数</param>
		/// <param name="pageIndex">pageIndex:当前页：</param>
		/// <param name="totalCount">输出参数:总记录数</param>
		/// <returns></returns>
		List<T> GetPageList(Func<T, bool> whereLambda, int pageSize, int pageIndex, out int totalCount);

		#endregion

		#region Update

		/// <summary>
		/// 新增实体
		/// </summary>
		/// <param name="entity">实体</param>
		/// <param name="ErrorMessage">输出参数：错误信息</param>
		/// <returns></returns>
		int Add(T entity, ref string ErrorMessage);

		/// <summary>
		///  更新实体数据
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="ErrorMessage">输出参数：错误信息</param>
		/// <returns></returns>
		bool Update(T entity, ref string ErrorMessage);

		/// <summary>
		/// 删除指定实体
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="ErrorMessage">输出参数：错误信息</param>
		/// <returns></returns>
		bool Del(T entity, ref string ErrorMessage);
		/// <summary>
		/// 删除指定实体
		/// </summary>
		/// <param name="whereLambda">条件</param>
		/// <param name="ErrorMessage">输出参数：错误信息</param>
		/// <returns></returns>
		int DelList(Func<T, bool> whereLambda, ref string ErrorMessage);
		#endregion
	}
}
