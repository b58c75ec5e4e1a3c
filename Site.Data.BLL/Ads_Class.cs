/*
 * Pass-through layer over the data-access Ads_Class: add, update, delete and fetch-by-id calls are
 * forwarded unchanged, and each result is returned as the data layer gives it.
 */
using Site.Data.Model;
namespace Site.Data.BLL
{
    public class Ads_Class
    {
        private readonly Site.Data.DAL.Ads_Class dal = new Site.Data.DAL.Ads_Class();
        public Ads_Class()
        { }

        public int Add(Site.Data.Model.Ads_Class model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// Unlike Ads.UpDate, this returns the data layer's int, so callers can inspect the outcome
        /// of the update.
        /// </summary>
        public int UpDate(Site.Data.Model.Ads_Class model)
        {
            return dal.UpDate(model);
        }

        public int Delete(int id)
        {
            return dal.Delete(id);
        }

        public Site.Data.Model.Ads_Class GetModel(int id)
        {
            return dal.GetModel(id);
        }
    }
}
