/*
 * Carries one article between the data reader and the templates. Handlers fill it with
 * DataHelper.FillModel from queries whose column aliases match these property names, so
 * Article_Hits arrives as View and Article_Addtime as Date. Url is never read from the database;
 * each handler sets it afterwards. Fields start as null, zero or DateTime.MinValue until something
 * sets them.
 */
using System;

namespace pellazo.Create.Entity
{
    /// <summary>
    /// Property names, not field names, are what the queries' aliases target, for example [Title]
    /// for Article_Title and [TitlePic] for Article_TitlePicUrl.
    /// </summary>
    public class ArticleModel
    {
        #region Model
        /// <summary>
        /// Backing fields keep the database column names, while the properties carry the names the
        /// templates use.
        /// </summary>
        private int _id;
        private int _ChannelID;
        private string _Article_Title;
        private string _Article_SubTitle;
        private string _Article_Color;
        private int _Article_Size;
        private string _Article_Family;
        private string _Article_AuthorName;
        private string _Article_Keyword;
        private string _Article_Metakeywords;
        private string _Article_Metadescription;
        /// <summary>
        /// Filled through the View alias with the article's hit count; hot label lists sort on this
        /// column.
        /// </summary>
        private int _Article_Hits;
        private string _Article_Intro;
        private string _Article_Content;
        private string _Article_TitlePicUrl;
        /// <summary>
        /// A DateTime, so it stays DateTime.MinValue when no Date column has been filled.
        /// </summary>
        private DateTime _Article_Addtime;
        private string _Article_Source;
        /// <summary>
        /// Set by handlers to /html/{ChannelID}/Show_{Id}.htm after FillModel, for example
        /// /html/3/Show_42.htm.
        /// </summary>
        public string _Url;

        /// <summary>
        /// 获得文章ID
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 获得栏目ID
        /// </summary>
        public int ChannelID
        {
            // ChannelID is the first part of every article Url, so the list queries must select
            // it.
            get { return _ChannelID; }
            set { _ChannelID = value; }
        }
        /// <summary>
        /// 获得文章标题
        /// </summary>
        public string Title
        {
            get { return _Article_Title; }
            set { _Article_Title = value; }
        }
        /// <summary>
        /// 获得文章副标题
        /// </summary>
        public string SubTitle
        {
            get { return _Article_SubTitle; }
            set { _Article_SubTitle = value; }
        }
        /// <summary>
        /// 获得文章标题颜色值
        /// </summary>
        public string Color
        {
            get { return _Article_Color; }
            set { _Article_Color = value; }
        }
        /// <summary>
        /// 获得文章内容字体大小
        /// </summary>
        public int FontSize
        {
            get { return _Article_Size; }
            set { _Article_Size = value; }
        }
        /// <summary>
        /// 获得文章内容字体
        /// </summary>
        public string Family
        {
            get { return _Article_Family; }
            set { _Article_Family = value; }
        }
        /// <summary>
        /// 获得文章作者
        /// </summary>
        public string Author
        {
            get { return _Article_AuthorName; }
            set { _Article_AuthorName = value; }
        }
        /// <summary>
        /// 获得文章关键字
        /// </summary>
        public string Keywords
        {
            get { return _Article_Keyword; }
            set { _Article_Keyword = value; }
        }
        /// <summary>
        /// 获得文章Meta关键字
        /// </summary>
        public string Metakeywords
        {
            get { return _Article_Metakeywords; }
            set { _Article_Metakeywords = value; }
        }
        /// <summary>
        /// 获得文章Meta描述
        /// </summary>
        public string Metadescription
        {
            get { return _Article_Metadescription; }
            set { _Article_Metadescription = value; }
        }
        /// <summary>
        /// 获得文章点击数
        /// </summary>
        public int View
        {
            get { return _Article_Hits; }
            set { _Article_Hits = value; }
        }
        /// <summary>
        /// 获得文章简介
        /// </summary>
        public string Intro
        {
            get { return _Article_Intro; }
            set { _Article_Intro = value; }
        }
        /// <summary>
        /// 获得文章内容
        /// </summary>
        public string Content
        {
            get { return _Article_Content; }
            // On the article page this is overwritten with the HTML-decoded Article_Content after
            // the model is filled.
            set { _Article_Content = value; }
        }
        /// <summary>
        /// 获得缩放图URL
        /// </summary>
        public string TitlePic
        {
            get { return _Article_TitlePicUrl; }
            set { _Article_TitlePicUrl = value; }
        }

        /// <summary>
        /// 获得添加时间
        /// </summary>
        public DateTime Date
        {
            get { return _Article_Addtime; }
            set { _Article_Addtime = value; }
        }


        /// <summary>
        /// 获得文章来源
        /// </summary>
        public string Source
        {
            get { return _Article_Source; }
            set { _Article_Source = value; }
        }

        /// <summary>
        /// 获得文章URL
        /// </summary>
        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }

        #endregion
    }
}
