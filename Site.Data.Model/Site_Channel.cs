/*
 * Holds one channel record as serializable plain state, with each private field behind a get/set
 * property that stores values unchanged. Besides the Id and Fid ints it keeps path, title, type
 * and target strings, an ordering int, display and auth flags, meta keyword and description
 * strings, three template strings, a page size and Flag. CompareTo sorts by Id only, not by
 * Channel_Orderby.
 */
using System;
namespace Site.Data.Model
{
	/// <summary>
	/// 网站频道相关类
	/// </summary>
	[Serializable]
	public class Site_Channel : IComparable<Site_Channel>
	{
		/// <summary>
		/// Leaves all fields at their defaults: zero ints, null strings, false flags and a null
		/// Channel_Createtime.
		/// </summary>
		public Site_Channel()
		{}
		#region Model
		private int _id;
		private int _fid;
		private string _Channel_Path;
		private string _Channel_Title;
		private string _Channel_Type;
		private string _Channel_Target;
		/// <summary>
		/// Channel_Orderby is stored as given; CompareTo ignores it, so ordering channels by this
		/// value needs a separate comparison.
		/// </summary>
		private int _Channel_Orderby;
		private bool _Channel_Display;
		private string _Channel_MetaKeywords;
		private string _Channel_MetaDescription;
		private string _Channel_IndexTemplate;
		private string _Channel_ListTemplate;
		private string _Channel_ContentTemplate;
		/// <summary>
		/// The nullable DateTime lets a channel carry no creation time at all; reading .Value from
		/// Channel_Createtime while it is null throws InvalidOperationException.
		/// </summary>
		private DateTime? _Channel_Createtime;
		private Boolean _Channel_IsAuth;
		/// <summary>
		/// Channel_PageSize defaults to zero and accepts any int, including zero and negatives.
		/// </summary>
		private int _Channel_PageSize;
		private int _flag;
        /// <summary>
        /// 频道栏目id
        /// </summary>
        public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public int Fid
		{
			set{ _fid=value;}
			get{return _fid;}
		}
		public string Channel_Path
		{
			set{ _Channel_Path=value;}
			get{return _Channel_Path;}
		}
		public string Channel_Title
		{
			set{ _Channel_Title=value;}
			get{return _Channel_Title;}
		}
		public string Channel_Type
		{
			set{ _Channel_Type=value;}
			get{return _Channel_Type;}
		}
		public string Channel_Target
		{
			set{ _Channel_Target=value;}
			get{return _Channel_Target;}
		}
		public int Channel_Orderby
		{
			set{ _Channel_Orderby=value;}
			get{return _Channel_Orderby;}
		}
		public Boolean Channel_Display
		{
			set{ _Channel_Display=value;}
			get{return _Channel_Display;}
		}
		public string Channel_MetaKeywords
		{
			set{ _Channel_MetaKeywords=value;}
			get{return _Channel_MetaKeywords;}
		}
		public string Channel_MetaDescription
		{
			set{ _Channel_MetaDescription=value;}
			get{return _Channel_MetaDescription;}
		}
		public string Channel_IndexTemplate
		{
			set{ _Channel_IndexTemplate=value;}
			get{return _Channel_IndexTemplate;}
		}
		public string Channel_ListTemplate
		{
			set{ _Channel_ListTemplate=value;}
			get{return _Channel_ListTemplate;}
		}
		public string Channel_ContentTemplate
		{
			set{ _Channel_ContentTemplate=value;}
			get{return _Channel_ContentTemplate;}
		}
		public DateTime? Channel_Createtime
		{
			set{ _Channel_Createtime=value;}
			get{return _Channel_Createtime;}
		}
		public Boolean Channel_IsAuth
		{
			set{ _Channel_IsAuth=value;}
			get{return _Channel_IsAuth;}
		}
		public int Channel_PageSize
		{
			set{ _Channel_PageSize=value;}
			get{return _Channel_PageSize;}
		}
		public int Flag
		{
			set{ _flag=value;}
			get{return _flag;}
		}

        ///<summary>
        ///比较两个类的大小
        ///</summary>
        ///<param name="other">要比较的另外一个类对象</param>
        ///<returns>返回int类型，如果相等则返回零，如果比别的类大则返回一，小于别的类则回负一</returns>
        public int CompareTo(Site_Channel other)
        {
            // Two channels sharing an Id compare as zero; a null other throws
            // NullReferenceException.
            return this.Id.CompareTo(other.Id);
        }
		#endregion Model

	}
}
