/*
 * Holds one ad view record as serializable plain state: an Id, a GroupID, the Ads_ID it refers to,
 * a view time and two strings for IP and address, each exposed through an unchecked get/set
 * property.
 */
using System;
namespace Site.Data.Model
{
	/// <summary>
	/// 浏览广告记录类
	/// </summary>
	[Serializable]
	public class Ads_Stat : IComparable<Ads_Stat>
	{
		public Ads_Stat()
		{}
		#region Model
		private int _id;
		private int _GroupID;
		private int _Ads_ID;
		private DateTime _View_Time;
		private string _View_IP;
		private string _View_Addr;
        /// <summary>
        /// 浏览广告记录ID
        /// </summary>
        public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int GroupID
		{
			set{ _GroupID=value;}
			get{return _GroupID;}
		}
		public int Ads_ID
		{
			set{ _Ads_ID=value;}
			get{return _Ads_ID;}
		}
		public DateTime View_Time
		{
			set{ _View_Time=value;}
			get{return _View_Time;}
		}
		public string View_IP
		{
			set{ _View_IP=value;}
			get{return _View_IP;}
		}
		public string View_Addr
		{
			set{ _View_Addr=value;}
			get{return _View_Addr;}
		}

        ///<summary>
        ///比较两个类的大小
        ///</summary>
        ///<param name="other">要比较的另外一个类对象</param>
        ///<returns>返回int类型，如果相等则返回零，如果比别的类大则返回一，小于别的类则回负一</returns>
        public int CompareTo(Ads_Stat other)
        {
            // Orders by Id alone; Ads_ID and View_Time play no part, so sorting does not group
            // records by ad or by time. A null argument throws NullReferenceException.
            return this.Id.CompareTo(other.Id);
        }
		#endregion Model

	}
}
