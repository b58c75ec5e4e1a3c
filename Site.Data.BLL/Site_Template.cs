using Site.Data.Model;
namespace Site.Data.BLL
{
    /// <summary>
    /// 网站模块
    /// </summary>
    public class Site_Template
    {
        /// <summary>
        /// Each instance creates its own DAL object; there is no shared state between instances.
        /// </summary>
        private readonly Site.Data.DAL.Site_Template dal = new Site.Data.DAL.Site_Template();
        public Site_Template()
        { }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(Site.Data.Model.Site_Template model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        public void UpDate(Site.Data.Model.Site_Template model)
        {
            dal.UpDate(model);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="ID"></param>
        public void Delete(int ID)
        {
            dal.Delete(ID);
        }

        /// <summary>
        /// 取得一条记录
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public Site.Data.Model.Site_Template GetModel(int ID)
        {
            return dal.GetModel(ID);
        }
    }
}
