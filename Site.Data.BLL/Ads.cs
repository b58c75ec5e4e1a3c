/*
 * Business-layer wrapper for ad records: each method passes its arguments straight to a privately
 * held data-access Ads object and returns that call's result, with no checks of its own.
 */
using Site.Data.Model;
namespace Site.Data.BLL
{
    public class Ads
    {
        /// <summary>
        /// Created with the wrapper and shared by all its calls, so one BLL instance always talks
        /// to the same data-access object.
        /// </summary>
        private readonly Site.Data.DAL.Ads dal = new Site.Data.DAL.Ads();
        public Ads()
        { }

        public int Add(Site.Data.Model.Ads model)
        {
            return dal.Add(model);
        }

        public void UpDate(Site.Data.Model.Ads model)
        {
            dal.UpDate(model);
        }

        public void Delete(int id)
        {
            dal.Delete(id);
        }

        public Site.Data.Model.Ads GetModel(int id)
        {
            return dal.GetModel(id);
        }

        public void UpViewNum(int id)
        {
            dal.UpViewNum(id);
        }

        public void UpClickNum(int id)
        {
            dal.UpClickNum(id);
        }
    }
}
