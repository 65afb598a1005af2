using System.Collections.Generic;
using System.Linq;
using BralaRia.ClassManager.Model;

namespace BralaRia.ClassManager.BLL
{
    public class wap2_games_happyTen_BLL : TableBll<wap2_games_happyTen_Model>
    {
        public wap2_games_happyTen_BLL(string instanceName) : base(instanceName, "wap2_games_happyTen") { }

        /// <summary>The period of this site with this id, or null.</summary>
        public wap2_games_happyTen_Model GetModel(long siteid, long id)
        {
            return dal.Query("select * from wap2_games_happyTen where siteid=@p0 and id=@p1", 0, siteid, id).FirstOrDefault();
        }
    }

    public class wap2_games_happyTen_bet_BLL : TableBll<wap2_games_happyTen_bet_Model>
    {
        public wap2_games_happyTen_bet_BLL(string instanceName) : base(instanceName, "wap2_games_happyTen_bet") { }

        /// <summary>Every bet matching the where text, unpaged.</summary>
        public List<wap2_games_happyTen_bet_Model> GetListVo_ALL(string where) { return dal.GetListVo(where); }

        /// <summary>The coins staked by the matching bets (betMoney × num), 0 when none.</summary>
        public long GetListCount_Money(string where) { return dal.Sum("betMoney*num", where); }

        /// <summary>A page of the matching bets that won (settled with a payout).</summary>
        public List<wap2_games_happyTen_bet_Model> GetListVo_Win(long pageSize, long pageIndex, string where, string fields, string orderField, long total, int orderType)
        {
            return GetListVo(pageSize, pageIndex, "(" + where + ") and state=1 and getmoney>0", fields, orderField, total, orderType);
        }
    }
}
