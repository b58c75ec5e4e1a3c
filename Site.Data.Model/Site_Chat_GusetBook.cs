/*
 * Holds one Site_Chat_GusetBook entry as serializable fields behind plain getter and setter
 * properties, and sorts entries by Id through CompareTo.
 */
using System;
namespace Site.Data.Model
{
	//Site_Chat_GusetBook
	[System.Serializable]
	public class Site_Chat_GusetBook:IComparable<Site_Chat_GusetBook>
	{
		private int _Id;
		private string _Chat_UserName;
		/// <summary>
		/// Chat_UserID, Chat_State and Chat_CustomerID are strings, so callers must parse any
		/// numeric meaning out of them.
		/// </summary>
		private string _Chat_UserID;
		private string _Chat_ToUser;
		private string _Chat_Tel;
		private string _Chat_QQ;
		private string _Chat_Email;
		private string _Chat_Content;
		/// <summary>
		/// Chat_Date reads DateTime.MinValue until it is assigned.
		/// </summary>
		private DateTime _Chat_Date;
		private string _Chat_State;
		/// <summary>
		/// Chat_IpAddr, Chat_Area, Chat_ComeUrl and Chat_ComeKeyWord have the same names and string
		/// types as fields on Site_Chat_Record.
		/// </summary>
		private string _Chat_IpAddr;
		private string _Chat_Area;
		private string _Chat_ComeUrl;
		private string _Chat_ComeKeyWord;
		private string _Chat_CustomerID;
		public int Id
		{
			set{ _Id=value;}
			get{return _Id;}
		}
		public string Chat_UserName
		{
			set{ _Chat_UserName=value;}
			get{return _Chat_UserName;}
		}
		public string Chat_UserID
		{
			set{ _Chat_UserID=value;}
			get{return _Chat_UserID;}
		}
		public string Chat_ToUser
		{
			set{ _Chat_ToUser=value;}
			get{return _Chat_ToUser;}
		}
		public string Chat_Tel
		{
			set{ _Chat_Tel=value;}
			get{return _Chat_Tel;}
		}
		public string Chat_QQ
		{
			set{ _Chat_QQ=value;}
			get{return _Chat_QQ;}
		}
		public string Chat_Email
		{
			set{ _Chat_Email=value;}
			get{return _Chat_Email;}
		}
		public string Chat_Content
		{
			set{ _Chat_Content=value;}
			get{return _Chat_Content;}
		}
		public DateTime Chat_Date
		{
			set{ _Chat_Date=value;}
			get{return _Chat_Date;}
		}
		public string Chat_State
		{
			set{ _Chat_State=value;}
			get{return _Chat_State;}
		}
		public string Chat_IpAddr
		{
			set{ _Chat_IpAddr=value;}
			get{return _Chat_IpAddr;}
		}
		public string Chat_Area
		{
			set{ _Chat_Area=value;}
			get{return _Chat_Area;}
		}
		public string Chat_ComeUrl
		{
			set{ _Chat_ComeUrl=value;}
			get{return _Chat_ComeUrl;}
		}
		public string Chat_ComeKeyWord
		{
			set{ _Chat_ComeKeyWord=value;}
			get{return _Chat_ComeKeyWord;}
		}
		public string Chat_CustomerID
		{
			set{ _Chat_CustomerID=value;}
			get{return _Chat_CustomerID;}
		}
		#region IComparable<Site_Chat_GusetBook> Members
		/// <summary>
		/// Gives a negative result when this Id is lower, as with Id 1 against Id 8. Equal Ids give
		/// zero, and a null other throws NullReferenceException.
		/// </summary>
		public int CompareTo(Site_Chat_GusetBook other)
		{
			return this.Id.CompareTo(other.Id);
		}
		#endregion
	}
}
