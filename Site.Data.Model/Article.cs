/*
 * Holds one article record as a set of serializable private fields, each behind a property whose
 * setter stores the value without checks. Nothing in the class links one field to another, so
 * callers may fill and read them in any order. Instances sort by Id through CompareTo, so
 * List<Article>.Sort or Array.Sort can order them without a separate comparer.
 */
using System;
namespace Site.Data.Model
{
	//Article
	[System.Serializable]
	public class Article:IComparable<Article>
	{
		/// <summary>
		/// Until a caller sets them, int fields such as this read 0, strings read null and bools
		/// read false, because there is no constructor to give other starting values.
		/// </summary>
		private int _id;
		/// <summary>
		/// ChannelID is an int here, but Collect_News.ChannelID is a string, so moving a value
		/// between the two needs a conversion.
		/// </summary>
		private int _ChannelID;
		private string _Article_Title;
		private string _Article_SubTitle;
		private string _Article_Color;
		private int _Article_Size;
		private string _Article_Family;
		private int _Article_AuthorId;
		private int _Article_MemberID;
		private string _Article_AuthorName;
		private string _Article_Keyword;
		private string _Article_Metakeywords;
		private string _Article_Metadescription;
		private int _Article_CheckManId;
		private int _Article_Hits;
		private bool  _Article_IsOnTop;
		private bool  _Article_IsElite;
		private string _Article_Intro;
		private string _Article_Content;
		private string _Article_TitlePicUrl;
		private int _Article_Status;
		/// <summary>
		/// An unset DateTime holds DateTime.MinValue, not the current time.
		/// </summary>
		private DateTime _Article_Addtime;
		private string _Article_Template;
		private string _Article_Source;
		private string _Channel_Path;
		private int _Article_Create;
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int ChannelID
		{
			set{ _ChannelID=value;}
			get{return _ChannelID;}
		}
		public string Article_Title
		{
			set{ _Article_Title=value;}
			get{return _Article_Title;}
		}
		public string Article_SubTitle
		{
			set{ _Article_SubTitle=value;}
			get{return _Article_SubTitle;}
		}
		public string Article_Color
		{
			set{ _Article_Color=value;}
			get{return _Article_Color;}
		}
		public int Article_Size
		{
			set{ _Article_Size=value;}
			get{return _Article_Size;}
		}
		public string Article_Family
		{
			set{ _Article_Family=value;}
			get{return _Article_Family;}
		}
		public int Article_AuthorId
		{
			set{ _Article_AuthorId=value;}
			get{return _Article_AuthorId;}
		}
		public int Article_MemberID
		{
			set{ _Article_MemberID=value;}
			get{return _Article_MemberID;}
		}
		public string Article_AuthorName
		{
			set{ _Article_AuthorName=value;}
			get{return _Article_AuthorName;}
		}
		public string Article_Keyword
		{
			set{ _Article_Keyword=value;}
			get{return _Article_Keyword;}
		}
		public string Article_Metakeywords
		{
			set{ _Article_Metakeywords=value;}
			get{return _Article_Metakeywords;}
		}
		public string Article_Metadescription
		{
			set{ _Article_Metadescription=value;}
			get{return _Article_Metadescription;}
		}
		public int Article_CheckManId
		{
			set{ _Article_CheckManId=value;}
			get{return _Article_CheckManId;}
		}
		public int Article_Hits
		{
			set{ _Article_Hits=value;}
			get{return _Article_Hits;}
		}
		public bool Article_IsOnTop
		{
			set{ _Article_IsOnTop=value;}
			get{return _Article_IsOnTop;}
		}
		public bool Article_IsElite
		{
			set{ _Article_IsElite=value;}
			get{return _Article_IsElite;}
		}
		public string Article_Intro
		{
			set{ _Article_Intro=value;}
			get{return _Article_Intro;}
		}
		public string Article_Content
		{
			set{ _Article_Content=value;}
			get{return _Article_Content;}
		}
		public string Article_TitlePicUrl
		{
			set{ _Article_TitlePicUrl=value;}
			get{return _Article_TitlePicUrl;}
		}
		public int Article_Status
		{
			set{ _Article_Status=value;}
			get{return _Article_Status;}
		}
		public DateTime Article_Addtime
		{
			set{ _Article_Addtime=value;}
			get{return _Article_Addtime;}
		}
		public string Article_Template
		{
			set{ _Article_Template=value;}
			get{return _Article_Template;}
		}
		public string Article_Source
		{
			set{ _Article_Source=value;}
			get{return _Article_Source;}
		}
		public string Channel_Path
		{
			set{ _Channel_Path=value;}
			get{return _Channel_Path;}
		}
		public int Article_Create
		{
			set{ _Article_Create=value;}
			get{return _Article_Create;}
		}
		#region IComparable<Article> Members
		/// <summary>
		/// Returns a negative number, zero or a positive number when this Id is below, equal to or
		/// above other.Id. For Id 3 against Id 7 the result is negative, so 3 sorts first. Two
		/// articles with the same Id compare as zero, and a null other throws
		/// NullReferenceException when other.Id is read.
		/// </summary>
		public int CompareTo(Article other)
		{
			return this.Id.CompareTo(other.Id);
		}
		#endregion
	}
}
