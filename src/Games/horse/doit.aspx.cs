/*
 * Handles a bet on one of six horses for one numbered period of a site's horse game. Page_Load
 * reads the request, checks login and loads the game's '|'-separated config into stake limits. It
 * then loads the period by id and refuses it when it already has a result, has under 10 seconds
 * left, or the user has reached the per-period bet count. Only when action is "gomod" does it
 * validate the stake and then, in order, record the bet, debit the user's coins, log it, update
 * the game's daily totals and add the stake to the chosen horse's pool. The outcome is left in
 * INFO and ERROR for the page.
 */
using System;
using BralaRia.ClassManager.Tool;

namespace BralaRia.WebSite.Games.horse
{
    public class doit : PageWap
    {
        #region page_load
        /// <summary>
        /// InstanceName is passed to every BLL built in Page_Load, so all reads and writes here go
        /// through the same configured instance.
        /// </summary>
        private string InstanceName = BralaRia.ClassManager.PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = BralaRia.ClassManager.PubConstant.GetAppString("KL_CheckIPTime");  
        public string action = "";
        public string page = "";
        public string INFO = "";
        public string ERROR = "";
        /// <summary>
        /// MaxMoney is kept as text: "0" means no cap on a user's total stake per period, and
        /// Page_Load turns any non-numeric config value into "0".
        /// </summary>
        public string MaxMoney = "0";
        public string mymoney = "";
        public string myhorse = "";
        public BralaRia.ClassManager.Model.wap2_games_config_Model configVo = new BralaRia.ClassManager.Model.wap2_games_config_Model();
        public BralaRia.ClassManager.Model.wap2_games_horse_Model bookVo = new BralaRia.ClassManager.Model.wap2_games_horse_Model();
        public BralaRia.ClassManager.Model.wap2_games_horseUser_Model addVo = new BralaRia.ClassManager.Model.wap2_games_horseUser_Model();
        /// <summary>
        /// min and max bound a single stake. cou is the most bets a user may place per period, and
        /// 0 turns that count check off.
        /// </summary>
        public long min = 0;
        public long max = 0;
        public long per = 0;
        /// <summary>
        /// leftTime holds the whole seconds left until the period's endTime, as set in Page_Load.
        /// </summary>
        public long leftTime = 0;
        public string id = "";
        public long cou = 0;        
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");

            id = GetRequestValue("id");
            // Forcing a non-numeric id to "0" keeps id numeric for the period query, the bet count
            // query and the long.Parse(id) used when the bet is stored.
            if (!WapTool.IsNumeric(id)) id = "0";

