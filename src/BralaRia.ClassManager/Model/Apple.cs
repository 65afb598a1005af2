using System;

namespace BralaRia.ClassManager.Model
{
    /// <summary>A round of the apple machine: appleID is its number, Result "" until drawn; typeN the multiples bet on type N.</summary>
    public class wap2_games_apple_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public long appleID { get; set; }
        public long num { get; set; }
        public string Result { get; set; } = "";
        public DateTime startTime { get; set; } = DateTime.Now;
        public DateTime endTime { get; set; } = DateTime.Now;
        public long winAllMoney { get; set; }
        public long type1 { get; set; }
        public long type2 { get; set; }
        public long type4 { get; set; }
        public long type6 { get; set; }
        public long type8 { get; set; }
        public long type10 { get; set; }
        public long type12 { get; set; }
        public long type14 { get; set; }
    }

    /// <summary>A bet on the apple machine: state 0 open, 1 won, 2 lost.</summary>
    public class wap2_games_appleUser_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public long userid { get; set; }
        public string nickname { get; set; } = "";
        public long appleID { get; set; }
        public long types { get; set; }
        public string typesName { get; set; } = "";
        public long myMultiple { get; set; }
        public long myMoney { get; set; }
        public long getMoney { get; set; }
        public long state { get; set; }
    }
}
