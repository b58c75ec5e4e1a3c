/*
 * Holds the settings of one collection site as serializable plain state, where every private field
 * backs one public property that stores and returns its value without checks or conversion. Most
 * settings are strings, with ints for counts and page numbers and many bools for switches, so a
 * fresh instance has null strings, zero ints and every switch false. CompareTo orders instances by
 * ID only, which lets a list of sites be sorted by ID without a separate comparer.
 */
using System;
namespace Site.Data.Model
{
	/// <summary>
	/// 采集站点信息类
	/// </summary>
	[Serializable]
	public class Collect_Site : IComparable<Collect_Site>
	{
		/// <summary>
		/// Leaves every field at its default; callers fill the object through the properties.
		/// </summary>
		public Collect_Site()
		{}
		#region Model
		/// <summary>
		/// The identifier is spelled ID here, unlike Id in the other model classes, and CompareTo
		/// reads this property.
		/// </summary>
		private int _ID;
		private int _SiteID;
		private string _SiteName;
		/// <summary>
		/// Backs the ObjURL property; the field name differs in case from the property, so search
		/// for both when renaming.
		/// </summary>
		private string _objURL;
		private string _Encode;
		private string _OtherPara;
		private int _MaxNum;
		private string _ListSetting;
		private string _LinkSetting;
		private int _OtherType;
		private string _OtherPageSetting;
		/// <summary>
		/// StartPageNum and EndPageNum are independent ints; the setters accept a start above the
		/// end or negative numbers, and nothing here derives a page count from them.
		/// </summary>
		private int _StartPageNum;
		private int _EndPageNum;
		private string _PagebodySetting;
		private string _PageTitleSetting;
		private int _OtherNewsType;
		private string _OtherNewsPageSetting;
		private string _AuthorSetting;
		private string _SourceSetting;
		private string _AddDateSetting;
		private bool _IsAutoCollect;
		/// <summary>
		/// CollectDate is an int, not a DateTime, so it carries no time value of its own and
		/// defaults to zero.
		/// </summary>
		private int _CollectDate;
		private bool _TextTF;
		private bool _SaveRemotePic;
		private int _Audit;
		/// <summary>
		/// The bool switches from IsStyle through IsAutoPicNews all default to false, so each stays
		/// off unless a caller sets it explicitly.
		/// </summary>
		private bool _IsStyle;
		private bool _IsDIV;
		private bool _IsA;
		private bool _IsClass;
		private bool _IsFont;
		private bool _IsSpan;
		private bool _IsObject;
		private bool _IsIFrame;
		private bool _IsScript;
		private bool _IsReverse;
		private bool _IsAutoPicNews;
		private string _HandSetAuthor;
		private string _HandSetSource;
		private string _HandSetAddDate;
		/// <summary>
		/// ChannelID is a string here, while SiteID and ID are ints, so any comparison with a
		/// numeric channel id needs a conversion outside this class.
		/// </summary>
		private string _ChannelID;
        /// <summary>
        /// 信息ID
        /// </summary>
        public int ID
		{
			set{ _ID=value;}
			get{return _ID;}
		}
		public int SiteID
		{
			set{ _SiteID=value;}
			get{return _SiteID;}
		}
		public string SiteName
		{
			set{ _SiteName=value;}
			get{return _SiteName;}
		}
		public string ObjURL
		{
			set{ _objURL=value;}
			get{return _objURL;}
		}
		public string Encode
		{
			set{ _Encode=value;}
			get{return _Encode;}
		}
		public string OtherPara
		{
			set{ _OtherPara=value;}
			get{return _OtherPara;}
		}
		public int MaxNum
		{
			set{ _MaxNum=value;}
			get{return _MaxNum;}
		}
		public string ListSetting
		{
			set{ _ListSetting=value;}
			get{return _ListSetting;}
		}
		public string LinkSetting
		{
			set{ _LinkSetting=value;}
			get{return _LinkSetting;}
		}
		public int OtherType
		{
			set{ _OtherType=value;}
			get{return _OtherType;}
		}
		public string OtherPageSetting
		{
			set{ _OtherPageSetting=value;}
			get{return _OtherPageSetting;}
		}
		public int StartPageNum
		{
			set{ _StartPageNum=value;}
			get{return _StartPageNum;}
		}
		public int EndPageNum
		{
			set{ _EndPageNum=value;}
			get{return _EndPageNum;}
		}
		public string PagebodySetting
		{
			set{ _PagebodySetting=value;}
			get{return _PagebodySetting;}
		}
		public string PageTitleSetting
		{
			set{ _PageTitleSetting=value;}
			get{return _PageTitleSetting;}
		}
		public int OtherNewsType
		{
			set{ _OtherNewsType=value;}
			get{return _OtherNewsType;}
		}
		public string OtherNewsPageSetting
		{
			set{ _OtherNewsPageSetting=value;}
			get{return _OtherNewsPageSetting;}
		}
		public string AuthorSetting
		{
			set{ _AuthorSetting=value;}
			get{return _AuthorSetting;}
		}
		public string SourceSetting
		{
			set{ _SourceSetting=value;}
			get{return _SourceSetting;}
		}
		public string AddDateSetting
		{
			set{ _AddDateSetting=value;}
			get{return _AddDateSetting;}
		}
		public bool IsAutoCollect
		{
			set{ _IsAutoCollect=value;}
			get{return _IsAutoCollect;}
		}
		public int CollectDate
		{
			set{ _CollectDate=value;}
			get{return _CollectDate;}
		}
		public bool TextTF
		{
			set{ _TextTF=value;}
			get{return _TextTF;}
		}
		public bool SaveRemotePic
		{
			set{ _SaveRemotePic=value;}
			get{return _SaveRemotePic;}
		}
		public int Audit
		{
			set{ _Audit=value;}
			get{return _Audit;}
		}
		public bool IsStyle
		{
			set{ _IsStyle=value;}
			get{return _IsStyle;}
		}
		public bool IsDIV
		{
			set{ _IsDIV=value;}
			get{return _IsDIV;}
		}
		public bool IsA
		{
			set{ _IsA=value;}
			get{return _IsA;}
		}
		public bool IsClass
		{
			set{ _IsClass=value;}
			get{return _IsClass;}
		}
		public bool IsFont
		{
			set{ _IsFont=value;}
			get{return _IsFont;}
		}
		public bool IsSpan
		{
			set{ _IsSpan=value;}
			get{return _IsSpan;}
		}
		public bool IsObject
		{
			set{ _IsObject=value;}
			get{return _IsObject;}
		}
		public bool IsIFrame
		{
			set{ _IsIFrame=value;}
			get{return _IsIFrame;}
		}
		public bool IsScript
		{
			set{ _IsScript=value;}
			get{return _IsScript;}
		}
		public bool IsReverse
		{
			set{ _IsReverse=value;}
			get{return _IsReverse;}
		}
		public bool IsAutoPicNews
		{
			set{ _IsAutoPicNews=value;}
			get{return _IsAutoPicNews;}
		}
		public string HandSetAuthor
		{
			set{ _HandSetAuthor=value;}
			get{return _HandSetAuthor;}
		}
		public string HandSetSource
		{
			set{ _HandSetSource=value;}
			get{return _HandSetSource;}
		}
		public string HandSetAddDate
		{
			set{ _HandSetAddDate=value;}
			get{return _HandSetAddDate;}
		}
		public string ChannelID
		{
			set{ _ChannelID=value;}
			get{return _ChannelID;}
		}

        ///<summary>
        ///比较两个类的大小
        ///</summary>
        ///<param name="other">要比较的另外一个类对象</param>
        ///<returns>返回int类型，如果相等则返回零，如果比别的类大则返回一，小于别的类则回负一</returns>
        public int CompareTo(Collect_Site other)
        {
            // Uses ID only, so two sites with the same ID compare as zero whatever their settings;
            // a null other throws NullReferenceException.
            return this.ID.CompareTo(other.ID);
        }
		#endregion Model

	}
}
