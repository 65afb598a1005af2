namespace GamesClassManager
{
    /// <summary>
    /// The apple machine's names. Outcomes 1..14 are drawn; bets are placed on 1, 2, 4, 6, 8, 10,
    /// 12 and 14. A bet wins the outcomes whose names its own name contains: outcome 1 and each
    /// even outcome belong to the bet of the same number, each odd outcome 3..13 (the small ×2
    /// one) to the bet just below it.
    /// </summary>
    public static partial class Tool
    {
        static readonly string[] appleNames = { "", "苹果", "橙子", "小橙子", "芒果", "小芒果", "铃铛", "小铃铛", "西瓜", "小西瓜", "双星", "小双星", "大三元", "小三元", "大四喜" };

        /// <summary>The name of outcome num (1..14), "" for any other number.</summary>
        public static string GetAppleCN(long num)
        {
            return num >= 1 && num <= 14 ? appleNames[num] : "";
        }

        /// <summary>
        /// mode 1: the name of bet type (1, 2, 4, ..., 14), holding the names of every outcome it
        /// wins ("" for any other type); another mode: the outcome name, as GetAppleCN(type).
        /// </summary>
        public static string GetAppleCN(long type, int mode)
        {
            if (mode != 1) return GetAppleCN(type);
            if (type == 1 || type == 14) return GetAppleCN(type);
            if (type >= 2 && type <= 12 && type % 2 == 0) return GetAppleCN(type) + "/" + GetAppleCN(type + 1);
            return "";
        }
    }
}
