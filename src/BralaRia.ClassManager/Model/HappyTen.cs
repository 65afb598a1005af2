using System;

namespace BralaRia.ClassManager.Model
{
    /// <summary>A happyTen period: eight numbers 01-20 drawn at OpenTime; state 0 open, 1 waiting for a result by hand, 2 drawn and settled.</summary>
    public class wap2_games_happyTen_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public string years { get; set; } = "";
        public long period { get; set; }
        public string ball1 { get; set; } = "";
        public string ball2 { get; set; } = "";
        public string ball3 { get; set; } = "";
        public string ball4 { get; set; } = "";
        public string ball5 { get; set; } = "";
        public string ball6 { get; set; } = "";
        public string ball7 { get; set; } = "";
        public string ball8 { get; set; } = "";
        public DateTime OpenTime { get; set; } = DateTime.Now;
        public long state { get; set; }
    }

    /// <summary>A happyTen bet: state 0 open, 1 settled; GetMoney above 0 a win, attribute 1 once claimed.</summary>
    public class wap2_games_happyTen_bet_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public long bookid { get; set; }
        public string years { get; set; } = "";
        public long peroid { get; set; }
        public long userid { get; set; }
        public string nickname { get; set; } = "";
        public long types { get; set; }
        public string types_content { get; set; } = "";
        public DateTime betTime { get; set; } = DateTime.Now;
        public long betMoney { get; set; }
        public long GetMoney { get; set; }
        public long state { get; set; }
        public long attribute { get; set; }
        public long num { get; set; }
    }
}
