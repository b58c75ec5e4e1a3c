/*
 * Carries one collected news item as a serializable set of fields behind plain getter and setter
 * properties, and orders items by ID through CompareTo.
 */
using System;
namespace Site.Data.Model
{
	//Collect_News
	[System.Serializable]
	public class Collect_News:IComparable<Collect_News>
	{
		private int _ID;
		private string _Title;
		private string _Links;
		private string _Author;
		private string _Source;
		private string _Content;
		/// <summary>
		/// AddDate and CollectTime are separate DateTime values, and each reads DateTime.MinValue
		/// until it is assigned.
		/// </summary>
		private DateTime _AddDate;
		private string _ImagesPath;
		private string _Catched_Form;
		/// <summary>
		/// The three bool flags start false, so a new item has IsStorage, IsDelete and ISPass all
		/// unset.
		/// </summary>
		private bool  _IsStorage;
		private bool  _IsDelete;
		private DateTime _CollectTime;
		/// <summary>
		/// ChannelID is kept as a string, unlike the int Article.ChannelID.
		/// </summary>
		private string _ChannelID;
		private bool  _ISPass;
		private string _Channel_Title;
		public int ID
		{
			set{ _ID=value;}
			get{return _ID;}
		}
		public string Title
		{
			set{ _Title=value;}
			get{return _Title;}
		}
		public string Links
		{
			set{ _Links=value;}
			get{return _Links;}
		}
		public string Author
		{
			set{ _Author=value;}
			get{return _Author;}
		}
		public string Source
		{
			set{ _Source=value;}
			get{return _Source;}
		}
		public string Content
		{
			set{ _Content=value;}
			get{return _Content;}
		}
		public DateTime AddDate
		{
			set{ _AddDate=value;}
			get{return _AddDate;}
		}
		public string ImagesPath
		{
			set{ _ImagesPath=value;}
			get{return _ImagesPath;}
		}
		public string Catched_Form
		{
			set{ _Catched_Form=value;}
			get{return _Catched_Form;}
		}
		public bool IsStorage
		{
			set{ _IsStorage=value;}
			get{return _IsStorage;}
		}
		public bool IsDelete
		{
			set{ _IsDelete=value;}
			get{return _IsDelete;}
		}
		public DateTime CollectTime
		{
			set{ _CollectTime=value;}
			get{return _CollectTime;}
		}
		public string ChannelID
		{
			set{ _ChannelID=value;}
			get{return _ChannelID;}
		}
		public bool ISPass
		{
			set{ _ISPass=value;}
			get{return _ISPass;}
		}
		public string Channel_Title
		{
			set{ _Channel_Title=value;}
			get{return _Channel_Title;}
		}
		#region IComparable<Collect_News> Members
		/// <summary>
		/// Orders items by ascending ID, so ID 10 against ID 4 gives a positive result and 4 comes
		/// first. Equal IDs give zero, and passing null throws NullReferenceException.
		/// </summary>
		public int CompareTo(Collect_News other)
		{
			return this.ID.CompareTo(other.ID);
		}
		#endregion
	}
}
