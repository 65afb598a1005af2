namespace GamesClassManager
{
    public static partial class Tool
    {
        /// <summary>True when two of the three units of a war formation (such as "314") are the same.</summary>
        public static bool isWarTypeRepeat(string war3)
        {
            string w = war3 ?? "";
            for (int i = 0; i < w.Length; i++)
                for (int j = i + 1; j < w.Length; j++)
                    if (w[i] == w[j]) return true;
            return false;
        }

        /// <summary>
        /// The war battle, from the taker's side: "获胜", "失败" or "平局". The formations meet slot
        /// against slot (mode 1, the only mode the pages use). Units beat in a ring: 1 beats 2,
        /// 2 beats 3, 3 beats 4, 4 beats 1; the same unit, 1 against 3 and 2 against 4 are even.
        /// Who wins more slots wins the battle; as many slots each is a draw.
        /// </summary>
        public static string GetWarResult(string takerWar, string posterWar, int mode)
        {
            int score = 0;
            for (int i = 0; i < takerWar.Length && i < posterWar.Length; i++)
            {
                int a = takerWar[i] - '0', b = posterWar[i] - '0';
                if (b == a % 4 + 1) score++;
                else if (a == b % 4 + 1) score--;
            }
            return score > 0 ? "获胜" : score < 0 ? "失败" : "平局";
        }
    }
}
