/*
 * Hashes a string with MD5 over its UTF-8 bytes and returns 32 lowercase hex characters, two per
 * byte of the 16-byte digest.
 */
using System.Text;

namespace Solvofen.Common
{
    /// <summary>
    /// 后台密码散列
    /// </summary>
    public static class Security
    {
        /// <summary>UTF-8 的 MD5，32位小写十六进制</summary>
        public static string MD5(string s)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                // A null input is hashed as the empty string.
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(s ?? "")))
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
