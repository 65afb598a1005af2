namespace GamesClassManager
{
    /// <summary>The football game's names of lines and its settling rule.</summary>
    public static partial class Tool
    {
        static readonly string[] ballNum = { "", "一", "两", "三", "四", "五", "六", "七", "八", "九", "十" };

        /// <summary>The name of a whole or half handicap line: 0 平手, 0.5 半球, 1 一球, 1.5 球半, 2 两球, 2.5 两球半 ...; "" past ten goals.</summary>
        static string BallLineName(decimal x)
        {
            int n = (int)decimal.Floor(x);
            if (n > 10) return "";
            if (x == n) return n == 0 ? "平手" : ballNum[n] + "球";
            return n == 0 ? "半球" : n == 1 ? "球半" : ballNum[n] + "球半";
        }

        /// <summary>The Asian handicap line (goals, steps of 0.25, sign ignored) by name; a quarter line names its two neighbours ("平手/半球"); other values as "f2".</summary>
        public static string GetBallCNname_from_p_pk(decimal pk)
        {
            pk = System.Math.Abs(pk);
            if (pk * 4 != decimal.Floor(pk * 4) || pk > 10) return pk.ToString("f2");
            if (pk * 2 == decimal.Floor(pk * 2)) return BallLineName(pk);
            return BallLineName(pk - 0.25m) + "/" + BallLineName(pk + 0.25m);
        }

        /// <summary>Which side gives the handicap: 0 the home side gives (让), 1 the home side receives (受让).</summary>
        public static string GetBallCNname_from_p_pn(long pn)
        {
            return pn == 1 ? "受让" : "让";
        }

        /// <summary>The over/under line: whole and half lines as the number ("2", "2.5"), a quarter line as its two neighbours ("2/2.5").</summary>
        public static string GetBallCNname_from_p_dx_pk(decimal dx)
        {
            if (dx * 4 == decimal.Floor(dx * 4) && dx * 2 != decimal.Floor(dx * 2))
                return (dx - 0.25m).ToString("0.##") + "/" + (dx + 0.25m).ToString("0.##");
            return dx.ToString("0.##");
        }

        /// <summary>
        /// What a settled bet pays back per coin staked, from the final score (home one, away two):
        /// kinds 1/2 home/away on the handicap (line pk, given by the home side when pn is 0, by
        /// the away side when pn is 1), 3/4 over/under the line dxpk, 5/6/7 home win, draw, away
        /// win. The odds are luone for kinds 1, 3, 5, lutwo for 2, 4, 6 and luthr for 7. A
        /// handicap or over/under win pays the stake and stake × odds, a draw on the line gives
        /// the stake back, a loss nothing; a quarter line is half the stake on each of the two
        /// lines beside it. A 1X2 win pays stake × odds (the odds include the stake).
        /// </summary>
        public static decimal GetBallPayRate(long payType, decimal luone, decimal lutwo, decimal luthr, decimal pk, long pn, decimal dxpk, long one, long two)
        {
            decimal lu = payType == 7 ? luthr : payType % 2 == 1 ? luone : lutwo;
            if (payType >= 5 && payType <= 7)
                return (one > two ? 5 : one == two ? 6 : 7) == payType ? lu : 0;
            decimal margin, line;
            if (payType == 1 || payType == 2)
            {
                margin = one - two;
                line = pn == 1 ? -pk : pk;
            }
            else if (payType == 3 || payType == 4)
            {
                margin = one + two;
                line = dxpk;
            }
            else return 0;
            if (payType % 2 == 0)
            {
                margin = -margin;
                line = -line;
            }
            if (line * 2 != decimal.Floor(line * 2))
                return (BallLineRate(margin, line - 0.25m, lu) + BallLineRate(margin, line + 0.25m, lu)) / 2;
            return BallLineRate(margin, line, lu);
        }

        static decimal BallLineRate(decimal margin, decimal line, decimal lu)
        {
            return margin > line ? 1 + lu : margin == line ? 1 : 0;
        }

        /// <summary>A bet's stored text as markup: HTML-encoded, with [url=..]..[/url] as a link, [br] as a line break and [sid] as the given sid.</summary>
        public static string GetBallPayView(string payview, string sid)
        {
            string s = System.Web.HttpUtility.HtmlEncode((payview ?? "").Replace("&amp;", "&").Replace("[sid]", sid ?? ""));
            s = System.Text.RegularExpressions.Regex.Replace(s, @"\[url=(.*?)\](.*?)\[/url\]", "<a href=\"$1\">$2</a>");
            return s.Replace("[br]", "<br/>");
        }
    }
}
