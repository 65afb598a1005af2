/*
 * Creates a clan for the logged-in user when the form posts action "gomod". The page reads the
 * site's clan settings and validates the name, the join fee, the user's balance and how many clans
 * the user has already created. It then inserts the clan, adds the founder as its master member
 * and charges the creation fee. Result codes go to INFO and exceptions to ERROR.
 */
namespace BralaRia.WebSite.clan
{
	using System;
	using BralaRia.ClassManager;
	using BralaRia.ClassManager.BLL;
	using BralaRia.ClassManager.Model;
	using BralaRia.ClassManager.Tool;
	public class addClan:PageWap
	{
		private string InstanceName = PubConstant.GetAppString("InstanceName");
		public string action="";
		public string INFO="";
		public string ERROR="";
		public string par0="";
		public string par1="";
		public string par2="";
		public string par3="";
		public string par4="";
		public string par5="";
		
		public string par6="";
		public string par7="";
		public string par8="";
		public string backtype="";

		public string clan_name="";
		public string joinmoney="";
		
		public long mymaxclan=0;

		public wap_clan_setting_Model configVo=new wap_clan_setting_Model () ;
		#region 页面初始化加载
		protected void Page_Load(object sender, System.EventArgs e)
		{
		  
			action=GetRequestValue("action");	
			backtype=GetRequestValue("backtype");
			

			IsLogin(userid,"clan/main.aspx?siteid="+ siteid +"&amp;classid="+ classid );
		    
			wap_clan_setting_BLL configBll=new wap_clan_setting_BLL(InstanceName);
			// Clan settings are kept per site. When they are missing, the user gets a tip pointing
			// back to the clan main page.
			configVo=configBll.GetModel(" siteid="+ siteid);

			if(configVo==null)
			{
				ShowTipInfo("站长还没有配置家族参数，请联系站长。","clan/main.aspx?siteid="+ siteid +"&amp;classid="+ classid);
			}

			if(action=="gomod")
			{
			       try
					{
						clan_name=GetRequestValue("clan_name");
						joinmoney=GetRequestValue("joinmoney");
						
							
						wap_clan_list_BLL bll=new wap_clan_list_BLL(InstanceName);
						
						// Counts the clans whose creator is this user on this site; the count is
						// checked against maxclan below.
						mymaxclan=bll.GetListCount(" siteid="+ siteid +" and createid="+ userid );

						// The checks run in order, and only the first failing one sets INFO: bad
						// input, then a balance below createmoney, then reaching maxclan. For
						// example, maxclan 1 with one clan already created gives MAXCLAN.
						if (clan_name.Trim()=="" || !WapTool.IsNumeric(joinmoney)) 
						{
							INFO="NUMBER";
						}
						else if(userVo.money<configVo.createmoney)
						{
							INFO="NOMONEY";
						}
						else if(mymaxclan>=configVo.maxclan)
						{
							INFO="MAXCLAN";
						}
						else
						{   
							wap_clan_list_Model clanVo=new wap_clan_list_Model();
							// A weekmenber of zero is treated as 50, and that value becomes the
							// new clan's member cap.
							if(configVo.weekmenber==0)
								configVo.weekmenber=50;
							clanVo.siteid=siteVo.siteid;
							clanVo.createid=userVo.userid ;
							clanVo.clan_name=WapTool.left(clan_name,50);
							// The member count starts at 1 for the founder, who is added below.
							clanVo.clan_memberCount=1;
							clanVo.clan_money=0;
							clanVo.clan_mark=0;
							clanVo.clan_createdate=DateTime.Now;
							clanVo.clan_joinmoney=long.Parse(joinmoney);
							clanVo.clan_img="";
							clanVo.clan_notice ="";
							clanVo.clan_join =true;
							clanVo.clan_bbs=0;
							clanVo.clan_chat=0;
							clanVo.clan_maxMemberCount=configVo.weekmenber;
							// Add returns the new clan id, which the founder's membership row
							// needs. The clan must therefore be inserted first.
							int clanId=bll.Add(clanVo);
							wap_clan_user_BLL GroupUserDB =new wap_clan_user_BLL(InstanceName);
							wap_clan_user_Model GroupUserModel =new wap_clan_user_Model();
							GroupUserModel.siteid=siteVo.siteid;
							GroupUserModel.userid =userVo.userid ;
							
							// The founder joins as master, with the power level taken from the
							// settings.
							GroupUserModel.ismaster=true;

							GroupUserModel.clan_id=clanId;
							GroupUserModel.clan_joindate  =DateTime.Now;
							GroupUserModel.power =configVo.power;
							GroupUserModel.mark=0;
							GroupUserModel.pk_attack =0;
							GroupUserModel.pk_attacked =0;
							GroupUserDB.Add (GroupUserModel );
							
							// The fee is charged and logged only when it is positive. The log
							// names the clan by its first six characters.
							if(configVo.createmoney>0)
							{
				            	MainBll.UpdateSQL("update [user] set money=money-"+ configVo.createmoney +" where siteid="+ siteid +" and userid="+ userVo.userid);
				            	
							    SaveBankLog(userVo.userid.ToString(),"创建家族","-"+ configVo.createmoney.ToString(),siteid,"系统",WapTool.left(clan_name,6));
							}
							
							INFO="OK";
						
						}

					}
					catch(Exception Exce)
					{
						ERROR=WapTool.ErrorToString(Exce.ToString());
					}
			}
			
		}
		#endregion
	}
}
