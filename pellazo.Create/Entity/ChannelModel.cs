/*
 * Holds one Site_Channel row for the channel and article pages, filled from queries that alias
 * Channel_Title, Channel_Target and the meta columns to these property names.
 */
using System;

namespace pellazo.Create.Entity
{
    /// <summary>
    /// Marked serializable, so instances can pass through the standard .NET serializers.
    /// </summary>
    [Serializable]
	public class ChannelModel
	{
        #region Model
        private int _id;
        private int _fid;
        private string _Channel_Title;
        private string _Channel_Target;
        private string _Channel_MetaKeywords;
        private string _Channel_MetaDescription;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Fid comes straight from the Fid column in both channel queries.
        /// </summary>
        public int Fid
        {
            get { return _fid; }
            set { _fid = value; }
        }
        public string Title
        {
            set{ _Channel_Title=value;}
            get{return _Channel_Title;}
        }
        public string Target
        {
            set{ _Channel_Target=value;}
            get{return _Channel_Target;}
        }
        public string MetaKeywords
        {
            set{ _Channel_MetaKeywords=value;}
            get{return _Channel_MetaKeywords;}
        }
        public string MetaDescription
        {
            set{ _Channel_MetaDescription=value;}
            get{return _Channel_MetaDescription;}
        }
        #endregion Model

	}
}
