/*
 * Holds one Site_Chat_Customer record as serializable fields behind plain properties: contact
 * strings, a Chat_Birthday, a Chat_Date and an int Chat_Sex. No member checks the fields or
 * relates them to each other, and CompareTo gives the only ordering, by Id.
 */
using System;
namespace Site.Data.Model
{
	//Site_Chat_Customer
	[System.Serializable]
	public class Site_Chat_Customer:IComparable<Site_Chat_Customer>
	{
		/// <summary>
		/// Id is an int, while Site_Chat_GusetBook and Site_Chat_Record keep Chat_CustomerID as a
		/// string, so matching them needs a conversion.
		/// </summary>
		private int _Id;
		private string _Chat_UserName;
		private string _Chat_Job;
		private string _Chat_Unit;
		private string _Chat_HomeTel;
		private string _Chat_Mobile;
		private string _Chat_WorkTel;
		private string _Chat_Email;
		private string _Chat_QQ;
		private string _Chat_MSN;
		private string _Chat_Group;
		/// <summary>
		/// Chat_Birthday is a non-nullable DateTime, so an unknown birthday can only be left at
		/// DateTime.MinValue or set to some other chosen value.
		/// </summary>
		private DateTime _Chat_Birthday;
		private string _Chat_Area;
		private string _Chat_Addr;
		/// <summary>
		/// Chat_Sex is a plain int, and the class gives its values no meaning.
		/// </summary>
		private int _Chat_Sex;
		private string _Chat_Industry;
		private string _Chat_Remark;
		private DateTime _Chat_Date;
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
		public string Chat_Job
		{
			set{ _Chat_Job=value;}
			get{return _Chat_Job;}
		}
		public string Chat_Unit
		{
			set{ _Chat_Unit=value;}
			get{return _Chat_Unit;}
		}
		public string Chat_HomeTel
		{
			set{ _Chat_HomeTel=value;}
			get{return _Chat_HomeTel;}
		}
		public string Chat_Mobile
		{
			set{ _Chat_Mobile=value;}
			get{return _Chat_Mobile;}
		}
		public string Chat_WorkTel
		{
			set{ _Chat_WorkTel=value;}
			get{return _Chat_WorkTel;}
		}
		public string Chat_Email
		{
			set{ _Chat_Email=value;}
			get{return _Chat_Email;}
		}
		public string Chat_QQ
		{
			set{ _Chat_QQ=value;}
			get{return _Chat_QQ;}
		}
		public string Chat_MSN
		{
			set{ _Chat_MSN=value;}
			get{return _Chat_MSN;}
		}
		public string Chat_Group
		{
			set{ _Chat_Group=value;}
			get{return _Chat_Group;}
		}
		public DateTime Chat_Birthday
		{
			set{ _Chat_Birthday=value;}
			get{return _Chat_Birthday;}
		}
		public string Chat_Area
		{
			set{ _Chat_Area=value;}
			get{return _Chat_Area;}
		}
		public string Chat_Addr
		{
			set{ _Chat_Addr=value;}
			get{return _Chat_Addr;}
		}
		public int Chat_Sex
		{
			set{ _Chat_Sex=value;}
			get{return _Chat_Sex;}
		}
		public string Chat_Industry
		{
			set{ _Chat_Industry=value;}
			get{return _Chat_Industry;}
		}
		public string Chat_Remark
		{
			set{ _Chat_Remark=value;}
			get{return _Chat_Remark;}
		}
		public DateTime Chat_Date
		{
			set{ _Chat_Date=value;}
			get{return _Chat_Date;}
		}
		#region IComparable<Site_Chat_Customer> Members
		/// <summary>
		/// Compares this Id with other.Id. Id 9 against Id 9 gives zero, so List.Sort, which is
		/// unstable, puts duplicates next to each other in no fixed order. A null other throws.
		/// </summary>
		public int CompareTo(Site_Chat_Customer other)
		{
			return this.Id.CompareTo(other.Id);
		}
		#endregion
	}
}
