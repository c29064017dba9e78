/*
 * Serves a captcha image: a new code from ValidateCode is stored in Session["CheckCode"], then
 * drawn and sent as GIF bytes after any buffered content is cleared.
 */
using System;
using System.Web;
using Solvofen.Common;
namespace Solvofen.Web
{
    public class verifyimage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ValidateCode CheckCode = new ValidateCode();
            string sCheckCode = CheckCode.GenerateCheckCode();          
            Session["CheckCode"] = sCheckCode;
            System.IO.MemoryStream image = CheckCode.CreateCheckCodeImage(sCheckCode);   
            Response.ClearContent();
            Response.ContentType = "image/Gif";
            Response.BinaryWrite(image.ToArray());
        }
    }
}
