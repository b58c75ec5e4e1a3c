/*
 * Holds one Site_Chat_Record row with sender, receiver, text and source fields, all serializable
 * behind plain properties, and orders rows by Id through CompareTo.
 */
using System;
namespace Site.Data.Model
{
	//Site_Chat_Record
	[System.Serializable]
	public class Site_Chat_Record:IComparable<Site_Chat_Record>
	{
		private int _Id;
		private string _Chat_FromUser;
		private string _Chat_ToUser;
		private string _Chat_Msg;
		/// <summary>
		/// Chat_Date is not filled automatically and stays DateTime.MinValue unless it is set.
		/// </summary>
		private DateTime _Chat_Date;
		private string _Chat_IpAddr;
		private string _Chat_Area;
		private string _Chat_ComeUrl;
		private string _Chat_ComeKeyWord;
		private string _Chat_CustomerID;
		/// <summary>
		/// Chat_Type is an int that starts at 0, and the class defines no values for it.
		/// </summary>
		private int _Chat_Type;
		public int Id
		{
			set{ _Id=value;}
			get{return _Id;}
		}
		public string Chat_FromUser
		{
			set{ _Chat_FromUser=value;}
			get{return _Chat_FromUser;}
		}
		public string Chat_ToUser
		{
			set{ _Chat_ToUser=value;}
			get{return _Chat_ToUser;}
		}
		public string Chat_Msg
		{
			set{ _Chat_Msg=value;}
			get{return _Chat_Msg;}
		}
		public DateTime Chat_Date
		{
			set{ _Chat_Date=value;}
			get{return _Chat_Date;}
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
		public int Chat_Type
		{
			set{ _Chat_Type=value;}
			get{return _Chat_Type;}
		}
		#region IComparable<Site_Chat_Record> Members
		/// <summary>
		/// This comparison orders records by Id, not by Chat_Date, so the two orders agree only if
		/// Ids are assigned in date order. A null other throws.
		/// </summary>
		public int CompareTo(Site_Chat_Record other)
		{
			return this.Id.CompareTo(other.Id);
		}
		#endregion
	}
}
