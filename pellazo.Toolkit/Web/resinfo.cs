namespace pellazo.Toolkit.Web
{
    /// <summary>
    /// One fetched resource: its source address, old and new names.
    /// </summary>
    struct resinfo
    {
        public string orgurl;//图片原地址
        public string orgname;//原文件名
        public string extname;//扩展名
        public string newname;//新文件名
    }
}
