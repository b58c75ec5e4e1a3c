/*
 * Holds five int counters keyed by Id as a serializable record. The setters store any int,
 * including negatives, and nothing ties the totals to their CMS_Today_ counterparts.
 */
using System;
namespace Site.Data.Model
{
	//Site_Cms
	[System.Serializable]
	public class Site_Cms:IComparable<Site_Cms>
	{
		private int _id;
		private int _CMS_Down;
		private int _CMS_Today_Down;
		private int _CMS_Num;
		private int _CMS_Today_Num;
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int CMS_Down
		{
			set{ _CMS_Down=value;}
			get{return _CMS_Down;}
		}
		public int CMS_Today_Down
		{
			set{ _CMS_Today_Down=value;}
			get{return _CMS_Today_Down;}
		}
		public int CMS_Num
		{
			set{ _CMS_Num=value;}
			get{return _CMS_Num;}
		}
		public int CMS_Today_Num
		{
			set{ _CMS_Today_Num=value;}
			get{return _CMS_Today_Num;}
		}
		#region IComparable<Site_Cms> Members
		/// <summary>
		/// Orders by Id alone, and a null other throws.
		/// </summary>
		public int CompareTo(Site_Cms other)
		{
			return this.Id.CompareTo(other.Id);
		}
		#endregion
	}
}
