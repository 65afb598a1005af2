/*
 * Rows of three two-player challenges sharing one layout: the poster's userid, stake and choice, a
 * state code, and win fields with a winTime.
 */
using System;

namespace BralaRia.ClassManager.Model
{
    /// <summary>A stone (rock-paper-scissors) challenge: state 0 open, 1 taker won, 2 poster won, 3 draw.</summary>
    public class wap2_games_stone_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public long userid { get; set; }
        public string nickName { get; set; } = "";
        public long myMoney { get; set; }
        public long myStone { get; set; }
        /// <summary>
        /// Also tells who won: 1 the taker, 2 the poster, 3 neither.
        /// </summary>
        public long state { get; set; }
        public long winUserid { get; set; }
        public string winNickname { get; set; } = "";
        public long winStone { get; set; }
        /// <summary>
        /// Defaults to the time the object is built, so an open challenge created in code already
        /// has one; read state, not winTime, to tell whether it ended.
        /// </summary>
        public DateTime winTime { get; set; } = DateTime.Now;
        public DateTime addtime { get; set; } = DateTime.Now;
    }

    /// <summary>A shoot challenge: state 0 open, 1 taker won, 2 poster won.</summary>
    public class wap2_games_shoot_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public long userid { get; set; }
        public string nickName { get; set; } = "";
        public long myMoney { get; set; }
        public long myShoot { get; set; }
        /// <summary>
        /// Only 0 to 2 here: unlike stone and war, shoot has no draw code.
        /// </summary>
        public long state { get; set; }
        public long winUserid { get; set; }
        public string winNickname { get; set; } = "";
        public long winShoot { get; set; }
        public DateTime winTime { get; set; } = DateTime.Now;
        public DateTime addtime { get; set; } = DateTime.Now;
    }

    /// <summary>A war challenge; myWar and winWar are three-unit formations such as 314. State as stone.</summary>
    public class wap2_games_war_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public long userid { get; set; }
        public string nickName { get; set; } = "";
        public long myMoney { get; set; }
        /// <summary>
        /// The formation as a number, one digit per unit, such as 314 for units 3, 1 and 4.
        /// </summary>
        public long myWar { get; set; }
        public long state { get; set; }
        public long winUserid { get; set; }
        public string winNickname { get; set; } = "";
        public long winWar { get; set; }
        public DateTime winTime { get; set; } = DateTime.Now;
        public DateTime addtime { get; set; } = DateTime.Now;
    }
}