            // myhorse is read on every request, not only for "gomod". It is checked against "1" to
            // "6" only inside the bet branch.
            myhorse = GetRequestValue("myhorse");                      
            IsLogin(userid, GetUrlQueryString());           
            LockSite();
            #region 读配置
            BralaRia.ClassManager.BLL.wap2_games_config_BLL configBll = new BralaRia.ClassManager.BLL.wap2_games_config_BLL(InstanceName);
            // The config row is looked up by game key and site. Its config string is read by
            // position after splitting on '|': 0 for per, 8 and 9 for min and max, 11 for the bet
            // count and 12 for the per-period cap.
            configVo = configBll.GetModel("gameen='horse' and siteid=" + siteid);
            // A missing config row, or a non-numeric min, max or per, throws here and ends in the
            // catch with the not-configured tip.
            try
            {
                min = long.Parse(WapTool.getArryString(configVo.config, '|', 8));
                max = long.Parse(WapTool.getArryString(configVo.config, '|', 9));
                per = long.Parse(WapTool.getArryString(configVo.config, '|', 0));
                // A missing or non-numeric count falls back to 5 bets per period, while a numeric
                // 0 disables the count check below.
                if (!WapTool.IsNumeric(WapTool.getArryString(configVo.config, '|', 11)))
                {
                    cou = 5;
                }
                else
                {
                    cou = long.Parse(WapTool.getArryString(configVo.config, '|', 11));
                }
                MaxMoney = WapTool.getArryString(configVo.config, '|', 12);
                if (!WapTool.IsNumeric(MaxMoney)) MaxMoney = "0";
               
                
            }
            catch (Exception err)
            {
                ShowTipInfo("此游戏还没有配置，请联系站长配置！", "games/horse/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);   
            }
            #endregion
            #region  取期信息
            BralaRia.ClassManager.BLL.wap2_games_horse_BLL bookBll = new BralaRia.ClassManager.BLL.wap2_games_horse_BLL(InstanceName);
            // The period is matched on site and periodID, so the id from the request is the period
            // number within the site.
            bookVo = bookBll.GetModel("siteid="+siteid+" and periodID=" +id);
            if (bookVo == null)
            {
                ShowTipInfo("不存在此期！", "games/horse/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }
            else
            {
                // A non-empty Result marks the period as finished, and the finished tip is shown
                // for it.
                if (bookVo.Result != "")
                {
                    ShowTipInfo("此期已结束", "games/horse/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                }
            }
            TimeSpan ts = bookVo.endTime - DateTime.Now;

            // The seconds are cut at the decimal point rather than rounded. For example, 125.73
            // seconds becomes "125" and then 125, and -3.5 becomes -3, which is below 10 and
            // refused.
            leftTime = long.Parse( ts.TotalSeconds.ToString().Split('.')[0]);
            if (leftTime < 10)
            {
                ShowTipInfo("最后10秒不能投注了！", "games/horse/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }
            #endregion
            #region 检查投注次数
            BralaRia.ClassManager.BLL.wap2_games_horseUser_BLL bookuserBll = new BralaRia.ClassManager.BLL.wap2_games_horseUser_BLL(InstanceName);
            // Counts this user's existing bets in this period. With cou 5 and five bets already
            // placed, the limit tip is shown.
            long bookusercount = bookuserBll.GetListCount("siteid="+siteid+" and userid=" + userid + " and  periodID=" + id);
            if (cou > 0)
            {
                if (bookusercount >= cou)
                {
                    ShowTipInfo("每期最多下" + cou + "注！您已下" + bookusercount + "注了！", "games/horse/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                }
            }          
            #endregion
            if (action == "gomod")
            {  
                #region 加投注                   
                try
                { 
                mymoney = GetRequestValue("mymoney");
                // Any value outside "1" to "6" is treated as horse 1, so the stored types, the
                // typesName and the pool update below always name a horse from 1 to 6.
                if (!(myhorse == "1" || myhorse == "2" || myhorse == "3" || myhorse == "4" || myhorse == "5" || myhorse == "6")) myhorse = "1";   
                // A non-numeric stake becomes "0", and the first check below turns that into INFO
                // "NUMBER" before any stake is parsed.
                if (!WapTool.IsNumeric(mymoney)) mymoney = "0";
                #region 重要说明
                #region 竞猜投注项目如下
                #region 猜马
                //1号马
                //2号马
                //3号马
                //4号马
                //5号马
                //6号马
                #endregion
                
                #endregion
                #endregion
                #region   判断数据
                  if (mymoney == "0")
                    {
                        // The checks run in order and stop at the first hit: a zero stake, then a
                        // balance below the stake ("NOMONEY"), then a stake below min or above
                        // max. For example, with min 10 and max 1000, a stake of 5 or 2000 gives
                        // "NUMBER".
                        INFO = "NUMBER";
                    }
                    else if (userVo.money < long.Parse(mymoney))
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
                #endregion                   
                else
                {
                          #region  检查每次投注限额
                    // The cap adds this stake to the user's earlier stakes in this period. With
                    // MaxMoney 1000, 900 already bet and a stake of 200, the total of 1100 exceeds
                    // 1000 and the tip is shown.
                    if (MaxMoney != "0")
                    {
                        long countmoney = bookuserBll.GetListCount_Money("siteid="+siteid+" and userid=" + userid + " and  periodID=" + id);
                        if (countmoney + (long.Parse(mymoney)) > long.Parse(MaxMoney))
                        {
                            ShowTipInfo("每期最多投" + MaxMoney + "币！您已投" + countmoney + "币了，加上本次投注币已超过最大限额！", "games/horse/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                        }

                    }                    
                    #endregion
                                  
                    // The bet row is written first. The coins are then debited and logged, and
                    // only after that are the game's daily totals and the horse pool updated.
                    addVo.siteid = siteVo.siteid;
                    addVo.userid = userVo.userid;
                    addVo.nickname = userVo.nickname;
                    addVo.periodID = long.Parse(id);

                    addVo.types = long.Parse(myhorse);
                    // typesName is the horse number followed by "号马", for example "3号马" for horse
                    // 3.
                    addVo.typesName = myhorse + "号马";
                    addVo.myMoney = long.Parse(mymoney);
                    addVo.getMoney = 0;
                    bookuserBll.Add(addVo);
                     
                    // The debit is applied in SQL as money minus the stake on the stored row, not
                    // from the balance held in userVo.
                    MainBll.UpdateSQL("update [user] set money=money- " + mymoney + " where siteid=" + siteid + " and userid=" + userVo.userid);//减掉下注币
                    userVo = MainBll.GetModel(userVo.userid); // the page shows the balance after the bet
                    base.SaveBankLog(userid, "游戏下注", "-" + mymoney, userid, nickname, "赛马下注");
                    // Daily totals restart when the last update fell on an earlier day. A first
                    // bet of 50 today stores todayTimes 1, todayMoney 50 and a new updateTime, and
                    // a second bet of 20 on the same day gives 2 and 70.
                    if (configVo.updateTime.Date == DateTime.Now.Date)
                    {
                        configVo.todayTimes = configVo.todayTimes + 1;
                        configVo.todayMoney = configVo.todayMoney + long.Parse(mymoney);
                    }
                    else
                    {
                        configVo.todayTimes = 1;
                        configVo.todayMoney = long.Parse(mymoney);
                        configVo.updateTime = DateTime.Now;
                    }                    
                    configBll.Update(configVo);
                  
                        #region 投注币统计
                    // Adds the stake to the pool field of the chosen horse. Because myhorse was
                    // limited to "1" to "6" above, exactly one branch matches.
                    if (myhorse == "1")
                    {
                        bookVo.type1Money = bookVo.type1Money + long.Parse(mymoney);
                    }
                    else if (myhorse == "2")
                    {
                        bookVo.type2Money = bookVo.type2Money + long.Parse(mymoney);
                    }
                    else if (myhorse == "3")
                    {
                        bookVo.type3Money = bookVo.type3Money + long.Parse(mymoney);
                    }
                    else if (myhorse == "4")
                    {
                        bookVo.type4Money = bookVo.type4Money + long.Parse(mymoney);
                    }
                    else if (myhorse == "5")
                    {
                        bookVo.type5Money = bookVo.type5Money + long.Parse(mymoney);
                    }
                    else if (myhorse == "6")
                    {
                        bookVo.type6Money = bookVo.type6Money + long.Parse(mymoney);
                    }
                    bookBll.Update(bookVo);
                    #endregion
                    // INFO is set to "OK" only after every write above has run.
                    INFO = "OK";
                    base.Action_user_doit(25);
                } 
                #endregion
            }
                catch (Exception err)
            {
                // Any exception thrown in the bet branch is turned into text in ERROR, and INFO
                // keeps whatever value it had when the exception occurred.
                ERROR = WapTool.ErrorToString(err.ToString());
            }
            }  
        }
    }
}
