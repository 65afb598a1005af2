namespace GamesClassManager
{
    public static partial class Tool
    {
        /// <summary>"大" (big) for a dice sum of 11 or more, else "小" (small).</summary>
        public static string waBao_big_small(string sum)
        {
            return int.Parse(sum) >= 11 ? "大" : "小";
        }

        /// <summary>"单" for an odd dice sum, "双" for an even one.</summary>
        public static string waBao_single_double(string sum)
        {
            return int.Parse(sum) % 2 == 1 ? "单" : "双";
        }

        /// <summary>
        /// Whether one pick of a waBao bet wins on a draw. result: "d1,d2,d3,sum". Picks are
        /// numbers (the bet form counts numeric picks only):
        /// 1 big/small: 1 big, 2 small; 17 odd/even: 1 odd (单), 2 even (双); both lose on a triple.
        /// 2, 3, 4, 5, 6, 13 the sum: the pick is the sum and one of the type's sums
        /// (9-12 / 8,13 / 7,14 / 6,15 / 5,16 / 4,17).
        /// 14 pair: at least two dice show the picked face; 15 triple: all three show it;
        /// 16 any triple (no pick). Other types never win.
        /// </summary>
        public static bool waBao_isWin(string types, string pick, string result)
        {
            string[] r = (result ?? "").Split(',');
            int d1, d2, d3, sum;
            if (r.Length < 4 || !int.TryParse(r[0], out d1) || !int.TryParse(r[1], out d2) || !int.TryParse(r[2], out d3) || !int.TryParse(r[3], out sum))
                return false;
            bool triple = d1 == d2 && d2 == d3;
            if (types == "16") return triple;
            int p;
            if (!int.TryParse((pick ?? "").Trim(), out p)) return false;
            int faces = (d1 == p ? 1 : 0) + (d2 == p ? 1 : 0) + (d3 == p ? 1 : 0);
            switch (types)
            {
                case "1": return !triple && ((p == 1 && waBao_big_small(sum.ToString()) == "大") || (p == 2 && waBao_big_small(sum.ToString()) == "小"));
                case "17": return !triple && ((p == 1 && waBao_single_double(sum.ToString()) == "单") || (p == 2 && waBao_single_double(sum.ToString()) == "双"));
                case "2": return p == sum && p >= 9 && p <= 12;
                case "3": return p == sum && (p == 8 || p == 13);
                case "4": return p == sum && (p == 7 || p == 14);
                case "5": return p == sum && (p == 6 || p == 15);
                case "6": return p == sum && (p == 5 || p == 16);
                case "13": return p == sum && (p == 4 || p == 17);
                case "14": return faces >= 2;
                case "15": return faces == 3;
                default: return false;
            }
        }
    }
}
