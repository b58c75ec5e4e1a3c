/*
 * Holds one chat visit record as serializable plain state: an int Id plus strings for the visitor
 * user id, IP address, visited URL, keyword and type, and a DateTime. Each property stores and
 * returns its value unchanged.
 */
using System;
namespace Site.Data.Model
{
	/// <summary>
	/// 聊天室获取数据类
	/// </summary>
	[Serializable]
	public class Site_Chat_Visit : IComparable<Site_Chat_Visit>
	{
		public Site_Chat_Visit()
		{}
		#region Model
		private int _Id;
		/// <summary>
		/// The visitor user id is kept as a string, separate from the int Id that CompareTo uses.
		/// </summary>
		private string _Chat_VisitUserID;
		private string _Chat_IpAddr;
		private string _Chat_VisitUrl;
		private string _Chat_VisitKeyWord;
		private string _Chat_Type;
		private DateTime _Chat_Date;
        /// <summary>
        ///  访问者ID
        /// </summary>
        public int Id
		{
			set{ _Id=value;}
			get{return _Id;}
		}
		public string Chat_VisitUserID
		{
			set{ _Chat_VisitUserID=value;}
			get{return _Chat_VisitUserID;}
		}
		public string Chat_IpAddr
		{
			set{ _Chat_IpAddr=value;}
			get{return _Chat_IpAddr;}
		}
		public string Chat_VisitUrl
		{
			set{ _Chat_VisitUrl=value;}
			get{return _Chat_VisitUrl;}
		}
		public string Chat_VisitKeyWord
		{
			set{ _Chat_VisitKeyWord=value;}
			get{return _Chat_VisitKeyWord;}
		}
		public string Chat_Type
		{
			set{ _Chat_Type=value;}
			get{return _Chat_Type;}
		}
		public DateTime Chat_Date
		{
			set{ _Chat_Date=value;}
			get{return _Chat_Date;}
		}

        ///<summary>
        ///比较两个类的大小
        ///</summary>
        ///<param name="other">要比较的另外一个类对象</param>
        ///<returns>返回int类型，如果相等则返回零，如果比别的类大则返回一，小于别的类则回负一</returns>
        public int CompareTo(Site_Chat_Visit other)
        {
            // Sorts by Id only, not by Chat_Date; a null other throws NullReferenceException.
            return this.Id.CompareTo(other.Id);
        }
		#endregion Model

	}
}
