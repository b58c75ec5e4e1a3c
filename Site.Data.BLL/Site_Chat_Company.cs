using Site.Data.Model;
namespace Site.Data.BLL
{
    /// <summary>
    /// 企业设置
    /// </summary>
    public class Site_Chat_Company
    {
        /// <summary>
        /// Has two GetModel forms: one by id and one with no id.
        /// </summary>
        private readonly Site.Data.DAL.Site_Chat_Company dal = new Site.Data.DAL.Site_Chat_Company();
        public Site_Chat_Company()
        { }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(Site.Data.Model.Site_Chat_Company model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        public void UpDate(Site.Data.Model.Site_Chat_Company model)
        {
            dal.UpDate(model);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(int id, string _Type)
        {
            return dal.Delete(id, _Type);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {
            dal.Delete(id);
        }
        /// <summary>
        /// 取得一条记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Site.Data.Model.Site_Chat_Company GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 取得一条记录
        /// </summary>
        /// <returns></returns>
        public Site.Data.Model.Site_Chat_Company GetModel()
        {
            return dal.GetModel();
        }

    }
}
