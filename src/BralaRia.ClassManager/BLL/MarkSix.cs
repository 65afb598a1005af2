using System.Collections.Generic;
using BralaRia.ClassManager.Model;

namespace BralaRia.ClassManager.BLL
{
    public class wap2_games_MarkSix_BLL : TableBll<wap2_games_MarkSix_Model>
    {
        public wap2_games_MarkSix_BLL(string instanceName) : base(instanceName, "wap2_games_MarkSix") { }

        /// <summary>The period of this site with this id, or null.</summary>
        public wap2_games_MarkSix_Model GetModel(long siteid, long id)
        {
            return dal.GetModel("siteid=" + siteid + " and id=" + id);
        }
    }

    public class wap2_games_MarkSix_bet_BLL : TableBll<wap2_games_MarkSix_bet_Model>
    {
        public wap2_games_MarkSix_bet_BLL(string instanceName) : base(instanceName, "wap2_games_MarkSix_bet") { }

        /// <summary>The coins staked on the matching bets: stake per note times notes.</summary>
        public long GetListCount_Money(string where) { return dal.Sum("betMoney*num", where); }

        /// <summary>All matching bets, in betting order.</summary>
        public List<wap2_games_MarkSix_bet_Model> GetListVo_ALL(string where) { return dal.GetListVo(where + " order by id asc"); }

        /// <summary>A page of the matching bets that won (settled, with a prize).</summary>
        public List<wap2_games_MarkSix_bet_Model> GetListVo_Win(long pageSize, long pageIndex, string where, string fields, string orderField, long total, int orderType)
        {
            return dal.GetListVo(pageSize, pageIndex, "(" + where + ") and state=1 and GetMoney>0", fields, orderField, orderType);
        }
    }
}
