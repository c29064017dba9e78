/*
 * Names the string keys for template tags, article fields and system fields, grouped by region
 * comments. All values are compile-time constants, so assemblies that use them embed the literal
 * text when they are built.
 */
namespace Solvofen.TemplateEngine
{
    public class TagFields
    {
        #region tags
        /// <summary>
        /// Kept exactly as spelled, because the value must match the tag text character for
        /// character.
        /// </summary>
        public const string METHOD_LABLE = "method_lable";

        //article fields
        public const string ARTICLE = "article";
        public const string DESCRIPTION = "description";
        public const string KEYWORDS = "keywords";

        //tags
        public const string METHOD_ARTICLE = "method_article";
        /// <summary>
        /// The constant's name and its value differ, so templates must use "method_form" for this
        /// tag.
        /// </summary>
        public const string METHOD_GUESTBOOK = "method_form";
        public const string METHOD_PAGER = "method_pager";
        public const string METHOD_CHANNEL = "method_channel";
        public const string METHOD_LINK = "method_link";
        public const string METHOD_SEARCH = "method_search";
        public const string CHANNEL = "channel";
        public const string REQUEST_PAGE = "request_page";

        //system fields
        public const string SITENAME = "sitename";
        public const string SITEURL = "siteurl";
        public const string SYSTEM_NAME = "systemname";
        public const string SYSTEM_SIGN = "systemsign";
        public const string SYSTEM_URL = "systemurl";
        public const string SYSTEM_VERSION = "systemversion";
        public const string THEMEURL = "themeurl";
        public const string FORMURL = "formurl";
        public const string ISHOME = "ishome";
        public const string TITLE = "title";
        public const string CONFIG = "config";
        public const string COPYRIGHT = "copyright";
        #endregion
    }
}
