using Site.Data.Model;
namespace Site.Data.BLL
{
    /// <summary>
    /// 访问记录
    /// </summary>
    public class Site_Chat_Visit
    {
        /// <summary>
        /// Each instance creates its own DAL object; there is no shared state between instances.
        /// </summary>
        private readonly Site.Data.DAL.Site_Chat_Visit dal = new Site.Data.DAL.Site_Chat_Visit();
        public Site_Chat_Visit()
        { }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(Site.Data.Model.Site_Chat_Visit model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        public void UpDate(Site.Data.Model.Site_Chat_Visit model)
        {
            dal.UpDate(model);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Id"></param>
        public void Delete(int Id)
        {
            // Deletes by id with no existence check at this layer.
            dal.Delete(Id);
        }

        /// <summary>
        /// 取得一条记录
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public Site.Data.Model.Site_Chat_Visit GetModel(string UserId)
        {
            return dal.GetModel(UserId);
        }

        /// <summary>
        /// 取得一条记录
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Site.Data.Model.Site_Chat_Visit GetModel(int Id)
        {
            return dal.GetModel(Id);
        }
    }
}
