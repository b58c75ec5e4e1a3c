/*
 * Thin pass-through over the data-access Ads_Stat for adding, deleting and fetching records by id;
 * no update method is offered here.
 */
using Site.Data.Model;
namespace Site.Data.BLL
{
    public class Ads_Stat
    {
        private readonly Site.Data.DAL.Ads_Stat dal = new Site.Data.DAL.Ads_Stat();
        public Ads_Stat()
        { }

        public int Add(Site.Data.Model.Ads_Stat model)
        {
            return dal.Add(model);
        }

        public void Delete(int id)
        {
            dal.Delete(id);
        }

        public Site.Data.Model.Ads_Stat GetModel(int id)
        {
            return dal.GetModel(id);
        }

    }
}
