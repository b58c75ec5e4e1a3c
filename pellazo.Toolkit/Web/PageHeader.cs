/*
 * Adds stylesheet and script references to the page head for pages that derive from this class.
 * Each call resolves the given path and appends a new control to Page.Header, which exists only
 * when the page markup has a head element with runat="server".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace pellazo.Toolkit.Web
{
    /// <summary>
    /// 可以在页header中引入CSS和JS代码.
    /// </summary>
    public class PageHeader:System.Web.UI.Page
    {
        /// <summary>
        /// 加载CSS文件
        /// </summary>
        /// <param name="CssPath">css文件路径</param>
        public void LoadCss(String CssPath)
        {
            HtmlLink link = new HtmlLink();
            // ResolveUrl maps an app-relative path like "~/css/site.css" to "/app/css/site.css"
            // when the application runs under /app.
            link.Href = this.Page.ResolveUrl(CssPath);
            link.Attributes.Add("rel", "stylesheet");
            link.Attributes.Add("type", "text/css");
            this.Page.Header.Controls.Add(link);
        }

        /// <summary>
        /// 加载JS文件
        /// </summary>
        /// <param name="JsPath">JS文件路径</param>
        /// <param name="CharSet">默认字符集</param>
        public void LoadJs(String JsPath, String CharSet)
        {
            HtmlGenericControl js = new HtmlGenericControl("script");
            js.Attributes.Add("src", this.Page.ResolveUrl(JsPath));
            js.Attributes.Add("type", "text/javascript");
            js.Attributes.Add("charset", CharSet);
            // Each call appends another script element, so repeating a path loads that file twice.
            this.Page.Header.Controls.Add(js);
        }
    }
}
