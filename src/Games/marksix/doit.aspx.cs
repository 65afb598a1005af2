/*
 * Handles the bet page of a site's MarkSix game for one period. Page_Load first loads the latest
 * drawn period for display and, for action "sel", adds the picked item to the selection list and
 * counts its notes. It then checks login, reads the '|'-separated config into limits, and refuses
 * a closed game, a missing or closed period, the last endTimes minutes before OpenTime, and a user
 * already at the per-period bet count. For "gomod" it normalises the content per bet type, works
 * out the note count num and checks stake and caps against stake times num. It then stores the
 * bet, debits the coins, logs the debit and updates the daily totals, leaving the results in INFO
 * and ERROR.
 */
using System;
using BralaRia.ClassManager.Tool;
using GamesClassManager;

namespace BralaRia.WebSite.Games.marksix
{
    public class doit : PageWap
    {
        #region page_load
        private string InstanceName = BralaRia.ClassManager.PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = BralaRia.ClassManager.PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string page = "";
        public string INFO = "";
        public string ERROR = "";
        public string mymoney = "";
        public string myMarkSix = "";
        /// <summary>
        /// MaxMoney caps a user's total stake per period, and MaxPayMoney caps the total per bet
        /// type per period. "0" turns either cap off, and Page_Load turns non-numeric config values
        /// into "0".
        /// </summary>
        public string MaxMoney = "";
        public string MaxPayMoney = "";
        public BralaRia.ClassManager.Model.wap2_games_config_Model configVo = new BralaRia.ClassManager.Model.wap2_games_config_Model();
        public BralaRia.ClassManager.Model.wap2_games_MarkSix_Model bookVo = new BralaRia.ClassManager.Model.wap2_games_MarkSix_Model();
        public BralaRia.ClassManager.Model.wap2_games_MarkSix_Model lastVo = new BralaRia.ClassManager.Model.wap2_games_MarkSix_Model();
        public BralaRia.ClassManager.Model.wap2_games_MarkSix_bet_Model addVo = new BralaRia.ClassManager.Model.wap2_games_MarkSix_bet_Model();
        public long min = 0;
        public long max = 0;
        public long per = 0;
        public long leftTime = 0;
        public long  tol = 0;
        public string id = "";
        /// <summary>
        /// endTimes is in minutes and stays 30 until the config sets it. Betting is refused once
        /// fewer than endTimes*60 seconds remain.
        /// </summary>
        public int endTimes = 30;
        public string content = "";
        /// <summary>
        /// selcontent is the item just picked and selurl is the comma-joined list so far; the "sel"
        /// action appends the first to the second.
        /// </summary>
        public string selcontent = "";
        public string selurl = "";
        /// <summary>
        /// num is the number of notes a bet counts as, and the coins charged are the stake times
        /// num.
        /// </summary>
        public long num = 0;
        /// <summary>
        /// cou is the per-period bet limit per user, and 0 disables the count check.
        /// </summary>
        public long cou = 0;
        /// <summary>
        /// 关闭游戏开关
        /// </summary>
        private string KL_Games_Close_MarkSix = BralaRia.ClassManager.PubConstant.GetAppString("KL_Games_Close_MarkSix");
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            id = GetRequestValue("id");
            if (!WapTool.IsNumeric(id)) id = "0";
            // myMarkSix is the bet type code. The code below treats 9, 10, 11, 12, 14, 19, 20, 21,
            // 51 and 56 specially.
            myMarkSix = GetRequestValue("myMarkSix");          
            selcontent = GetRequestValue("selcontent");
            selurl = GetRequestValue("selurl");
            if (KL_VERSION == "3")
            {
                ShowTipInfo("当前版本不提供此游戏，请联系升级！点击\"返回\"玩其它的游戏。", "games/gamesindex.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }

        
            #region  取开奖信息
            BralaRia.ClassManager.BLL.wap2_games_MarkSix_BLL bookBll = new BralaRia.ClassManager.BLL.wap2_games_MarkSix_BLL(InstanceName);
            // The latest period with a non-zero state, taking the highest id first, is used as the
            // last draw.
            lastVo = bookBll.GetModel(" siteid=" + siteid + " and state<>0 order by id desc");
            if (lastVo == null)
            {
                // When no drawn period exists, a placeholder with period 0 and "无" for every ball
                // is used, so lastVo is never null after this block.
                lastVo = new BralaRia.ClassManager.Model.wap2_games_MarkSix_Model();
                lastVo.period = 0;
                lastVo.ball1 = "无";
                lastVo.ball2 = "无";
                lastVo.ball3 = "无";
                lastVo.ball4 = "无";
                lastVo.ball5 = "无";
                lastVo.ball6 = "无";
                lastVo.ballTeMa = "无";
            }
            #endregion
            #region 取投注信息           
            if (action == "sel")
            {
                #region 计算注数       
                // Only types 9, 10, 11, 12 and 56 build their selection one pick at a time through
                // "sel".
                if (myMarkSix == "9" || myMarkSix == "10" || myMarkSix == "11" || myMarkSix == "12"||myMarkSix=="56")
                {
                    // Single-character picks are zero-padded only for types 9 and 10. For example,
                    // type 9 with selcontent "7" and selurl "03" gives "03,07", while type 11
                    // keeps "7".
                    if (selcontent.Length == 1 && (myMarkSix != "11" && myMarkSix != "12")&&(myMarkSix!="56"))
                    {
                        selcontent = "0" + selcontent;
                    }
                   selurl = selurl + "," + selcontent;   
                }
                
                // num is worked out from the whole list after each pick. For other types, selurl
                // is counted as it was passed in.
                num = Tool.MarkSix_CountNum(selurl);
                #endregion
            }
            #endregion
            #region login
            // The login and site checks run after the "sel" block above, so the selection count is
            // already worked out when they run.
            IsLogin(userid, GetUrlQueryString());
            LockSite();
            #endregion      
            #region 读配置
            BralaRia.ClassManager.BLL.wap2_games_config_BLL configBll = new BralaRia.ClassManager.BLL.wap2_games_config_BLL(InstanceName);
            // The config positions used are 3 for the bet count, 4 and 5 for the stake min and
            // max, 6 for endTimes, 38 for per, 67 and 68 for the two caps, and 1 for the open or
            // closed flag checked below.
            configVo = configBll.GetModel("gameen='MarkSix' and siteid=" + siteid);
            // A missing config row, or a non-numeric value among the five parsed fields, throws
            // and ends in the catch with the not-configured tip.
            try
            {
                min = long.Parse(WapTool.getArryString(configVo.config, '|', 4));
                max = long.Parse(WapTool.getArryString(configVo.config, '|', 5));
                per = long.Parse(WapTool.getArryString(configVo.config, '|', 38));
                cou = long.Parse(WapTool.getArryString(configVo.config, '|', 3));
                endTimes = int.Parse(WapTool.getArryString(configVo.config, '|', 6));
                MaxMoney = WapTool.getArryString(configVo.config, '|', 67);
                if (!WapTool.IsNumeric(MaxMoney)) MaxMoney = "0";
                MaxPayMoney = WapTool.getArryString(configVo.config, '|', 68);
                if (!WapTool.IsNumeric(MaxPayMoney)) MaxPayMoney = "0";
            }
            catch (Exception err)
            {
                ShowTipInfo("此游戏还没有配置，请联系站长配置！", "games/MarkSix/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);   
            }
            #endregion
            #region 状态
            if (KL_Games_Close_MarkSix == "0")
            {
                ShowTipInfo("此游戏维护中，暂不开放！（超级管理员配制web.config中参数KL_Games_Close_MarkSix为1开启）<a href=\"" + http_start + "games/marksix/classconfigall.aspx?backtype=wap&amp;siteid=" + siteid + "&amp;classid=" + classid + "\">后台配置</a>", "games/gamesindex.aspx?siteid=" + siteid + "&amp;classid=" + classid);
               
            }
            // The site-level switch is the text "关闭" at position 1 of the config, and it is
            // checked after the web.config switch.
            if (WapTool.getArryString(configVo.config, '|', 1) == "关闭")
            {
                ShowTipInfo("此游戏维护中，暂不开放！<a href=\"" + http_start + "games/marksix/classconfigall.aspx?backtype=wap&amp;siteid=" + siteid + "&amp;classid=" + classid + "\">后台配置</a>", "games/gamesindex.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                
            }
            #endregion
            #region  取期信息
            // The period is fetched by site and numeric id. A state of 0 is the only state that
            // accepts bets; any other state gets the closed tip.
            bookVo = bookBll.GetModel(siteVo.siteid, long.Parse(id));
            if (bookVo == null)
            {
                ShowTipInfo("不存在此期！", "games/MarkSix/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }
            else
            {
                if (bookVo.state != 0)
                {
                    ShowTipInfo("此期已结束下注！", "games/MarkSix/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                }
            }
            TimeSpan ts = bookVo.OpenTime - DateTime.Now;

            // Seconds are cut at the decimal point, so 1799.6 becomes 1799. With endTimes 30 (1800
            // seconds), that is refused.
            leftTime = long.Parse( ts.TotalSeconds.ToString().Split('.')[0]);
            if (leftTime < endTimes * 60)
            {
                ShowTipInfo("最后" + endTimes + "分钟不能投注了！", "games/MarkSix/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }
            #endregion
            #region 检查投注次数
            BralaRia.ClassManager.BLL.wap2_games_MarkSix_bet_BLL bookuserBll = new BralaRia.ClassManager.BLL.wap2_games_MarkSix_bet_BLL(InstanceName);
            // Bets are counted per user for this period through bookid. With cou 3 and three bets
            // already placed, the limit tip is shown.
            long bookusercount = bookuserBll.GetListCount("siteid=" + siteid + " and userid=" + userid + " and  bookid=" + id);
            if (cou > 0)
            {
                if (bookusercount >= cou)
                {
                    ShowTipInfo("每期最多下" + cou + "注！您已下" + bookusercount + "注了！", "games/marksix/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                }
                
            }          
            #endregion
            if (action == "gomod")
            {  
                #region 加投注                   
                try
                { 
                mymoney = GetRequestValue("mymoney");
                content = GetRequestValue("content");

                // A non-numeric stake becomes "0" and ends as "NUMBER" in the checks below.
                if (!WapTool.IsNumeric(mymoney)) mymoney = "0";
                #region 判断当前性质
                // num is taken from content before the padding below, so the zero-padding for
                // types 19, 20, 21 and 51 does not change it.
                num = GamesClassManager.Tool.MarkSix_CountNum(content);
                if (myMarkSix == "56")
                {
                    
                    // Type 56 needs exactly six picks. Any other count gets the reselect tip,
                    // which links back to this page with the type and period.
                    if (num != 6)
                    {
                        ShowTipInfo("只能选六个生肖进行下注！请重选。", "games/marksix/doit.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;mymarksix=" + myMarkSix + "&amp;id=" + id);
                    }
                }
                if (myMarkSix == "19")
                {
                    // Type 19 splits content on commas and pads both items, so "3" and "03"
                    // compare equal: "3,03" becomes "03,03" and is refused. Fewer than two items
                    // throws, and the catch reports it in ERROR.
                    string[] arr = content.Split(',');
                    if (arr[0].Length == 1) arr[0] = "0" + arr[0];
                    if (arr[1].Length == 1) arr[1] = "0" + arr[1];
               
                    content = arr[0]+ "," + arr[1];                       
                    
                    if (arr[0] == arr[1])
                    {
                        ShowTipInfo("两个数字不能相同！请重选。", "games/marksix/doit.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;mymarksix=" + myMarkSix + "&amp;id=" + id);
                    }
                }
                else if (myMarkSix == "20")
                {
                    // Type 20 takes three items, pads them the same way and requires them to be
                    // pairwise different. For example, "5,12,05" fails because "05" appears twice.
                    string[] arr = content.Split(',');
                    if (arr[0].Length == 1) arr[0] = "0" + arr[0];
                    if (arr[1].Length == 1) arr[1] = "0" + arr[1];
                    if (arr[2].Length == 1) arr[2] = "0" + arr[2];

                    content = arr[0] + "," + arr[1] + "," + arr[2];

                    if (arr[0] == arr[1]||arr[0]==arr[2]||arr[1]==arr[2])
                    {
                        ShowTipInfo("三个数字不能相同！请重选。", "games/marksix/doit.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;mymarksix=" + myMarkSix + "&amp;id=" + id);
                    }
                }
                else if (myMarkSix == "21")
                {
                    // Type 21 follows the same three-item padding and distinctness rule as type
                    // 20.
                    string[] arr = content.Split(',');
                    if (arr[0].Length == 1) arr[0] = "0" + arr[0];
                    if (arr[1].Length == 1) arr[1] = "0" + arr[1];
                    if (arr[2].Length == 1) arr[2] = "0" + arr[2];

                    content = arr[0] + "," + arr[1] + "," + arr[2];

                    if (arr[0] == arr[1] || arr[0] == arr[2] || arr[1] == arr[2])
                    {
                        ShowTipInfo("三个数字不能相同！请重选。", "games/marksix/doit.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;mymarksix=" + myMarkSix + "&amp;id=" + id);
                    }
                }
                else if (myMarkSix=="51")//连肖
                {
                    // Type 51 only pads its two items and has no check that they differ.
                    string[] arr = content.Split(',');
                    if (arr[0].Length == 1) arr[0] = "0" + arr[0];
                    if (arr[1].Length == 1) arr[1] = "0" + arr[1];

                    content = arr[0] + "," + arr[1] ;
                }                                
                // These types are one note whatever the number of picks, before the coins are checked.
                if ((myMarkSix == "19" || myMarkSix == "20" || myMarkSix == "21"||myMarkSix=="51"||myMarkSix=="56") && num > 0)
                {
                    num = 1;
                }
                // The checks stop at the first hit. The balance is compared with the full charge,
                // while min and max apply to the per-note stake. For example, a stake of 10 with
                // num 4 needs a balance of 40, and min 5 and max 100 are checked against 10.
                if (mymoney == "0" || content.Trim() == "" || num == 0)
                {
                    INFO = "NUMBER";
                }
                else if (userVo.money < long.Parse(mymoney) * num)
                {
                    INFO = "NOMONEY";
                }
                else if (long.Parse(mymoney) < min)
                {
                    INFO = "NUMBER";
                }
                else if (long.Parse(mymoney) > max)
                {
                    INFO = "NUMBER";
                }
              
                else
                {
                    // Type 14 is stored as 15 when content is "绿" and as 16 when it is "蓝"; other
                    // content keeps 14. This remap comes before the caps, so the per-type cap
                    // counts the type that is stored.
                    if(myMarkSix=="14")//判断色波
                    {
                        if (content == "绿")
                        {
                            myMarkSix = "15";
                        }
                        else if (content == "蓝")
                        {
                            myMarkSix = "16";
                        } 
                    }
                            #region  检查每次投注限额
                    // The per-period cap adds the full charge to the user's stakes so far. With
                    // MaxMoney 500, 450 already bet and a stake of 10 times num 6, the total of
                    // 510 brings the tip.
                    if (MaxMoney != "0")
                    {
                        long usermaxMoney = bookuserBll.GetListCount_Money("siteid=" + siteid + " and userid=" + userid + " and  bookid=" + id);
                        if (usermaxMoney + (long.Parse(mymoney) * num) > long.Parse(MaxMoney))
                        {
                            ShowTipInfo("每期最多投" + MaxMoney + "币！您已投" + usermaxMoney + "币了，加上本次投注币已超过最大限额！", "games/marksix/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                        }

                    }                    
                    #endregion
                    #region  检查本玩法投注限额
                    if (MaxPayMoney != "0")
                    {
                        // This cap works like the one above but is filtered by types, so only
                        // earlier bets of the same, possibly remapped, type count toward
                        // MaxPayMoney.
                        long usermaxPayMoney = bookuserBll.GetListCount_Money("siteid=" + siteid + " and userid=" + userid + " and  bookid=" + id + " and types=" + long.Parse(myMarkSix));
                        if (usermaxPayMoney + (long.Parse(mymoney) * num) > long.Parse(MaxPayMoney))
                        {
                            ShowTipInfo("每期每种玩法最多投" + MaxPayMoney + "币！您已投" + usermaxPayMoney + "币了，加上本次投注币已超过最大限额！", "games/marksix/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                        }
                    }
                      #endregion
                    // The row stores the per-note stake in betMoney and the note count in num
                    // separately, with GetMoney, state and attribute all set to 0.
                    addVo.siteid = siteVo.siteid;
                    addVo.bookid = long.Parse(id);
                    addVo.years = bookVo.years;
                    // years and peroid are copied from the period row, so the bet carries that
                    // period's own numbering next to bookid.
                    addVo.peroid = bookVo.period;
                    addVo.userid = userVo.userid;
                    addVo.nickname = userVo.nickname;

                    addVo.types = long.Parse(myMarkSix);
                    addVo.types_content = content;
                    addVo.betTime = System.DateTime.Now;
                    addVo.betMoney = long.Parse(mymoney);
                    addVo.GetMoney = 0;
                    addVo.state = 0;
                    addVo.attribute = 0;
                    addVo.num = num;
                    bookuserBll.Add(addVo);
                     
                    // The debit is the stake times num, applied in SQL to the stored balance, and
                    // the bank log records the same amount as a negative value.
                    MainBll.UpdateSQL("update [user] set money=money- " + long.Parse(mymoney)*num + " where siteid=" + siteid + " and userid=" + userVo.userid);//减掉下注币
                    userVo = MainBll.GetModel(userVo.userid); // the page shows the balance after the bet
                    base.SaveBankLog(userid, "游戏下注", "-" + (long.Parse(mymoney) * num).ToString(), userid, nickname, "博彩下注");
                    // Daily totals restart on a new day and otherwise add this bet's full charge.
                    // For example, a first bet today of 10 times 3 stores todayTimes 1 and
                    // todayMoney 30.
                    if (configVo.updateTime.Date == System.DateTime.Now.Date)
                    {
                        configVo.todayTimes = configVo.todayTimes + 1;
                        configVo.todayMoney = configVo.todayMoney + (long.Parse(mymoney) * num);
                    }
                    else
                    {
                        configVo.todayTimes = 1;
                        configVo.todayMoney = long.Parse(mymoney) * num;
                        configVo.updateTime = System.DateTime.Now;
                    }                    
                    configBll.Update(configVo);
                    base.Action_user_doit(16);
                    // INFO is set to "OK" last, after the bet, debit, log, config update and
                    // Action_user_doit(16) have all run.
                    INFO = "OK";
                }
                #endregion
                #endregion
            }
                catch (Exception err)
            {
                // Exceptions in the bet branch, such as too few comma-separated items for types
                // 19, 20, 21 or 51, become text in ERROR.
                ERROR = WapTool.ErrorToString(err.ToString());
            }
            }
        }
    }
}
