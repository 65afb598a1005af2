/*
 * Places a stone game bet for the logged-in user. Page_Load requires login, checks the site lock
 * and the admin password, then loads the site's stone config, creating a default row when none
 * exists, and parses min, max, per and cou from it. With action=gomod it validates the stake and
 * the choice. If the bet is allowed, it stores the bet, updates the config's daily totals, takes
 * the stake from the user's money and writes a bank log. The outcome goes into INFO as a status
 * code, or into ERROR.
 */
namespace BralaRia.WebSite.Games.stone
{
    using BralaRia.ClassManager;
    using BralaRia.ClassManager.BLL;
    using BralaRia.ClassManager.Model;
    using BralaRia.ClassManager.Tool;
    using System;
    using System.Collections.Generic;
    using System.Web;

    public class add : PageWap
    {
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public List<class_Model> classList = new List<class_Model>();
        public string action = "";
        public string page = "";
        public string INFO = "";
        public string ERROR = "";
        public string mymoney = "";
        public string mystone = "";
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        public long min = 0;
        public long max = 0;
        public long per = 0;
        public long cou = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.action = base.GetRequestValue("action");
            this.page = base.GetRequestValue("page");
            base.IsLogin(this.userid, base.GetUrlQueryString());
            base.LockSite();
            base.needPassWordToAdmin();
            wap2_games_config_BLL wap2_games_config_bll = new wap2_games_config_BLL(this.InstanceName);
            this.configVo = wap2_games_config_bll.GetModel("gameen='stone' and siteid=" + this.siteid);
            if (this.configVo == null)
            {
                this.configVo = new wap2_games_config_Model();
                this.configVo.siteid = this.siteVo.siteid;
                this.configVo.gameEn = "stone";
                this.configVo.gameCn = "石头";
                // The code below reads this default config as a minimum stake of 100, a maximum of
                // 20000, per 95 and a daily limit cou of 10 bets.
                this.configVo.config = "100|20000|95|10";
                this.configVo.todayTimes = 0L;
                this.configVo.todayMoney = 0L;
                this.configVo.updateTime = DateTime.Now;
                this.configVo.addtime = DateTime.Now;
                wap2_games_config_bll.Add(this.configVo);
            }
            try
            {
                // Fields 0 to 3 of the pipe string must all parse as long. Any failure sends the
                // user to the games index with a not-configured tip.
                this.min = long.Parse(WapTool.getArryString(this.configVo.config, '|', 0));
                this.max = long.Parse(WapTool.getArryString(this.configVo.config, '|', 1));
                this.per = long.Parse(WapTool.getArryString(this.configVo.config, '|', 2));
                this.cou = long.Parse(WapTool.getArryString(this.configVo.config, '|', 3));
            }
            catch (Exception)
            {
                base.ShowTipInfo("此游戏还没有配置，请联系站长配置！", "games/gamesindex.aspx?siteid=" + this.siteid + "&amp;classid=" + this.classid);
            }
            if (this.action == "gomod")
            {
                try
                {
                    long timesCount = 0L;
                    wap2_games_stone_Model model = new wap2_games_stone_Model();
                    wap2_games_stone_BLL wap2_games_stone_bll = new wap2_games_stone_BLL(this.InstanceName);
                    this.mymoney = base.GetRequestValue("mymoney");
                    if (!WapTool.IsNumeric(this.mymoney))
                    {
                        this.mymoney = "0";
                    }
                    this.mystone = base.GetRequestValue("mystone");
                    // Any choice other than "1", "2" or "3" falls back to "1".
                    if ((((this.mystone != "1") && (this.mystone != "2")) && (this.mystone != "3")))
                    {
                        this.mystone = "1";
                    }
                    // Counts this user's bets on this site whose addtime falls on today's date.
                    // DATEDIFF with dd counts day boundaries, so a bet from 23:59 yesterday is not
                    // included.
                    timesCount = wap2_games_stone_bll.GetListCount("siteid=" + this.siteid + " and userid=" + this.userid + " and  DATEDIFF(dd, addtime, GETDATE()) <1");
                    // These checks run in order, and the first match sets INFO. A zero or
                    // non-numeric stake gives NULL. Having cou bets today gives WAITING. A stake
                    // outside min to max gives NUMBER. A stake above the user's money gives
                    // NOMONEY. For example, with the default config and fewer than 10 bets today,
                    // a stake of 50 gives NUMBER, and a stake of 500 with 300 in the account gives
                    // NOMONEY.
                    if (this.mymoney == "0")
                    {
                        this.INFO = "NULL";
                    }
                    else if (timesCount >= this.cou)
                    {
                        this.INFO = "WAITING";
                    }
                    else if (this.mymoney == "0")
                    {
                        this.INFO = "NUMBER";
                    }
                    else if (long.Parse(this.mymoney) < this.min)
                    {
                        this.INFO = "NUMBER";
                    }
                    else if (long.Parse(this.mymoney) > this.max)
                    {
                        this.INFO = "NUMBER";
                    }
                    else if (this.userVo.money < long.Parse(this.mymoney))
                    {
                        this.INFO = "NOMONEY";
                    }
                    else
                    {
                        model.siteid = this.siteVo.siteid;
                        model.userid = this.userVo.userid;
                        model.nickName = this.userVo.nickname;
                        model.myMoney = long.Parse(this.mymoney);
                        model.myStone = long.Parse(this.mystone);
                        // A new bet starts with state 0 and no winner id, nickname or stone.
                        model.state = 0L;
                        model.winUserid = 0L;
                        model.winNickname = "";
                        model.winStone = 0L;
                        model.winTime = DateTime.Now;
                        model.addtime = DateTime.Now;
                        wap2_games_stone_bll.Add(model);
                        // The daily totals accumulate only while updateTime is today. On the first
                        // bet of a new day they restart from this bet, so a stake of 300 yields
                        // todayTimes 1 and todayMoney 300.
                        if (this.configVo.updateTime.Date == DateTime.Now.Date)
                        {
                            this.configVo.todayTimes++;
                            this.configVo.todayMoney += long.Parse(this.mymoney);
                        }
                        else
                        {
                            this.configVo.todayTimes = 1L;
                            this.configVo.todayMoney = long.Parse(this.mymoney);
                            this.configVo.updateTime = DateTime.Now;
                        }
                        wap2_games_config_bll.Update(this.configVo);
                        // The money is deducted with a single relative update after the bet row
                        // and the config are saved. The bank log records the stake as a negative
                        // amount.
                        base.MainBll.UpdateSQL("update [user] set money=money-" + this.mymoney + " where siteid=" + this.siteid + " and userid=" + this.userid);
                        base.SaveBankLog(this.userid, "游戏下注", "-" + this.mymoney, this.userid, this.nickname, "石头剪刀布下注");
                        this.INFO = "OK";
                        base.Action_user_doit(17);
                    }
                }
                catch (Exception ex)
                {
                    this.ERROR = WapTool.ErrorToString(ex.ToString());
                }
            }
        }
    }
}
