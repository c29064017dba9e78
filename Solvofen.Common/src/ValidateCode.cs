/*
 * Makes a four-character check code and draws a given code onto a small GIF image. Both methods
 * draw on one shared Random and lock it, since Random is not thread-safe.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Solvofen.Common
{
    /// <summary>
    /// 验证码
    /// </summary>
    public class ValidateCode
    {
        /// <summary>
        /// Digits 2–9 and lowercase letters except i, l and o; 31 characters in all.
        /// </summary>
        const string Chars = "23456789abcdefghjkmnpqrstuvwxyz";
        static readonly Random random = new Random();

        /// <summary>4位随机验证码</summary>
        public string GenerateCheckCode()
        {
            char[] code = new char[4];
            lock (random)
            {
                for (int i = 0; i < code.Length; i++) code[i] = Chars[random.Next(Chars.Length)];
            }
            return new string(code);
        }

        /// <summary>验证码图片（GIF）</summary>
        public MemoryStream CreateCheckCodeImage(string code)
        {
            // Width grows 14 pixels per character plus 10; a 4-character code gives a 66×24 image.
            using (Bitmap image = new Bitmap(code.Length * 14 + 10, 24))
            using (Graphics g = Graphics.FromImage(image))
            using (Font font = new Font(FontFamily.GenericSansSerif, 13, FontStyle.Bold))
            {
                g.Clear(Color.White);
                lock (random)
                {
                    // Ten silver lines with random end points are drawn before the text, so the
                    // text lies on top of them.
                    for (int i = 0; i < 10; i++)
                        g.DrawLine(Pens.Silver, random.Next(image.Width), random.Next(image.Height), random.Next(image.Width), random.Next(image.Height));
                }
                g.DrawString(code, font, Brushes.DarkBlue, 3, 2);
                // Width - 1 and Height - 1 keep the right and bottom edges of the border inside
                // the bitmap.
                g.DrawRectangle(Pens.Gray, 0, 0, image.Width - 1, image.Height - 1);
                MemoryStream ms = new MemoryStream();
                // After Save the stream's position is at its end, so a caller must seek to 0 or
                // use ToArray before reading.
                image.Save(ms, ImageFormat.Gif);
                return ms;
            }
        }
    }
}
