/*
 * Reads and saves the single system-information record through a data-access object; GetModel
 * takes no id, and UpDate returns no result.
 */
using Site.Data.Model;

namespace Site.Data.BLL
{
    public class Site_SystemInfo
    {
        private readonly Site.Data.DAL.Site_SystemInfo dal = new Site.Data.DAL.Site_SystemInfo();
        public Site_SystemInfo()
        { }


        public void UpDate(Site.Data.Model.Site_SystemInfo model)
        {
            dal.UpDate(model);
        }


        public Site.Data.Model.Site_SystemInfo GetModel()
        {
            return dal.GetModel();
        }
    }
}
