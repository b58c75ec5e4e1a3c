/*
 * Holds one Site_Links record as serializable fields behind plain properties and orders records by
 * Id through CompareTo.
 */
using System;
namespace Site.Data.Model
{
	//Site_Links
	[System.Serializable]
	public class Site_Links:IComparable<Site_Links>
	{
		private int _id;
		private string _Links_Name;
		private string _Links_Url;
		private string _Links_Logo;
		/// <summary>
		/// Links_IsPass and Links_IsElite start false, so a new instance has neither flag set until
		/// a caller sets them.
		/// </summary>
		private bool _Links_IsPass;
		private bool _Links_IsElite;
		private string _Links_Mark;
		/// <summary>
		/// Links_Time reads DateTime.MinValue until it is assigned.
		/// </summary>
		private DateTime _Links_Time;
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string Links_Name
		{
			set{ _Links_Name=value;}
			get{return _Links_Name;}
		}
		public string Links_Url
		{
			set{ _Links_Url=value;}
			get{return _Links_Url;}
		}
		public string Links_Logo
		{
			set{ _Links_Logo=value;}
			get{return _Links_Logo;}
		}
		public bool Links_IsPass
		{
			set{ _Links_IsPass=value;}
			get{return _Links_IsPass;}
		}
		public bool Links_IsElite
		{
			set{ _Links_IsElite=value;}
			get{return _Links_IsElite;}
		}
		public string Links_Mark
		{
			set{ _Links_Mark=value;}
			get{return _Links_Mark;}
		}
		public DateTime Links_Time
		{
			set{ _Links_Time=value;}
			get{return _Links_Time;}
		}
		#region IComparable<Site_Links> Members
		/// <summary>
		/// Id 4 against Id 4 gives zero, a lower Id gives a negative result, and a null other
		/// throws NullReferenceException.
		/// </summary>
		public int CompareTo(Site_Links other)
		{
			return this.Id.CompareTo(other.Id);
		}
		#endregion
	}
}
