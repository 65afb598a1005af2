using System.Collections.Generic;

namespace GamesClassManager
{
    /// <summary>
    /// The dice game's bets on three dice: 1 大 (sum 11-17), 2 小 (sum 4-10), 3 单 (odd sum),
    /// 4 双 (even sum), 5 豹子 (three equal dice). Three equal dice win only 豹子.
    /// </summary>
    public static partial class Tool
    {
        static readonly string[] touziNames = { "", "大", "小", "单", "双", "豹子" };

        /// <summary>The name of bet type 1..5, "" for any other type.</summary>
        public static string GetTouziTypeCN(int type)
        {
            return type >= 1 && type <= 5 ? touziNames[type] : "";
        }

        /// <summary>The result of a roll: the names of every winning type, joined by ','.</summary>
        public static string GetTouZiType(long n1, long n2, long n3)
        {
            if (n1 == n2 && n2 == n3) return GetTouziTypeCN(5);
            long sum = n1 + n2 + n3;
            var won = new List<string>();
            won.Add(GetTouziTypeCN(sum >= 11 ? 1 : 2));
            won.Add(GetTouziTypeCN(sum % 2 == 1 ? 3 : 4));
            return string.Join(",", won);
        }
    }
}
