/*
 * Binds the quankun game's round table and bet table to TableBll by table name, keyed on the
 * default id; only the bet class adds a method, a myMoney sum of the coins staked.
 */
using BralaRia.ClassManager.Model;

namespace BralaRia.ClassManager.BLL
{
    public class wap2_games_quankun_BLL : TableBll<wap2_games_quankun_Model>
    {
        public wap2_games_quankun_BLL(string instanceName) : base(instanceName, "wap2_games_quankun") { }
    }

    public class wap2_games_quankunUser_BLL : TableBll<wap2_games_quankunUser_Model>
    {
        public wap2_games_quankunUser_BLL(string instanceName) : base(instanceName, "wap2_games_quankunUser") { }

        /// <summary>The coins staked by the matching bets, 0 when there are none.</summary>
        public long GetListCount_Money(string where) { return dal.Sum("myMoney", where); }
    }
}
