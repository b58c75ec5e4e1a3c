using System;
using System.Text.RegularExpressions;
using System.Web;

namespace pellazo.Toolkit.Web
{
    public static class StrBuilder
    {
        /// <summary>
        /// Cuts a title to at most length characters.
        /// </summary>
        public static string TitleCute(string title, int length)
        {
            if (string.IsNullOrEmpty(title) || title.Length <= length)
                return title ?? "";
            return title.Substring(0, length);
        }

        /// <summary>
        /// 1: 2010-05-01, 2: 2010年05月01日, 3: 05-01, 4: 2010-05-01 08:30:00; otherwise the
        /// date's own text.
        /// </summary>
        public static string FormatDate(DateTime date, string type)
        {
            switch (type)
            {
                case "1": return date.ToString("yyyy-MM-dd");
                case "2": return date.ToString("yyyy年MM月dd日");
                case "3": return date.ToString("MM-dd");
                case "4": return date.ToString("yyyy-MM-dd HH:mm:ss");
                default: return date.ToString();
            }
        }

        /// <summary>
        /// Plain text of an HTML fragment: scripts, styles and tags removed, entities decoded.
        /// </summary>
        public static string NoHTML(string html)
        {
            if (string.IsNullOrEmpty(html))
                return "";
            string text = Regex.Replace(html, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            text = Regex.Replace(text, "<[^>]*>", "");
            return HttpUtility.HtmlDecode(text).Trim();
        }
    }
}
