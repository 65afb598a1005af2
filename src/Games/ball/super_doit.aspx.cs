/*
 * Handles one request against a member's unpublished multi-match slip. It reads the site's
 * ball-game settings, finds or creates the slip, and, when a match id is given, either deletes
 * that match's bets from the slip or validates and stores one new bet. It then loads every bet in
 * the slip into listVo. A new bet needs a pick row in the temp table for the same user and match,
 * no older than 120 seconds, and its odds and handicap values are copied from that row rather than
 * from the match. The slip's ID is the shared key: each bet stores it in types, and deletion and
 * listing both filter on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;

using BralaRia.ClassManager;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.DAL;
using BralaRia.ClassManager.IDAL;
using BralaRia.ClassManager.DALFactory;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.WinForm;


namespace BralaRia.WebSite.Games.ball
{
    /// <summary>
    /// Adds or removes one bet on a match in the member's open slip, then lists the member's bets in
    /// that slip.
    /// </summary>
    public class super_doit : PageWap
    {
        string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";
        public string INFO = "";

        public string lpage = "";
        public string touserid = "";
        public string id = ""; //传入的比赛ID
        public string towin = "";
        public StringBuilder strhtml = new StringBuilder();
        public int kk = 1;
        public int index = 0;
        public long total = 0;
        public int pageSize = 10;
        public int CurrentPage = 1;
        public string ptype = "";
        /// <summary>
        /// Filled at the end of Page_Load with every bet whose types equals the slip's ID, whether
        /// or not this request added or deleted one.
        /// </summary>
        public List<wap2_games_TBaPay_Model> listVo = null;
        /// <summary>
        /// The match being bet on; loaded only when id is nonzero and action is not del, so it
        /// stays null on deletes and on plain listing.
        /// </summary>
        public wap2_games_TBaList_Model bookVo = null;

        public long paytype1 = 0;
        public long paytype2 = 0;
        public long paytype3 = 0;
        public long paytype4 = 0;
        public long paytype5 = 0;
        public long paytype6 = 0;
        public long paytype7 = 0;
        public long payCount = 0;
        public decimal payCountMoney = 0;
        public string p_del = "";
        public string p_isluckthr = "";
        public string p_islucktwo = "";
        public string p_isluckone = "";
        public string page = "";
        public string paytype = "";

        public string mymoney = "";

        /// <summary>
        /// Filled from fields 8, 9, 10 and 11 of the '|'-separated game config string.
        /// </summary>
        public long min = 0;
        public long max = 0;
        public long min_ball = 0;
        public long max_ball = 0;

        public long cou = 0;
        /// <summary>
        /// Seconds before the match deadline at which betting closes; a bet is refused once the
        /// whole seconds left fall below this value.
        /// </summary>
        public long endTimes = 5;
        public long per = 0;

        public string MaxMoney = "0";


        public wap2_games_TBaPay_Temp_Model tVo = null;
        /// <summary>
        /// The member's unpublished slip; after the lookup-or-create step it always holds a slip,
        /// and its ID ties each bet to it.
        /// </summary>
        public wap2_games_TBaPay_super_Model sVo = null;

        /// <summary>
        /// Whole seconds from now to the match deadline, truncated by dropping the fraction;
        /// negative once the deadline has passed.
        /// </summary>
        public long leftTime2 = 0;

        //基本参数初始化结束
        public wap2_games_config_Model configVo = new wap2_games_config_Model();

        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            ptype = GetRequestValue("ptype");
            paytype = GetRequestValue("paytype");
            id = GetRequestValue("id");
            page = GetRequestValue("page");
            // Non-numeric ptype falls back to 1 and id to 0; id 0 means no bet is added or
            // removed, only the slip is ensured and listed.
            if (!WapTool.IsNumeric(ptype)) ptype = "1";
            if (!WapTool.IsNumeric(id)) id = "0";

            // The return path rebuilds the match view with the same siteid, classid, ptype, id and
            // page.
            IsLogin(userid, "games/ball/super_book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + id + "&amp;page=" + page);
            LockSite();

            #region  //游戏基本信息1及验证
            wap2_games_config_BLL configBll = new wap2_games_config_BLL(InstanceName);
            // Settings row for the ball game on this site; its config field is a '|'-separated
            // list read by position below.
            configVo = configBll.GetModel("gameen='ball' and siteid=" + siteid);
            // A non-numeric field, or a null configVo whose config read throws, lands in the catch
            // and shows the not-configured tip.
            try
            {
                min = long.Parse(WapTool.getArryString(configVo.config, '|', 8));
                max = long.Parse(WapTool.getArryString(configVo.config, '|', 9));
                min_ball = long.Parse(WapTool.getArryString(configVo.config, '|', 10));
                max_ball = long.Parse(WapTool.getArryString(configVo.config, '|', 11));
                per = long.Parse(WapTool.getArryString(configVo.config, '|', 0));
                cou = long.Parse(WapTool.getArryString(configVo.config, '|', 3));
                // MaxMoney stays a string; a non-numeric value becomes "0" instead of throwing,
                // unlike the long.Parse fields above.
                MaxMoney = WapTool.getArryString(configVo.config, '|', 4);
                if (!WapTool.IsNumeric(MaxMoney)) MaxMoney = "0";

                // Fixed at 5 seconds here rather than read from the config string.
                endTimes = 5;
            }
            catch (Exception)
            {
                ShowTipInfo("此游戏还没有配置，请联系站长配置！", "games/ball/index.aspx?siteid=" + siteid + "&amp;classid=" + classid + "");
            }
            #endregion
        

            #region  //创建投注id值

            wap2_games_TBaPay_super_BLL spayBll = new wap2_games_TBaPay_super_BLL(InstanceName);
            // Each member has at most one unpublished slip (is_open=0). When none exists, this
            // page creates it with the member as its owner, and every bet below is tied to it
            // through types.
            sVo = spayBll.GetModel(" siteid=" + siteid + " and payusid=" + userid + " and is_open=0"); //判断超级号的

            // No open slip yet: build one with empty text fields, zero amounts and state, stamped
            // with the current time.
            if (sVo == null)
            {
                sVo = new wap2_games_TBaPay_super_Model();

                sVo.siteid = siteVo.siteid;
                sVo.payusid = userVo.userid;
                sVo.payusname = userVo.nickname;
                sVo.is_open = 0;
                sVo.payview = "";
                sVo.payViewTime = "";
                sVo.bcid = "";
                sVo.pType = "";
                sVo.PayType = "";
                sVo.payCent = 0;
                sVo.payvieInfo = "";
                sVo.payonLuone = "";
                sVo.payonLutwo = "";
                sVo.payonLuthr = "";
                sVo.p_pk = "";
                sVo.p_dx_pk = "";
                sVo.p_pn = "";
                sVo.p_result = "";
                sVo.p_active = 0;
                sVo.p_case = 0;
                sVo.p_getMoney = 0;
                sVo.paytimes = DateTime.Now;
                sVo.itypes = 0;
                sVo.state = 0;

                // The ID returned by Add becomes the slip's key, so bets written later in this
                // same request can reference it through types.
                sVo.ID = spayBll.Add(sVo);
            }
            #endregion


            // With id 0 nothing is added or removed; the request only ensures the slip and lists
            // its bets.
            if (id != "0")
            {
                #region //投注及删除处理
                // Validation runs only for adds; a delete goes straight to removal without loading
                // the match.
                if (action != "del")
                {

                    wap2_games_TBaList_BLL bookBll = new wap2_games_TBaList_BLL(InstanceName);
                    bookVo = bookBll.GetModel(siteVo.siteid, long.Parse(id));
                    if (bookVo == null)
                    {

                        ShowTipInfo("不存在此记录", "games/ball/index.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "");

                    }
                    if (bookVo != null)
                    {
                        // paytype must be one of 1 to 7, in three groups matching the comments
                        // below: 1-2 up/down handicap, 3-4 big/small, 5-7 the standard
                        // home/draw/away market.
                        if (Array.IndexOf(new string[] { "1", "2", "3", "4", "5", "6", "7" }, paytype) < 0)
                        {
                            ShowTipInfo("请选择投注玩法！", "games/ball/super_book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + bookVo.ID + "&amp;page=" + page);
                        }
                        // Each lock flag closes only its own group: p_isluckone blocks paytypes
                        // 1-2, p_islucktwo 3-4, p_isluckthr 5-7.
                        if (bookVo.p_isluckone == 1)
                        {
                            if (paytype == "1" || paytype == "2")
                            {


                                ShowTipInfo("上下盘封盘，不能投注了！", "games/ball/super_book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + bookVo.ID + "&amp;page=" + page);
                            }
                        }
                        if (bookVo.p_islucktwo == 1)
                        {
                            if (paytype == "3" || paytype == "4")
                            {

                                ShowTipInfo("大小盘封盘，不能投注了！", "games/ball/super_book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + bookVo.ID + "&amp;page=" + page);
                            }
                        }
                        if (bookVo.p_isluckthr == 1)
                        {
                            if (paytype == "5" || paytype == "6" || paytype == "7")
                            {

                                ShowTipInfo("标准盘封盘，不能投注了！", "games/ball/super_book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + bookVo.ID + "&amp;page=" + page);
                            }

                        }

                        // p_active 1 or p_del 1 refuses every paytype, whatever the lock flags
                        // say.
                        if (bookVo.p_active == 1)
                        {
                            ShowTipInfo("已开盘，不能投注了！", "games/ball/super_book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + bookVo.ID + "&amp;page=" + page);
                        }
                        if (bookVo.p_del == 1)
                        {
                            ShowTipInfo("已删除，不能投注了！", "games/ball/super_book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + bookVo.ID + "&amp;page=" + page);
                        }

                        wap2_games_TBaPay_Temp_BLL tempBll = new wap2_games_TBaPay_Temp_BLL(InstanceName);
                        // The pick row is looked up per site and user, not per match, so a member
                        // has one current pick and it must point to this match.
                        tVo = tempBll.GetModel("siteid=" + siteid + " and userid=" + userid);

                        if (tVo == null)
                        {

                            // No pick row exists at all for this user on this site.
                            ShowTipInfo("请先选择比赛，点击返回查看。", "games/ball/super_book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + bookVo.ID + "&amp;page=" + page);
                        }
                        else
                        {


                            if (tVo.bookid != bookVo.ID)
                            {

                                ShowTipInfo("请先选择比赛，点击 返回 查看。", "games/ball/super_book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + bookVo.ID + "&amp;page=" + page);
                            }

                            // Age of the pick: picked 125.7 seconds ago gives "125" after the
                            // split, which exceeds 120 and refuses the bet.
                            TimeSpan ts01 = DateTime.Now - tVo.addtime;

                            long ss = long.Parse(ts01.TotalSeconds.ToString().Split('.')[0]);

                            if (ss > 120)
                            {

                                ShowTipInfo("选择了比赛后，您要在120秒内下注，已过" + ss + "秒，请返回重新选择比赛。", "games/ball/super_book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + bookVo.ID + "&amp;page=" + page);
                            }


                        }
                     

                        // The deadline is p_oncetime when p_ison is 1, otherwise the match time
                        // p_TPRtime.
                        TimeSpan ts02;
                        if (bookVo.p_ison == 1)
                        {
                            ts02 = bookVo.p_oncetime - DateTime.Now;
                        }
                        else
                        {
                            ts02 = bookVo.p_TPRtime - DateTime.Now;
                        }
                        // Example: 4.9 seconds left truncates to 4, below endTimes of 5, so the
                        // bet is refused; 5.2 seconds gives 5 and passes.
                        leftTime2 = long.Parse(ts02.TotalSeconds.ToString().Split('.')[0]);
                        if (leftTime2 < endTimes)
                        {
                            ShowTipInfo("最后" + endTimes + "秒或比赛时间已到，不能投注了！", "games/ball/super_book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + bookVo.ID + "&amp;page=" + page);
                        }

                    }
                }

                if (action == "del")
                {
                    // Removes the member's bets on this match in the current slip, whatever their
                    // paytype.
                    MainBll.UpdateSQL("delete from wap2_games_TBaPay where siteid=" + siteid + " and payusid=" + userid + " and types=" + sVo.ID + " and bcid=" + long.Parse(id));
                }
                else
                {
                    wap2_games_TBaPay_BLL payBll = new wap2_games_TBaPay_BLL(InstanceName);
                    // Counts bets on this match in this slip regardless of paytype, so this page
                    // adds at most one bet per match to a slip; changing the pick needs a delete
                    // first.
                    int payCounts = payBll.GetListCount(" siteid=" + siteid + " and payusid=" + userid + " and types=" + sVo.ID + " and bcid=" + bookVo.ID + "");

                    if (payCounts == 0)
                    {//没有重复，才进行投注，做简单防刷新操作

                        // New bet row, tied to the slip through types and to the match through
                        // bcid.
                        wap2_games_TBaPay_Model payVo = new wap2_games_TBaPay_Model();

                        payVo.types = sVo.ID;
                        payVo.siteid = siteVo.siteid;
                        payVo.payusid = userVo.userid;
                        payVo.payusname = userVo.nickname;
                        payVo.bcid = bookVo.ID;
                        payVo.pType = bookVo.p_type;
                        // Parsed from the paytype already matched against "1" to "7" above.
                        payVo.PayType = long.Parse(paytype);

                        // payCent is stored as 0 on each bet row.
                        payVo.payCent = 0;

                        // Odds come from the pick row tVo, so the bet keeps the prices shown when
                        // the match was chosen; for the two-way groups payonLuthr is 0.
                        if (payVo.PayType == 1 || payVo.PayType == 2)//上下盘，共用一个赔率
                        {
                            payVo.payonLuone = tVo.p_one_lu;
                            payVo.payonLutwo = tVo.p_two_lu;
                            payVo.payonLuthr = 0;

                        }
                        else if (payVo.PayType == 3 || payVo.PayType == 4)//大小盘，共用一个赔率
                        {
                            payVo.payonLuone = tVo.p_big_lu;
                            payVo.payonLutwo = tVo.p_small_lu;
                            payVo.payonLuthr = 0;
                        }
                        else if (payVo.PayType == 5 || payVo.PayType == 6 || payVo.PayType == 7)//标准盘，共用一个赔率
                        {
                            payVo.payonLuone = tVo.p_bzs_lu;
                            payVo.payonLutwo = tVo.p_bzp_lu;
                            payVo.payonLuthr = tVo.p_bzx_lu;
                        }


                        // Every kind builds its display text; kinds 5 to 7 show the three odds of
                        // the standard market and the one chosen.
                        string payvie = "";
                        if (payVo.PayType == 1)//上下盘，投在上盘，投注信息
                        {
                            if (bookVo.p_type == 1)//如果是中文盘，用GetBallCNname_from_p_pk()函数处理成中文显示
                            {
                                payvie = GamesClassManager.Tool.GetBallCNname_from_p_pn(tVo.p_pn) + "." + GamesClassManager.Tool.GetBallCNname_from_p_pk(tVo.p_pk);
                            }
                            else
                            {
                                // Non-Chinese markets show the raw handicap with two decimals,
                                // e.g. 1 becomes "1.00" and 0.25 stays "0.25".
                                payvie = tVo.p_pk.ToString("f2");
                            }
                            // The display text joins parts with the [br] marker: both teams, the
                            // match time, then the handicap text, the side picked and its odds to
                            // two decimals.
                            payVo.payview = bookVo.p_one + " VS " + bookVo.p_two + "[br]比赛时间:" + bookVo.p_TPRtime + "[br]" + payvie + "压" + bookVo.p_one + ",赔率:" + tVo.p_one_lu.ToString("f2");
                        }
                        else if (payVo.PayType == 2) //上下盘，投在下盘
                        {
                            if (bookVo.p_type == 1)//如果是中文盘，用GetBallCNname_from_p_pk()函数处理成中文显示
                            {
                                payvie = GamesClassManager.Tool.GetBallCNname_from_p_pn(tVo.p_pn) + "." + GamesClassManager.Tool.GetBallCNname_from_p_pk(tVo.p_pk);
                            }
                            else
                            {
                                payvie = tVo.p_pk.ToString("f2");
                            }
                            payVo.payview = bookVo.p_one + " VS " + bookVo.p_two + "[br]比赛时间:" + bookVo.p_TPRtime + "[br]" + payvie + "压" + bookVo.p_two + ",赔率:" + tVo.p_two_lu.ToString("f2");

                        }
                        else if (payVo.PayType == 3) //大小盘，投在大盘
                        {

                            if (bookVo.p_type == 1)//如果是中文盘，用GetBallCNname_from_p_dx_pk()函数处理成中文显示
                            {
                                payvie = GamesClassManager.Tool.GetBallCNname_from_p_dx_pk(tVo.p_dx_pk);
                            }
                            else
                            {
                                payvie = tVo.p_dx_pk.ToString("f2");
                            }
                            // Big/small text shows the goal line, the side picked and the big-ball
                            // odds from the pick row.
                            payVo.payview = bookVo.p_one + " VS " + bookVo.p_two + "[br]比赛时间:" + bookVo.p_TPRtime + "[br]大小球" + payvie + "压大球,赔率" + tVo.p_big_lu.ToString("f2");
                        }
                        else if (payVo.PayType == 4)//大小盘，投在小盘
                        {

                            if (bookVo.p_type == 1)//如果是中文盘，用GetBallCNname_from_p_dx_pk()函数处理成中文显示
                            {
                                payvie = GamesClassManager.Tool.GetBallCNname_from_p_dx_pk(tVo.p_dx_pk);
                            }
                            else
                            {
                                payvie = tVo.p_dx_pk.ToString("f2");
                            }
                            payVo.payview = bookVo.p_one + " VS " + bookVo.p_two + "[br]比赛时间:" + bookVo.p_TPRtime + "[br]大小球" + payvie + "压小球,赔率:" + tVo.p_small_lu.ToString("f2");

                        }
                        else if (payVo.PayType == 5 || payVo.PayType == 6 || payVo.PayType == 7)//标准盘，投在主胜、平或客胜
                        {
                            payvie = "主" + tVo.p_bzs_lu.ToString("f2") + "|" + "平" + tVo.p_bzp_lu.ToString("f2") + "|" + "客" + tVo.p_bzx_lu.ToString("f2");
                            // The nested conditionals pick label and odds together: PayType 5
                            // gives "主胜" with p_bzs_lu, 6 gives "平手" with p_bzp_lu, 7 gives "客胜"
                            // with p_bzx_lu.
                            payVo.payview = bookVo.p_one + " VS " + bookVo.p_two + "[br]比赛时间:" + bookVo.p_TPRtime + "[br]" + payvie + "压" + (payVo.PayType == 5 ? "主胜" : payVo.PayType == 6 ? "平手" : "客胜") + ",赔率:" + (payVo.PayType == 5 ? tVo.p_bzs_lu : payVo.PayType == 6 ? tVo.p_bzp_lu : tVo.p_bzx_lu).ToString("f2");
                        }


                        // The handicap values stored on the bet come from the pick row, the same
                        // source as its odds.
                        payVo.p_pk = tVo.p_pk;
                        payVo.p_dx_pk = tVo.p_dx_pk;
                        payVo.p_pn = tVo.p_pn;
                        // Result, state and payout fields start at zero for a new bet.
                        payVo.p_result_one = 0;
                        payVo.p_result_two = 0;
                        payVo.p_active = 0;
                        payVo.p_case = 0;
                        payVo.p_getMoney = 0;
                        payVo.paytimes = DateTime.Now;
                        payVo.p_result_temp1 = 0;
                        payVo.p_result_temp2 = 0;
                        payVo.itypes = 0;
                        payVo.state = 0;
                        payBll.Add(payVo);

                    }
                }

                #endregion
            }
            //显示信息或跳转

            wap2_games_TBaPay_BLL bets = new wap2_games_TBaPay_BLL(InstanceName);
            // Runs after any change above, so the list reflects this request's add or delete.
            listVo = bets.GetListVo("siteid=" + siteid + " and payusid=" + userid + " and types=" + sVo.ID + "");


            //查询完毕
        }
    }
}
