namespace BralaRia.ClassManager.Model
{
    /// <summary>A waBao period: three dice (ball1-3), their sum (ball4), big/small (ball5), odd/even (ball6), pair "对" (ball7), triple "豹" (ball8); state 0 open, 2 drawn and settled.</summary>
    public class wap2_games_waBao_Model : LotteryPeriod
    {
        public string ball7 { get; set; } = "";
        public string ball8 { get; set; } = "";
    }

    public class wap2_games_waBao_bet_Model : LotteryBet { }
}
