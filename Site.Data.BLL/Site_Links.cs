/*
 * Pass-through for link records: add, update, delete and fetch-by-id calls are handed unchanged to
 * one data-access Site_Links object.
 */
using Site.Data.Model;
namespace Site.Data.BLL
{
    public class Site_Links
    {
        private readonly Site.Data.DAL.Site_Links dal = new Site.Data.DAL.Site_Links();
        public Site_Links()
        { }


        /// <summary>
        /// Add returns nothing here, so callers get no new id back, unlike the Add methods that
        /// return an int.
        /// </summary>
        public void Add(Site.Data.Model.Site_Links model)
        {
            dal.Add(model);
        }

        public void UpDate(Site.Data.Model.Site_Links model)
        {
            dal.UpDate(model);
        }


        public void Delete(int id)
        {
            dal.Delete(id);
        }


        public Site.Data.Model.Site_Links GetModel(int id)
        {

            return dal.GetModel(id);
        }
    }
}
