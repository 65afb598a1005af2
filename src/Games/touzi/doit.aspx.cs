/*
 * Places a logged-in user's bet on one dice round. The page reads limits from the site's touzi
 * config, loads the round by id, and refuses finished rounds, rounds with under 10 seconds left,
 * and users who have reached the per-round bet count. With action "gomod", it validates the amount
 * against the balance and limits. It then records the bet, deducts the coins, logs the change,
 * updates the site's daily totals, and adds the amount to the chosen option's pool on the round.
 */
namespace BralaRia.WebSite.Games.touzi
{
    using System;
    using System.Runtime.CompilerServices;
    using BralaRia.ClassManager;
    using BralaRia.ClassManager.BLL;
    using BralaRia.ClassManager.Model;
    using BralaRia.ClassManager.Tool;

    public class doit : PageWap
    {
        public string action = "";
        public string page = "";
        public string INFO = "";
        public string ERROR = "";
		public string mymoney="";
		public string mytouzi="";
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        public wap2_games_touzi_Model bookVo = new wap2_games_touzi_Model();
        public wap2_games_touziUser_Model addVo = new wap2_games_touziUser_Model();
        public long min = 0L;
        public long max = 0L;
 		public long per=0;
        public long leftTime = 0L;
		public string id="";
		public long cou=5;
		public string MaxMoney="0";

