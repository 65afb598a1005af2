/*
 * Places a bet on one apple-machine round for the logged-in member and prepares values for the
 * page. Page_Load reads settings from the site's 'apple' game config row, whose config column is a
 * '|'-separated list read by position. It then loads the round named by id and refuses ended
 * rounds, the last 10 seconds and users past the per-round bet count. Only action "gomod" goes
 * further: it checks the multiple, balance and money caps, writes the bet row, deducts coins, logs
 * the charge, updates daily counters and adds the multiple to the round's per-type total.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager;
using GamesClassManager;

namespace BralaRia.WebSite.Games.apple
{
    public partial class doit : PageWap
    {
        /// <summary>
        /// Connection instance name passed to every BLL built in Page_Load.
        /// </summary>
        string InstanceName = BralaRia.ClassManager.PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = BralaRia.ClassManager.PubConstant.GetAppString("KL_CheckIPTime");

        public string action = "";
        
        public string page = "";
        public string INFO = "";
        public string ERROR = "";

        /// <summary>
        /// Cap in coins per user, round and bet type, from config position 23; "0", also used when
        /// the field is not numeric, turns the check off.
        /// </summary>
        public string MaxPayMoney = "";

        /// <summary>
        /// Stake in coins, mymultiple times every; with every fixed at 1, a multiple of 5 costs 5
        /// coins.
        /// </summary>
        public long mymoney = 0;

        public string myapple = "";

        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        public wap2_games_apple_Model bookVo = new wap2_games_apple_Model();
        public wap2_games_appleUser_Model addVo = new wap2_games_appleUser_Model();

        /// <summary>
        /// Inclusive bounds for mymultiple, from config positions 17 and 18.
        /// </summary>
        public long min = 0;
        public long max = 0;
        public long per = 0;
        public long leftTime = 0;

        public long every = 1;
        public string id = "";
        public string mymultiple = "1";
        /// <summary>
        /// Most bet rows a user may hold in one round, from position 21, or 5 when that field is
        /// not numeric; 0 disables the limit.
        /// </summary>
        public long cou = 0;

        /// <summary>
        /// Cap in coins per user and round across all types, from position 22; "0" disables it.
        /// </summary>
        public string MaxMoney = "0";

        protected void Page_Load(object sender, EventArgs e)
        {


            action = GetRequestValue("action");

            id = GetRequestValue("id");
            // An id that WapTool.IsNumeric rejects becomes "0" before it goes into the round
            // lookup and the later long.Parse.
            if (!WapTool.IsNumeric(id))
                id = "0";

            myapple = GetRequestValue("myapple");
          

            /********************是否是登录会员**********************/
            IsLogin(userid, GetUrlQueryString());
            /***********************是否是登录会员 结束*******************/
            LockSite();

            wap2_games_config_BLL configBll = new wap2_games_config_BLL(InstanceName);
            configVo = configBll.GetModel("gameen='apple' and siteid=" + siteid);
            try
            {
                MaxMoney = WapTool.getArryString(configVo.config, '|', 22);
                if (!WapTool.IsNumeric(MaxMoney))
                    MaxMoney = "0";


                MaxPayMoney = WapTool.getArryString(configVo.config, '|', 23);
                if (!WapTool.IsNumeric(MaxPayMoney))
                    MaxPayMoney = "0";


                // long.Parse throws on a missing or non-numeric field, and a null config row
                // throws on configVo.config, so either case ends in the catch below.
                min = long.Parse(WapTool.getArryString(configVo.config, '|', 17));
                max = long.Parse(WapTool.getArryString(configVo.config, '|', 18));

                per = long.Parse(WapTool.getArryString(configVo.config, '|', 0));
                if (!WapTool.IsNumeric(WapTool.getArryString(configVo.config, '|', 21)))
                {
                    cou = 5;
                }
                else
                {
                    cou = long.Parse(WapTool.getArryString(configVo.config, '|', 21));
                }
            }
            catch (Exception ex0)
            {
                // Tells the user the game has not been configured yet and links back to the game
                // index.
                ShowTipInfo("此游戏还没有配置，请联系站长配置！", "games/apple/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }

            wap2_games_apple_BLL bookBll = new wap2_games_apple_BLL(InstanceName);
            bookVo = bookBll.GetModel("siteid=" + siteid + " and appleID=" + id);
            if (bookVo == null)
            {
                ShowTipInfo("不存在此期！", "games/apple/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }
            else if (bookVo.Result!="")
            {
                ShowTipInfo("此期已结束", "games/apple/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }


            // Seconds to endTime, truncated by cutting the text at its first '.': 12.7 seconds
            // gives 12, and -3.2 gives -3.
            leftTime = long.Parse(((bookVo.endTime - DateTime.Now).TotalSeconds.ToString().Split('.'))[0]);

            // Also catches rounds whose end time has passed, because leftTime is then negative.
            if (leftTime < 10)
            {
                ShowTipInfo("最后10秒不能投注了！", "games/apple/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }

            wap2_games_appleUser_BLL appleUserBll = new wap2_games_appleUser_BLL(InstanceName);
            // With cou 5, a user who already has 5 rows in this round is refused a sixth.
            long count = appleUserBll.GetListCount("siteid=" + siteid + " and userid="+userid+" and  appleID=" + id);
            if (cou != 0 && count >= cou)
            {
                ShowTipInfo("每期最多下" + cou + "注！您已下" + count + "注了！", "games/apple/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }



            if (action == "gomod")
            {

                try
                {
                    
                    // A non-numeric multiple falls back to 1 rather than failing.
                    mymultiple = GetRequestValue("mymultiple");
                    if (!WapTool.IsNumeric(mymultiple))
                        mymultiple = "1";
                    mymoney = long.Parse(mymultiple) * every;
                    // Only types 1, 2, 4, 6, 8, 10, 12 and 14 are accepted, matching the type
                    // fields on the round; any other value is placed on type 1.
                    if (myapple != "1" && myapple != "2" && myapple != "4" && myapple != "6" && myapple != "8" && myapple != "10" && myapple != "12" && myapple != "14")
                        myapple = "1";
                    // Out-of-range multiples set INFO to "NUMBER" and return before anything is
                    // written.
                    if (long.Parse(mymultiple) < min)
                    {
                        INFO = "NUMBER";
                        return;
                    }
                    if (long.Parse(mymultiple) > max)
                    {
                        INFO = "NUMBER";
                        return;
                    }

                    // The balance is the one in userVo as loaded for this request.
                    if (userVo.money < mymoney)
                    {
                        INFO = "NOMONEY";
                        return;
                    }


                    if (MaxMoney != "0")
                    {
                        // Example: MaxMoney 100, 90 already returned for this user's bets in the
                        // round and a stake of 20 give 110, which exceeds the cap.
                        long countmoney = appleUserBll.GetListCount_Money("siteid=" + siteid + " and userid=" + userid + " and  appleID=" + id);
                        if ((countmoney + mymoney) > long.Parse(MaxMoney))
                        {
                            ShowTipInfo("每期最多投" + MaxMoney + "币！您已投" + (countmoney) + "币了，加上本次投注币已超过最大限额！", "games/apple/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                        }
                      
                    }
                    if (MaxPayMoney != "0")
                    {
                        // Same test as above, narrowed to bets of the chosen type and compared
                        // with MaxPayMoney.
                        long countmoney = appleUserBll.GetListCount_Money("siteid=" + siteid + " and userid=" + userid + " and  appleID=" + id+" and types="+myapple);
                        if ((countmoney + mymoney) > long.Parse(MaxPayMoney))
                        {
                            ShowTipInfo("每期每种玩法最多投" + MaxPayMoney + "币！您已投" + (countmoney) + "币了，加上本次投注币已超过最大限额！", "games/apple/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                        }
                      

                    }

                    addVo.siteid = siteVo.siteid;
                    addVo.userid = userVo.userid;
                    addVo.nickname = userVo.nickname;
                    addVo.appleID = long.Parse(id);
                    addVo.types = long.Parse(myapple);
                    // The display name for the type comes from Tool.GetAppleCN; getMoney starts at
                    // 0.
                    addVo.typesName = Tool.GetAppleCN(long.Parse(myapple), 1);
                    addVo.myMultiple = long.Parse(mymultiple);
                    addVo.myMoney = mymoney;
                    addVo.getMoney = 0;

                    // The bet row is stored first, then the balance is reduced in the database by
                    // an in-place money=money-stake update, then the bank log records the negative
                    // amount.
                    appleUserBll.Add(addVo);
                    MainBll.UpdateSQL("update [user] set money=money- " + mymoney + " where siteid=" + siteid + " and userid=" + userVo.userid);
                    userVo = MainBll.GetModel(userVo.userid); // the page shows the balance after the bet
                    SaveBankLog(userid, "游戏下注", "-" + mymoney.ToString(), userid, nickname, "苹果机下注[" + mymultiple + "]");

                    // Daily counters: a bet on the same calendar day as updateTime adds to them;
                    // otherwise they restart from this bet and updateTime moves to now, so the
                    // first bet of a day leaves todayTimes 1 and todayMoney equal to the stake.
                    if (configVo.updateTime.Date == DateTime.Now.Date)
                    {
                        configVo.todayTimes += 1;
                        configVo.todayMoney += mymoney;
                    }
                    else
                    {
                        configVo.todayTimes = 1;
                        configVo.todayMoney = mymoney;
                        configVo.updateTime = DateTime.Now;
                    }
                    configBll.Update(configVo);
                    // The round totals grow by the multiple, not by coins, in the field named
                    // after the type.
                    if (myapple == "1")
                    {
                        bookVo.type1 = bookVo.type1 + long.Parse(mymultiple);

                    }
                    else if (myapple == "2")
                    {
                        bookVo.type2 = bookVo.type2 + long.Parse(mymultiple);

                    }
                    else if (myapple == "4")
                    {
                        bookVo.type4 = bookVo.type4 + long.Parse(mymultiple);

                    }
                    else if (myapple == "6")
                    {
                        bookVo.type6 = bookVo.type6 + long.Parse(mymultiple);

                    }
                    else if (myapple == "8")
                    {
                        bookVo.type8 = bookVo.type8 + long.Parse(mymultiple);

                    }
                    else if (myapple == "10")
                    {
                        bookVo.type10 = bookVo.type10 + long.Parse(mymultiple);

                    }
                    else if (myapple == "12")
                    {
                        bookVo.type12 = bookVo.type12 + long.Parse(mymultiple);

                    }
                    else if (myapple == "14")
                    {
                        bookVo.type14 = bookVo.type14 + long.Parse(mymultiple);

                    }

                    // The round row is saved after the bet, balance and config writes.
                    bookBll.Update(bookVo);


                    INFO = "OK";

                    // Reached only when every step above succeeded.
                    Action_user_doit(19);

                }
                catch (Exception ex)
                {
                    // Any exception in the bet path becomes ERROR text; steps already done stay in
                    // place, as no transaction is opened here.
                    ERROR = WapTool.ErrorToString(ex.ToString());
                }
            }
        }

        
    }
}
