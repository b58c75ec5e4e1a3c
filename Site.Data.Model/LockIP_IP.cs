/*
 * Holds one IP range record as serializable plain state, where each range bound appears twice, as
 * a string and as a uint, and CompareTo orders records by Id only.
 */
using System;
namespace Site.Data.Model
{
	/// <summary>
	/// 系统禁止访问IP分析
	/// </summary>
	[Serializable]
	public class LockIP_IP : IComparable<LockIP_IP>
	{
		public LockIP_IP()
		{}
		#region Model
		private int _id;
		private string _Content;
		private string _StartIP;
		/// <summary>
		/// StartIPValue and EndIPValue are set separately from StartIP and EndIP; no setter keeps
		/// the string and numeric forms in step, and a start above the end is accepted.
		/// </summary>
		private uint _StartIPValue;
		private string _EndIP;
		private uint _EndIPValue;
		private bool _Off_On;
        /// <summary>
        /// 编号
        /// </summary>
        public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string Content
		{
			set{ _Content=value;}
			get{return _Content;}
		}
		public string StartIP
		{
			set{ _StartIP=value;}
			get{return _StartIP;}
		}
		public uint StartIPValue
		{
			set{ _StartIPValue=value;}
			get{return _StartIPValue;}
		}
		public string EndIP
		{
			set{ _EndIP=value;}
			get{return _EndIP;}
		}
		public uint EndIPValue
		{
			set{ _EndIPValue=value;}
			get{return _EndIPValue;}
		}
		public bool Off_On
		{
			set{ _Off_On=value;}
			get{return _Off_On;}
		}
        ///<summary>
        ///比较两个类的大小
        ///</summary>
        ///<param name="other">要比较的另外一个类对象</param>
        ///<returns>返回int类型，如果相等则返回零，如果比别的类大则返回一，小于别的类则回负一</returns>
        public int CompareTo(LockIP_IP other)
        {
            return this.Id.CompareTo(other.Id);
        }
		#endregion Model

	}
}
