/*
 * Holds one chat vote record as serializable plain state: from and to user strings, a vote value
 * and text, and a date, each behind an unchecked get/set property.
 */
using System;
namespace Site.Data.Model
{
	/// <summary>
	/// 聊天室管理类
	/// </summary>
	[Serializable]
	public class Site_Chat_Vote : IComparable<Site_Chat_Vote>
	{
		public Site_Chat_Vote()
		{}
		#region Model
		private int _Id;
		private string _Chat_FromUser;
		private string _Chat_ToUser;
		/// <summary>
		/// Chat_Vote_Value is a string, so any numeric use of it needs parsing outside this class.
		/// </summary>
		private string _Chat_Vote_Value;
		private string _Chat_Vote_Text;
		private DateTime _Chat_Date;
        /// <summary>
        /// 聊天室管理编号
        /// </summary>
        public int Id
		{
			set{ _Id=value;}
			get{return _Id;}
		}
		public string Chat_FromUser
		{
			set{ _Chat_FromUser=value;}
			get{return _Chat_FromUser;}
		}
		public string Chat_ToUser
		{
			set{ _Chat_ToUser=value;}
			get{return _Chat_ToUser;}
		}
		public string Chat_Vote_Value
		{
			set{ _Chat_Vote_Value=value;}
			get{return _Chat_Vote_Value;}
		}
		public string Chat_Vote_Text
		{
			set{ _Chat_Vote_Text=value;}
			get{return _Chat_Vote_Text;}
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
        public int CompareTo(Site_Chat_Vote other)
        {
            // Compares Id only; records with equal Id compare as zero, and a null other throws
            // NullReferenceException.
            return this.Id.CompareTo(other.Id);
        }
		#endregion Model

	}
}
