using System.Collections.Generic;
using BralaRia.ClassManager.Model;

namespace BralaRia.ClassManager.BLL
{
    public class wap2_games_TBaList_BLL : TableBll<wap2_games_TBaList_Model>
    {
        public wap2_games_TBaList_BLL(string instanceName) : base(instanceName, "wap2_games_TBaList") { }

        /// <summary>The number of leagues (distinct p_title) among the matches of the where text.</summary>
        public long GetListCount_Big_Class_ALL(string where)
        {
            return System.Convert.ToInt64(dal.Scalar("select count(distinct p_title) from wap2_games_TBaList where " + where));
        }

        /// <summary>One match row per league (its newest) among the matches of the where text, paged.</summary>
        public List<wap2_games_TBaList_Model> GetListVo_Big_Class_ALL(long pageSize, long pageIndex, string where, string fields, string orderField, long total, int orderType)
        {
            return GetListVo(pageSize, pageIndex, "id in (select max(id) from wap2_games_TBaList where " + where + " group by p_title)", fields, orderField, total, orderType);
        }

        /// <summary>Like GetListCount_Big_Class_ALL, over the matches still open for betting.</summary>
        public long GetListCount_Big_Class(string where)
        {
            return GetListCount_Big_Class_ALL("(" + where + ") and p_del=0 and p_active=0 and p_ison=0");
        }

        /// <summary>Like GetListVo_Big_Class_ALL, over the matches still open for betting.</summary>
        public List<wap2_games_TBaList_Model> GetListVo_Big_Class(long pageSize, long pageIndex, string where, string fields, string orderField, long total, int orderType)
        {
            return GetListVo_Big_Class_ALL(pageSize, pageIndex, "(" + where + ") and p_del=0 and p_active=0 and p_ison=0", fields, orderField, total, orderType);
        }
    }

    public class wap2_games_TBaPay_BLL : TableBll<wap2_games_TBaPay_Model>
    {
        public wap2_games_TBaPay_BLL(string instanceName) : base(instanceName, "wap2_games_TBaPay") { }

        /// <summary>The total stake of the bets of the where text.</summary>
        public long GetListCount_Money(string where) { return dal.Sum("payCent", where); }

        public long GetList_adminView_Bet_Vo_Count(string where) { return GetListCount(where); }

        public List<wap2_games_TBaPay_Model> GetList_adminView_Bet_Vo(long pageSize, long pageIndex, string where, string fields, string orderField, long total, int orderType)
        {
            return GetListVo(pageSize, pageIndex, where, fields, orderField, total, orderType);
        }

        /// <summary>Per bet kind on a match: one row with PayType, ID = the number of bets and payCent = their total stake.</summary>
        public List<wap2_games_TBaPay_Model> GetListType7_countVo(long siteid, long bcid)
        {
            return dal.Query("select PayType,count(*) as ID,sum(payCent) as payCent from wap2_games_TBaPay where siteid=@p0 and bcid=@p1 group by PayType", 0, siteid, bcid);
        }
    }

    public class wap2_games_TBaPay_Temp_BLL : TableBll<wap2_games_TBaPay_Temp_Model>
    {
        public wap2_games_TBaPay_Temp_BLL(string instanceName) : base(instanceName, "wap2_games_TBaPay_Temp") { }
    }

    public class wap2_games_TBaPay_super_BLL : TableBll<wap2_games_TBaPay_super_Model>
    {
        public wap2_games_TBaPay_super_BLL(string instanceName) : base(instanceName, "wap2_games_TBaPay_super") { }
    }
}
