using System.Linq;

namespace GamesClassManager
{
    public static partial class Tool
    {
        /// <summary>
        /// Whether a happyTen bet wins on a draw. balls: the eight numbers "b1,...,b8" in draw
        /// order; pick: one number for types 1 and 2, else the bet's whole comma list in the
        /// player's order. Numbers compare by value ("7" is "07"); anything else never matches.
        /// 1 one number: it is b1. 2 red: a red number (19 or 20) picked and b1 is red.
        /// 3 any two, 6 any three, 15 any four, 16 any five: all picks among the eight.
        /// 4 two neighbours: the two picks drawn one right after the other, in either order.
        /// 5 two in a row: pick1 drawn and pick2 right after it. 13 first three: the picks are
        /// b1-b3 in any order. 14 first three in order: pick1-3 are b1-b3. Other types never win.
        /// </summary>
        public static bool happyTen_isWin(string types, string pick, string balls)
        {
            int[] b = Numbers(balls);
            int[] p = Numbers(pick);
            if (b == null || b.Length != 8 || p == null) return false;
            switch (types)
            {
                case "1": return p.Length == 1 && p[0] == b[0];
                case "2": return p.Length == 1 && (p[0] == 19 || p[0] == 20) && (b[0] == 19 || b[0] == 20);
                case "3": return p.Length == 2 && p.All(b.Contains);
                case "6": return p.Length == 3 && p.All(b.Contains);
                case "15": return p.Length == 4 && p.All(b.Contains);
                case "16": return p.Length == 5 && p.All(b.Contains);
                case "4":
                    if (p.Length != 2) return false;
                    for (int k = 0; k < 7; k++)
                        if ((b[k] == p[0] && b[k + 1] == p[1]) || (b[k] == p[1] && b[k + 1] == p[0])) return true;
                    return false;
                case "5":
                    if (p.Length != 2) return false;
                    for (int k = 0; k < 7; k++)
                        if (b[k] == p[0] && b[k + 1] == p[1]) return true;
                    return false;
                case "13": return p.Length == 3 && p.Distinct().Count() == 3 && p.All(x => x == b[0] || x == b[1] || x == b[2]);
                case "14": return p.Length == 3 && p[0] == b[0] && p[1] == b[1] && p[2] == b[2];
                default: return false;
            }
        }

        /// <summary>The numbers of a comma list (empty parts skipped), or null when a part is not a number.</summary>
        static int[] Numbers(string list)
        {
            string[] parts = (list ?? "").Split(',').Where(s => s.Trim() != "").ToArray();
            int[] n = new int[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                if (!int.TryParse(parts[i].Trim(), out n[i])) return null;
            return n;
        }
    }
}
