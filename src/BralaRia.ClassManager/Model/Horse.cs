using System;

namespace BralaRia.ClassManager.Model
{
    /// <summary>A round of the horse race: the stakes on each horse, the winning horse (num) and Result "N号马" once drawn.</summary>
    public class wap2_games_horse_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public long periodID { get; set; }
        public DateTime startTime { get; set; } = DateTime.Now;
        public DateTime endTime { get; set; } = DateTime.Now;
        public string Result { get; set; } = "";
        public long num { get; set; }
        public long winAllMoney { get; set; }
        public long type1Money { get; set; }
        public long type2Money { get; set; }
        public long type3Money { get; set; }
        public long type4Money { get; set; }
        public long type5Money { get; set; }
        public long type6Money { get; set; }
    }

    /// <summary>A bet on one horse (types 1..6) in a round; state 0 open, 1 won, 2 lost.</summary>
    public class wap2_games_horseUser_Model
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
