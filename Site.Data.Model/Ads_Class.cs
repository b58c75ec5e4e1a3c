/*
 * Holds a serializable record with an Id, a ClassID, a group name, a width, a height, a price and
 * a remark, each behind a get/set property that stores and returns values unchanged; CompareTo
 * orders records by Id alone. Ads_Width, Ads_Heigth and Ads_Price accept any value, including zero
 * or negatives, because no setter checks them.
 */
using System;
namespace Site.Data.Model
{
	/// <summary>
	/// 广告分类信息类
	/// </summary>
	[Serializable]
	public class Ads_Class : IComparable<Ads_Class>
	{
		public Ads_Class()
		{}
		#region Model
		private int _id;
		private int _ClassID;
		private string _GroupName;
		private int _Ads_Width;
		private int _Ads_Heigth;
		private decimal _Ads_Price;
		private string _Ads_Remark;
        /// <summary>
        /// 广告ID
        /// </summary>
        public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int ClassID
		{
			set{ _ClassID=value;}
			get{return _ClassID;}
		}
		public string GroupName
		{
			set{ _GroupName=value;}
			get{return _GroupName;}
		}
		public int Ads_Width
		{
			set{ _Ads_Width=value;}
			get{return _Ads_Width;}
		}
		public int Ads_Heigth
		{
			set{ _Ads_Heigth=value;}
			get{return _Ads_Heigth;}
		}
		public decimal Ads_Price
		{
			set{ _Ads_Price=value;}
			get{return _Ads_Price;}
		}
		public string Ads_Remark
		{
			set{ _Ads_Remark=value;}
			get{return _Ads_Remark;}
		}

        ///<summary>
        ///比较两个类的大小
        ///</summary>
        ///<param name="other">要比较的另外一个类对象</param>
        ///<returns>返回int类型，如果相等则返回零，如果比别的类大则返回一，小于别的类则回负一</returns>
        public int CompareTo(Ads_Class other)
        {
            // Compares Id only, so sorting yields ascending Id and ignores ClassID and GroupName;
            // passing null throws NullReferenceException.
            return this.Id.CompareTo(other.Id);
        }
		#endregion Model

	}
}
