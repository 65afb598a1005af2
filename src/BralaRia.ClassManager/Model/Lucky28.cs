using System;

namespace BralaRia.ClassManager.Model
{
    /// <summary>A lucky28 round: three digits drawn, Result their sum ("" while open).</summary>
    public class wap2_games_lucky28_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public long periodID { get; set; }
        public DateTime startTime { get; set; } = DateTime.Now;
        public DateTime endTime { get; set; } = DateTime.Now;
        public string Result { get; set; } = "";
        public long num1 { get; set; }
        public long num2 { get; set; }
        public long num3 { get; set; }
        public long winAllMoney { get; set; }
        public long People { get; set; }
    }

    /// <summary>A lucky28 bet: the sum bet on is typesName; state 0 open, 1 won, 2 lost.</summary>
    public class wap2_games_lucky28User_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public long userid { get; set; }
        public string nickname { get; set; } = "";
        public long periodID { get; set; }
        public long types { get; set; }
        public string typesName { get; set; } = "";
        public long myMoney { get; set; }
        public long getMoney { get; set; }
        public long state { get; set; }
    }
}
