/*
 * Binds the happyTen draw table to TableBll and its bet table to LotteryBetBll, which adds stakes
 * summed as betMoney×num and paging of won bets.
 */
using BralaRia.ClassManager.Model;

namespace BralaRia.ClassManager.BLL
{
    public class wap2_games_happyTen_BLL : TableBll<wap2_games_happyTen_Model>
    {
        public wap2_games_happyTen_BLL(string instanceName) : base(instanceName, "wap2_games_happyTen") { }
    }

    public class wap2_games_happyTen_bet_BLL : LotteryBetBll<wap2_games_happyTen_bet_Model>
    {
        public wap2_games_happyTen_bet_BLL(string instanceName) : base(instanceName, "wap2_games_happyTen_bet") { }
    }
}
