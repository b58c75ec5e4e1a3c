/*
 * Holds one Site_SystemInfo record of site text, contact and mail settings, meta text and several
 * flags, each a private field behind a plain getter and setter. The setters store values as given,
 * with no parsing or checks, so callers must convert strings such as SMTPport themselves. A
 * formatter that honors [Serializable] includes all private fields, Emailuserpwd among them, when
 * it serializes the record. CompareTo orders instances by Id.
 */
using System;
namespace Site.Data.Model
{
	//Site_SystemInfo
	[System.Serializable]
	public class Site_SystemInfo:IComparable<Site_SystemInfo>
	{
		private int _id;
		private string _SiteName;
		private string _Domain;
		private string _Logo;
		private string _Banner;
		private string _Icp;
		private string _Copyright;
		private string _SkinPath;
		private string _Addr;
		private string _OnLinekf;
		/// <summary>
		/// OnOrOff, IsHtml and Isroot start false until they are assigned.
		/// </summary>
		private bool  _OnOrOff;
		private bool  _IsHtml;
		private string _Passport;
		private string _Tel;
		private string _Fax;
		private string _Mp;
		private string _Email;
		private string _SMTPserver;
		/// <summary>
		/// SMTPport is a string, so using it as a port number needs parsing, and parsing fails on
		/// empty or non-numeric text.
		/// </summary>
		private string _SMTPport;
		private string _Emailuser;
		private string _Emailusername;
		/// <summary>
		/// Emailuserpwd is a plain string property like the others, so any caller holding the
		/// instance can read it through its getter.
		/// </summary>
		private string _Emailuserpwd;
		private string _MetaDescription;
		private string _MetaKeywords;
		private string _Title_Add;
		/// <summary>
		/// Site_Stat is a bare int, and the class defines no values for it.
		/// </summary>
		private int _Site_Stat;
		/// <summary>
		/// Addtime reads DateTime.MinValue until it is set.
		/// </summary>
		private DateTime _Addtime;
		private bool  _Isroot;
		private string _WebDir;
		/// <summary>
		/// Nothing in the class checks ApplicationsID or relates it to other fields.
		/// </summary>
		private int _ApplicationsID;
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string SiteName
		{
			set{ _SiteName=value;}
			get{return _SiteName;}
		}
		public string Domain
		{
			set{ _Domain=value;}
			get{return _Domain;}
		}
		public string Logo
		{
			set{ _Logo=value;}
			get{return _Logo;}
		}
		public string Banner
		{
			set{ _Banner=value;}
			get{return _Banner;}
		}
		public string Icp
		{
			set{ _Icp=value;}
			get{return _Icp;}
		}
		public string Copyright
		{
			set{ _Copyright=value;}
			get{return _Copyright;}
		}
		public string SkinPath
		{
			set{ _SkinPath=value;}
			get{return _SkinPath;}
		}
		public string Addr
		{
			set{ _Addr=value;}
			get{return _Addr;}
		}
		public string OnLinekf
		{
			set{ _OnLinekf=value;}
			get{return _OnLinekf;}
		}
		public bool OnOrOff
		{
			set{ _OnOrOff=value;}
			get{return _OnOrOff;}
		}
		public bool IsHtml
		{
			set{ _IsHtml=value;}
			get{return _IsHtml;}
		}
		public string Passport
		{
			set{ _Passport=value;}
			get{return _Passport;}
		}
		public string Tel
		{
			set{ _Tel=value;}
			get{return _Tel;}
		}
		public string Fax
		{
			set{ _Fax=value;}
			get{return _Fax;}
		}
		public string Mp
		{
			set{ _Mp=value;}
			get{return _Mp;}
		}
		public string Email
		{
			set{ _Email=value;}
			get{return _Email;}
		}
		public string SMTPserver
		{
			set{ _SMTPserver=value;}
			get{return _SMTPserver;}
		}
		public string SMTPport
		{
			set{ _SMTPport=value;}
			get{return _SMTPport;}
		}
		public string Emailuser
		{
			set{ _Emailuser=value;}
			get{return _Emailuser;}
		}
		public string Emailusername
		{
			set{ _Emailusername=value;}
			get{return _Emailusername;}
		}
		public string Emailuserpwd
		{
			set{ _Emailuserpwd=value;}
			get{return _Emailuserpwd;}
		}
		public string MetaDescription
		{
			set{ _MetaDescription=value;}
			get{return _MetaDescription;}
		}
		public string MetaKeywords
		{
			set{ _MetaKeywords=value;}
			get{return _MetaKeywords;}
		}
		public string Title_Add
		{
			set{ _Title_Add=value;}
			get{return _Title_Add;}
		}
		public int Site_Stat
		{
			set{ _Site_Stat=value;}
			get{return _Site_Stat;}
		}
		public DateTime Addtime
		{
			set{ _Addtime=value;}
			get{return _Addtime;}
		}
		public bool Isroot
		{
			set{ _Isroot=value;}
			get{return _Isroot;}
		}
		public string WebDir
		{
			set{ _WebDir=value;}
			get{return _WebDir;}
		}
		public int ApplicationsID
		{
			set{ _ApplicationsID=value;}
			get{return _ApplicationsID;}
		}
		#region IComparable<Site_SystemInfo> Members
		/// <summary>
		/// Returns the sign of this Id against other.Id, so Id 1 against Id 2 gives a negative
		/// value. A null other throws NullReferenceException.
		/// </summary>
		public int CompareTo(Site_SystemInfo other)
		{
			return this.Id.CompareTo(other.Id);
		}
		#endregion
	}
}
