/*
 * Holds one Site_Template record of string and int settings behind plain properties, and it is
 * serializable and ordered by ID through CompareTo.
 */
using System;
namespace Site.Data.Model
{
	//Site_Template
	[System.Serializable]
	public class Site_Template:IComparable<Site_Template>
	{
		private int _ID;
		private string _TemplateName;
		private string _LableName;
		/// <summary>
		/// IdValues, SelectItem and ItemVal are single strings, so callers, not this class, must
		/// split any list stored in them.
		/// </summary>
		private string _IdValues;
		/// <summary>
		/// ListNum and the other int fields start at 0, and the setters accept any int, including
		/// negatives, without checks.
		/// </summary>
		private int _ListNum;
		private string _SelectItem;
		private int _SelectChild;
		/// <summary>
		/// ShowTop, ShowElite and ShowHot are ints rather than bools, so they can hold values other
		/// than 0 and 1, and the class defines no such values.
		/// </summary>
		private int _ShowTop;
		private int _ShowElite;
		private int _ShowHot;
		private int _Flag;
		private string _Remake;
		private int _PageType;
		private string _ItemVal;
		public int ID
		{
			set{ _ID=value;}
			get{return _ID;}
		}
		public string TemplateName
		{
			set{ _TemplateName=value;}
			get{return _TemplateName;}
		}
		public string LableName
		{
			set{ _LableName=value;}
			get{return _LableName;}
		}
		public string IdValues
		{
			set{ _IdValues=value;}
			get{return _IdValues;}
		}
		public int ListNum
		{
			set{ _ListNum=value;}
			get{return _ListNum;}
		}
		public string SelectItem
		{
			set{ _SelectItem=value;}
			get{return _SelectItem;}
		}
		public int SelectChild
		{
			set{ _SelectChild=value;}
			get{return _SelectChild;}
		}
		public int ShowTop
		{
			set{ _ShowTop=value;}
			get{return _ShowTop;}
		}
		public int ShowElite
		{
			set{ _ShowElite=value;}
			get{return _ShowElite;}
		}
		public int ShowHot
		{
			set{ _ShowHot=value;}
			get{return _ShowHot;}
		}
		public int Flag
		{
			set{ _Flag=value;}
			get{return _Flag;}
		}
		public string Remake
		{
			set{ _Remake=value;}
			get{return _Remake;}
		}
		public int PageType
		{
			set{ _PageType=value;}
			get{return _PageType;}
		}
		public string ItemVal
		{
			set{ _ItemVal=value;}
			get{return _ItemVal;}
		}
		#region IComparable<Site_Template> Members
		/// <summary>
		/// Orders by ID, and a null other throws.
		/// </summary>
		public int CompareTo(Site_Template other)
		{
			return this.ID.CompareTo(other.ID);
		}
		#endregion
	}
}
