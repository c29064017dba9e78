/*
 * Generates a random check code, stores it in the session under "CheckCodeAdmin" for later
 * comparison, and streams its rendered picture back as the response body with a GIF content type.
 */
using System;
using System.Web;
using System.IO;
using System.Web.UI;
using Solvofen.Common;
 

namespace Solvofen.Web.admin
{
    public class VerifyImage : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ValidateCode vc = new ValidateCode();
            String code = vc.GenerateCheckCode();
            Session["CheckCodeAdmin"] = code;
            MemoryStream ms = vc.CreateCheckCodeImage(code);
            Response.ClearContent();
            Response.ContentType = "image/Gif";
            Response.BinaryWrite(ms.ToArray());
        }
    }
}
