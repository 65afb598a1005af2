namespace BralaRia.ClassManager.Model
{
    /// <summary>A happyTen period: eight numbers 01-20 drawn at OpenTime; state 0 open, 1 waiting for a result by hand, 2 drawn and settled.</summary>
    public class wap2_games_happyTen_Model : LotteryPeriod
    {
        public string ball7 { get; set; } = "";
        public string ball8 { get; set; } = "";
    }

    public class wap2_games_happyTen_bet_Model : LotteryBet { }
}
