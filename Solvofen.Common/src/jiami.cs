/*
 * Upper-cases the string returned by Security.MD5 for the input.
 */
namespace Solvofen.Common
{
    /// <summary>
    /// 加密（旧版后台密码）
    /// </summary>
    public static class jiami
    {
        /// <summary>MD5，32位大写十六进制</summary>
        public static string MD5(string s)
        {
            return Security.MD5(s).ToUpper();
        }
    }
}
