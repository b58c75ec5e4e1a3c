/*
 * Business wrapper for collection sites and their replace rules, forwarding each call to a single
 * data-access Collect_Site object. Several numbered UpDate and Add variants map one-to-one onto
 * data-layer methods of the same name. The GetList overloads all funnel into one or two data-layer
 * queries: shorter forms fill in an empty filter, 0 for both indexes and a discarded record count.
 * Rule methods take loose values rather than a model.
 */
using System.Data;
using pellazo.Toolkit;
using pellazo.Toolkit.Data;
using Site.Data.Model;
namespace Site.Data.BLL
{
    public class Collect_Site
    {
        private readonly Site.Data.DAL.Collect_Site dal = new Site.Data.DAL.Collect_Site();
        public Collect_Site()
        { }

        public int Add(Site.Data.Model.Collect_Site model)
        {
            return dal.Add(model);
        }

        public int Add1(Site.Data.Model.Collect_Site model)
        {
            return dal.Add1(model);
        }

        public void UpDate1(Site.Data.Model.Collect_Site model)
        {
            dal.UpDate1(model);
        }

        public void UpDate2(Site.Data.Model.Collect_Site model)
        {
            dal.UpDate2(model);
        }

        public void UpDate4(Site.Data.Model.Collect_Site model)
        {
            dal.UpDate4(model);
        }

        public void UpDate(Site.Data.Model.Collect_Site model)
        {
            dal.UpDate(model);
        }

        public void Delete(int ID)
        {
            dal.Delete(ID);
        }

        public Site.Data.Model.Collect_Site GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// Passes an empty filter and 0 for both indexes; how the data layer reads those zeros
        /// decides whether the whole list comes back.
        /// </summary>
        public DataSet GetList()
        {
            // Needed only because the data layer takes the count by ref; whatever it writes here
            // is thrown away.
            int RecordCount=0;
            return dal.GetList("", 0, 0, ref RecordCount);
        }

        public DataSet GetList(string strWhere)
        {
            int RecordCount=0;
            return dal.GetList(strWhere, 0, 0, ref RecordCount);
        }

        public DataSet GetList(string strWhere, int statindex, int endindex)
        {
            int RecordCount=0;
            return dal.GetList(strWhere, statindex, endindex, ref RecordCount);
        }

        /// <summary>
        /// An out parameter must be assigned before it can be passed by ref, so it is set to 0
        /// first; the caller then receives whatever value the data layer leaves in it.
        /// </summary>
        public DataSet GetList(string strWhere, int statindex, int endindex, out int RecordCount)
        {
            RecordCount = 0;
            return dal.GetList(strWhere, statindex, endindex, ref RecordCount);
        }

        /// <summary>
        /// 按查询参数取得列表
        /// </summary>
        /// <param name="qp"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public DataSet GetList(SqlParam qp, out int RecordCount)
        {
            // Same pattern as the string overload: 0 unless the data layer writes a count through
            // the ref.
            RecordCount = 0;
            return dal.GetList(qp, ref RecordCount);
        }

        public int CopySite(int id)
        {
            return dal.CopySite(id);
        }
        public DataTable GetSite(int ID)
        {
            return dal.GetSite(ID);
        }

        public DataTable SiteList()
        {
            return dal.SiteList();
        }

        public DataTable GetRule(int id)
        {
            return dal.GetRule(id);
        }

        /// <summary>
        /// AppSites is forwarded as the array given; which sites the rule is linked to, and how an
        /// empty array is handled, is decided in the data layer.
        /// </summary>
        public int RuleAdd(string Name, string OldStr, string NewStr, int[] AppSites, bool IgnoreCase)
        {
            return dal.RuleAdd(Name, OldStr, NewStr, AppSites, IgnoreCase);
        }

        public void RuleUpdate(int RuleID, string Name, string OldStr, string NewStr, int[] AppSites, bool IgnoreCase)
        {
            dal.RuleUpdate(RuleID, Name, OldStr, NewStr, AppSites, IgnoreCase);
        }

        public void RuleDelete(int id)
        {
            dal.RuleDelete(id);
        }
    }
}
