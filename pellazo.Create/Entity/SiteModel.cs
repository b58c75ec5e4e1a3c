/*
 * Holds the active site record that Base.LoadSystem reads and every handler hands to the template
 * as "site". The query aliases Site_SystemInfo columns to these property names, so id fills
 * SiteId, Addr fills Address, Mp fills Mobile and Title_Add fills SubTitle.
 */
using System;
namespace pellazo.Create.Entity{
	/// <summary>
	/// 实体类SiteModel。
	/// </summary>
    [Serializable]
	public class SiteModel
	{
		public SiteModel()
		{}
        #region Model
        /// <summary>
        /// Fields keep the Site_SystemInfo column names; properties carry the names the templates
        /// use.
        /// </summary>
        private int _id;
        private string _SiteName;
        private string _Domain;
        private string _Logo;
        private string _Banner;
        private string _Icp;
        private string _Copyright;
        private string _Addr;
        private string _OnLinekf;
        private string _Tel;
        private string _Fax;
        private string _Mp;
        private string _Email;
        private string _MetaDescription;
        private string _MetaKeywords;
        private string _Title_Add;

        public int SiteId
        {
            get { return _id; }
            set { _id = value; }
        }
        public string SiteName
        {
            set{ _SiteName=value;}
            get{return _SiteName;}
        }
        public string Domain
        {
            // Trailing slashes are removed both on set and on get, so "host/" is kept and returned
            // as "host", and TrimEnd removes every trailing slash, not just one.
            set{ _Domain=value.TrimEnd('/');}
            get { return _Domain.TrimEnd('/'); }
        }
        public string Logo
        {
            set{ _Logo=value;}
            get{return _Logo;}
        }
        public string Banner
        {
            set{ _Banner=value;}
            get{return _Banner;}
        }
        public string Icp
        {
            set{ _Icp=value;}
            get{return _Icp;}
        }
        public string Copyright
        {
            set{ _Copyright=value;}
            get{return _Copyright;}
        }
        public string Address
        {
            set{ _Addr=value;}
            get{return _Addr;}
        }
        public string OnLinekf
        {
            // OnLinekf keeps its column name unchanged, so the query needs no alias for it.
            set{ _OnLinekf=value;}
            get{return _OnLinekf;}
        }
        public string Tel
        {
            set{ _Tel=value;}
            get{return _Tel;}
        }
        public string Fax
        {
            set{ _Fax=value;}
            get{return _Fax;}
        }
        public string Mobile
        {
            set{ _Mp=value;}
            get{return _Mp;}
        }
        public string Email
        {
            set{ _Email=value;}
            get{return _Email;}
        }
        public string MetaDescription
        {
            set{ _MetaDescription=value;}
            get{return _MetaDescription;}
        }
        public string MetaKeywords
        {
            set{ _MetaKeywords=value;}
            get{return _MetaKeywords;}
        }
        public string SubTitle
        {
            set{ _Title_Add=value;}
            get{return _Title_Add;}
        }
        #endregion Model


    }
}
