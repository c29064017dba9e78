// Stand-in for CKEditor for ASP.NET (CKEditor.NET.dll, control CKEditor.NET.CKEditorControl):
// no package registry serves it. It keeps the one member the pages use, Text, and renders a
// plain <textarea> whose content is posted back into Text; there is no rich-text editor.
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CKEditor.NET
{
    /// <summary>
    /// 编辑器控件（以 textarea 呈现，回发时取回其内容）
    /// </summary>
    public class CKEditorControl : WebControl, IPostBackDataHandler
    {
        public CKEditorControl() : base(HtmlTextWriterTag.Textarea) { }

        /// <summary>编辑的内容（HTML）</summary>
        public string Text
        {
            get { return (string)ViewState["Text"] ?? ""; }
            set { ViewState["Text"] = value; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // A newline right after <textarea> is dropped by the browser, so content that starts
            // with one keeps it.
            writer.WriteLine();
            writer.Write(HttpUtility.HtmlEncode(Text));
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null || posted == Text)
                return false;
            Text = posted;
            return true;
        }

        public void RaisePostDataChangedEvent() { }
    }
}
