namespace BralaRia.ClassManager.Model
{
    /// <summary>A mark six period (draw): state 0 open for bets, 1 result entered, 2 settled.</summary>
    public class wap2_games_MarkSix_Model : LotteryPeriod
    {
        public string ballTeMa { get; set; } = "";
    }

    public class wap2_games_MarkSix_bet_Model : LotteryBet { }
}
