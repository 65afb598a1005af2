/*
 * Manager page that settles one happyTen draw. It loads the game config and the draw by id, and
 * stops early if the draw is missing or its state is not 1. With action doit, every pending bet
 * (state 0) of the draw is scored against the draw's eight balls. Winnings are added into the
 * bet's GetMoney, a rank entry is saved for each result, the bets are saved as state 1 and
 * attribute 0, and the draw is set to state 2. Bets saved this way are the ones book_user_win
 * later offers for claiming.
 */
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using System;
using System.Text;
using System.Web;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

namespace BralaRia.WebSite.Games.happyTen
{
	public class book_win : PageWap
	{
	   private string InstanceName = PubConstant.GetAppString("InstanceName");
	   public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
	   
	   public string action = "";
	   public string linkURL = "";
	   public string condition = "";
	   public string ERROR = "";
	   public string INFO = "";
	   public string id = "0";
	   public string lpage="";
	   public List<wap2_games_happyTen_Model> listVo=null;
	   public StringBuilder  strhtml=new StringBuilder();
	   public int kk=1;
	   public int index=0;
	   public long total=0;
	   public int pageSize=10;
	   public int CurrentPage=1;
	   public string period = "";
	   
	   public string years=DateTime.Now.Year.ToString();
	   public string opentime=DateTime.Now.AddDays(2).ToString();
	   public wap2_games_happyTen_Model bookVo=null;
	   public wap2_games_config_Model configVo = new wap2_games_config_Model();
	   public wap2_games_config_BLL cbll=null;
	   public string[] arryConfig=null;

		protected void Page_Load(object sender, EventArgs e)
		{
		    
			// Only manager levels 00 and 01 get past this check.
			IsCheckManagerLvl("|00|01|","","games/happyTen/index.aspx?siteid="+siteid+	"&amp;classid=" + classid);
			action=GetRequestValue("action");
			id=GetRequestValue("id");
			lpage=GetRequestValue("lpage");
			
			wap2_games_config_BLL configBll=new wap2_games_config_BLL(InstanceName);
			configVo = configBll.GetModel("gameen='happyTen' and siteid=" + siteid);
			// Config field 0 is a percentage applied to every payout. The field indexed by a bet's
			// types value gives that type's rate.
			arryConfig=configVo.config.Split('|');
			
			wap2_games_happyTen_BLL bookBll=new wap2_games_happyTen_BLL(InstanceName);
			
			LockSite();
			bookVo = bookBll.GetModel(siteVo.siteid,Int64.Parse(id));
			if(bookVo==null)
			{
				ShowTipInfo("不存在此记录!", "");
				return;
			}
			// Only state 1 draws are settled. Settling sets state 2, so a repeated doit gets EXIST
			// instead.
			if(bookVo.state!=1){
			INFO="EXIST";
		
			return;
			}
			if (action=="gowin")
			{
				INFO="gowin";
			}
			
			if (action=="doit")
			{
				wap2_games_happyTen_bet_BLL betBll=new wap2_games_happyTen_bet_BLL(InstanceName);
				List<wap2_games_happyTen_bet_Model> betList=betBll.GetListVo_ALL("siteid="+siteid+" and bookid="+Int64.Parse(id)+" and state=0");
				
				// The eight balls are joined with commas, and that string is what happyTen_isWin
				// checks picks against.
				String balllist=bookVo.ball1+","+bookVo.ball2+","+bookVo.ball3+","+bookVo.ball4+","+bookVo.ball5+","+bookVo.ball6+","+bookVo.ball7+","+bookVo.ball8;
				for (int i=0;betList!=null && i < betList.Count;i++)
				{
					// A bet with num above 1 holds several comma-separated picks, and each is
					// scored on its own. The bet is saved once per entry, empty ones included.
					if (betList[i].num>1)
					{
						string[] types_c=betList[i].types_content.Split(',');
						for (int j=0;j<types_c.Length;j++)
						{
							if (types_c[j]!="")
							{
							
								if (GamesClassManager.Tool.happyTen_isWin(betList[i].types.ToString(),types_c[j],balllist))
								{
							
									// Example: betMoney 100, type rate 3 and field 0 set to 90
									// give 100 * 3 * 90 / 100 = 270. Convert.ToInt64 rounds a
									// fractional result to the nearest integer.
									Int64 getmoney=Convert.ToInt64(Double.Parse(betList[i].betMoney.ToString())*Double.Parse(arryConfig[betList[i].types])*Double.Parse(arryConfig[0])/100);
									// Winning picks of a multi-pick bet add to GetMoney, so the
									// payout is the sum over its winning entries.
									betList[i].GetMoney=betList[i].GetMoney+getmoney;
									GamesClassManager.Tool.SaveGamesRank(siteVo.siteid,betList[i].userid,betList[i].nickname,"happyTen","1",getmoney);
								}else{
									// A losing entry records the stake as the rank amount, with
									// result flag 0.
									GamesClassManager.Tool.SaveGamesRank(siteVo.siteid,betList[i].userid,betList[i].nickname,"happyTen","0",betList[i].betMoney);
								}
							}
							betList[i].state=1;
							betList[i].attribute=0;
							betBll.Update(betList[i]);
						}
					}
					else
					{	
						string types_c=betList[i].types_content;
						// A leading comma is dropped by keeping the rightmost Length - 1
						// characters before the single pick is checked.
						if(types_c.StartsWith(","))
                        {
                            types_c = WapTool.right(types_c, types_c.Length - 1);
                        }
						if (GamesClassManager.Tool.happyTen_isWin(betList[i].types.ToString(),types_c,balllist))
						{
							betList[i].state=1;
							Int64 getmoney=Convert.ToInt64(Double.Parse(betList[i].betMoney.ToString())*Double.Parse(arryConfig[betList[i].types])*Double.Parse(arryConfig[0])/100);
							// For single-pick bets GetMoney is set, not added to.
							betList[i].GetMoney=getmoney;
							GamesClassManager.Tool.SaveGamesRank(siteVo.siteid,betList[i].userid,betList[i].nickname,"happyTen","1",getmoney);
						}else{
							GamesClassManager.Tool.SaveGamesRank(siteVo.siteid,betList[i].userid,betList[i].nickname,"happyTen","0",betList[i].betMoney);
						}
						betList[i].state=1;
						betList[i].attribute=0;
						betBll.Update(betList[i]);
					}
				}
				// Sets the draw to state 2 only after all its bets are saved.
				MainBll.UpdateSQL("update wap2_games_happyTen set state =2 where siteid="+siteid+" and id="+bookVo.id);
			
				INFO="OK";
			}		
		}
			
	}

}
