/*
 * Binds the horse game's race table and bet table to TableBll by table name, keyed on the default
 * id; only the bet class adds a method, a myMoney sum for staked coins.
 */
using BralaRia.ClassManager.Model;

namespace BralaRia.ClassManager.BLL
{
    public class wap2_games_horse_BLL : TableBll<wap2_games_horse_Model>
    {
        public wap2_games_horse_BLL(string instanceName) : base(instanceName, "wap2_games_horse") { }
    }

    public class wap2_games_horseUser_BLL : TableBll<wap2_games_horseUser_Model>
    {
        public wap2_games_horseUser_BLL(string instanceName) : base(instanceName, "wap2_games_horseUser") { }

        /// <summary>The coins staked by the matching bets, 0 when there are none.</summary>
        public long GetListCount_Money(string where) { return dal.Sum("myMoney", where); }
    }
}
