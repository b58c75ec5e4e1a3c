/*
 * Business wrapper for the table of blocked IP entries. CRUD calls go straight to one data-access
 * LockIP_IP object. The GetList overloads all reach the same data-layer query, with shorter forms
 * supplying an empty filter, 0 start and end indexes and a record count that is then dropped.
 * ValidateIpByValue checks a numeric IP value against stored entries.
 */
using System.Data;
using pellazo.Toolkit.Data;
using Site.Data.Model;
namespace Site.Data.BLL
{
    /// <summary>
    /// 屏蔽设置IP配置表
    /// </summary>
    public class LockIP_IP
    {
        private readonly Site.Data.DAL.LockIP_IP dal = new Site.Data.DAL.LockIP_IP();
        public LockIP_IP()
        { }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(Site.Data.Model.LockIP_IP model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        public int UpDate(Site.Data.Model.LockIP_IP model)
        {
            return dal.UpDate(model);
        }


        public void Delete(int id)
        {
            dal.Delete(id);
        }
        public Site.Data.Model.LockIP_IP GetModel(int id)
        {
            return dal.GetModel(id);
        }

        #region 获取数据列表
        /// <summary>
        /// 获取所有记录
        /// </summary>
        /// <returns></returns>
        public DataSet GetList()
        {
            // Local holder for the ref argument; the count the data layer may write into it is
            // discarded.
            int RecordCount=0;
            // Empty filter with 0 for both indexes is the default every shorter overload passes.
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
            // Only the count is dropped here; the filter and index range reach the data layer as
            // given.
            return dal.GetList(strWhere, statindex, endindex, ref RecordCount);
        }

        public DataSet GetList(string strWhere, int statindex, int endindex, out int RecordCount)
        {
            // Must be assigned before it can be passed by ref; callers get 0 unless the data layer
            // writes a total.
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
            // Query-parameter form of the same pattern: count starts at 0 and is filled by the
            // data layer through ref.
            RecordCount = 0;
            return dal.GetList(qp, ref RecordCount);
        }

        /// <summary>
        /// 验证IP是否被绑定
        /// </summary>
        /// <param name="iplong"></param>
        /// <returns></returns>
        public bool ValidateIpByValue(long iplong)
        {
            // Callers must first convert the address to the same long form the stored entries use;
            // the bool comes straight from the data layer.
            return dal.ValidateIpByValue(iplong);
        }
        #endregion
    }
}
