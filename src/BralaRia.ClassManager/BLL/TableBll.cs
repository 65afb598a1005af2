using System.Collections.Generic;
using System.Linq;
using BralaRia.ClassManager.DAL;

namespace BralaRia.ClassManager.BLL
{
    /// <summary>The methods every table's BLL class offers the pages, over one TableDal.</summary>
    public class TableBll<M> where M : class, new()
    {
        protected readonly TableDal<M> dal;

        public TableBll(string instanceName, string table, string key = "id")
        {
            dal = new TableDal<M>(instanceName, table, key);
        }

        /// <summary>The first row matching the text after WHERE (it may end in an order by), or null.</summary>
        public M GetModel(string where) { return dal.GetModel(where); }

        public M GetModel(long id) { return dal.GetModel(dal.Key + "=" + id); }

        /// <summary>The row of this site with this id, or null.</summary>
        public M GetModel(long siteid, long id) { return dal.Query("select * from " + dal.Table + " where siteid=@p0 and " + dal.Key + "=@p1", 0, siteid, id).FirstOrDefault(); }

        public int Add(M model) { return dal.Add(model); }

        public void Update(M model) { dal.Update(model); }

        public int GetListCount(string where) { return dal.GetListCount(where); }

        public List<M> GetListVo(long pageSize, long pageIndex, string where, string fields, string orderField, long total, int orderType = 0)
        {
            return dal.GetListVo(pageSize, pageIndex, where, fields, orderField, orderType);
        }

        public List<M> GetListVo(string whereOrSql) { return dal.GetListVo(whereOrSql); }
    }
}
