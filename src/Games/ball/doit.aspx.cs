/*
 * Places a bet on a ball match in a site's guessing game. Each load first runs the feature, login
 * and site-lock checks and reads the game's pipe-delimited config. It then loads the match by id
 * and refuses the request if the chosen play type's market is sealed, the match is active or
 * deleted, the user's pending selection is missing, belongs to another match or is older than 120
 * seconds, fewer than endTimes seconds remain, or the per-match bet count is used up. Only action
 * "goadd" validates the stake, writes a bet row whose odds come from the pending selection,
 * deducts the stake, logs it and updates the config's daily counters. The stake outcome is left in
 * INFO as NUMBER, NOMONEY or OK, and other refusals go through ShowTipInfo.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;
using System.Collections.Generic;
using BralaRia.ClassManager;
using GamesClassManager;

namespace BralaRia.WebSite.Games.ball
{
    public partial class doit : PageWap
    {
        /// <summary>
        /// Instance name handed to every BLL built in Page_Load, so the config, match, selection
        /// and bet lookups all use the same instance.
        /// </summary>
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string linkURL="";
        public string condition = "";
        public string ERROR = "";
        public string INFO = "";
        public string lpage = "";
        public string touserid = "";
        public string id = "";
        public string towin = "";
        public System.Text.StringBuilder strhtml = new System.Text.StringBuilder();

        public int kk = 1;
        public int index = 0;
        public long total = 0;
        public int pageSize = 10;
        public int CurrentPage = 1;
        public string ptype = "";
        public List<wap2_games_TBaPay_Model> listVo = null;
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

        public string page="";

        public string paytype = "";
        public string mymoney = "";

        /// <summary>
        /// Stake bounds read from config fields 1 and 2. A stake passes when min &lt;= stake &lt;=
        /// max, so with min 10 and max 1000 a stake of 1000 passes and 1001 sets INFO to NUMBER.
        /// </summary>
        public long min = 0;
        public long max = 0;

        /// <summary>
        /// Per-match bet count cap from config field 3; a value of 0 turns the cap off.
        /// </summary>
        public long cou = 0;

        /// <summary>
        /// Cut-off in whole seconds before the deadline; betting is refused once fewer than this
        /// many seconds remain.
        /// </summary>
        public long endTimes = 5;

        public long per = 0;
        /// <summary>
        /// Caps kept as strings from config fields 4 and 12. "0", which is also the fallback for a
        /// non-numeric value, disables the matching check.
        /// </summary>
        public string MaxMoney = "0";
        public string MaxPayMoney = "0";

        /// <summary>
        /// Whole seconds left until the match deadline, truncated toward zero, so it goes negative
        /// once the deadline has passed.
        /// </summary>
        public long leftTime2 = 0;
        /// <summary>
        /// The user's pending match selection. Its odds and handicap values, not the match row's,
        /// are copied onto the new bet.
        /// </summary>
        public wap2_games_TBaPay_Temp_Model tVo = null;
        public wap2_games_config_Model configVo = new wap2_games_config_Model();

        protected void Page_Load(object sender, EventArgs e)
        {
            CheckFunction("bal", 0);
            action = GetRequestValue("action");
            ptype= GetRequestValue("ptype");

            paytype = GetRequestValue("paytype");
            id = GetRequestValue("id");
            page = GetRequestValue("page");

            // Missing or non-numeric ptype and id fall back to "1" and "0" before they go into the
            // links and the match lookup.
            if (!WapTool.IsNumeric(ptype))
                ptype = "1";

            if (!WapTool.IsNumeric(id))
                id = "0";

            long paytypeValue;
            // Normalising through long.TryParse turns a value such as "07" into "7", so it matches
            // the string comparisons against "1" to "7" below. A value that does not parse is left
            // as sent and fails those comparisons.
            if (long.TryParse(paytype, out paytypeValue))
                paytype = paytypeValue.ToString();

            // The return path points at super_book_View with the same siteid, classid, ptype, id
            // and page as this request.
            IsLogin(userid, "games/ball/super_book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + id + "&amp;page=" + page);
            LockSite();
            BralaRia.ClassManager.BLL.wap2_games_config_BLL configBll = new BralaRia.ClassManager.BLL.wap2_games_config_BLL(InstanceName);
            // Config is looked up by game key and site. Its config field is one string split on
            // '|' and read by position.
            configVo = configBll.GetModel("gameen='ball' and siteid=" + siteid);
            try
            {
                // Fields are read by position: 0 per, 1 min, 2 max, 3 cou, 4 MaxMoney, 12
                // MaxPayMoney. For example "5|10|1000|3|5000" gives min 10, max 1000, cou 3 and
                // MaxMoney "5000". A missing config row or a non-numeric value in fields 0 to 3
                // lands in the catch, while fields 4 and 12 fall back to "0".
                min = long.Parse(WapTool.getArryString(configVo.config, '|', 1));
                max = long.Parse(WapTool.getArryString(configVo.config, '|', 2));
                per = long.Parse(WapTool.getArryString(configVo.config, '|', 0));
                cou = long.Parse(WapTool.getArryString(configVo.config, '|', 3));
                MaxMoney = WapTool.getArryString(configVo.config, '|', 4);
                if (!WapTool.IsNumeric(MaxMoney))
                    MaxMoney = "0";
                MaxPayMoney = WapTool.getArryString(configVo.config, '|', 12);

                if (!WapTool.IsNumeric(MaxPayMoney))
                    MaxPayMoney = "0";
                // endTimes is fixed at 5 here and is not read from config.
                endTimes = 5;

            }
            catch (Exception)
            {
                ShowTipInfo("此游戏还没有配置，请联系站长配置！", "games/ball/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }

            BralaRia.ClassManager.BLL.wap2_games_TBaList_BLL bookBll = new BralaRia.ClassManager.BLL.wap2_games_TBaList_BLL(InstanceName);
            bookVo = bookBll.GetModel(siteVo.siteid, long.Parse(id));
            if (bookVo == null)
            {
                ShowTipInfo("不存在此记录", "games/ball/index.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype);
            }

            // Each lock flag on the match seals one group of play types: p_isluckone covers 1 and
            // 2, p_islucktwo covers 3 and 4, and p_isluckthr covers 5 to 7. A sealed group only
            // refuses requests whose paytype falls in it, and the check runs even when action is
            // not "goadd".
            if (bookVo.p_isluckone == 1)
            {
                if (paytype == "1" || paytype == "2")
                {
                    ShowTipInfo("上下盘封盘，不能投注了！", "games/ball/book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + bookVo.ID + "&amp;page=" + page);
                }
            }

            if (bookVo.p_islucktwo == 1)
            {
                if (paytype == "3" || paytype == "4")
                {
                    ShowTipInfo("大小盘封盘，不能投注了！", "games/ball/book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + bookVo.ID + "&amp;page=" + page);
                }
            }


            if (bookVo.p_isluckthr == 1)
            {
                if (paytype == "5" || paytype == "6" || paytype == "7")
                {
                    ShowTipInfo("标准盘封盘，不能投注了！", "games/ball/book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + bookVo.ID + "&amp;page=" + page);
                }
            }



            // A match flagged as active or deleted accepts no bets for any play type.
            if (bookVo.p_active == 1)
            {
                ShowTipInfo("已开盘，不能投注了！", "games/ball/book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + bookVo.ID + "&amp;page=" + page);
            }

            if (bookVo.p_del == 1)
            {
                ShowTipInfo("已删除，不能投注了！", "games/ball/book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + bookVo.ID + "&amp;page=" + page);
            }


            BralaRia.ClassManager.BLL.wap2_games_TBaPay_Temp_BLL tBLL = new BralaRia.ClassManager.BLL.wap2_games_TBaPay_Temp_BLL(InstanceName);
            // The pending selection is looked up by site and user only, so one row is found
            // without the match id and must then be checked against the match being bet on.
            tVo = tBLL.GetModel("siteid=" + siteid + " and userid=" + userid);
            if (tVo == null)
            {
                ShowTipInfo("请先选择比赛，点击返回查看。", "games/ball/book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + bookVo.ID + "&amp;page=" + page);
            }
            else
            {
                // A selection made for a different match is refused; otherwise its odds would be
                // written onto this match's bet.
                if (tVo.bookid != bookVo.ID)
                {
                    ShowTipInfo("请先选择比赛，点击返回查看。", "games/ball/book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + bookVo.ID + "&amp;page=" + page);
                }

                // The selection expires 120 seconds after tVo.addtime. Elapsed time is truncated
                // to whole seconds, so 120.9 seconds still passes and 121.2 is refused.
                TimeSpan tt1 = DateTime.Now - tVo.addtime;
                long passedSeconds = long.Parse(tt1.TotalSeconds.ToString().Split('.')[0]);
                if (passedSeconds > 120)
                {
                    ShowTipInfo("选择了比赛后，您要在120秒内下注，已过" + passedSeconds + "秒，请返回重新选择比赛。", "games/ball/book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + bookVo.ID + "&amp;page=" + page);
                }

            }




            TimeSpan tt;

            // The deadline is p_oncetime when p_ison is 1, otherwise p_TPRtime.
            if (bookVo.p_ison == 1)
            {
                tt = bookVo.p_oncetime - DateTime.Now;//滚球
            }
            else
            {
                tt = bookVo.p_TPRtime - DateTime.Now;//提前
            }
            // TotalSeconds is truncated through its text form. For example, 4.8 seconds left
            // becomes 4, which is below endTimes of 5 and blocks the bet; -3.2 becomes -3 and also
            // blocks it.
            leftTime2 = long.Parse(tt.TotalSeconds.ToString().Split('.')[0]);

            if (leftTime2 < endTimes)
            {
                ShowTipInfo("最后" + endTimes + "秒或比赛时间已到，不能投注了！", "games/ball/book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + bookVo.ID + "&amp;page=" + page);
            }

           


            #region 检查该投注是否已经达到最大下注次数和金额

            BralaRia.ClassManager.BLL.wap2_games_TBaPay_BLL pBLL = new BralaRia.ClassManager.BLL.wap2_games_TBaPay_BLL(InstanceName);

            // Counts all of this user's bets on this match across every play type. It runs on
            // every load, so a full cap also refuses plain views. With cou 3 and 3 bets placed,
            // the tip is shown.
            long billssum = pBLL.GetListCount("siteid=" + siteid + " and payusid=" + userid + " and  bcid=" + id);
            if (cou != 0 && billssum >= cou)
            {
                ShowTipInfo("每场赛事最多下" + cou + "注！您已下" + billssum + "注了！", "games/ball/book_view.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;id=" + id + "&amp;page=" + page + "&amp;ptype=" + ptype + "");
            }

            #endregion




            // Only the "goadd" action places a bet; every other request ends after the checks
            // above.
            if (action == "goadd")
            {
                // paytype must be exactly one of "1" to "7" after normalisation.
                if (Array.IndexOf(new string[] { "1", "2", "3", "4", "5", "6", "7" }, paytype) < 0)
                {
                    ShowTipInfo("请选择投注玩法！", "games/ball/book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + bookVo.ID + "&amp;page=" + page);
                }
                // A missing or non-numeric stake becomes "0" and is reported as INFO "NUMBER"
                // without touching the balance.
                mymoney = GetRequestValue("mymoney");
                if (!WapTool.IsNumeric(mymoney))
                    mymoney = "0";
                if (mymoney == "0")
                {
                    INFO = "NUMBER";
                }
                else
                {
                    // The balance is checked before the range, so NOMONEY takes precedence. For
                    // example, a balance of 50, a stake of 100 and a min of 200 gives NOMONEY, not
                    // NUMBER.
                    if (userVo.money < long.Parse(mymoney))
                    {
                        INFO = "NOMONEY";
                    }
                    else
                    {
                        if (long.Parse(mymoney) < min)
                        {
                            INFO = "NUMBER";
                        }
                        else if (long.Parse(mymoney) > max)
                        {
                            INFO = "NUMBER";
                        }
                        else
                        {


                            // Checks the total staked on this match across all play types. With
                            // MaxMoney 5000 and 4800 already staked, a stake of 200 is allowed
                            // (5000 is not above 5000) and 300 is refused.
                            if (MaxMoney != "0")
                            {
                                long payMoneySum = pBLL.GetListCount_Money("siteid=" + siteid + " and payusid=" + userid + " and  bcid=" + id);
                                if ((payMoneySum + long.Parse(mymoney)) > long.Parse(MaxMoney))
                                {
                                    ShowTipInfo("每场赛事最多投" + MaxMoney + "币！您已投" + payMoneySum + "币了，加上本次投注币已超过最大限额！", "games/ball/book_view.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;id=" + id + "&amp;page=" + page + "&amp;ptype=" + ptype + "");
                                }
                            }
                            // The same sum restricted to the chosen paytype, so each play type has
                            // its own cap per match.
                            if (MaxPayMoney != "0")
                            {
                                long payMoneySum = pBLL.GetListCount_Money("siteid=" + siteid + " and payusid=" + userid + " and  bcid=" + id + " and paytype=" + long.Parse(paytype));
                                if ((payMoneySum + long.Parse(mymoney)) > long.Parse(MaxPayMoney))
                                {
                                    ShowTipInfo("每场赛事中的每种玩法最多投" + MaxPayMoney + "币！您已投" + payMoneySum + "币了，加上本次投注币已超过最大限额！", "games/ball/book_view.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;id=" + id + "&amp;page=" + page + "&amp;ptype=" + ptype + "");
                                }
                            }


                            // Builds the new bet row. Its result, payout, active and state fields
                            // start at 0, and paytimes is the current time.
                            BralaRia.ClassManager.BLL.wap2_games_TBaPay_BLL billsBLL = new BralaRia.ClassManager.BLL.wap2_games_TBaPay_BLL(InstanceName);
                            wap2_games_TBaPay_Model billsVo = new wap2_games_TBaPay_Model();
                            billsVo.siteid = siteVo.siteid;
                            billsVo.types = 0;
                            billsVo.payusid = userVo.userid;
                            billsVo.payusname = userVo.nickname;
                            billsVo.bcid = bookVo.ID;
                            billsVo.pType = bookVo.p_type;
                            billsVo.PayType = long.Parse(paytype);
                            billsVo.payCent = long.Parse(mymoney);

                            // Odds go into payonLuone, payonLutwo and payonLuthr by group: the
                            // handicap pair for types 1 and 2, the big/small pair for 3 and 4, and
                            // the home/draw/away triple for 5 to 7. The third slot is 0 for the
                            // two-way groups.
                            if (billsVo.PayType == 1 || billsVo.PayType == 2)
                            {
                                billsVo.payonLuone = tVo.p_one_lu;
                                billsVo.payonLutwo = tVo.p_two_lu;
                                billsVo.payonLuthr = 0;
                            }
                            else if (billsVo.PayType == 3 || billsVo.PayType == 4)
                            {
                                billsVo.payonLuone = tVo.p_big_lu;
                                billsVo.payonLutwo = tVo.p_small_lu;
                                billsVo.payonLuthr = 0;
                            }
                            else if (billsVo.PayType == 5 || billsVo.PayType == 6 || billsVo.PayType == 7)
                            {
                                billsVo.payonLuone = tVo.p_bzs_lu;
                                billsVo.payonLutwo = tVo.p_bzp_lu;
                                billsVo.payonLuthr = tVo.p_bzx_lu;
                            }

                            // payview is a display line in [url=...] markup with a literal [sid]
                            // placeholder. Team names come from the match, the line and odds come
                            // from the selection, and the stake comes from mymoney followed by the
                            // site's currency name.
                            if (billsVo.PayType == 1)
                            {
                                string pressTeam = "";
                                // When p_type is 1, the handicap is rendered through the Tool name
                                // conversions of p_pn and p_pk. Otherwise p_pk is shown with two
                                // decimals, so 0.5 appears as "0.50".
                                if (bookVo.p_type == 1)
                                {
                                    pressTeam = Tool.GetBallCNname_from_p_pn(tVo.p_pn) + "." + Tool.GetBallCNname_from_p_pk(tVo.p_pk);
                                }
                                else
                                {
                                    pressTeam = tVo.p_pk.ToString("f2");
                                }
                                billsVo.payview = "[url=/games/ball/book_view.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;id=" + bookVo.ID + "&amp;ptype=" + bookVo.p_type + "&amp;sid=[sid]]" + bookVo.p_one + "(" + pressTeam + ")" + bookVo.p_two + "[/url]压" + bookVo.p_one + "(" + tVo.p_one_lu.ToString("f2") + "),投" + mymoney + siteVo.sitemoneyname;
                            }
                            else if (billsVo.PayType == 2)
                            {
                                string pressTeam = "";
                                if (bookVo.p_type == 1)
                                {
                                    pressTeam = Tool.GetBallCNname_from_p_pn(tVo.p_pn) + "." + Tool.GetBallCNname_from_p_pk(tVo.p_pk);
                                }
                                else
                                {
                                    pressTeam = tVo.p_pk.ToString("f2");
                                }
                                billsVo.payview = "[url=/games/ball/book_view.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;id=" + bookVo.ID + "&amp;ptype=" + bookVo.p_type + "&amp;sid=[sid]]" + bookVo.p_one + "(" + pressTeam + ")" + bookVo.p_two + "[/url]压" + bookVo.p_two + "(" + tVo.p_two_lu.ToString("f2") + "),投" + mymoney + siteVo.sitemoneyname;
                            }
                            else if (billsVo.PayType == 3)
                            {
                                string pressTeam = "";
                                // Over/under types follow the same split, using p_dx_pk alone for
                                // the line.
                                if (bookVo.p_type == 1)
                                {
                                    pressTeam = Tool.GetBallCNname_from_p_dx_pk(tVo.p_dx_pk);
                                }
                                else
                                {
                                    pressTeam = tVo.p_dx_pk.ToString("f2");
                                }
                                billsVo.payview = "[url=/games/ball/book_view.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;id=" + bookVo.ID + "&amp;ptype=" + bookVo.p_type + "&amp;sid=[sid]]" + bookVo.p_one + "(大小球" + pressTeam + ")" + bookVo.p_two + "[/url]压大球(" + tVo.p_big_lu.ToString("f2") + "),投" + mymoney + siteVo.sitemoneyname;
                            }
                            else if (billsVo.PayType == 4)
                            {
                                string pressTeam = "";
                                if (bookVo.p_type == 1)
                                {
                                    pressTeam = Tool.GetBallCNname_from_p_dx_pk(tVo.p_dx_pk);
                                }
                                else
                                {
                                    pressTeam = tVo.p_dx_pk.ToString("f2");
                                }
                                billsVo.payview = "[url=/games/ball/book_view.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;id=" + bookVo.ID + "&amp;ptype=" + bookVo.p_type + "&amp;sid=[sid]]" + bookVo.p_one + "(大小球" + pressTeam + ")" + bookVo.p_two + "[/url]压小球(" + tVo.p_small_lu.ToString("f2") + "),投" + mymoney + siteVo.sitemoneyname;
                            }
                            else if (billsVo.PayType == 5)
                            {
                                // The three-way types show all three odds in the link text, then
                                // the odds of the picked outcome after it.
                                string pressTeam = "主" + tVo.p_bzs_lu.ToString("f2") + "|" + "平" + tVo.p_bzp_lu.ToString("f2") + "|" + "客" + tVo.p_bzx_lu.ToString("f2");
                                billsVo.payview = "[url=/games/ball/book_view.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;id=" + bookVo.ID + "&amp;ptype=" + bookVo.p_type + "&amp;sid=[sid]]" + bookVo.p_one + "(" + pressTeam + ")" + bookVo.p_two + "[/url]压主胜(" + tVo.p_bzs_lu.ToString("f2") + "),投" + mymoney + siteVo.sitemoneyname;
                            }
                            else if (billsVo.PayType == 6)
                            {
                                string pressTeam = "主" + tVo.p_bzs_lu.ToString("f2") + "|" + "平" + tVo.p_bzp_lu.ToString("f2") + "|" + "客" + tVo.p_bzx_lu.ToString("f2");
                                billsVo.payview = "[url=/games/ball/book_view.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;id=" + bookVo.ID + "&amp;ptype=" + bookVo.p_type + "&amp;sid=[sid]]" + bookVo.p_one + "(" + pressTeam + ")" + bookVo.p_two + "[/url]压平手(" + tVo.p_bzp_lu.ToString("f2") + "),投" + mymoney + siteVo.sitemoneyname;
                            }
                            else if (billsVo.PayType == 7)
                            {
                                string pressTeam = "主" + tVo.p_bzs_lu.ToString("f2") + "|" + "平" + tVo.p_bzp_lu.ToString("f2") + "|" + "客" + tVo.p_bzx_lu.ToString("f2");
                                billsVo.payview = "[url=/games/ball/book_view.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;id=" + bookVo.ID + "&amp;ptype=" + bookVo.p_type + "&amp;sid=[sid]]" + bookVo.p_one + "(" + pressTeam + ")" + bookVo.p_two + "[/url]压客胜(" + tVo.p_bzx_lu.ToString("f2") + "),投" + mymoney + siteVo.sitemoneyname;
                            }

                            // Line values are copied from the selection, so the bet records the
                            // line the user selected rather than the value on the match row.
                            billsVo.p_pk = tVo.p_pk;
                            billsVo.p_dx_pk = tVo.p_dx_pk;
                            billsVo.p_pn = tVo.p_pn;
                            billsVo.p_result_one = 0;
                            billsVo.p_result_two = 0;
                            billsVo.p_active = 0;
                            billsVo.p_case = 0;
                            billsVo.p_getMoney = 0;
                            billsVo.paytimes = DateTime.Now;
                            billsVo.p_result_temp1 = 0;
                            billsVo.p_result_temp2 = 0;
                            billsVo.itypes = 0;
                            billsVo.state = 0;
                            billsBLL.Add(billsVo);

                            // The balance is reduced with a relative SQL update on [user] instead
                            // of writing userVo.money back. The bet row has already been added
                            // before this deduction runs.
                            MainBll.UpdateSQL("update [user] set money=money- " + long.Parse(mymoney) + " where siteid=" + siteid + " and userid=" + userVo.userid + "");
                            // The bank log records the stake as a negative amount.
                            SaveBankLog(userid, "游戏下注", "-" + long.Parse(mymoney), userid, nickname, "球猜竟猜下注");

                            // Daily counters reset when updateTime falls on an earlier date. For
                            // example, a last update yesterday and a stake of 200 give todayTimes
                            // 1 and todayMoney 200, while a bet on the same day adds 1 and 200 to
                            // the existing totals. updateTime only moves on the first bet of a
                            // day.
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


                            // OK is set only after the bet insert, balance update, log entry and
                            // config update have all been issued.
                            INFO = "OK";


                        }
                    }
                }
            }
        }
    }
}
