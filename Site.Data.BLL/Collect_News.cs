/*
 * Business wrapper for collected news items that forwards each call unchanged to one data-access
 * Collect_News object, including title lookups and batch operations keyed by an id string.
 */
using Site.Data.Model;
namespace Site.Data.BLL
{
    public class Collect_News
    {
        private readonly Site.Data.DAL.Collect_News dal = new Site.Data.DAL.Collect_News();
        public Collect_News()
        { }

        public int Add(Site.Data.Model.Collect_News model)
        {
            return dal.Add(model);
        }

        public void UpDate(Site.Data.Model.Collect_News model)
        {
            dal.UpDate(model);
        }

        public void Delete(int ID)
        {
            dal.Delete(ID);
        }

        public Site.Data.Model.Collect_News GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// The title goes to the data layer as given; nothing here trims it or checks it for null.
        /// </summary>
        public bool TitleExist(string title)
        {
            return dal.TitleExist(title);
        }

        /// <summary>
        /// ids is one string passed through untouched, so its separator format is whatever the data
        /// layer parses.
        /// </summary>
        public void UpdateToDel(string ids)
        {
            dal.UpdateToDel(ids);
        }

        public void ToStroy(string ids)
        {
            dal.ToStroy(ids);
        }
    }
}
