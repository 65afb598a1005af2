/*
 * Binds the mark six draw table to TableBll and its bet table to LotteryBetBll, which adds stakes
 * summed as betMoney×num and paging of won bets.
 */
using BralaRia.ClassManager.Model;

namespace BralaRia.ClassManager.BLL
{
    public class wap2_games_MarkSix_BLL : TableBll<wap2_games_MarkSix_Model>
    {
        public wap2_games_MarkSix_BLL(string instanceName) : base(instanceName, "wap2_games_MarkSix") { }
    }

    public class wap2_games_MarkSix_bet_BLL : LotteryBetBll<wap2_games_MarkSix_bet_Model>
    {
        public wap2_games_MarkSix_bet_BLL(string instanceName) : base(instanceName, "wap2_games_MarkSix_bet") { }
    }
}
