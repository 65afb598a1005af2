/*
 * Takes a logged-in player's bet on one round of the waBao game. Page_Load reads the stake limits
 * and caps from the site's waBao config string and loads the round by id. It shows a tip when the
 * round is missing, is not open (state other than 0), is within endTimes seconds of its open time,
 * or when the player already holds the per-round number of bets. On action gomod it validates the
 * stake and selection, checks the per-round and per-type money caps, stores the bet and takes
 * stake times count from the balance. It also writes a bank log and updates the game's daily
 * totals; INFO or ERROR carries the result.
 */
using System;
using System.Net.Sockets;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ClassCollection;
using WapNetSite;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Tool;
using GamesClassManager;
namespace BralaRia.WebSite.Games.waBao
{
    public class doit : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime"); //游戏间隔时间 秒
        public string action = "";
        public string page = "";
        public string INFO = "";
        public string ERROR = "";
        public string mymoney = "";
        public string mywaBao = "";
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        public wap2_games_waBao_Model bookVo = new wap2_games_waBao_Model();
        /// <summary>
        /// Bet row filled and added during gomod; one row covers the whole selection, and num holds
        /// how many picks it counts.
        /// </summary>
        public wap2_games_waBao_bet_Model addVo = new wap2_games_waBao_bet_Model(); //游戏下注
        public long min = 0;
        public long max = 0;
        public long per = 0;
        public long leftTime = 0;
        public long tol = 0;
        public string id = "";
        /// <summary>
        /// Seconds before the open time when betting closes. The try block below sets it to 10 once
        /// the config parses, so the 30 stands only when parsing fails.
        /// </summary>
        public int endTimes = 30; //最后30秒不能下注
        public string content = "";

        public string selcontent = "";
        public string selurl = "";
        public long num = 0;
        public long cou = 0;
        /// <summary>
        /// Per-round and per-type money caps as text, read from config fields 19 and 20; "0" turns
        /// the cap off.
        /// </summary>
        public string MaxMoney = "";
        public string MaxPayMoney = "";
        //----------------------
        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            id = GetRequestValue("id");
            mywaBao = GetRequestValue("mywaBao");
            selcontent = GetRequestValue("selcontent");
            selurl = GetRequestValue("selurl");


            // Selection step: the new pick is appended with a comma to the list carried in selurl,
            // and num is recounted from the result. This runs before the login check.
            if (action == "sel")
            {
                selurl = selurl + "," + selcontent;
                num = Tool.CountNum(selurl);
            }

            IsLogin(userid, GetUrlQueryString()); //判断是否登录了，如果没有登录就跳转
            LockSite();

