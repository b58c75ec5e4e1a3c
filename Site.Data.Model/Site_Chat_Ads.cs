/*
 * Holds one chat ad record as serializable plain state, with a title, content, URL, click count
 * and a begin and end time, and CompareTo orders records by Id only.
 */
using System;
namespace Site.Data.Model
{
	/// <summary>
	/// 聊天广告内容类
	/// </summary>
	[Serializable]
	public class Site_Chat_Ads : IComparable<Site_Chat_Ads>
	{
		public Site_Chat_Ads()
		{}
		#region Model
		private int _Id;
		private string _Chat_Ads_Title;
		private string _Chat_Ads_Content;
		private DateTime _Chat_Ads_Begin_Time;
		/// <summary>
		/// The begin and end times are separate DateTime values that default to DateTime.MinValue;
		/// no setter checks that the end falls after the begin.
		/// </summary>
		private DateTime _Chat_Ads_End_Time;
		private int _Chat_Ads_ClickNum;
		private string _Chat_ads_Url;
        /// <summary>
        /// 广告Id
        /// </summary>
        public int Id
		{
			set{ _Id=value;}
			get{return _Id;}
		}
		public string Chat_Ads_Title
		{
			set{ _Chat_Ads_Title=value;}
			get{return _Chat_Ads_Title;}
		}
		public string Chat_Ads_Content
		{
			set{ _Chat_Ads_Content=value;}
			get{return _Chat_Ads_Content;}
		}
		public DateTime Chat_Ads_Begin_Time
		{
			set{ _Chat_Ads_Begin_Time=value;}
			get{return _Chat_Ads_Begin_Time;}
		}
		public DateTime Chat_Ads_End_Time
		{
			set{ _Chat_Ads_End_Time=value;}
			get{return _Chat_Ads_End_Time;}
		}
		public int Chat_Ads_ClickNum
		{
			set{ _Chat_Ads_ClickNum=value;}
			get{return _Chat_Ads_ClickNum;}
		}
		public string Chat_ads_Url
		{
			set{ _Chat_ads_Url=value;}
			get{return _Chat_ads_Url;}
		}

        ///<summary>
        ///比较两个类的大小
        ///</summary>
        ///<param name="other">要比较的另外一个类对象</param>
        ///<returns>返回int类型，如果相等则返回零，如果比别的类大则返回一，小于别的类则回负一</returns>
        public int CompareTo(Site_Chat_Ads other)
        {
            // Ordering uses Id alone, and a null other throws NullReferenceException.
            return this.Id.CompareTo(other.Id);
        }
		#endregion Model

	}
}
