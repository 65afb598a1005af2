/*
 * Lets a logged-in user answer an open stone challenge and settles it. Page_Load loads the site's
 * stone config, or creates a default one, and reads min, max and the payout percent per by
 * position. It then loads the challenge by id and sends the user a tip if it is missing, already
 * answered (state not 0), or posted by this same user. On action "gomod" it takes the responder's
 * choice, sets state from the pair of choices, and saves the responder and time on the challenge.
 * It then moves coins by outcome: a draw refunds the poster, a responder win pays the responder,
 * and a responder loss debits the responder and pays the poster.
 */
namespace BralaRia.WebSite.Games.stone
{
    using System;
    using System.Web;
    using BralaRia.ClassManager;
    using BralaRia.ClassManager.BLL;
    using BralaRia.ClassManager.Model;
    using BralaRia.ClassManager.Tool;
    public class doit : PageWap
    {

        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string page = "";
        public string INFO = "";
        public string ERROR = "";
        public string mymoney = "";
        public string mystone = "";
        public wap2_games_config_Model configVo = new wap2_games_config_Model(); 
        public wap2_games_stone_Model bookVo = new wap2_games_stone_Model(); 
        public long min = 0;
        public long max = 0;
        public long per = 0;
        public string id = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            id = GetRequestValue("id");

            IsLogin(userid, GetUrlQueryString());
            LockSite();
            needPassWordToAdmin();

            wap2_games_config_BLL bll = new wap2_games_config_BLL(InstanceName);
            configVo = bll.GetModel("gameen='stone' and siteid=" + siteid);
            // A site without a stone config gets a default row. With "100|20000|95|10|5" the reads
            // below give min 100, max 20000 and per 95.
            if (configVo == null)
            {
                configVo = new wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "stone";
                configVo.gameCn = "石头";
                configVo.config = "100|20000|95|10|5";
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;
                bll.Add(configVo);
            }
            try
            {
                min = long.Parse(WapTool.getArryString(configVo.config, '|', 0));
                max = long.Parse(WapTool.getArryString(configVo.config, '|', 1));
                // per is a percentage. Payouts below use myMoney * per / 100 with integer
                // division, e.g. 150 at 95 gives 142.
                per = long.Parse(WapTool.getArryString(configVo.config, '|', 2));


            }
            catch (Exception ex)
            {
                ShowTipInfo("此游戏还没有配置，请联系站长配置！", "games/gamesindex.aspx?siteid=" + siteid+"&amp;classid="+classid);
            }


            wap2_games_stone_BLL bookbll = new wap2_games_stone_BLL(InstanceName);
            // A non-numeric id becomes "0" before long.Parse, so the lookup does not throw on bad
            // input.
            if (!WapTool.IsNumeric(id)) id = "0";
            bookVo = bookbll.GetModel(long.Parse(id));

