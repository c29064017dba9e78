/*
 * Validates and converts strings for form input: JavaScript-compatible escape and unescape, length
 * and character-class checks, HTML stripping and bounded substrings. Most methods treat null as ""
 * instead of throwing.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Solvofen.Common
{
    /// <summary>
    /// 字符串校验与转换
    /// </summary>
    public static class StringHelper
    {
        const string EscapeKeep = "@*_+-./";

        /// <summary>与 JavaScript 的 escape() 相同</summary>
        public static string Escape(string s)
        {
            if (s == null) return "";
            StringBuilder sb = new StringBuilder();
            foreach (char c in s)
            {
                // ASCII letters, digits and the characters in EscapeKeep stay as they are. Other
                // chars below 256 become %XX and the rest become %uXXXX: a space gives %20, é
                // gives %E9 and 中 gives %u4E2D.
                if ((c < 128 && char.IsLetterOrDigit(c)) || EscapeKeep.IndexOf(c) >= 0)
                    sb.Append(c);
                else if (c < 256)
                    sb.AppendFormat("%{0:X2}", (int)c);
                else
                    sb.AppendFormat("%u{0:X4}", (int)c);
            }
            return sb.ToString();
        }

        /// <summary>与 JavaScript 的 unescape() 相同</summary>
        public static string UnEscape(string s)
        {
            if (s == null) return "";
            StringBuilder sb = new StringBuilder();
            int code;
            for (int i = 0; i < s.Length; i++)
            {
                // The %u form is tried first and needs four hex digits; %u4E2D gives 中 and
                // advances i by 5, and the loop adds one more.
                if (s[i] == '%' && i + 5 < s.Length && s[i + 1] == 'u' && int.TryParse(s.Substring(i + 2, 4), NumberStyles.HexNumber, null, out code))
                {
                    sb.Append((char)code);
                    i += 5;
                }
                else if (s[i] == '%' && i + 2 < s.Length && int.TryParse(s.Substring(i + 1, 2), NumberStyles.HexNumber, null, out code))
                {
                    sb.Append((char)code);
                    i += 2;
                }
                else
                {
                    // A % not followed by valid hex is kept as it is, so %zz stays %zz.
                    sb.Append(s[i]);
                }
            }
            return sb.ToString();
        }

        /// <summary>长度在 min 与 max 之间</summary>
        public static bool InputLengh(string s, int min, int max)
        {
            int length = (s ?? "").Length;
            // Both bounds are inclusive; null counts as length 0.
            return length >= min && length <= max;
        }

        /// <summary>只由数字组成</summary>
        public static bool IsNum(string s)
        {
            return Regex.IsMatch(s ?? "", "^[0-9]+$");
        }

        /// <summary>是日期</summary>
        public static bool IsDate(string s)
        {
            DateTime date;
            // Uses the current culture's date formats; null gives false.
            return DateTime.TryParse(s, out date);
        }

        /// <summary>只由汉字、字母、数字组成（名称）</summary>
        public static bool Checkzifu(string s)
        {
            // Requires at least one character, unlike CheckZifu, which accepts "".
            return Regex.IsMatch(s ?? "", "^[\u4e00-\u9fa5A-Za-z0-9]+$");
        }

        /// <summary>自定义Url（英文简写）：字母、数字、下划线、连字符，可为空</summary>
        public static bool CheckZifu(string s)
        {
            return Regex.IsMatch(s ?? "", "^[A-Za-z0-9_-]*$");
        }

        /// <summary>只由字母与数字组成</summary>
        public static bool Checkshuzi(string s)
        {
            return Regex.IsMatch(s ?? "", "^[A-Za-z0-9]+$");
        }

        /// <summary>去除HTML标记</summary>
        public static string ReplaceHtml(this string s)
        {
            // Tags are removed before &nbsp; becomes a space: <b>a</b>&nbsp;b gives "a b".
            return Regex.Replace(s ?? "", "<[^>]*>", "").Replace("&nbsp;", " ");
        }

        /// <summary>不越界的截取</summary>
        public static string Substr(this string s, int start, int length)
        {
            if (s == null || start >= s.Length) return "";
            // The length is cut to what remains: Substr("abc", 1, 10) gives bc.
            return s.Substring(start, Math.Min(length, s.Length - start));
        }
    }
}
