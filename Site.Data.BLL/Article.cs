using Site.Data.Model;
using System.Collections;

namespace Site.Data.BLL
{
    /// <summary>
    /// BLL
    /// </summary>
    public class Article
    {
        /// <summary>
        /// Each instance creates its own DAL object; there is no shared state between instances.
        /// </summary>
        private readonly Site.Data.DAL.Article dal = new Site.Data.DAL.Article();
        public Article()
        { }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(Site.Data.Model.Article model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        public int UpDate(Site.Data.Model.Article model)
        {
            return dal.UpDate(model);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {

            dal.Delete(id);
        }

        /// <summary>
        /// 取得一条记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Site.Data.Model.Article GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 更改状态值
        /// </summary>
        /// <param name="id"></param>
        /// <param name="value">状态值</param>
        /// <param name="chk">状态column名称，1审核，2推荐，3热点，4头条</param>
        /// <returns></returns>
        public int Cheack(int id, int value, int chk)
        {
            return dal.cheack(id, value, chk);
        }

        /// <summary>
        /// 得到首页调试数据
        /// </summary>
        /// <returns></returns>
        public ArrayList GetIndexData()
        {
            return dal.GetIndexData();
        }

        /// <summary>
        /// 按路径统计记录数
        /// </summary>
        /// <param name="m_Path"></param>
        public int CountByPath(string m_Path)
        {
            return dal.CountByPath(m_Path);
        }

        /// <summary>
        /// Forwards the article id only.
        /// </summary>
        public void Created(int m_ID)
        {
            dal.Created(m_ID);
        }
    }
}
