/*
 * Holds one Site_SinglePage record with three string fields keyed by an int Id, and it is
 * serializable and sortable by Id.
 */
using System;
namespace Site.Data.Model
{
	//Site_SinglePage
	[System.Serializable]
	public class Site_SinglePage:IComparable<Site_SinglePage>
	{
		private int _Id;
		private string _PageName;
		private string _PageFile;
		private string _PageTemplate;
		public int Id
		{
			set{ _Id=value;}
			get{return _Id;}
		}
		public string PageName
		{
			set{ _PageName=value;}
			get{return _PageName;}
		}
		public string PageFile
		{
			set{ _PageFile=value;}
			get{return _PageFile;}
		}
		public string PageTemplate
		{
			set{ _PageTemplate=value;}
			get{return _PageTemplate;}
		}
		#region IComparable<Site_SinglePage> Members
		/// <summary>
		/// Compares Id only, so pages with equal Id rank as equal whatever their PageName, and a
		/// null other throws.
		/// </summary>
		public int CompareTo(Site_SinglePage other)
		{
			return this.Id.CompareTo(other.Id);
		}
		#endregion
	}
}
