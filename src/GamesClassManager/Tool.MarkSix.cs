using System;
using System.Linq;
using BralaRia.ClassManager.Tool;

namespace GamesClassManager
{
    /// <summary>
    /// The mark six number rules. Each takes the game's config string and a drawn ball ("07") and
    /// gives the exact text the bet form posts for that property, since settling compares texts.
    /// A ball that is not a number from 01 to 49 has no property ("").
    /// </summary>
    public static partial class Tool
    {
        /// <summary>The twelve signs, from the year of the rat (1984, 2020 ...).</summary>
        public static readonly string[] MarkSixSigns = { "鼠", "牛", "虎", "兔", "龙", "蛇", "马", "羊", "猴", "鸡", "狗", "猪" };

        /// <summary>The domestic signs; the other six are wild.</summary>
        const string markSixPoultry = "牛马羊鸡狗猪";

        /// <summary>The element (nayin) of each pair of years of the sixty-year cycle, from 1984.</summary>
        const string markSixNaYin = "金火木土金火水土金木水土火木水金火木土金火水土金木水土火木水";

        static readonly int[] markSixRed = { 1, 2, 7, 8, 12, 13, 18, 19, 23, 24, 29, 30, 34, 35, 40, 45, 46 };
        static readonly int[] markSixBlue = { 3, 4, 9, 10, 14, 15, 20, 25, 26, 31, 36, 37, 41, 42, 47, 48 };

        /// <summary>The ball as a number 1..49, or 0 when it is not one.</summary>
        static int MarkSixBall(string number)
        {
            int n;
            if (!WapTool.IsNumeric(number) || !int.TryParse(number, out n) || n < 1 || n > 49) return 0;
            return n;
        }

        /// <summary>
        /// The year a ball stands for: 01 is the game's year (config slot 2, this year when the
        /// slot holds none), 02 the year before, and so on. Its sign and element are the ball's.
        /// </summary>
        static int MarkSixYear(string config, int n)
        {
            string year = WapTool.getArryString(config, '|', 2);
            return (WapTool.IsNumeric(year) ? int.Parse(year) : DateTime.Now.Year) - (n - 1);
        }

        static int MarkSixMod(int a, int m)
        {
            return ((a % m) + m) % m;
        }

        /// <summary>The number of non-empty picks in a comma list: the notes of a mark six bet (signs and texts count too).</summary>
        public static long MarkSix_CountNum(string commaList)
        {
            return (commaList ?? "").Split(',').Count(s => s.Trim() != "");
        }

        /// <summary>The ball's sign (生肖), one character.</summary>
        public static string Good_looking_from_number(string config, string number)
        {
            int n = MarkSixBall(number);
            if (n == 0) return "";
            return MarkSixSigns[MarkSixMod(MarkSixYear(config, n) - 1984, 12)];
        }

        /// <summary>The ball's element (五行): 金, 木, 水, 火 or 土.</summary>
        public static string five_elements_from_number(string config, string number)
        {
            int n = MarkSixBall(number);
            if (n == 0) return "";
            return markSixNaYin[MarkSixMod(MarkSixYear(config, n) - 1984, 60) / 2].ToString();
        }

        /// <summary>The ball's colour wave (色波): 红, 蓝 or 绿.</summary>
        public static string wave_color_from_number(string config, string number)
        {
            int n = MarkSixBall(number);
            if (n == 0) return "";
            if (markSixRed.Contains(n)) return "红";
            if (markSixBlue.Contains(n)) return "蓝";
            return "绿";
        }

        /// <summary>单 for an odd ball, 双 for an even one.</summary>
        public static string single_double_from_number(string config, string number)
        {
            int n = MarkSixBall(number);
            if (n == 0) return "";
            return n % 2 == 1 ? "单" : "双";
        }

        /// <summary>大 for 25 to 49, 小 for 1 to 24.</summary>
        public static string big_small_from_number(string config, string number)
        {
            int n = MarkSixBall(number);
            if (n == 0) return "";
            return n >= 25 ? "大" : "小";
        }

        /// <summary>家禽 when the ball's sign is domestic (牛马羊鸡狗猪), otherwise 野兽.</summary>
        public static string Poultry_beast_from_number(string config, string number)
        {
            string sign = Good_looking_from_number(config, number);
            if (sign == "") return "";
            return markSixPoultry.Contains(sign) ? "家禽" : "野兽";
        }

        /// <summary>合单 when the sum of the ball's two digits is odd, 合双 when it is even.</summary>
        public static string Together_single_double_from_number(string config, string number)
        {
            int n = MarkSixBall(number);
            if (n == 0) return "";
            return (n / 10 + n % 10) % 2 == 1 ? "合单" : "合双";
        }

        /// <summary>合大 when the sum of the ball's two digits is 7 or more, 合小 when it is 6 or less.</summary>
        public static string Together_big_small_from_number(string config, string number)
        {
            int n = MarkSixBall(number);
            if (n == 0) return "";
            return n / 10 + n % 10 >= 7 ? "合大" : "合小";
        }

        /// <summary>The display name of a mark six bet type (myMarkSix / types).</summary>
        public static string MarkSix_TypeName(long types)
        {
            switch (types)
            {
                case 9: return "特码";
                case 10: return "正码";
                case 11: return "平特肖";
                case 12: return "特肖";
                case 13: return "五行";
                case 14: return "红波";
                case 15: return "绿波";
                case 16: return "蓝波";
                case 17: return "特码单双";
                case 18: return "特码大小";
                case 19: return "二全中";
                case 20: return "三中二(含三中)";
                case 21: return "三中二";
                case 51: return "特串";
                case 52: return "平特尾";
                case 53: return "特尾";
                case 54: return "特头";
                case 55: return "家禽野兽";
                case 56: return "六肖";
                case 57: return "半波";
                case 58: return "合数单双";
                case 59: return "合数大小";
                default: return types.ToString();
            }
        }
    }
}
