/*
 * Holds the columns shared by lottery period and bet rows; the happyTen, waBao and mark six models
 * derive from these two, their periods adding ball7 and ball8 or ballTeMa.
 */
using System;

namespace BralaRia.ClassManager.Model
{
    /// <summary>The columns the period tables of the lotteries (happyTen, waBao, mark six) share.</summary>
    public class LotteryPeriod
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public string years { get; set; } = "";
        public long period { get; set; }
        /// <summary>
        /// Balls are text, "" until drawn; waBao keeps its sum, big/small and odd/even in ball4 to
        /// ball6, so a ball need not be a number.
        /// </summary>
        public string ball1 { get; set; } = "";
        public string ball2 { get; set; } = "";
        public string ball3 { get; set; } = "";
        public string ball4 { get; set; } = "";
        public string ball5 { get; set; } = "";
        public string ball6 { get; set; } = "";
        public DateTime OpenTime { get; set; } = DateTime.Now;
        /// <summary>
        /// Codes differ by game: waBao goes from 0 straight to 2; happyTen and mark six pass
        /// through 1.
        /// </summary>
        public long state { get; set; }
    }

    /// <summary>A lottery bet: state 0 unsettled, 1 settled; GetMoney the prize (above 0 a win); attribute 1 once claimed.</summary>
    public class LotteryBet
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