        protected void Page_Load(object sender, EventArgs e)
        {
			this.action = base.GetRequestValue("action");
			this.id = base.GetRequestValue("id");
			if (!WapTool.IsNumeric(this.id)) this.id = "0";
			this.mytouzi= base.GetRequestValue("mytouzi");
			base.IsLogin(this.userid, base.GetUrlQueryString());
			base.LockSite();
			wap2_games_config_BLL configBll = new wap2_games_config_BLL(this.InstanceName);
			this.configVo = configBll.GetModel("gameen='touzi' and siteid=" + this.siteid);
			// If the config row is missing (null configVo) or field 0, 7 or 8 is not a valid
			// number, an exception is thrown and the page shows the not-configured tip.
			try
			{
				this.min = long.Parse(WapTool.getArryString(configVo.config,'|',7));
        		this.max = long.Parse(WapTool.getArryString(configVo.config,'|',8));
        		this.per = long.Parse(WapTool.getArryString(configVo.config,'|',0));
				// A non-numeric field 11 means a limit of 5 bets per round; a configured 0 turns
				// the limit off (see the check below).
				if (! WapTool.IsNumeric(WapTool.getArryString(configVo.config,'|',11))) 
				{
					this.cou=5;
				}
				else
				{
				this.cou = long.Parse(WapTool.getArryString(configVo.config,'|',11));
				}
				this.MaxMoney=WapTool.getArryString(configVo.config,'|',12);
				// A MaxMoney of "0" means no cap on a user's total stake per round.
				if (! WapTool.IsNumeric(this.MaxMoney)) this.MaxMoney="0";
			}catch (Exception)
			{
			base.ShowTipInfo("此游戏还没有配置，请联系站长配置！", "games/touzi/index.aspx?siteid=" + this.siteid + "&amp;classid=" + this.classid);
			
			}
			wap2_games_touzi_BLL bll = new wap2_games_touzi_BLL(this.InstanceName);
            this.bookVo = bll.GetModel("siteid=" + this.siteid + " and touziID=" + id);
			if (this.bookVo==null)
			{
			base.ShowTipInfo("不存在此期！", "games/touzi/index.aspx?siteid=" + this.siteid + "&amp;classid=" + this.classid);
			}
			else
            {
                // A round whose Result is filled in has already been settled.
                if (this.bookVo.Result != "")
                {
                   base.ShowTipInfo("此期已结束", "games/touzi/index.aspx?siteid=" + this.siteid + "&amp;classid=" + this.classid);
                }
            }
            
            TimeSpan span = this.bookVo.endTime - DateTime.Now;
            // Seconds left are truncated at the decimal point: 12.7 becomes 12 and -3.4 becomes
            // -3. Both cases below 10 are refused.
            this.leftTime = long.Parse(span.TotalSeconds.ToString().Split(new char[] { '.' })[0]);
            if (this.leftTime < 10)
            {
				base.ShowTipInfo("最后10秒不能投注了！", "games/touzi/index.aspx?siteid=" + this.siteid + "&amp;classid=" + this.classid);
                return;
            }
			//检查本人下注数
           wap2_games_touziUser_BLL bll_touziUser=new wap2_games_touziUser_BLL(this.InstanceName);
           // This counts this user's existing bets on this round, whatever the action.
           long count=bll_touziUser.GetListCount("siteid=" + this.siteid + " and userid=" + this.userid+ " and  touziID=" + id);
           if (this.cou!=0&&count >= this.cou)
                {
                    base.ShowTipInfo("每期最多下"+this.cou+"注！您已下"+count+"注了！","games/touzi/index.aspx?siteid=" + this.siteid + "&amp;classid=" + this.classid);
                }

			
			if (this.action == "gomod")
            {
                try
                {
					this.mymoney= base.GetRequestValue("mymoney");
					// Any option outside "1" to "5" is treated as option "1".
					if (this.mytouzi != "1" && this.mytouzi != "2" && this.mytouzi != "3" && this.mytouzi != "4"  && this.mytouzi != "5") this.mytouzi="1";
					if (! WapTool.IsNumeric(this.mymoney)) this.mymoney="0";
					// Checks run in this order: zero or non-numeric amount, then balance, then
					// minimum, then maximum. The first one that fails sets INFO and no bet is
					// placed.
					if (this.mymoney=="0")
					{
						this.INFO="NUMBER";
					}
					else if (this.userVo.money < long.Parse(this.mymoney))
                    {
                        this.INFO = "NOMONEY";
                    }
					else if (long.Parse(this.mymoney) < min)
					{
						this.INFO = "NUMBER";
					}
					else if (long.Parse(this.mymoney) > max)
					{
						this.INFO = "NUMBER";
					}
					else
                    {
						
						if (this.MaxMoney!="0")
                        {
						// This sums the user's earlier stakes on this round. With MaxMoney 1000,
						// an earlier 800 plus a new 300 makes 1100, which is over the cap.
						long allmoney=bll_touziUser.GetListCount_Money("siteid=" + this.siteid + " and userid=" + this.userid+ " and  touziID=" + id);
						if ((allmoney+long.Parse(this.mymoney))>long.Parse(this.MaxMoney))
                        {
                            base.ShowTipInfo("每期最多投"+this.MaxMoney+"币！您已投"+allmoney+"币了，加上本次投注币已超过最大限额！","games/touzi/index.aspx?siteid=" + this.siteid + "&amp;classid=" + this.classid);
                        }
						}
						//添加下注记录
						this.addVo.siteid=this.siteVo.siteid;
						this.addVo.userid=this.userVo.userid;
						this.addVo.nickname=this.userVo.nickname;
						this.addVo.touziID=long.Parse(id);
						this.addVo.types =long.Parse(this.mytouzi);
						this.addVo.typesName=GamesClassManager.Tool.GetTouziTypeCN(int.Parse(this.mytouzi));
						this.addVo.myMoney =long.Parse(this.mymoney);
						this.addVo.getMoney =0;
						bll_touziUser.Add(addVo);
						
						//////////扣会员币///////
						this.MainBll.UpdateSQL("update [user] set money=money- " + this.mymoney + " where siteid=" + this.siteid + " and userid=" + this.userVo.userid);
						this.userVo = this.MainBll.GetModel(this.userVo.userid); // the page shows the balance after the bet
                        base.SaveBankLog(userid, "游戏下注", "-" + this.mymoney, userid, nickname,"掷骰下注");
						// On the same calendar day as updateTime, the count and amount are added
						// to. On a new day they restart from this bet, and updateTime moves to
						// now.
						if (this.configVo.updateTime.Date==DateTime.Now.Date)
						{
							this.configVo.todayTimes=this.configVo.todayTimes+1;
							this.configVo.todayMoney=this.configVo.todayMoney+long.Parse(this.mymoney);
						}
						else
						{
							this.configVo.todayTimes=1;
							this.configVo.todayMoney=long.Parse(this.mymoney);
							this.configVo.updateTime=DateTime.Now;
						}
						configBll.Update(this.configVo);
						
						// Only the pool field that matches the chosen option grows; the round is
						// then saved with the new total.
						if (this.mytouzi=="1")
						{
							this.bookVo.type1Money=this.bookVo.type1Money+long.Parse(this.mymoney);
						}
						else if (this.mytouzi=="2")
						{
							this.bookVo.type2Money=this.bookVo.type2Money+long.Parse(this.mymoney);
						} 
						else if (this.mytouzi=="3")
						{
							this.bookVo.type3Money=this.bookVo.type3Money+long.Parse(this.mymoney);
						}
						else if (this.mytouzi=="4")
						{
							this.bookVo.type4Money=this.bookVo.type4Money+long.Parse(this.mymoney);
						}
						else if (this.mytouzi=="5")
						{
							this.bookVo.type5Money=this.bookVo.type5Money+long.Parse(this.mymoney);
						}
						bll.Update(this.bookVo);
						this.INFO = "OK";
						base.Action_user_doit(18);

                    }
                }
                catch (Exception exception)
                {
                    this.ERROR = WapTool.ErrorToString(exception.ToString());
                }
            }
        }
    }
}