            //---------配置表-------------------
            wap2_games_config_BLL configBll = new wap2_games_config_BLL(InstanceName);
            configVo = configBll.GetModel("gameen='waBao' and siteid=" + siteid);
            try
            {
                // Fields 8, 9, 0 and 18 must parse as whole numbers; with the default string, min
                // is 100, max 20000, per 95 and cou 3. Any parse failure, or a null configVo when
                // no row exists, lands in the catch.
                min = long.Parse(WapTool.getArryString(configVo.config, '|', 8));
                max = long.Parse(WapTool.getArryString(configVo.config, '|', 9));
                per = long.Parse(WapTool.getArryString(configVo.config, '|', 0));
                cou = long.Parse(WapTool.getArryString(configVo.config, '|', 18));

                MaxMoney = WapTool.getArryString(configVo.config, '|', 19);
                // A non-numeric field becomes "0", which turns that cap off below.
                if (!WapTool.IsNumeric(MaxMoney)) MaxMoney = "0";
                MaxPayMoney = WapTool.getArryString(configVo.config, '|', 20);
                if (!WapTool.IsNumeric(MaxPayMoney)) MaxPayMoney = "0";
                endTimes = 10;
            }
            catch (Exception) 
            {
                ShowTipInfo("此游戏还没有配置，请联系站长配置！", "games/waBao/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }
            //-----------------------------
            wap2_games_waBao_BLL bookBll = new wap2_games_waBao_BLL(InstanceName); 
            // The round is looked up by site and id; long.Parse throws if id is not a number.
            bookVo = bookBll.GetModel(siteVo.siteid,long.Parse(id));
            if (bookVo == null)
            {
                ShowTipInfo("不存在此期！", "games/waBao/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }
            else
            {
                if (bookVo.state != 0)
                {
                    ShowTipInfo("此期已结束下注！", "games/waBao/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                }
            }
            //-------------------------
            TimeSpan span = bookVo.OpenTime-DateTime.Now;
            // Remaining seconds are cut at the decimal point of their text form, so 12.7 becomes
            // 12 and -3.4 becomes -3; with endTimes 10, both are refused.
            leftTime = long.Parse(span.TotalSeconds.ToString().Split('.')[0]);
            if (leftTime < endTimes)
            {
                ShowTipInfo("最后" + endTimes + "秒不能投注了！", "games/waBao/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }

            //判断每期最多下注             
            wap2_games_waBao_bet_BLL betBll = new wap2_games_waBao_bet_BLL(InstanceName);  
            // Counts this player's existing bet rows for the round on every request, not only on
            // gomod. cou 0 means no limit; with cou 3, a fourth bet is refused.
            long mycount = betBll.GetListCount("siteid="+siteid+" and userid=" + userid + " and  bookid=" + id);
            if (cou != 0 && mycount >= cou)
            {
                ShowTipInfo("每期最多下" + cou + "注！您已下" + mycount + "注了！", "games/wabao/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }

            //----------游戏投注-------
            if (action == "gomod")
            {
                try
                {
                    mymoney = GetRequestValue("mymoney");
                    content = GetRequestValue("content");
                    // A non-numeric stake becomes "0" and so falls into the NUMBER result.
                    if (!WapTool.IsNumeric(mymoney)) mymoney = "0";

                    // num is the count Tool.CountNum gives for the selection, and the total charge
                    // is stake times num: 100 on 3 picks costs 300.
                    num = Tool.CountNum(content);
                    if (mymoney == "0" || content.Trim() == "" || num == 0)
                    {
                        INFO = "NUMBER";
                    }
                    else
                    {
                        // The balance is checked against the total before the stake range check,
                        // so an unaffordable bet reports NOMONEY even when the stake is also out
                        // of range.
                        if (userVo.money < long.Parse(mymoney) * num)
                        {
                            INFO = "NOMONEY";
                        }
                        else
                        {
                            //-----------下注金额要在系统设置的范围------ 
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
                                //----------------------
                                if (mywaBao == "16")
                                {
                                    // Type 16 stores an empty content, but num was already counted
                                    // from the posted content and still multiplies the stake.
                                    content = "";
                                }
                                //----------------每期最大投注额限制-----------------     
                                if (MaxMoney != "0")
                                {
                                    // Sums the money of this player's bets on the round. With
                                    // MaxMoney 1000, 800 already bet and 100 on 3 picks, the 1100
                                    // exceeds the cap.
                                    long thisAllMoney = betBll.GetListCount_Money("siteid=" + siteid + " and userid=" + userid + " and  bookid=" + id);
                                    if (thisAllMoney + long.Parse(mymoney) * num > long.Parse(MaxMoney))
                                    {
                                        ShowTipInfo("每期最多投" + MaxMoney + "币！您已投" + thisAllMoney + "币了，加上本次投注币已超过最大限额！", "games/wabao/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                                    }
                                }
                                //-------------每期每种玩法投注金额----------------------------
                                if (MaxPayMoney != "0")
                                {
                                    // The same check, narrowed to the bet type in mywaBao and
                                    // compared with MaxPayMoney.
                                    long thisAllMoney = betBll.GetListCount_Money("siteid=" + siteid + " and userid=" + userid + " and  bookid=" + id+" and types="+long.Parse(mywaBao));
                                    if (thisAllMoney + long.Parse(mymoney) * num > long.Parse(MaxPayMoney))
                                    {
                                        ShowTipInfo("每期每种玩法最多投" + MaxPayMoney + "币！您已投" + thisAllMoney + "币了，加上本次投注币已超过最大限额！", "games/wabao/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                                    }
                                }
                                //--------------------添加下注信息---------------

                                addVo.siteid = siteVo.siteid; 
                                addVo.bookid = long.Parse(id);

                                addVo.years = bookVo.years;
                                // The round's years and period are copied into the bet; the bet's
                                // field is spelled peroid.
                                addVo.peroid = bookVo.period;

                                addVo.userid = userVo.userid;
                                addVo.nickname = userVo.nickname;
                                
                                addVo.types = long.Parse(mywaBao);
                                addVo.types_content = content;
                                addVo.betTime = DateTime.Now;
                                // betMoney holds the single stake, not the total; the total is
                                // betMoney times num.
                                addVo.betMoney = long.Parse(mymoney);
                                addVo.GetMoney = 0;
                                addVo.state = 0;
                                addVo.attribute = 0;
                                addVo.num = num;
                                betBll.Add(addVo);
                                //-------扣会员币----------
                                MainBll.UpdateSQL("update [user] set money=money- " + (long.Parse(mymoney) * num) + " where siteid=" + siteid + " and userid=" + userVo.userid); //更新 
                                userVo = MainBll.GetModel(userVo.userid); // the page shows the balance after the bet
                                //------记录游戏下注记录-----
                                SaveBankLog(userid, "游戏下注", "-" + (long.Parse(mymoney) * num), userid, nickname, "挖宝下注");
                                //--------记录投注账户-----------
                                if (configVo.updateTime.Date == DateTime.Now.Date)
                                {
                                    // Daily totals: while updateTime falls on today, the count and
                                    // money are added to. On the first bet of a new day, they
                                    // restart from this bet and updateTime moves to now; for
                                    // example, 5 bets and 2000 from yesterday become 1 bet and
                                    // 300.
                                    configVo.todayTimes = configVo.todayTimes + 1;
                                    configVo.todayMoney = configVo.todayMoney + long.Parse(mymoney) * num;
                                }
                                else
                                {
                                    configVo.todayTimes = 1;
                                    configVo.todayMoney = long.Parse(mymoney) * num;
                                    configVo.updateTime = DateTime.Now;
                                }

                                // Saves the configVo loaded at the start of this request, so the
                                // config string and counters are written back as they were read
                                // then.
                                configBll.Update(configVo); 
                                //------------记录当天挖宝次数-----------  
                                Action_user_doit(14); //挖宝
                                //---------------
                                INFO = "OK";
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the bet path keeps whatever INFO held so far and puts the
                    // formatted text in ERROR.
                    ERROR = WapTool.ErrorToString(ex.ToString());
                }
            }
        }

    }
}
