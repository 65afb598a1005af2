/*
 * Binds the touzi game's round table and bet table to TableBll by table name, keyed on the default
 * id; only the bet class adds a method, a myMoney sum of the coins staked.
 */
using BralaRia.ClassManager.Model;

namespace BralaRia.ClassManager.BLL
{
    public class wap2_games_touzi_BLL : TableBll<wap2_games_touzi_Model>
    {
        public wap2_games_touzi_BLL(string instanceName) : base(instanceName, "wap2_games_touzi") { }
    }

    public class wap2_games_touziUser_BLL : TableBll<wap2_games_touziUser_Model>
    {
        public wap2_games_touziUser_BLL(string instanceName) : base(instanceName, "wap2_games_touziUser") { }

        /// <summary>The coins staked by the matching bets (0 when none).</summary>
        public long GetListCount_Money(string where) { return dal.Sum("myMoney", where); }
    }
}
