/*
 * Binds the apple machine's round table and bet table to TableBll by table name, each keyed on the
 * default id; only the bet class adds a method, a stake total summed over myMoney.
 */
using BralaRia.ClassManager.Model;

namespace BralaRia.ClassManager.BLL
{
    public class wap2_games_apple_BLL : TableBll<wap2_games_apple_Model>
    {
        public wap2_games_apple_BLL(string instanceName) : base(instanceName, "wap2_games_apple") { }
    }

    public class wap2_games_appleUser_BLL : TableBll<wap2_games_appleUser_Model>
    {
        public wap2_games_appleUser_BLL(string instanceName) : base(instanceName, "wap2_games_appleUser") { }

        /// <summary>The coins staked by the matching bets (0 when none).</summary>
        public long GetListCount_Money(string where) { return dal.Sum("myMoney", where); }
    }
}
