using System.Linq;
using BralaRia.ClassManager;
using BralaRia.ClassManager.DAL;
using BralaRia.ClassManager.Model;

namespace GamesClassManager
{
    /// <summary>Functions the games share; each game's own rules stand in the files beside this one.</summary>
    public static partial class Tool
    {
        /// <summary>The display name of a game key; an unknown key is given back as it is.</summary>
        public static string GetGameCN(string gameEn)
        {
            switch ((gameEn ?? "").ToLowerInvariant())
            {
                case "apple": return "苹果机";
                case "ball": return "足球竞猜";
                case "chatgames": return "抢币";
                case "chuiniu": return "吹牛";
                case "egg": return "砸金蛋";
                case "happyten": return "快乐十分";
                case "horse": return "赛马场";
                case "lucky28": return "幸运28";
                case "marksix": return "六合彩";
                case "quankun": return "乾坤宝";
                case "shoot": return "射门";
                case "stone": return "石头";
                case "touzi": return "骰子";
                case "wabao": return "挖宝";
                case "war": return "军团";
                default: return gameEn ?? "";
            }
        }

        /// <summary>
        /// Counts one game for the player on the leaderboard: flag "1" a win (rankMoney += money),
        /// "0" a loss (rankMoney -= money); rankTimes grows by one either way.
        /// </summary>
        public static void SaveGamesRank(long siteid, long userid, string nickname, string gameEn, string flag, long money)
        {
            var dal = new TableDal<wap2_games_rank_Model>(PubConstant.GetAppString("InstanceName"), "wap2_games_rank", "id");
            long signed = flag == "1" ? money : -money;
            int n = dal.Execute("update wap2_games_rank set rankTimes=rankTimes+1,rankMoney=rankMoney+@p0,nickname=@p1 where siteid=@p2 and userid=@p3 and gameen=@p4",
                signed, nickname ?? "", siteid, userid, gameEn);
            if (n == 0)
                dal.Add(new wap2_games_rank_Model { siteid = siteid, userid = userid, nickname = nickname ?? "", gameen = gameEn, rankTimes = 1, rankMoney = signed });
        }

        /// <summary>The list with part i replaced by value (empty parts are added up to i).</summary>
        public static string UpdateData(string list, char sep, int i, string value)
        {
            var parts = (list ?? "").Split(sep).ToList();
            while (parts.Count <= i) parts.Add("");
            parts[i] = value;
            return string.Join(sep.ToString(), parts);
        }

        /// <summary>The number of numeric parts of a comma list: the picks a bet is made of.</summary>
        public static long CountNum(string commaList)
        {
            return (commaList ?? "").Split(',').Count(BralaRia.ClassManager.Tool.WapTool.IsNumeric);
        }
    }
}
