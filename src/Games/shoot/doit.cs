/*
 * Settles an open shoot challenge for the logged-in user who answers it. The page first loads or
 * creates this site's shoot config and then loads the challenge by id. On action "gomod" it
 * compares the user's pick with the creator's pick. It writes the winner fields to the challenge
 * row, then moves coins with raw SQL updates, writes bank logs and saves a rank entry. The page
 * renders outcomes from INFO and ERROR.
 */
namespace BralaRia.WebSite.Games.shoot
{
	using System;
	using BralaRia.ClassManager;
	using BralaRia.ClassManager.BLL;
	using BralaRia.ClassManager.Model;
	using BralaRia.ClassManager.Tool;
	public class doit:PageWap
	{
		private string InstanceName = PubConstant.GetAppString("InstanceName");
		public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
		public string action="";
		public string page="";
		public string INFO="";
		public string ERROR="";
		public string mymoney="";
		public string myshoot="";

		public wap2_games_config_Model configVo =new wap2_games_config_Model ();
		public wap2_games_shoot_Model bookVo=new wap2_games_shoot_Model();

		public long min =0;
		public long max =0;
	
		public long per=0;

		public string id="";
		#region 页面初始化加载
		protected void Page_Load(object sender, EventArgs e)
		{

			action=GetRequestValue("action");	
			id=GetRequestValue("id");
	

			
			IsLogin(userid,GetUrlQueryString() );
			LockSite();
            
			needPassWordToAdmin();
			
			wap2_games_config_BLL configBll=new wap2_games_config_BLL(InstanceName);
			// The config is kept per site. When no row exists, a default row is inserted so that
			// later loads find it.
			configVo=configBll.GetModel("gameen='shoot' and siteid="+ siteid );
			if(configVo==null)
			{
				configVo=new wap2_games_config_Model ();
				configVo.siteid=siteVo.siteid;
				configVo.gameEn="shoot";
				configVo.gameCn="射门";
				configVo.config="100|20000|95|10|5";
				configVo.todayTimes=0;
				configVo.todayMoney=0;
				configVo.updateTime=DateTime.Now;
				configVo.addtime=DateTime.Now;
				configBll.Add(configVo);
			}
			try
			{
				// The config string is pipe-separated, and only its first three fields are read
				// here, as min, max and per. The payouts below use per as a percentage. A
				// non-numeric field throws and lands in the catch.
				min=long.Parse(configVo.config.getArryString('|',0));
				max=long.Parse(configVo.config.getArryString('|',1));
				per=long.Parse(configVo.config.getArryString('|',2));
			}
			catch(Exception)
			{
				ShowTipInfo("此游戏还没有配置，请联系站长配置！","games/gamesindex.aspx?siteid="+ siteid +"&amp;classid="+ classid);
			}
			
			
            wap2_games_shoot_BLL bll =new wap2_games_shoot_BLL(InstanceName);
			// A non-numeric id is replaced with "0" so that long.Parse cannot throw. Id 0 is then
			// looked up like any other id.
			if(!WapTool.IsNumeric(id)) id="0";
			bookVo=bll.GetModel(long.Parse(id));
			// The challenge is rejected if it is missing or already answered. State 0 means open;
			// states 1 and 2 are set below once someone answers. A user may also not answer their
			// own challenge.
			if(bookVo==null)
			{
				ShowTipInfo("不存在此挑战！","games/shoot/index.aspx?siteid="+ siteid +"&amp;classid="+ classid);
			}
			else if(bookVo.state!=0)
			{
				ShowTipInfo("此挑战已被"+ bookVo.winNickname +"(ID:"+ bookVo.winUserid +")抢去！","games/shoot/index.aspx?siteid="+ siteid +"&amp;classid="+ classid);
			}else if(bookVo.userid == userVo.userid)
			{
				ShowTipInfo("自己挑战的只能由其它友友应战！","games/shoot/index.aspx?siteid="+ siteid +"&amp;classid="+ classid);
			}
		
			
			if(action=="gomod")
			{
			       try
					{
						myshoot=GetRequestValue("myshoot");
						// Any pick other than "1", "2" or "3" is replaced with "1".
						if(myshoot!="1" && myshoot!="2" && myshoot!="3") myshoot="1";
						if (mymoney =="0") 
						{
							INFO="NULL";
						}
						else if(bookVo.userid == userVo.userid)
						{
							INFO="ISME";
						}
						else if(mymoney =="0") 
						{
							INFO="NUMBER";
						}
						else if(userVo.money < bookVo.myMoney )
						{
							// The responder must hold at least the stake, because a loss debits
							// bookVo.myMoney in full.
							INFO="NOMONEY";
						}
						else
						{   
							
							// If the picks match, state is set to 1, which the payout below treats
							// as the responder winning. A different pick sets state 2.
							if(bookVo.myShoot==long.Parse (myshoot))
							{
								
								bookVo.state=1;
							}
							else
							{
								
								
								bookVo.state=2;
							}
							bookVo.winUserid =userVo.userid ;
							bookVo.winNickname=userVo.nickname ;
							bookVo.winShoot=long.Parse (myshoot);
							bookVo.winTime=DateTime.Now ;
							// The challenge row is saved with its result before any balance
							// changes.
							bll.Update(bookVo );

							
							if (bookVo.state==1) ///别人赢
							{
								
								// The responder wins stake*per/100, computed in long arithmetic.
								// For example, stake 15 with per 95 gives 1425/100 = 14. The
								// responder's stake is not debited in this branch.
								MainBll.UpdateSQL("update [user] set money=money+"+ (bookVo.myMoney *per/100) +" where siteid="+ siteid +" and userid="+ userVo.userid);//首先给人加币
				            	SaveBankLog(userid,"游戏赢币",(bookVo.myMoney *per/100).ToString (),siteid,"系统","射门打赢了");
				            	// The win message is sent only when field 46 of the site Version
				            	// string is "1".
				            	if(siteVo.Version.getArryString('|',46)=="1")
				            	{
				            	   SaveMessage( siteid,"系统消息","射门赢了","射门赢:"+ (bookVo.myMoney *per/100) +"个"+siteVo.sitemoneyname,userid,"",1);//发送道活动消息队列
			
				            	}
				              GamesClassManager.Tool.SaveGamesRank(siteVo.siteid,userVo.userid,userVo.nickname,"shoot","1",(bookVo.myMoney *per/100));				
							}
							else if(bookVo.state==2) //别人输
							{
								

								
								// On a loss the responder pays the full stake. The creator
								// receives the stake plus stake*per/100, for example 1000 + 950 =
								// 1950 with per 95.
								MainBll.UpdateSQL("update [user] set money=money-"+ bookVo.myMoney +" where siteid="+ siteid +" and userid="+ userVo.userid);
				            	SaveBankLog(userid,"游戏输币","-"+bookVo.myMoney.ToString (),siteid,"系统","射门输了");
							
								
								MainBll.UpdateSQL("update [user] set money=money+ "+ (bookVo.myMoney+ (bookVo.myMoney *per/100)) +" where siteid="+ siteid +" and userid="+ bookVo.userid);//首先给人加币
				            	SaveBankLog(bookVo.userid.ToString (),"游戏赢币",(bookVo.myMoney+ (bookVo.myMoney *per/100)).ToString (),siteid,"系统","射门赢了");
                               SaveMessage( siteid,"系统消息","射门赢了","射门赢:"+ (bookVo.myMoney+ (bookVo.myMoney *per/100)) +"个"+siteVo.sitemoneyname,bookVo.userid.ToString (),"",1);//发送道活动消息队列
			
								
				                // The responder's rank entry gets "0" and the lost stake, where a
				                // win records "1" and the winnings.
				                GamesClassManager.Tool.SaveGamesRank(siteVo.siteid,userVo.userid,userVo.nickname,"shoot","0",(bookVo.myMoney ));

							}
							

							INFO="OK";
							Action_user_doit(24);
						}

					}
					catch(Exception Exce)
					{
						// Any exception puts its text in ERROR. Updates that already ran are not
						// undone.
						ERROR=WapTool.ErrorToString(Exce.ToString());
					}
			}
			
		}
		#endregion
	}
}
