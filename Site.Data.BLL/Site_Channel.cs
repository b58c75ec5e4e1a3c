using System.Data; 
using Site.Data.Model;

namespace Site.Data.BLL
{
    /// <summary>
    /// 栏目设置
    /// </summary>
    public class Site_Channel
    {
        /// <summary>
        /// Each instance creates its own DAL object; there is no shared state between instances.
        /// </summary>
        private readonly Site.Data.DAL.Site_Channel dal = new Site.Data.DAL.Site_Channel();
        private readonly Site_SystemInfo sb = new Site_SystemInfo();
        public Site_Channel()
        { }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(Site.Data.Model.Site_Channel model)
        {
            // Insert first: the id only exists after this, and the stored path does not yet end
            // with it.
            int i = dal.Add(model);//先取得ID

            string parentPath = model.Channel_Path;
            // The model must carry the new id, or the next UpDate would not address the new row.
            model.Id = i;
            // Appends the new id to the path it was given. For example, path "0.3" with new id 17
            // becomes "0.3.17".
            model.Channel_Path = parentPath + "." + i.ToString();
            // If this second write fails, the row stays in the table with the path as first
            // inserted.
            dal.UpDate(model);

            return i;
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        public int Update(Site.Data.Model.Site_Channel model)
        {
            return dal.UpDate(model);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        public int Delete(int id)
        {
            // Returns the data layer's int result.
            return dal.Delete(id);
        }
        /// <summary>
        /// 取得一条记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Site.Data.Model.Site_Channel GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 修改单个栏目的排序
        /// </summary>
        /// <param name="id"></param>
        /// <param name="order"></param>
        public void OrderBy(int id,int order)
        {
            dal.OrderBy(id, order);
        } 

        /// <summary>
        /// 取得栏目名称
        /// </summary>
        /// <param name="ID"></param>
        public string GetChannelNameByID(int ID)
        {
            return dal.GetChannelNameByID(ID);
        } 

        /// <summary>
        /// 统计子栏目数量
        /// </summary>
        /// <param name="id"></param>
        public int CountChildByParentID(int id)
        {
            return dal.CountChildByParentID(id);
        } 
    }
}
