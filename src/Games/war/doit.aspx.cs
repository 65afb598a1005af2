/*
 * Handles a challenger answering an open "war" challenge. The page needs login and the admin
 * password step. It loads or creates the site's war config and reads min, max and per from it. It
 * loads the challenge by id and refuses it if the challenge is missing, already taken or the
 * user's own. On "gomod" it builds the challenger's three picks and asks GamesClassManager.Tool
 * for the result. It stores the winner on the challenge, then moves money, writes bank logs and
 * sends messages, and records the rank according to the new state. Outcomes go to INFO as short
 * codes, and exceptions go to ERROR.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Jk;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Tool.JSON;

namespace BralaRia.WebSite.Games.war
{
    public class doit : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");

        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");

        public String action = "";

        public string page = "";

        public string INFO = "";

        public string ERROR = "";

        public string mymoney = "";

        public string mywar = "";

        public string mywar1 = "";

        public string mywar2 = "";

        public string mywar3 = "";

        public wap2_games_config_Model configVo = new wap2_games_config_Model();

        public wap2_games_war_Model bookVo = new wap2_games_war_Model();

        public long min = 0;

        public long max = 0;
        
        public long per = 0;
        
        public string id = "";

        /// <summary>
        /// 游戏下注处理
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            id = GetRequestValue("id");

            IsLogin(userid, GetUrlQueryString());
            LockSite();
            needPassWordToAdmin();

            #region 配置信息
            wap2_games_config_BLL cbll = new wap2_games_config_BLL(InstanceName);
            configVo = cbll.GetModel("gameen='war' and siteid=" + siteid);
            // When no war config exists for the site, a default row is stored. With
            // "100|20000|95|10|5", the parsing below gives min 100, max 20000 and per 95.
            if(configVo == null)
            {
                configVo = new wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "war";
                configVo.gameCn = "军团";
                configVo.config = "100|20000|95|10|5";
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;
                cbll.Add(configVo);
            }

            #region 游戏控制
            try
            {
                // Fields 0–2 of the config are read; a bad value shows the not-configured tip.
                min = Int64.Parse(WapTool.getArryString(configVo.config, '|', 0));
                max = Int64.Parse(WapTool.getArryString(configVo.config, '|', 1));
                per = Int64.Parse(WapTool.getArryString(configVo.config, '|', 2));
            }
            catch (Exception)
            {
                ShowTipInfo("此游戏还没有配置，请联系站长配置！", "games/gamesindex.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            } 
            #endregion

            #endregion
            
            #region 挑战军团信息
            wap2_games_war_BLL wBll = new wap2_games_war_BLL(InstanceName);
            // A non-numeric id becomes 0 before Int64.Parse, so the parse cannot throw on bad
            // input.
            if(!WapTool.IsNumeric(id)) id = "0";
            bookVo = wBll.GetModel(Int64.Parse(id));
            // The checks run in order: a missing challenge first, then a non-zero state (already
            // answered), then a challenge the user created.
            if(bookVo == null)
                 ShowTipInfo("不存在此挑战！", "games/war/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            else
                if(bookVo.state != 0)
                    ShowTipInfo("此挑战已被" + bookVo.winNickname + "(ID:"+bookVo.winUserid+")抢去！", "games/war/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                else if(bookVo.userid == userVo.userid)
                    ShowTipInfo("自己挑战的只能由其它友友应战！", "games/war/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            #endregion

            if(action == "gomod")
            {
                try
                {
                    mywar1 = GetRequestValue("mywar1");
                    // Each pick must be "1" to "4"; otherwise it defaults to 1, 2 and 3 in turn.
                    // Picks 2, 4 and 3 give mywar "243", which is later stored as the number 243
                    // in winWar.
                    if(mywar1 != "1" && mywar1 != "2" && mywar1 != "3" && mywar1 != "4")
                        mywar1 = "1";
                    mywar2 = GetRequestValue("mywar2");
                    if(mywar2 != "1" && mywar2 != "2" && mywar2 != "3" && mywar2 != "4")
                        mywar2 = "2";
                    mywar3 = GetRequestValue("mywar3");
                    if(mywar3 != "1" && mywar3 != "2" && mywar3 != "3" && mywar3 != "4")
                        mywar3 = "3";
                    mywar = mywar1 + mywar2 + mywar3;

                    // INFO carries one short code (NULL, REPEAT, ISME, NUMBER, NOMONEY or OK) for
                    // the page to show; only the final else branch changes any data.
                    if(mymoney == "0")
                    {
                        INFO = "NULL";
                    }
                    else if(GamesClassManager.Tool.isWarTypeRepeat(mywar))
                    {
                        INFO = "REPEAT";
                    }
                    else if(bookVo.userid == userVo.userid)
                    {
                        INFO = "ISME";
                    }
                    else if(mymoney == "0")
                    {
                        INFO = "NUMBER";
                    }
                    else if(userVo.money < bookVo.myMoney)
                    {
                        INFO = "NOMONEY";
                    }
                    else
                    {
                        // The result is read from the challenger's side: "获胜" sets state 1, "失败"
                        // sets state 2 and "平局" sets state 3. Any other text leaves the state at
                        // 0, and no money branch below runs.
                        string result = GamesClassManager.Tool.GetWarResult(mywar, bookVo.myWar.ToString(), 1);
                        if(result == "获胜")
                        {
                            bookVo.state = 1;
                        }
                        else if(result == "失败")
                        {
                            bookVo.state = 2;
                        }
                        else if(result == "平局")
                        {
                            bookVo.state = 3;
                        }
                        // The winner fields are filled in every outcome and saved before any money
                        // moves. With a non-zero state, the check above will turn away the next
                        // challenger.
                        bookVo.winUserid = userVo.userid;
                        bookVo.winNickname = userVo.nickname;
                        bookVo.winWar = Int64.Parse(mywar);
                        bookVo.winTime = DateTime.Now;
                        wBll.Update(bookVo);

                        // On a draw, the creator's stake myMoney goes back to the creator, and a
                        // message is sent only when field 46 of the site's Version string is "1".
                        if(bookVo.state == 3)
                        {
                            MainBll.UpdateSQL("update [user] set money=money+" + bookVo.myMoney + " where siteid=" + siteid + " and userid=" + bookVo.userid + "");
                            SaveBankLog(bookVo.userid.ToString(), "游戏赢币", bookVo.myMoney.ToString(), siteid, "系统", "军团打平");
                            if(WapTool.getArryString(siteVo.Version, '|', 46) == "1")
                            {
                                SaveMessage(siteid, "系统消息", "军团打平", "退币:" + bookVo.myMoney + "个" + siteVo.sitemoneyname + "", bookVo.userid.ToString(), "", 1);
                            }
                        }
                        else if(bookVo.state == 1)
                        {
                            // When the challenger wins, the challenger is credited myMoney*per/100
                            // using long division. Example: myMoney 1000 and per 95 give 950,
                            // while myMoney 15 gives 1425/100 = 14.
                            MainBll.UpdateSQL("update [user] set money=money+" + bookVo.myMoney * per / 100 + " where siteid=" + siteid + " and userid=" + userVo.userid + "");
                            SaveBankLog(userid, "游戏赢币", (bookVo.myMoney * per / 100).ToString(), siteid, "系统", "军团打赢了");

                            #region 消息
                            if(WapTool.getArryString(siteVo.Version, '|', 46) == "1")
                            {
                                SaveMessage(siteid, "系统消息", "军团赢了", "军团赢:" + (bookVo.myMoney * per / 100).ToString() + "个" + siteVo.sitemoneyname + "", userid, "", 1);
                            } 
                            #endregion

                            #region 排行
                            GamesClassManager.Tool.SaveGamesRank(siteVo.siteid,userVo.userid,userVo.nickname,"war","1",bookVo.myMoney * per / 100);
                            #endregion
                        }
                        else if(bookVo.state == 2)
                        {
                            // When the challenger loses, the challenger is debited myMoney and the
                            // creator gets myMoney plus myMoney*per/100. Example: 1000 and per 95
                            // give a debit of 1000 and a credit of 1950. This message is sent
                            // without the Version check.
                            MainBll.UpdateSQL("update [user] set money=money-" + bookVo.myMoney + " where siteid=" + siteid + " and userid=" + userVo.userid + "");
                            SaveBankLog(userid, "游戏输币", "-" + bookVo.myMoney.ToString(), siteid, "系统", "军团输了");

                            MainBll.UpdateSQL("update [user] set money=money+ " + (bookVo.myMoney + bookVo.myMoney * per / 100) + " where siteid=" + siteid + " and userid=" + bookVo.userid + "");
                            SaveBankLog(bookVo.userid.ToString(), "游戏赢币", (bookVo.myMoney + bookVo.myMoney * per / 100).ToString(), siteid, "系统", "军团打赢了");
                            SaveMessage(siteid, "系统消息", "军团赢了", "军团赢:" + (bookVo.myMoney + bookVo.myMoney * per / 100).ToString() + "个" + siteVo.sitemoneyname + "", bookVo.userid.ToString(), "", 1);

                            #region 排行
                            GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, userVo.userid, userVo.nickname, "war", "0", bookVo.myMoney);
                            #endregion
                        }

                        // OK is set only after the update and all money steps; an exception in
                        // them skips this and ends in ERROR.
                        INFO = "OK";

                        Action_user_doit(22);
                    }
                }
                catch(Exception ex)
                {
                    ERROR = WapTool.ErrorToString(ex.ToString());
                }
            }
        }

    }
}