            if (bookVo == null)
            {
                ShowTipInfo("不存在此挑战！", "games/stone/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }
            else
            {
                // State 0 marks an open challenge. Any other value means it was already answered,
                // and the tip names the stored winner fields.
                if (bookVo.state != 0)
                {
                    ShowTipInfo("此挑战已被" + bookVo.winNickname + "(ID:" + bookVo.winUserid + ")抢去！", "games/stone/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                }
                else
                {
                    if (bookVo.userid == userVo.userid)
                    {
                        ShowTipInfo("自己挑战的只能由其它友友应战！", "games/stone/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                    }
                }
            }
     
            if (action == "gomod")
            {
                try
                {

                    mystone = GetRequestValue("mystone");

                    // Any value other than "1", "2" or "3" is treated as "1".
                    if (mystone != "1" && mystone != "2" && mystone != "3") mystone = "1";







                    if (mymoney == "0")
                    {
                        INFO = "NULL";
                    }
                    else
                    {

                        if (bookVo.userid == userVo.userid)
                        {
                            INFO = "ISME";
                        }
                        else
                        {

                            if (mymoney == "0")
                            {
                                INFO = "NUMBER";
                            }
                            else
                            {

                                // The responder must hold at least the poster's stake myMoney,
                                // which is the amount that moves if they lose.
                                if (userVo.money < bookVo.myMoney)
                                {
                                    INFO = "NOMONEY";
                                }
                                else
                                {
                                    // The state rules are: 1 beats 2, 2 beats 3 and 3 beats 1.
                                    // State 1 means the responder wins, 2 means the poster wins
                                    // and 3 is a draw. If the stored myStone is outside 1 to 3,
                                    // state stays 0 and none of the coin branches below run.
                                    if (mystone == "1")
                                    {
                                        if (bookVo.myStone == 1)
                                        {
                                            bookVo.state = 3;
                                        }
                                        else if (bookVo.myStone == 2)
                                        {
                                            bookVo.state = 1;
                                        }
                                        else if (bookVo.myStone == 3)
                                        {
                                            bookVo.state = 2;
                                        }

                                    }
                                    else if (mystone == "2")
                                    {
                                        if (bookVo.myStone == 2)
                                        {
                                            bookVo.state = 3;
                                        }
                                        else if (bookVo.myStone == 1)
                                        {
                                            bookVo.state = 2;
                                        }
                                        else if (bookVo.myStone == 3)
                                        {
                                            bookVo.state = 1;
                                        }

                                    }
                                    else if (mystone == "3")
                                    {
                                        if (bookVo.myStone == 3)
                                        {
                                            bookVo.state = 3;
                                        }
                                        else if (bookVo.myStone == 1)
                                        {
                                            bookVo.state = 1;
                                        }
                                        else if (bookVo.myStone == 2)
                                        {
                                            bookVo.state = 2;
                                        }
                                    }


                                    // The responder is stored in the win fields whatever the
                                    // outcome, including a draw or a loss, and state carries the
                                    // actual result.
                                    bookVo.winUserid = userVo.userid;
                                    bookVo.winNickname = userVo.nickname;
                                    bookVo.winStone = long.Parse(mystone);
                                    bookVo.winTime = DateTime.Now;
                                    // The challenge is saved with its new state before any balance
                                    // changes.
                                    bookbll.Update(bookVo);

                                    if (bookVo.state == 3)
                                    {
                                        // On a draw the poster gets myMoney back and the
                                        // responder's balance is unchanged. The poster is only
                                        // sent a notice when field 46 of siteVo.Version is "1".
                                        MainBll.UpdateSQL("update [user] set money=money+" + bookVo.myMoney + " where siteid=" + siteid + " and userid=" + bookVo.userid);
                                        SaveBankLog(bookVo.userid.ToString(), "游戏赢币", bookVo.myMoney.ToString(), siteid, "系统", "石头剪刀布打平");
                                        if (WapTool.getArryString(siteVo.Version, '|', 46) == "1")
                                        {
                                            SaveMessage(siteid, "系统消息", "石头剪刀布打平", "退币:" + bookVo.myMoney + "个" + siteVo.sitemoneyname, bookVo.userid.ToString(),"", 1);
                                        }


                                    }
                                    else if (bookVo.state == 1)
                                    {

                                        // On a responder win the responder gains myMoney * per /
                                        // 100, e.g. 200 at 95 gives 190, and the poster receives
                                        // nothing here.
                                        MainBll.UpdateSQL("update [user] set money=money+" + (bookVo.myMoney * per / 100) + " where siteid=" + siteid + " and userid=" + userVo.userid);
                                        SaveBankLog(userid, "游戏赢币", (bookVo.myMoney * per / 100).ToString(), siteid, "系统", "石头剪刀布打赢");
                                        SaveMessage(siteid, "系统消息", "石头剪刀布赢了", "赢了:" + (bookVo.myMoney * per / 100) + "个" + siteVo.sitemoneyname, userid, "", 1);
                                        GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, userVo.userid, userVo.nickname, "stone", "1", bookVo.myMoney * per / 100);


                                    }
                                    else if (bookVo.state == 2)
                                    {

                                        // On a responder loss the responder pays myMoney, and the
                                        // poster gains myMoney plus myMoney * per / 100, e.g. 200
                                        // + 190 = 390.
                                        MainBll.UpdateSQL("update [user] set money=money-" + bookVo.myMoney + " where siteid=" + siteid + " and userid=" + userVo.userid);
                                        SaveBankLog(userid, "游戏输币", "-"+bookVo.myMoney.ToString(), siteid, "系统", "石头剪刀布打输");


                                        MainBll.UpdateSQL("update [user] set money=money+ " + (bookVo.myMoney + (bookVo.myMoney * per / 100)) + " where siteid=" + siteid + " and userid=" + bookVo.userid);
                                        SaveBankLog(bookVo.userid.ToString(), "游戏赢币", (bookVo.myMoney + (bookVo.myMoney * per / 100)).ToString(), siteid, "系统", "石头剪刀布打赢");
                                        SaveMessage(siteid, "系统消息", "石头剪刀布赢了", "赢了:" + (bookVo.myMoney + (bookVo.myMoney * per / 100)) + "个" + siteVo.sitemoneyname, bookVo.userid.ToString(), "",  1);
                                        // The rank entry is for the responder, with "0" and the
                                        // lost stake here, and "1" with the winnings in the win
                                        // branch.
                                        GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, userVo.userid, userVo.nickname, "stone", "0", bookVo.myMoney );


                                    }

                                    Action_user_doit(17);
                                    INFO = "OK";
                                }

                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception during settlement ends up as text in ERROR.
                    ERROR = WapTool.ErrorToString(ex.ToString());
                }
            }
          

        }
    }
}
