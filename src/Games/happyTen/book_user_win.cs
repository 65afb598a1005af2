/*
 * Shows the logged-in user's happyTen bets that have won and are unclaimed, and pays them out when
 * action is add. Unclaimed winners are bets with state 1, getmoney above 0 and attribute 0.
 * Claiming sets attribute to 1 on each bet, credits the sum to the user's money, and writes a bank
 * log and a system message. The list is then reloaded with the same condition, so after a claim it
 * no longer contains the paid bets. Optionally the page also loads user rows to colour nicknames.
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
	public class book_user_win : PageWap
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
	   public Int64 allmoney=0;
	   public List<wap2_games_happyTen_bet_Model> listVo=null;
	   public StringBuilder  strhtml=new StringBuilder();
	   public int kk=1;
	   
	   public int index=0;
	   public long total=0;
	   public int pageSize=10;
	   public int CurrentPage=1;
	   
	   public string   content="";
	   public string tostate="";
	   public string touserid="";
	   public string toyear=DateTime.Now.Year.ToString();
	   
	   public string last_money="0";
	   public string last_doit="0";
	   public string last_people="0";
	   public string last_money_win="0";
	   public string last_doit_win="0";
	   
	   public string last_people_win="0";
	   
	    public List<user_Model> userListVo_IDName = null;

		protected void Page_Load(object sender, EventArgs e)
		{
		    
		
			action=GetRequestValue("action");
			id=GetRequestValue("nid");
			lpage=GetRequestValue("lpage");
			
			content=GetRequestValue("content");
			tostate=GetRequestValue("tostate");
			touserid=GetRequestValue("touserid");
			toyear=GetRequestValue("toyear");
			// The login check runs before the condition uses userid.
			IsLogin(userid,"");
			wap2_games_happyTen_bet_BLL betBll=new wap2_games_happyTen_bet_BLL(InstanceName);
			condition = " siteid=" + siteid;
			condition=condition+" and userid=" +userid;
			condition+=" and state = 1 and getmoney > 0 and attribute=0";
						
			if (action=="add")
			{	
			
			// LockSite is called before the read, mark and credit sequence.
			LockSite();
			Int64 totalMoney = 0;
			listVo = betBll.GetListVo_ALL( condition);
			// Each bet is marked claimed one by one while its GetMoney is summed.
			for (int i=0;listVo!=null && i < listVo.Count;i++)
			{
				totalMoney += listVo[i].GetMoney;	
				MainBll.UpdateSQL("update wap2_games_happyTen_bet set attribute=1 where id="+listVo[i].id);		
			}
			// INFO is NO when no bet matched or every matched amount summed to zero.
			if(totalMoney>0)
			{
			// f0 gives a whole number with no decimals, e.g. 1500, which goes into the SQL as it
			// is.
			string getmoney = totalMoney.ToString("f0");
			MainBll.UpdateSQL("update [user] set money=money+"+getmoney+" where siteid="+siteid+" and userid="+userid);
			SaveBankLog(userid,"快乐十分兑奖",getmoney, userid,nickname, "共兑" + listVo.Count + "注");
			SaveMessage(siteid,"系统消息","快乐十分兑奖成功","本次共兑" + listVo.Count + "注，总奖金:"+getmoney,userid,"",1);
			INFO="OK";
			}
			else
			{
			INFO="NO";
			}
			}
			try{
			listVo = betBll.GetListVo_ALL( condition);
			// Site default 33 set to "1" switches on nickname colouring.
			string ISsitelistUserFlag=WapTool.GetSiteDefault(siteVo.Version, 33);//默认值
			if(ISsitelistUserFlag=="1" && listVo !=null)
			{
				StringBuilder strbr=new StringBuilder();
				strbr.Append("siteid=")
				.Append(siteid)
				.Append(" and userid in(");
				for (int i=0;listVo!=null && i < listVo.Count;i++)
				{	
				  strbr.Append(listVo[i].userid);
				  strbr.Append(",");
				}
				// The closing 0 ends the list after the last comma and gives "in(0)" when the list
				// is empty. For example, bets by users 7 and 9 give "in(7,9,0)".
				strbr.Append("0)");
				// Fetches at most 50 user rows for the ids collected above.
				userListVo_IDName=MainBll.GetUserListVo(50,1,strbr.ToString(),"*","userid",50,1);
			}
			}catch(Exception ex){
			ERROR = ex.ToString();}
		}
		/// <summary>
		/// Searches the loaded users in order and colours the nickname of the first row whose
		/// userid matches. It returns the nickname unchanged when no list was loaded or no row
		/// matches.
		/// </summary>
		public string ShowNickName_color(Int64 userid,string nickname)
		{
		  
		   if (userListVo_IDName==null)
                  {
                      return nickname;
                  }
                  for (int i = 0; i < userListVo_IDName.Count; i++)
                  {
                      if (userListVo_IDName[i].userid==userid)
                      {
                        nickname = WapTool.GetColorNickName(userListVo_IDName[i].idname, nickname,lang,ver);
                        break;
                      }
                  } 
		  return nickname;
		}
		
			
	}

}
