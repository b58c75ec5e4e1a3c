/*
 * Holds one Site_Chat_Company record made of string contact and description fields, an int
 * Chat_Type and a Chat_Date. Each field sits behind a plain getter and setter, the class is
 * serializable, and instances sort by Id through CompareTo. The setters accept any value,
 * including null or empty strings, without checks.
 */
using System;
namespace Site.Data.Model
{
	//Site_Chat_Company
	[System.Serializable]
	public class Site_Chat_Company:IComparable<Site_Chat_Company>
	{
		private int _id;
		private string _Chat_CompanyName;
		private string _Chat_CompanyLogo;
		private string _Chat_CompanyWeb;
		private string _Chat_CompanyAddr;
		private string _Chat_CompanyTel;
		private string _Chat_CompanyEmail;
		private string _Chat_CompanyCEO;
		private string _Chat_CompanyInfo;
		private string _Chat_CompanyRemark;
		/// <summary>
		/// Chat_Type is a bare int, and the class defines no allowed values, so any int is stored
		/// as given.
		/// </summary>
		private int _Chat_Type;
		/// <summary>
		/// Chat_Date reads DateTime.MinValue until it is set.
		/// </summary>
		private DateTime _Chat_Date;
		private string _Chat_Work_Time;
		/// <summary>
		/// Chat_QQ is held as a string, so leading zeros and other characters are kept exactly as
		/// given.
		/// </summary>
		private string _Chat_QQ;
		private string _Chat_Fax;
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string Chat_CompanyName
		{
			set{ _Chat_CompanyName=value;}
			get{return _Chat_CompanyName;}
		}
		public string Chat_CompanyLogo
		{
			set{ _Chat_CompanyLogo=value;}
			get{return _Chat_CompanyLogo;}
		}
		public string Chat_CompanyWeb
		{
			set{ _Chat_CompanyWeb=value;}
			get{return _Chat_CompanyWeb;}
		}
		public string Chat_CompanyAddr
		{
			set{ _Chat_CompanyAddr=value;}
			get{return _Chat_CompanyAddr;}
		}
		public string Chat_CompanyTel
		{
			set{ _Chat_CompanyTel=value;}
			get{return _Chat_CompanyTel;}
		}
		public string Chat_CompanyEmail
		{
			set{ _Chat_CompanyEmail=value;}
			get{return _Chat_CompanyEmail;}
		}
		public string Chat_CompanyCEO
		{
			set{ _Chat_CompanyCEO=value;}
			get{return _Chat_CompanyCEO;}
		}
		public string Chat_CompanyInfo
		{
			set{ _Chat_CompanyInfo=value;}
			get{return _Chat_CompanyInfo;}
		}
		public string Chat_CompanyRemark
		{
			set{ _Chat_CompanyRemark=value;}
			get{return _Chat_CompanyRemark;}
		}
		public int Chat_Type
		{
			set{ _Chat_Type=value;}
			get{return _Chat_Type;}
		}
		public DateTime Chat_Date
		{
			set{ _Chat_Date=value;}
			get{return _Chat_Date;}
		}
		public string Chat_Work_Time
		{
			set{ _Chat_Work_Time=value;}
			get{return _Chat_Work_Time;}
		}
		public string Chat_QQ
		{
			set{ _Chat_QQ=value;}
			get{return _Chat_QQ;}
		}
		public string Chat_Fax
		{
			set{ _Chat_Fax=value;}
			get{return _Chat_Fax;}
		}
		#region IComparable<Site_Chat_Company> Members
		/// <summary>
		/// Sorting a list of these puts the lower Id first, so Id 2 comes before Id 5 because
		/// 2.CompareTo(5) is negative. A null argument throws NullReferenceException when other.Id
		/// is read.
		/// </summary>
		public int CompareTo(Site_Chat_Company other)
		{
			return this.Id.CompareTo(other.Id);
		}
		#endregion
	}
}
