using Site.Data.Model;
namespace Site.Data.BLL
{
    /// <summary>
    /// 留言板记录
    /// </summary>
    public class Site_Chat_GusetBook
    {
        /// <summary>
        /// Each instance creates its own DAL object; there is no shared state between instances.
        /// </summary>
        private readonly Site.Data.DAL.Site_Chat_GusetBook dal = new Site.Data.DAL.Site_Chat_GusetBook();
        public Site_Chat_GusetBook()
        { }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(Site.Data.Model.Site_Chat_GusetBook model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        public void UpDate(Site.Data.Model.Site_Chat_GusetBook model)
        {
            dal.UpDate(model);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Id"></param>
        public void Delete(int Id)
        {
            dal.Delete(Id);
        }

        /// <summary>
        /// 取得一条记录
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Site.Data.Model.Site_Chat_GusetBook GetModel(int Id)
        {
            return dal.GetModel(Id);
        }
    }
}
