using Site.Data.Model;
namespace Site.Data.BLL
{
    /// <summary>
    /// BLL
    /// </summary>
    public class Site_Using
    {
        /// <summary>
        /// Each instance creates its own DAL object; there is no shared state between instances.
        /// </summary>
        private readonly Site.Data.DAL.Site_Using dal = new Site.Data.DAL.Site_Using();
        public Site_Using()
        { }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(Site.Data.Model.Site_Using model)
        {
            int result = 0;
            // Any exception from the insert makes the same model go to UpdateByDomain instead. An
            // exception from UpdateByDomain is not caught and reaches the caller.
            try
            {
                result = dal.Add(model);
            }
            catch
            {
                result = dal.UpdateByDomain(model);
            }
            return result;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        public void UpDate(Site.Data.Model.Site_Using model)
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
        public Site.Data.Model.Site_Using GetModel(int ID)
        {
            // Passes the ID through unchanged.
            return dal.GetModel(ID);
        }		
	}
}
