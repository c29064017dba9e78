/*
 * Generates a fresh verification code on each load, keeps it in session and answers with that code
 * drawn as an image.
 */
using System;
using System.Drawing.Imaging;
using System.IO;

namespace Solvofen.Web.core
{
    /// <summary>
    /// 验证码
    /// </summary>
    public partial class VerifyImage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Solvofen.Common.ValidateCode vCode = new Solvofen.Common.ValidateCode();
            string code = vCode.GenerateCheckCode();
            // Each load replaces the stored value, so only the latest image's code stays in
            // session.
            Session["CheckCodeFeedback"] = code;
            MemoryStream stream = vCode.CreateCheckCodeImage(code);
            Response.ClearContent();
            Response.ContentType = "image/Gif";
            Response.BinaryWrite(stream.ToArray());
        }
    }
}
