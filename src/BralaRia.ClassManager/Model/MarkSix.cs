using System;

namespace BralaRia.ClassManager.Model
{
    /// <summary>A mark six period (draw): state 0 open for bets, 1 result entered, 2 settled.</summary>
    public class wap2_games_MarkSix_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public string years { get; set; } = "";
        public long period { get; set; }
        public DateTime OpenTime { get; set; } = DateTime.Now;
        public long state { get; set; }
        public string ball1 { get; set; } = "";
        public string ball2 { get; set; } = "";
        public string ball3 { get; set; } = "";
        public string ball4 { get; set; } = "";
        public string ball5 { get; set; } = "";
        public string ball6 { get; set; } = "";
        public string ballTeMa { get; set; } = "";
    }

    /// <summary>A bet on a period: state 0 unsettled, 1 settled; GetMoney the prize; attribute 1 once claimed.</summary>
    public class wap2_games_MarkSix_bet_Model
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
