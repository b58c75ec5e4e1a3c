namespace pellazo.Toolkit.Data
{
    /// <summary>
    /// Arguments of the paging procedure VeldavioPage.
    /// </summary>
    public class SqlParam
    {
        public string TableName;
        public string ReturnFields;
        /// <summary>
        /// Whole clause, " where ..." included, or empty.
        /// </summary>
        public string Where;
        public string Orderfld;
        /// <summary>
        /// 1-based.
        /// </summary>
        public int PageIndex;
        public int PageSize;
        /// <summary>
        /// 1 = descending, otherwise ascending.
        /// </summary>
        public int OrderType;
    }
}
