/*
 * System-management wrapper whose methods forward to a data-access Site_Cms object: two
 * parameterless update calls and a fetch by id, with no logic of their own.
 */
using Site.Data.Model;
namespace Site.Data.BLL
{
    /// <summary>
    /// 系统管理
    /// </summary>
    public class Site_Cms
    {
        private readonly Site.Data.DAL.Site_Cms dal = new Site.Data.DAL.Site_Cms();
        public Site_Cms()
        { 
		}

		/// <summary>
		/// 更新
		/// </summary>
		public void DownUpDate()
		{
			// Takes no model or id, so what gets updated is decided entirely by the data layer.
			dal.DownUpDate();
		}

        /// <summary>
        /// 更新NewUser字段
        /// </summary>
        public void NewUserUpDate()
        {
            dal.NewUserUpDate();
        }

        public Site.Data.Model.Site_Cms GetModel(int id)
        {
            return dal.GetModel(id);
        }
	}
}
