using System;

namespace BralaRia.ClassManager.Model
{
    /// <summary>A round of the dice game: touziID is its number, Result "" until drawn; typeNMoney the coins bet on type N.</summary>
    public class wap2_games_touzi_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public long touziID { get; set; }
        public long num1 { get; set; }
        public long num2 { get; set; }
        public long num3 { get; set; }
        public string Result { get; set; } = "";
        public DateTime startTime { get; set; } = DateTime.Now;
        public DateTime endTime { get; set; } = DateTime.Now;
        public decimal winAllMoney { get; set; }
        public long type1Money { get; set; }
        public long type2Money { get; set; }
        public long type3Money { get; set; }
        public long type4Money { get; set; }
        public long type5Money { get; set; }
    }

    /// <summary>A bet on the dice game: state 0 open, 1 won, 2 lost.</summary>
    public class wap2_games_touziUser_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public long userid { get; set; }
        public string nickname { get; set; } = "";
        public long touziID { get; set; }
        public long types { get; set; }
        public string typesName { get; set; } = "";
        public long myMoney { get; set; }
        public long getMoney { get; set; }
        public long state { get; set; }
    }
}
