/*
 * Holds one ad record as plain state. Each private field backs exactly one public property whose
 * setter stores the value unchanged and whose getter returns it, with no validation and no derived
 * values. The class is marked serializable and orders itself only by Id through CompareTo, so
 * sorting a list of ads arranges them by Id ascending and ignores every other field. Fields left
 * unset keep their type defaults: zero for ints, null for strings, false for Ads_IsPic and
 * DateTime.MinValue for the two DateTime fields.
 */
using System;
namespace Site.Data.Model
{
	/// <summary>
	/// 广告内容类
	/// </summary>
	[Serializable]
	public class Ads : IComparable<Ads>
	{
		/// <summary>
		/// Sets nothing, so a new instance keeps every type default until callers assign its
		/// properties.
		/// </summary>
		public Ads()
		{ }
		#region Model
		private int _id;
		private int _ClassID;
		private string _Ads_Title;
		private string _Ads_Type;
		private string _Ads_LeftPic;
		private string _Ads_RightPic;
		private string _Ads_Url;
		private string _Ads_UserName;
		private string _Ads_Contact;
		private int _Ads_Power;
		private DateTime _Ads_OverTime;
		private int _Ads_State;
		private int _Ads_HitMax;
		private int _Ads_ViewMax;
		/// <summary>
		/// Ads_ClickNum and Ads_ShowNum are ordinary settable ints; nothing here increments them or
		/// compares them with Ads_HitMax or Ads_ViewMax, and any int is accepted, including
		/// negative values.
		/// </summary>
		private int _Ads_ClickNum;
		private int _Ads_ShowNum;
        private string _Ads_Open;
		private string _Ads_Content;
		private string _Ads_Remark;
		private Boolean _Ads_IsPic;
		private DateTime _Ads_AddTime;
		private int _Ads_Speed;
		private string _Ads_Direction;
        /// <summary>
        /// 广告内容ID
        /// </summary>
        public int Id
		{
			set{ _id = value;}
			get{return _id;}
		}
		public int ClassID
		{
			set{ _ClassID=value;}
			get{return _ClassID;}
		}
		public string Ads_Title
		{
			set{ _Ads_Title=value;}
			get{return _Ads_Title;}
		}
		public string Ads_Type
		{
			set{ _Ads_Type=value;}
			get{return _Ads_Type;}
		}
		public string Ads_LeftPic
		{
			set{ _Ads_LeftPic=value;}
			get{return _Ads_LeftPic;}
		}
		public string Ads_RightPic
		{
			set{ _Ads_RightPic=value;}
			get{return _Ads_RightPic;}
		}
		public string Ads_Url
		{
			set{ _Ads_Url=value;}
			get{return _Ads_Url;}
		}
		public string Ads_UserName
		{
			set{ _Ads_UserName=value;}
			get{return _Ads_UserName;}
		}
		public string Ads_Contact
		{
			set{ _Ads_Contact=value;}
			get{return _Ads_Contact;}
		}
		public int Ads_Power
		{
			set{ _Ads_Power=value;}
			get{return _Ads_Power;}
		}
		public DateTime Ads_OverTime
		{
			set{ _Ads_OverTime=value;}
			get{return _Ads_OverTime;}
		}
		public int Ads_State
		{
			set{ _Ads_State=value;}
			get{return _Ads_State;}
		}
		public int Ads_HitMax
		{
			set{ _Ads_HitMax=value;}
			get{return _Ads_HitMax;}
		}
		public int Ads_ViewMax
		{
			set{ _Ads_ViewMax=value;}
			get{return _Ads_ViewMax;}
		}
		public int Ads_ClickNum
		{
			set{ _Ads_ClickNum=value;}
			get{return _Ads_ClickNum;}
		}
		public int Ads_ShowNum
		{
			set{ _Ads_ShowNum=value;}
			get{return _Ads_ShowNum;}
		}
		public string Ads_Open
		{
			set{ _Ads_Open=value;}
			get{return _Ads_Open;}
		}
		public string Ads_Content
		{
			set{ _Ads_Content=value;}
			get{return _Ads_Content;}
		}
		public string Ads_Remark
		{
			set{ _Ads_Remark=value;}
			get{return _Ads_Remark;}
		}
		public Boolean Ads_IsPic
		{
			set{ _Ads_IsPic=value;}
			get{return _Ads_IsPic;}
		}
		public DateTime Ads_AddTime
		{
			set{ _Ads_AddTime=value;}
			get{return _Ads_AddTime;}
		}
		public int Ads_Speed
		{
			set{ _Ads_Speed=value;}
			get{return _Ads_Speed;}
		}
		public string Ads_Direction
		{
			set{ _Ads_Direction=value;}
			get{return _Ads_Direction;}
		}

        ///<summary>
        ///比较两个类的大小
        ///</summary>
        ///<param name="other">要比较的另外一个类对象</param>
        ///<returns>返回int类型，如果相等则返回零，如果比别的类大则返回一，小于别的类则回负一</returns>
        public int CompareTo(Ads other)
        {
            // Only Id decides the result, so two ads with the same Id compare as zero even when
            // every other field differs; a null other throws NullReferenceException when other.Id
            // is read.
            return this.Id.CompareTo(other.Id);
        }
		#endregion Model

	}
}
