/*
 * Places a bet on one happyTen period for the logged-in user. It loads the game's '|'-separated
 * config and the period by id, and calls ShowTipInfo when the config is unreadable, the period is
 * missing or closed, fewer than endTimes seconds remain before OpenTime, or the user's bet count
 * for the period has reached the cap. With action=sel, it only appends one picked number to selurl
 * and recounts it. With action=gomod, it checks the picked numbers and the stake, writes a bet
 * row, takes the cost from the user's balance, logs it and updates the config's daily totals.
 * Results reach the page through INFO ("OK", "NUMBER", "NOMONEY") and ERROR.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager;

namespace BralaRia.WebSite.Games.happyTen
{
    public partial class doit : PageWap
    {

        private String InstanceName = PubConstant.GetAppString("InstanceName");

        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string page = "";
        public string INFO = "";
        public string ERROR = "";


        public string mymoney = "";
        public string myhappyTen = "";

        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        
        public wap2_games_happyTen_Model bookVo = new wap2_games_happyTen_Model();
        public wap2_games_happyTen_bet_Model addVo = new wap2_games_happyTen_bet_Model();

        /// <summary>
        /// min and max bound the per-unit stake; they are read from config fields 8 and 9.
        /// </summary>
        public long min = 0;
        public long max = 0;
        public long per = 0;
        public long leftTime = 0;
        public long tol = 0;
        public string id = "";

        /// <summary>
        /// Betting closes this many seconds before the period's OpenTime. It is reset to 5 after
        /// the config is read.
        /// </summary>
        public int endTimes = 5;

        public String content = "";
        public String selcontent = "";
        public String selurl = "";

        /// <summary>
        /// The number of picked numbers. After validation it becomes the multiplier for the amount
        /// charged.
        /// </summary>
        public long num = 0;
        /// <summary>
        /// The per-period cap on the number of bets, from config field 17. A value of 0 disables
        /// the cap.
        /// </summary>
        public long cou = 0;

        /// <summary>
        /// A value of "0" means no limit. MaxMoney caps the total staked per period, and
        /// MaxPayMoney caps it per period and play type.
        /// </summary>
        public String MaxMoney = "0";
        public String MaxPayMoney = "0";

        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            id = GetRequestValue("id");
 
            myhappyTen = GetRequestValue("myhappyTen");

            selcontent = GetRequestValue("selcontent");
            selurl = GetRequestValue("selurl");

            if (action == "sel")
            {
                // A one-digit pick is padded to two characters before being appended. For example,
                // selurl "03" with pick "7" becomes "03,07".
                if (selcontent.Length == 1)
                    selcontent = "0" + selcontent;
                selurl = selurl + "," + selcontent;
                num = GamesClassManager.Tool.CountNum(selurl);
            }

            IsLogin(userid, GetUrlQueryString());  
            LockSite();

            wap2_games_config_BLL configBll = new wap2_games_config_BLL(InstanceName);
            configVo = configBll.GetModel("gameen='happyTen' and siteid=" + siteid);
            try
            {
                // long.Parse throws on a missing or non-numeric field, which sends control to the
                // catch block. MaxMoney and MaxPayMoney instead fall back to "0".
                min = long.Parse(WapTool.getArryString(configVo.config, '|', 8));
                max = long.Parse(WapTool.getArryString(configVo.config, '|', 9));
                per = long.Parse(WapTool.getArryString(configVo.config, '|', 0));
                cou = long.Parse(WapTool.getArryString(configVo.config, '|', 17));
                MaxMoney = WapTool.getArryString(configVo.config, '|', 18);
                if (!WapTool.IsNumeric(MaxMoney)) MaxMoney = "0";

                MaxPayMoney = WapTool.getArryString(configVo.config, '|', 20);
                if (!WapTool.IsNumeric(MaxPayMoney)) MaxPayMoney = "0";

                endTimes = 5;
            }
            catch (Exception ex)
            {
                ShowTipInfo("此游戏还没有配置，请联系站长配置！", "games/happyTen/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }

            wap2_games_happyTen_BLL bookBll = new wap2_games_happyTen_BLL(InstanceName);
            bookVo = bookBll.GetModel(siteVo.siteid, long.Parse(id));
            if (bookVo == null)
            {
                ShowTipInfo("不存在此期！", "games/happyTen/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }
            else
            {
                if (bookVo.state != 0)
                {
                    ShowTipInfo("此期已结束下注！", "games/happyTen/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                }                
            }

            TimeSpan ts = bookVo.OpenTime - DateTime.Now;
            // Whole seconds left before the draw, truncated by cutting the number's text at '.'.
            // For example, 12.83 gives 12, and -3.5 gives -3.
            leftTime = long.Parse(ts.TotalSeconds.ToString().Split('.')[0]);

            if (leftTime < endTimes)
            {
                ShowTipInfo("最后" + endTimes + "秒不能投注了！", "games/happyTen/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }

            if (content.StartsWith(","))
            {
                content = WapTool.right(content, content.Length - 1);
            }

            wap2_games_happyTen_bet_BLL betBll = new wap2_games_happyTen_bet_BLL(InstanceName);
            // Counts the bets this user already has on this period, for comparison with cou.
            long mycount = betBll.GetListCount("siteid=" + siteid + " and userid=" + userid + " and  bookid=" + id);

            if (mycount >= cou && cou != 0)
            {
                ShowTipInfo("每期最多下" + cou + "注！您已下" + mycount + "注了！", "games/happyTen/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }

            if (action == "gomod")
            {
                try
                {
                    mymoney = GetRequestValue("mymoney");
                    content = GetRequestValue("content");

                    if (!WapTool.IsNumeric(mymoney))
                        mymoney = "0";

                    // num is counted before the leading comma is stripped from content.
                    num = GamesClassManager.Tool.CountNum(content);

                    if (content.StartsWith(","))
                    {
                        content = WapTool.right(content, content.Length - 1);
                    }
                    
                    // Types 3, 4 and 5 need exactly 2 numbers, 6, 13 and 14 need 3, 15 needs 4 and
                    // 16 needs 5. Types 1 and 2 have no fixed count here.
                    if (myhappyTen == "3" || myhappyTen == "4" || myhappyTen == "5")
                    {
                        if (num != 2)
                            ShowTipInfo("只能选2个号码！", "games/happyTen/doit.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;myhappyTen=" + myhappyTen + "&amp;id=" + bookVo.id);
                    }
                    if (myhappyTen == "6" || myhappyTen == "13" || myhappyTen == "14")
                    {
                        if (num != 3)
                            ShowTipInfo("只能选3个号码！", "games/happyTen/doit.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;myhappyTen=" + myhappyTen + "&amp;id=" + bookVo.id);
                    }
                    if (myhappyTen == "15")
                    {
                        if (num != 4)
                            ShowTipInfo("只能选4个号码！", "games/happyTen/doit.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;myhappyTen=" + myhappyTen + "&amp;id=" + bookVo.id);
                    }
                    if (myhappyTen == "16")
                    {
                        if (num != 5)
                            ShowTipInfo("只能选5个号码！", "games/happyTen/doit.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;myhappyTen=" + myhappyTen + "&amp;id=" + bookVo.id);
                    }
                    if (myhappyTen == "3" || myhappyTen == "4" || myhappyTen == "5")
                    {
                        // Each part is padded to two digits and content is rebuilt from them.
                        // Duplicates are checked after padding, so "7,07" becomes "07,07" and is
                        // rejected.
                        String[] a = content.Split(',');
                        if (a[0].Length == 1)
                            a[0] = "0" + a[0];

                        if (a[1].Length == 1)
                            a[1] = "0" + a[1];

                        content = a[0] + "," + a[1];
           
                        if (a[0] == a[1])
                        {
                            ShowTipInfo("两个数字不能相同！请重选。", "games/happyTen/doit.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;myhappyTen=" + myhappyTen + "&amp;id=" + id);
                        }
                    }
                    if (myhappyTen == "6" || myhappyTen == "13" || myhappyTen == "14")
                    {
                        // Same padding and duplicate check as above, for three picks; all three
                        // pairs are compared.
                        String[] a = content.Split(',');
                        if (a[0].Length == 1)
                            a[0] = "0" + a[0];

                        if (a[1].Length == 1)
                            a[1] = "0" + a[1];

                        if (a[2].Length == 1)
                            a[2] = "0" + a[2];

                        content = a[0] + "," + a[1] + "," + a[2];
                        if (a[0] == a[1] || a[0] == a[2] || a[1] == a[2])
                        {
                            ShowTipInfo("三个数字不能相同！请重选。", "games/happyTen/doit.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;myhappyTen=" + myhappyTen + "&amp;id=" + id);
                        }
                    }                    
                    if (myhappyTen == "15")
                    {
                        // Four picks: all six pairs are compared after padding.
                        String[] a = content.Split(',');
                        if (a[0].Length == 1)
                            a[0] = "0" + a[0];

                        if (a[1].Length == 1)
                            a[1] = "0" + a[1];

                        if (a[2].Length == 1)
                            a[2] = "0" + a[2];

                        if (a[3].Length == 1)
                            a[3] = "0" + a[3];

                        content = a[0] + "," + a[1] + "," + a[2] + "," + a[3];

                        if (a[0] == a[1] || a[0] == a[2] || a[1] == a[2]
                            || a[0] == a[3] || a[1] == a[3] || a[2] == a[3])
                        {
                            ShowTipInfo("四个数字不能相同！请重选。", "games/happyTen/doit.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;myhappyTen=" + myhappyTen + "&amp;id=" + id);
                        }
                    }
                    if (myhappyTen == "16")
                    {
                        // Five picks: all ten pairs are compared after padding.
                        String[] a = content.Split(',');
                        if (a[0].Length == 1)
                            a[0] = "0" + a[0];

                        if (a[1].Length == 1)
                            a[1] = "0" + a[1];

                        if (a[2].Length == 1)
                            a[2] = "0" + a[2];

                        if (a[3].Length == 1)
                            a[3] = "0" + a[3];

                        if (a[4].Length == 1)
                            a[4] = "0" + a[4];

                        content = a[0] + "," + a[1] + "," + a[2] + "," + a[3] + "," + a[4];
  
                        if (a[0] == a[1] || a[0] == a[2] || a[1] == a[2]
                            || a[0] == a[3] || a[1] == a[3] || a[2] == a[3]
                            || a[0] == a[4] || a[1] == a[4] || a[2] == a[4] || a[3] == a[4])
                        {
                            ShowTipInfo("五个数字不能相同！请重选。", "games/happyTen/doit.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;myhappyTen=" + myhappyTen + "&amp;id=" + id);
                        }
                    }

                    // A zero stake, empty content or no picks is rejected as "NUMBER".
                    if (mymoney == "0" || content.Trim()=="" || num == 0)
                    {
                        INFO = "NUMBER";
                    }
                    else
                    {
                        // a combination bet (types 3-16) costs one stake, whatever its pick count
                        if (userVo.money < long.Parse(mymoney) * (myhappyTen != "1" && myhappyTen != "2" ? 1 : num))
                        {
                            // For example, type 1 with 4 picks at a stake of 10 needs a balance of
                            // 40, while type 5 at a stake of 10 needs only 10.
                            INFO = "NOMONEY";
                        }
                        else
                        {
                            // min and max apply to the per-unit stake, not to the total charged.
                            if (long.Parse(mymoney) < min)
                            {
                                INFO = "NUMBER";
                            }
                            else
                            {
                                if (long.Parse(mymoney) > max)
                                {
                                    INFO = "NUMBER";
                                }
                                else
                                {
                                    if (myhappyTen != "1" && myhappyTen != "2") {
                                        // For every type other than 1 and 2, num becomes 1. The
                                        // limit checks, the stored num and the deduction therefore
                                        // all use one stake, while types 1 and 2 are charged per
                                        // pick.
                                        num = 1;
                                    }

                                    if (MaxMoney != "0")
                                    {
                                        // Sums the user's stakes already placed on this period
                                        // across all types. For example, 80 already staked plus 10
                                        // × num 3 gives 110, which exceeds a MaxMoney of 100 and
                                        // triggers the tip.
                                        long thisAllMoney = betBll.GetListCount_Money("siteid=" + siteid + " and userid=" + userid + " and  bookid=" + id);
                                        if ((thisAllMoney + (long.Parse(mymoney) * num)) > long.Parse(MaxMoney))
                                        {
                                            ShowTipInfo("每期最多投" + MaxMoney + "币！您已投" + thisAllMoney + "币了，加上本次投注币已超过最大限额！"
                                            , "games/happyTen/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                                        }
                                    }

                                    if (MaxPayMoney != "0")
                                    {
                                        // Same check, restricted to bets of this play type and
                                        // compared against MaxPayMoney.
                                        long thisAllMoney = betBll.GetListCount_Money("siteid=" + siteid + " and userid=" + userid + " and  bookid=" + id + " and types=" + long.Parse(myhappyTen));
                                        if ((thisAllMoney + (long.Parse(mymoney) * num)) > long.Parse(MaxPayMoney))
                                        {
                                            ShowTipInfo("每期每种玩法最多投" + MaxPayMoney + "币！您已投" + thisAllMoney + "币了，加上本次投注币已超过最大限额！"
                                            , "games/happyTen/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                                        }
                                    }                                        

                                    // The bet row starts with GetMoney, state and attribute at 0
                                    // and stores the picks as padded text in types_content.
                                    addVo.siteid = siteVo.siteid;
                                    
                                    addVo.bookid = long.Parse(id);
                                    addVo.years = bookVo.years;
                                    addVo.peroid = bookVo.period;
                                    addVo.userid = userVo.userid;
                                    addVo.nickname = userVo.nickname;

                                    addVo.types = long.Parse(myhappyTen);
                                    addVo.types_content = content;
                                    addVo.betTime = DateTime.Now;
                                    addVo.betMoney = long.Parse(mymoney);
                                    addVo.GetMoney = 0;

                                    addVo.state = 0;
                                    addVo.attribute = 0;

                                    addVo.num = num;

                                    // The bet row is inserted before the balance is reduced.
                                    betBll.Add(addVo);

                                    // The amount deducted is the stake times num, the same amount
                                    // used in the balance check.
                                    MainBll.UpdateSQL("update [user] set money=money- " + (long.Parse(mymoney) * num) + " where siteid=" + siteid + " and userid=" + userVo.userid);
                                    userVo = MainBll.GetModel(userVo.userid); // the page shows the balance after the bet

                                    // The bank log records the same amount as a negative value.
                                    SaveBankLog(userid, "游戏下注", "-" + (long.Parse(mymoney) * num).ToString(), userid, nickname, "快乐十分下注");

                                    // The daily counters carry on only while updateTime is today.
                                    // Otherwise they restart from this bet, and updateTime moves
                                    // to now; it changes only on such a reset.
                                    if (configVo.updateTime.Date == DateTime.Now.Date)
                                    {
                                        configVo.todayTimes = configVo.todayTimes + 1;
                                        configVo.todayMoney = configVo.todayMoney + long.Parse(mymoney) * num;
                                    }
                                    else
                                    {
                                        configVo.todayTimes =1;
                                        configVo.todayMoney =  long.Parse(mymoney) * num;
                                        configVo.updateTime = DateTime.Now;
                                    }
                                    configBll.Update(configVo);

                                    Action_user_doit(15);

                                    INFO = "OK";
                                }
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    // Any exception in the bet path is stored as text in ERROR, and INFO keeps
                    // whatever value it had reached.
                    ERROR = WapTool.ErrorToString(err.ToString());
                }
            }
        }
    }
}
