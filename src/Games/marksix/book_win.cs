/*
 * Settles a mark six draw for a site manager: it checks manager level, locks the site, loads the
 * site's MarkSix game config, and splits it on '|' into arryConfig. It then loads the draw named
 * by id. A missing draw shows a tip, and a draw whose state is not 1 gives INFO "EXIST". action
 * "gowin" only sets INFO, while action "doit" goes through every state-0 bet on the draw. For each
 * pick it asks isWin, adds any payout to the bet, records a rank entry, and marks the bet settled.
 * Last, it sets the draw's state to 2. isWin reads the configVo field, so the config must be
 * loaded before any bet is judged.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Tool;
using System.Collections.Generic;
using System.Text;
using BralaRia.ClassManager.BLL;

namespace BralaRia.WebSite.Games.marksix
{
    public partial class book_win : PageWap
    {
        string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";

        public string INFO = "";
        public string id = "0";       
        public string lpage = "";
        public List<wap2_games_MarkSix_Model> listVo = null;
        public StringBuilder strhtml = new StringBuilder();
        public int kk = 1, index = 0;
        public long total = 0;
        public int pageSize = 10, CurrentPage = 1;

        public string period = "";
        public string years = "";
        public string opentime = "";

        public wap2_games_MarkSix_Model bookVo = null;

        /// <summary>
        /// Loaded in Page_Load and read inside isWin, where the mapping helpers get
        /// configVo.config.
        /// </summary>
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        public wap2_games_config_BLL cbll = null;
        public string[] arryConfig = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsCheckManagerLvl("|00|01|", "", "games/marksix/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            LockSite();
            action = GetRequestValue("action");
            id = GetRequestValue("id");
            // A missing or non-numeric id becomes "0" so the later long.Parse calls do not throw.
            if (!WapTool.IsNumeric(id)) id = "0";
            lpage = GetRequestValue("lpage");
            wap2_games_config_BLL configBll = new wap2_games_config_BLL(InstanceName);
            configVo = configBll.GetModel("gameen='MarkSix' and siteid=" + siteid);
            // Entries are read by position: the bet's types number gives that type's odds, and
            // entry 38 is a percentage applied to every payout.
            arryConfig = configVo.config.Split('|');

            wap2_games_MarkSix_BLL bll = new wap2_games_MarkSix_BLL(InstanceName);
            // An empty or non-numeric id is taken as 0, which no draw has, so it gets the tip.
            bookVo = bll.GetModel(siteVo.siteid, long.Parse(id));
            if (bookVo == null)
            {
                ShowTipInfo("不存在此记录!", "");
            }
            else
            {
                // Only a draw in state 1 can be settled; "doit" sets the state to 2, so a repeat
                // request lands here and pays nothing again.
                if (bookVo.state != 1)
                {
                    INFO = "EXIST";
                }
                else
                {
                    // "gowin" changes nothing stored; the payouts are made only on "doit".
                    if (action == "gowin")
                    {
                        INFO = "gowin";
                    }
                    if (action == "doit")
                    {
                        wap2_games_MarkSix_bet_BLL betBll = new wap2_games_MarkSix_bet_BLL(InstanceName);
                        // Only unsettled bets (state 0) of this site and draw are loaded, so bets
                        // settled before are not paid twice.
                        List<wap2_games_MarkSix_bet_Model> betVo = betBll.GetListVo_ALL("siteid=" + siteid + " and bookid=" + long.Parse(id) + " and state=0");
                        for (int i = 0; betVo != null && i < betVo.Count; i++)
                        {
                            // When num is above 1, types_content holds several comma-separated
                            // picks, and each non-empty pick is judged and paid on its own.
                            if (betVo[i].num > 1)
                            {
                                string[] arrymarksix = betVo[i].types_content.Split(',');
                                for (int j = 0; j < arrymarksix.Length; j++)
                                {
                                    if (arrymarksix[j] != "")
                                    {
                                        if (isWin(bookVo, betVo[i].types.ToString(), arrymarksix[j]))
                                        {
                                            // Payout = betMoney × odds for the type × entry 38 /
                                            // 100; e.g. 100 × 40 × 95 / 100 = 3800.
                                            // Convert.ToInt64 rounds the double to the nearest
                                            // whole number.
                                            long money = Convert.ToInt64(betVo[i].betMoney * double.Parse(arryConfig[betVo[i].types]) * double.Parse(arryConfig[38]) / 100);
                                            betVo[i].GetMoney= betVo[i].GetMoney + money;
                                            // A win that leaves GetMoney at 0 is stored as 1 on
                                            // the bet; the money passed to the rank below is not
                                            // changed.
                                            if (betVo[i].GetMoney == 0) betVo[i].GetMoney = 1;
                                           
                                            // Rank entries use "1" with the payout for a winning
                                            // pick and "0" with the stake for a losing one.
                                            GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, betVo[i].userid, betVo[i].nickname, "marksix", "1", money);
                                        }
                                        else
                                        {
                                             
                                            // Each losing pick records the bet's whole betMoney,
                                            // not a share of it.
                                            GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, betVo[i].userid, betVo[i].nickname, "marksix", "0", betVo[i].betMoney);
                                        }
                                    }
                                    // This runs inside the pick loop, so a multi-pick bet is
                                    // updated once per pick, each time carrying the GetMoney total
                                    // so far.
                                    betVo[i].state = 1;
                                    betVo[i].attribute = 0;
                                    betBll.Update(betVo[i]);
                                }

                            }
                            else
                            {
                                string types_content = betVo[i].types_content;
                                // A leading comma is dropped by keeping the rightmost Length − 1
                                // characters, e.g. ",12" becomes "12".
                                if (types_content.StartsWith(","))
                                {
                                    types_content = WapTool.right(types_content, types_content.Length - 1);
                                }
                                if (isWin(bookVo, betVo[i].types.ToString(), types_content))
                                {
                                    betVo[i].state = 1;
                                    long  money = Convert.ToInt64 ( betVo[i].betMoney * double.Parse(arryConfig[betVo[i].types]) * double.Parse(arryConfig[38]) / 100);
                                    betVo[i].GetMoney = money;
                                    if (betVo[i].GetMoney == 0) betVo[i].GetMoney = 1;
                                   
                                    GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, betVo[i].userid, betVo[i].nickname, "marksix", "1", money);
                                }
                                else
                                {
                                    GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, betVo[i].userid, betVo[i].nickname, "marksix", "0", betVo[i].betMoney);
                                }
                                betVo[i].state = 1;
                                betVo[i].attribute = 0;
                                betBll.Update(betVo[i]);
                            }
                        }
                        // Runs after every loaded bet is handled, even when there were none, and
                        // moves the draw out of state 1 so it is not settled again.
                        MainBll.UpdateSQL("update wap2_games_MarkSix set state =2 where siteid=" + siteid + " and id=" + bookVo.id + "");
                        INFO = "OK";

                    }
                }
            }
        }


        /// <summary>
        /// bookVo is the draw record, not a bet. mymarksix is the bet type as text,
        /// and key is the player's pick. All comparisons are exact string matches against the drawn
        /// values, so the number format must match how the draw stores the balls.
        /// </summary>
        public bool isWin(wap2_games_MarkSix_Model bookVo, string mymarksix, string key)
        {


            // Type 9 wins only when the pick is the special ball itself.
            if (mymarksix == "9")
            {
                if (key == bookVo.ballTeMa) return true;
                else return false;

            }
            else if (mymarksix == "12")
            {
                // Type 12 compares the pick with the value Good_looking_from_number derives from
                // the config and the special ball.
                if (key == GamesClassManager.Tool.Good_looking_from_number(configVo.config, bookVo.ballTeMa)) return true;
                else return false;

            }
            else if (mymarksix == "53")
            {

                // Type 53 compares with the special ball's last character, e.g. "27" gives "7".
                if (key == WapTool.right(bookVo.ballTeMa, 1)) return true;
                else return false;

            }
            else if (mymarksix == "54")
            {
                // Type 54 compares with the first character, e.g. "27" gives "2"; a one-character
                // ball such as "7" gives "7" for both 53 and 54.
                if (key == WapTool.left(bookVo.ballTeMa, 1)) return true;
                else return false;

            }
            else if (mymarksix == "13")
            {
                if (key == GamesClassManager.Tool.five_elements_from_number(configVo.config, bookVo.ballTeMa)) return true;
                else return false;

            }

            else if (mymarksix == "14" || mymarksix == "15" || mymarksix == "16")
            {
                // Types 14, 15 and 16 share one test against the wave_color_from_number value.
                if (key == GamesClassManager.Tool.wave_color_from_number(configVo.config, bookVo.ballTeMa)) return true;
                else return false;

            }
            else if (mymarksix == "17")
            {
                if (key == GamesClassManager.Tool.single_double_from_number(configVo.config, bookVo.ballTeMa)) return true;
                else return false;

            }

            else if (mymarksix == "18")
            {
                if (key == GamesClassManager.Tool.big_small_from_number(configVo.config, bookVo.ballTeMa)) return true;
                else return false;

            }
            else if (mymarksix == "55")
            {
                if (key == GamesClassManager.Tool.Poultry_beast_from_number(configVo.config, bookVo.ballTeMa)) return true;
                else return false;

            }
            else if (mymarksix == "56")
            {
               
                // Type 56 takes a comma list of picks and wins if any non-empty one equals the
                // special ball's Good_looking_from_number value.
                string[] arry = key.Split(',');
                string mykey = GamesClassManager.Tool.Good_looking_from_number(configVo.config, bookVo.ballTeMa);
                for (int i = 0; i < arry.Length; i++)
                {
                    if (arry[i] != "" && arry[i] == mykey) return true;

                }

                return false;
            }
            else if (mymarksix == "57")
            {
                // Type 57 needs the pick to equal the two values joined in this order,
                // wave_color_from_number first, then single_double_from_number.
                StringBuilder testStr = new StringBuilder();
                testStr.Append(GamesClassManager.Tool.wave_color_from_number(configVo.config, bookVo.ballTeMa));
                testStr.Append(GamesClassManager.Tool.single_double_from_number(configVo.config, bookVo.ballTeMa));
                if (key == testStr.ToString()) return true;
                else return false;
            }

            else if (mymarksix == "58")
            {
                if (key == GamesClassManager.Tool.Together_single_double_from_number(configVo.config, bookVo.ballTeMa)) return true;
                else return false;

            }

            else if (mymarksix == "59")
            {
                if (key == GamesClassManager.Tool.Together_big_small_from_number(configVo.config, bookVo.ballTeMa)) return true;
                else return false;

            }
            else if (mymarksix == "10")
            {

                // Type 10 looks only at the six regular balls; the special ball is not part of
                // this test.
                string[] arry = new string[6];
                arry[0] = bookVo.ball1;
                arry[1] = bookVo.ball2;
                arry[2] = bookVo.ball3;
                arry[3] = bookVo.ball4;
                arry[4] = bookVo.ball5;
                arry[5] = bookVo.ball6;
                for (int i = 0; i < arry.Length; i++)
                {

                    if (arry[i] != "" && key == arry[i]) return true;
                }

                return false;
            }
            else if (mymarksix == "11")
            {
                // The seven values are joined with no separator, and the pick is searched as a
                // substring, so it wins if it appears anywhere in the joined text.
                StringBuilder testStr = new StringBuilder();
                testStr.Append(GamesClassManager.Tool.Good_looking_from_number(configVo.config, bookVo.ball1));
                testStr.Append(GamesClassManager.Tool.Good_looking_from_number(configVo.config, bookVo.ball2));
                testStr.Append(GamesClassManager.Tool.Good_looking_from_number(configVo.config, bookVo.ball3));
                testStr.Append(GamesClassManager.Tool.Good_looking_from_number(configVo.config, bookVo.ball4));
                testStr.Append(GamesClassManager.Tool.Good_looking_from_number(configVo.config, bookVo.ball5));
                testStr.Append(GamesClassManager.Tool.Good_looking_from_number(configVo.config, bookVo.ball6));
                testStr.Append(GamesClassManager.Tool.Good_looking_from_number(configVo.config, bookVo.ballTeMa));
                if (testStr.ToString().IndexOf(key) >= 0) return true;
                else return false;

            }
            else if (mymarksix == "52")
            {
                // Type 52 uses the last character of all seven balls, the special one included,
                // and wins if any equals the pick.
                string[] arry = new string[7];
                arry[0] = WapTool.right(bookVo.ball1, 1);
                arry[1] = WapTool.right(bookVo.ball2, 1);
                arry[2] = WapTool.right(bookVo.ball3, 1);
                arry[3] = WapTool.right(bookVo.ball4, 1);
                arry[4] = WapTool.right(bookVo.ball5, 1);
                arry[5] = WapTool.right(bookVo.ball6, 1);
                arry[6] = WapTool.right(bookVo.ballTeMa, 1);
                for (int i = 0; i < arry.Length; i++)
                {
                    if (arry[i] != "" && arry[i] == key) return true;
                }
                return false;
            }
            else if (mymarksix == "19")
            {
                // Type 19 needs at least two comma items in key, or arry[1] throws; it counts how
                // many of the first two picks are among the regular balls and wins only when both
                // are.
                int j = 0;
                string[] arry = key.Split(',');
                string[] marksix = new string[6];
                marksix[0] = bookVo.ball1;
                marksix[1] = bookVo.ball2;
                marksix[2] = bookVo.ball3;
                marksix[3] = bookVo.ball4;
                marksix[4] = bookVo.ball5;
                marksix[5] = bookVo.ball6;
                for (int i = 0; i < marksix.Length; i++)
                {
                    if (marksix[i] != "" && arry[0] == marksix[i])
                    {
                        j++;
                    }
                }

                for (int i = 0; i < marksix.Length; i++)
                {
                    if (marksix[i] != "" && arry[1] == marksix[i])
                    {
                        j++;
                    }
                }
                if (j == 2) return true;
                else return false;
            }
            else if (mymarksix == "20")
            {
                // Type 20 counts the first three picks among the regular balls and wins on two or
                // more; e.g. with picks 3, 8 and 15 and only 3 and 15 drawn, j is 2, a win.
                int j = 0;
                string[] arry = key.Split(',');
                string[] marksix = new string[6];
                marksix[0] = bookVo.ball1;
                marksix[1] = bookVo.ball2;
                marksix[2] = bookVo.ball3;
                marksix[3] = bookVo.ball4;
                marksix[4] = bookVo.ball5;
                marksix[5] = bookVo.ball6;
                for (int i = 0; i < marksix.Length; i++)
                {
                    if (marksix[i] != "" && arry[0] == marksix[i])
                    {
                        j++;
                    }
                }

                for (int i = 0; i < marksix.Length; i++)
                {
                    if (marksix[i] != "" && arry[1] == marksix[i])
                    {
                        j++;
                    }
                }

                for (int i = 0; i < marksix.Length; i++)
                {
                    if (marksix[i] != "" && arry[2] == marksix[i])
                    {
                        j++;
                    }
                }
                if (j >= 2) return true;
                else return false;


            }
            else if (mymarksix == "21")
            {
                // Type 21 counts the same way but wins on exactly two, so with all three picks
                // drawn j is 3 and the bet loses.
                int j = 0;
                string[] arry = key.Split(',');
                string[] marksix = new string[6];
                marksix[0] = bookVo.ball1;
                marksix[1] = bookVo.ball2;
                marksix[2] = bookVo.ball3;
                marksix[3] = bookVo.ball4;
                marksix[4] = bookVo.ball5;
                marksix[5] = bookVo.ball6;
                for (int i = 0; i < marksix.Length; i++)
                {
                    if (marksix[i] != "" && arry[0] == marksix[i])
                    {
                        j++;
                    }
                }

                for (int i = 0; i < marksix.Length; i++)
                {
                    if (marksix[i] != "" && arry[1] == marksix[i])
                    {
                        j++;
                    }
                }

                for (int i = 0; i < marksix.Length; i++)
                {
                    if (marksix[i] != "" && arry[2] == marksix[i])
                    {
                        j++;
                    }
                }
                if (j == 2) return true;
                else return false;

            }
            else if (mymarksix == "51")
            {
                // Type 51 wins when one pick is a regular ball and the other is the special ball,
                // in either order; e.g. "5,12" wins with 5 regular and 12 special, or with 12
                // regular and 5 special.
                int j = 0;
                string[] arry = key.Split(',');
                string[] marksix = new string[6];
                marksix[0] = bookVo.ball1;
                marksix[1] = bookVo.ball2;
                marksix[2] = bookVo.ball3;
                marksix[3] = bookVo.ball4;
                marksix[4] = bookVo.ball5;
                marksix[5] = bookVo.ball6;
                int k = 0;
                int t = 0;
                int i = 0;
                for (i = 0; i < marksix.Length; i++)
                {
                    if (arry[0] == marksix[i])
                    {
                        k = 1;
                        break;
                    }
                }

                if (arry[1] == bookVo.ballTeMa)
                {
                    t = 1;
                }
                if (k == 1 && t == 1)
                {
                    return true;
                }

                int l = 0;
                int m = 0;
                for (i = 0; i < marksix.Length; i++)
                {
                    if (arry[1] == marksix[i])
                    {
                        l = 1;
                        break;
                    }
                }

                if (arry[0] == bookVo.ballTeMa)
                {
                    m = 1;
                }
                if (l == 1 && m == 1)
                {
                    return true;
                }
                return false;
            }
            else
            {
                // Any other bet type never wins.
                return false;
            }

        }
    }
}
