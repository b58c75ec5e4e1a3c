/*
 * Business wrapper for the IP-blocking configuration record. It forwards add, update, delete and
 * fetch to a data-access object, and adds ConfigSave, which combines update and add so callers can
 * save without knowing whether a record exists yet.
 */
using Site.Data.Model;
namespace Site.Data.BLL
{
    /// <summary>
    /// 屏蔽设置配置表
    /// </summary>
    public class LockIP_Config
    {
        private readonly Site.Data.DAL.LockIP_Config dal = new Site.Data.DAL.LockIP_Config();
        public LockIP_Config()
        { }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(Site.Data.Model.LockIP_Config model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        public int UpDate(Site.Data.Model.LockIP_Config model)
        {
            return dal.UpDate(model);
        }


        /// <summary>
        /// 系统配置保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int ConfigSave(Site.Data.Model.LockIP_Config model)
        {
            // Try the update first; its int result decides whether an insert is needed.
            int i = UpDate(model);
            // A result below 1, e.g. 0, sends the model to Add instead, so a first save creates
            // the record and later saves overwrite it.
            if (i < 1)
                i = Add(model);

            // Returns either the update result (1 or more) or whatever Add returned.
            return i;
        }
        public void Delete(int id)
        {
            dal.Delete(id);
        }
        /// <summary>
        /// Takes no id, unlike most GetModel methods here; which record is returned is chosen by
        /// the data layer.
        /// </summary>
        public Site.Data.Model.LockIP_Config GetModel()
        {
            return dal.GetModel();
        }
    }
}
