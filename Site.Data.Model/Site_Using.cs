/*
 * Holds one Site_Using record as serializable fields behind plain properties and orders records by
 * ID through CompareTo.
 */
using System;
namespace Site.Data.Model
{
	//Site_Using
	[System.Serializable]
	public class Site_Using:IComparable<Site_Using>
	{
		private int _ID;
		private string _WebName;
		private string _WebDomain;
		private string _WebEmail;
		private string _WebUserName;
		/// <summary>
		/// WebUseDate reads DateTime.MinValue until it is assigned.
		/// </summary>
		private DateTime _WebUseDate;
		/// <summary>
		/// WebType is a string, so comparing types is a string comparison, and the default == is
		/// case-sensitive.
		/// </summary>
		private string _WebType;
		private string _WebRemake;
		public int ID
		{
			set{ _ID=value;}
			get{return _ID;}
		}
		public string WebName
		{
			set{ _WebName=value;}
			get{return _WebName;}
		}
		public string WebDomain
		{
			set{ _WebDomain=value;}
			get{return _WebDomain;}
		}
		public string WebEmail
		{
			set{ _WebEmail=value;}
			get{return _WebEmail;}
		}
		public string WebUserName
		{
			set{ _WebUserName=value;}
			get{return _WebUserName;}
		}
		public DateTime WebUseDate
		{
			set{ _WebUseDate=value;}
			get{return _WebUseDate;}
		}
		public string WebType
		{
			set{ _WebType=value;}
			get{return _WebType;}
		}
		public string WebRemake
		{
			set{ _WebRemake=value;}
			get{return _WebRemake;}
		}
		#region IComparable<Site_Using> Members
		/// <summary>
		/// ID 12 against ID 3 gives a positive result, so 3 sorts first. A null other throws
		/// NullReferenceException.
		/// </summary>
		public int CompareTo(Site_Using other)
		{
			return this.ID.CompareTo(other.ID);
		}
		#endregion
	}
}
