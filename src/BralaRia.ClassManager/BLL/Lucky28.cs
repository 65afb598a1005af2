using BralaRia.ClassManager.Model;

namespace BralaRia.ClassManager.BLL
{
    public class wap2_games_lucky28_BLL : TableBll<wap2_games_lucky28_Model>
    {
        public wap2_games_lucky28_BLL(string instanceName) : base(instanceName, "wap2_games_lucky28") { }
    }

    public class wap2_games_lucky28User_BLL : TableBll<wap2_games_lucky28User_Model>
    {
        public wap2_games_lucky28User_BLL(string instanceName) : base(instanceName, "wap2_games_lucky28User") { }

        /// <summary>The coins staked in the matching bets (sum of myMoney), for the per-period cap.</summary>
        public long GetListCount_Money(string where) { return dal.Sum("myMoney", where); }

        /// <summary>The coins staked in the matching bets (sum of myMoney): the winners' share of the pool goes by it.</summary>
        public long GetTotalMoneyCount(string where) { return dal.Sum("myMoney", where); }
    }
}
