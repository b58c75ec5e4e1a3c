/*
 * Stores one LockIP_Config record as serializable fields behind plain properties and orders
 * records by Id through CompareTo.
 */
using System;
namespace Site.Data.Model
{
	//LockIP_Config
	[System.Serializable]
	public class LockIP_Config:IComparable<LockIP_Config>
	{
		private int _id;
		private string _ShowText;
		/// <summary>
		/// Off_On, Back and YesNo start false until a caller assigns them.
		/// </summary>
		private bool _Off_On;
		private bool _Back;
		private string _Redirect;
		private bool _YesNo;
		public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string ShowText
		{
			set{ _ShowText=value;}
			get{return _ShowText;}
		}
		public bool Off_On
		{
			set{ _Off_On=value;}
			get{return _Off_On;}
		}
		public bool Back
		{
			set{ _Back=value;}
			get{return _Back;}
		}
		public string Redirect
		{
			set{ _Redirect=value;}
			get{return _Redirect;}
		}
		public bool YesNo
		{
			set{ _YesNo=value;}
			get{return _YesNo;}
		}
		#region IComparable<LockIP_Config> Members
		/// <summary>
		/// Compares Id values only, so two records with equal Id rank as equal, and a null other
		/// throws.
		/// </summary>
		public int CompareTo(LockIP_Config other)
		{
			return this.Id.CompareTo(other.Id);
		}
		#endregion
	}
}
