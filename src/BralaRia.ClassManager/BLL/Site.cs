using System.Collections.Generic;
using System.Linq;
using BralaRia.ClassManager.Model;

namespace BralaRia.ClassManager.BLL
{
    /// <summary>The users and sites in [user]; also the page's MainBll for raw SQL.</summary>
    public class user_BLL : TableBll<user_Model>
    {
        public user_BLL(string instanceName) : base(instanceName, "[user]", "userid") { }

        /// <summary>Runs a statement of the code's own (update, delete, insert); returns the rows touched.</summary>
        public int UpdateSQL(string sql) { return dal.Execute(sql); }

        public List<user_Model> GetUserListVo(long pageSize, long pageIndex, string where, string fields, string orderField, long total, int orderType)
        {
            return GetListVo(pageSize, pageIndex, where, fields, orderField, total, orderType);
        }

        public List<user_Model> GetUserListVo(string where) { return GetListVo(where); }

        public user_Model getUserInfo(string userid, string siteid)
        {
            return dal.Query("select * from [user] where userid=@p0 and siteid=@p1", 0, long.Parse(userid), long.Parse(siteid)).FirstOrDefault();
        }
    }

    public class class_BLL : TableBll<class_Model>
    {
        public class_BLL(string instanceName) : base(instanceName, "[class]", "classid") { }
    }

    public class wap2_games_config_BLL : TableBll<wap2_games_config_Model>
    {
        public wap2_games_config_BLL(string instanceName) : base(instanceName, "wap2_games_config") { }
    }

    public class sys_ad_show_BLL : TableBll<sys_ad_show_Model>
    {
        public sys_ad_show_BLL(string instanceName) : base(instanceName, "sys_ad_show") { }

        public sys_ad_show_Model GetModel(long siteid, string systype)
        {
            return dal.Query("select * from sys_ad_show where siteid=@p0 and systype=@p1", 0, siteid, systype).FirstOrDefault();
        }

        /// <summary>The first ad row matching a text of "and ..." conditions, or null.</summary>
        public sys_ad_show_Model GetModelBySQL(string andConditions) { return GetModel("1=1 " + andConditions); }
    }

    public class wap2_games_chat_BLL : TableBll<wap2_games_chat_Model>
    {
        public wap2_games_chat_BLL(string instanceName) : base(instanceName, "wap2_games_chat") { }
    }

    public class wap2_games_rank_BLL : TableBll<wap2_games_rank_Model>
    {
        public wap2_games_rank_BLL(string instanceName) : base(instanceName, "wap2_games_rank") { }

        /// <summary>The first <paramref name="top"/> rows, by rankTimes when the filter is on it, else by rankMoney, highest first (lowest first for the losers, rankMoney &lt; 0: the biggest losses).</summary>
        public List<wap2_games_rank_Model> GetListVo(string where, int top)
        {
            return GetListVo(top, 1, where, "*", where.Contains("rankTimes") ? "rankTimes" : "rankMoney", top, where.Contains("rankMoney < 0") ? 0 : 1);
        }
    }
}
