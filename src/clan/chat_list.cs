/*
 * Runs a clan's chat room. The page checks that the clan belongs to this site and that the user is
 * a member, runs a timed coin grab, accepts posts on action "add" and pages the clan's messages
 * into listVo. The grab timer is the updateTime of the site's "chatGames" row in
 * wap2_games_config, which marks the start of each cycle. The per-user cooldown is read back from
 * the user's own earlier win messages. Grab labels, amounts and the interval come from site
 * defaults 39, 40 and 41.
 */
namespace BralaRia.WebSite.clan
{
	using System;
	using System.Data;
	using System.Text;
	using BralaRia.ClassManager;
	using BralaRia.ClassManager.BLL;
	using BralaRia.ClassManager.Model;
	using BralaRia.ClassManager.Tool;
	public class chat_list:PageWap
	{
		private string InstanceName = PubConstant.GetAppString("InstanceName");
		public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
		public string action="";
		public string linkURL="";
		public string condition="";
		public string ERROR="";
		public string INFO="";
		
		public string id="0";
		public string type ="0";
		public System.Collections.Generic.List<wap_clan_pk_message_Model> listVo=null;
		public StringBuilder strhtml=new StringBuilder();
		public long kk=1;

		public long index=0;
	    public long total=0;
	    public long pageSize=10;
	    public long CurrentPage=1;
	
		public string touserid="";
		public wap_clan_list_Model bookVo=new wap_clan_list_Model();
		public bool isAdmin=false;
		public StringBuilder chatRob=new StringBuilder();
		#region 页面初始化加载
		protected void Page_Load(object sender, System.EventArgs e)
		{
			
			IsLogin(userid,"clan/main.aspx?siteid="+ siteid +"&amp;classid="+ classid );
		    
			action=GetRequestValue("action");
			id=GetRequestValue("id");
			type=GetRequestValue("type");
			touserid=GetRequestValue("touserid");
 
			//验证数据类型
			if (!WapTool.IsNumeric(type))  type= "0";
			if (!WapTool.IsNumeric(id))  id= "0";
			if (!WapTool.IsNumeric(touserid))  touserid= "0";
			
			id=GetRequestValue("id");
			if (!WapTool.IsNumeric(id))  id= "0";
			
			wap_clan_list_BLL clanBll=new wap_clan_list_BLL(InstanceName);
			bookVo=clanBll.GetModel(int.Parse(id));
			if(bookVo==null)
			{
				ShowTipInfo("无此家族！","");
			}
			else if(bookVo.siteid!=siteVo.siteid)
			{
				ShowTipInfo("本站无此家族！","");
			}

			
			// The user counts as admin at manager level 00 or 01, or when userid equals the
			// creator or any pipe-separated entry of adminstrator. For example, createid 5 with
			// adminstrator "7|9" gives "|5|7|9|", so user 9 matches.
			isAdmin=IsCheckManagerLvl("|00|01|","");
			if((  "|"+bookVo.createid+"|"+bookVo.adminstrator+"|").IndexOf("|"+userid+"|")>=0)
			{
				isAdmin=true;
			}
			//检查用户是否有权限访问
			wap_clan_user_BLL GroupUserDB =new wap_clan_user_BLL(InstanceName );
			// Membership means a row in the clan user table for this site, user and clan.
			int n=GroupUserDB.GetListCount(" siteid="+ siteid +" and userid="+ userid +" and clan_id="+ id );

			if(n==0)
			{
				ShowTipInfo("非本家族成员不能进入哦～","clan/my.aspx?id="+ id +"&amp;siteid="+ siteid +"&amp;classid="+classid);
			}
			
			// Labels (39) and amounts (40) are parallel comma-separated lists: index i of one
			// pairs with index i of the other. The check below requires the two lengths to be
			// equal.
			string[] HongBao =WapTool.GetSiteDefault(siteVo.Version,39).Split(',');
			string[] HongBaoMoney =WapTool.GetSiteDefault(siteVo.Version,40).Split(',');
			string times=WapTool.GetSiteDefault(siteVo.Version,41);
			// A missing, non-numeric or zero interval becomes 300 seconds.
			if (!WapTool.IsNumeric(times) ||times=="0" )  times= "300";
			string _times=times;
			//只有抢币链接显示的时段内才能抢
			bool robOpen=false;
			
			if(WapTool.GetSiteDefault(siteVo.Version,39)=="" ||times=="")
			{
				chatRob.Append( "参数还没有配置，<a href=\""+ http_start +KL_Admin_Path+"/sitesetdefault.aspx?siteid="+ siteid +"\">点击此配置[39,40,41]</a>");
			}
			else if(HongBao.Length!=HongBaoMoney.Length)
			{
				chatRob.Append("参数还没有配置，<a href=\""+ http_start +KL_Admin_Path+"/sitesetdefault.aspx?siteid="+ siteid +"\">点击此配置[39,40,41]</a>");
			}
			else
			{   
			    //先取得数据库中时间是否符合条件
                
			    wap2_games_config_BLL configBll=new wap2_games_config_BLL(InstanceName);
				// The first load creates this row with updateTime set to now, which starts the
				// first cycle.
				wap2_games_config_Model model=configBll.GetModel("gameen='chatGames' and siteid="+ siteid );
			    if(model==null)
			     {

				
				model=new wap2_games_config_Model ();
				model.siteid=siteVo.siteid;
				model.gameEn="chatGames";
				model.gameCn="抢币";

				model.config="";
				model.todayTimes=0;
				model.todayMoney=0;
				model.updateTime=DateTime.Now;
				model.addtime=DateTime.Now;
				configBll.Add(model);
			    }
			    //取得现在时间与数据库时间比较
				TimeSpan mm=DateTime.Now- model.updateTime;
				// Elapsed time is cut to whole seconds at the decimal point, for example 12.7
				// gives 12.
				long m=long.Parse(mm.TotalSeconds.ToString().Split('.')[0]);
				// With remaining = times - m, three cases follow. More than 5 shows a countdown,
				// below 0 restarts the cycle by saving now as updateTime, and 0 to 5 opens the
				// grab. For times 300: m 290 waits 10 more seconds, m 305 restarts and m 297
				// opens.
				if( long.Parse(times)-m>5)
				{
					chatRob.Append( siteVo.sitemoneyname+"正在生成中,还有"+ (long.Parse(times)-m) +"秒...");
				}
				else if(long.Parse(times)-m<0)
			  	{
					model.updateTime=DateTime.Now;
					
					configBll.Update(model);
					chatRob.Append( siteVo.sitemoneyname+"正在生成中,还有"+ long.Parse(times) +"秒...");
  			  }else
			  {
				  robOpen=true;
				  for(int i=0;i< HongBao.Length ;i++)
     			  {
		             
		             // Each link passes its label index back to this page as rob.
		             chatRob.Append("<a href=\""+ http_start+ "clan/chat_list.aspx?siteid="+ siteid +"&amp;classid="+ classid +"&amp;rob="+ i +"&amp;id="+ id +"&amp;r="+ r +"\">"+ HongBao[i] +"</a> ");
			         
			      }
			      
			   }
			}

		
			 string rob=GetRequestValue("rob");
			 // A rob request is acted on only while the window computed above is open.
			 if(WapTool.IsNumeric(rob) && robOpen)
			 {
			      LockSite();
			      long ss=-1;
			      
			      
			      
			      StringBuilder s=new StringBuilder ();
			      // Gets the seconds since this user's latest message in this clan that contains
			      // the win marker. The message inserted after a win contains that marker, so it
			      // drives the cooldown.
			      s.Append("select top 1 DATEDIFF(s,time,GETDATE()) as n from wap_clan_pk_message where siteid="+ siteid +" and clan_id="+ id +" and userid="+ userid +" and  message like '%抢中%' order by id desc");
			      DataSet myDs=BralaRia.ClassManager.ExUtility.DbHelperSQL.ExecuteDataset(WapTool._ConnStr,CommandType.Text,s.ToString());
			      if(myDs.Tables[0].Rows.Count >0 )
			      {
			      
			       if(myDs.Tables[0].Rows[0]["n"].ToString()!="")
			       {
			       ss=long.Parse(myDs.Tables[0].Rows[0]["n"].ToString());

			       
			               }
			      }
			       
			     
			     // A grab is granted when the user has never won, or when the last win is older
			     // than times*2+60 seconds. For times 300 that means more than 660 seconds.
			     if(ss==-1 || ss> long.Parse(_times)*2+60   )
			     {
			       
			       MainBll.UpdateSQL("update [user] set money=money+"+HongBaoMoney[int.Parse(rob)]+" where siteid="+ siteid +" and userid="+ userid);//首先给人加币
			   	   SaveBankLog(userid, "聊天室抢币", HongBaoMoney[int.Parse(rob)], siteid , "系统消息"  ,"抢中["+ HongBao[int.Parse(rob)] +"]");
			       //发送一条公聊
			        
			       MainBll.UpdateSQL("insert into wap_clan_pk_message(siteid,userid,nickname,douserid,donickname,time,type,message,clan_id)values("+ siteid +","+ userid +",'"+ (nickname ?? "").Replace("'","''") +"',0,'大家',getdate(),5,'我抢中("+  HongBao[int.Parse(rob)]  +")，得"+HongBaoMoney[int.Parse(rob)] +siteVo.sitemoneyname+"',"+ id +")");
			      
			     }else
			     {
			     chatRob.Append( "<br/>倒霉，没抢中"+  HongBao[int.Parse(rob)] +"，等会再来试试手气！");
			     }
			      
			 }


			if(action=="add")
			{ 
				string content=GetRequestValue("content");
				//add更新验证
				if (content.Trim() =="" ) 
				{
					INFO="NULL";
				}
				else if (content.IndexOf("$(")>=0 ) 
				{
					INFO="ERR_FORMAT";
				}
				else if (content.Equals(this.Session["content"]) )
				{
					INFO="REPEAT";
				}
				else if(isCheckIPTime(long.Parse(KL_CheckIPTime))==true)
				{
					INFO="WAITING";
				}
				else
				{
					// The post is cut to 400 characters and its quotes are doubled before the
					// insert. The session copy saved below is what the REPEAT check compares
					// against next time.
					content=WapTool.left(content,400);
				    MainBll.UpdateSQL("insert into wap_clan_pk_message(siteid,userid,nickname,douserid,donickname,time,type,message,clan_id)values("+ siteid +","+ userid +",'"+ (nickname ?? "").Replace("'","''") +"',0,'大家',getdate(),5,'"+ content.Replace("'","''") +"',"+ id +")");
				 
				    INFO="OK";
				    this.Session["content"]=content;
				}
			    // A visit is recorded for every add request, whatever INFO became.
			    VisiteCount("在家族聊天室发言。");  
			   
			}
			
			BralaRia.ClassManager.BLL.wap_clan_pk_message_BLL bll =new BralaRia.ClassManager.BLL.wap_clan_pk_message_BLL(InstanceName);
			condition=" siteid="+ siteid +" and clan_id="+ id +" ";
			///分页开始
            try
			{
				if(classVo.ismodel >=1)
					pageSize=Convert.ToInt32(classVo.ismodel);
				else
					pageSize=Convert.ToInt32(siteVo.MaxPerPage_Default);
                
				// A nonzero getTotal from the page link is reused instead of counting again. The
				// requested page is then clamped and index is set to pageSize*(CurrentPage-1).
				if(GetRequestValue("getTotal")!="" && GetRequestValue("getTotal")!="0")
					total=Convert.ToInt32(GetRequestValue ("getTotal"));
				else
					total=bll.GetListCount(condition);
				if(this.GetRequestValue("page")!="")
					CurrentPage=long.Parse(this.GetRequestValue("page"));
				CurrentPage=WapTool.CheckCurrpage(total,pageSize,CurrentPage);
				index=pageSize*(CurrentPage-1);
				// The link carries the clan id, type and total so that later pages list the same
				// clan.
				linkURL=http_start+"clan/chat_list.aspx?siteid="+ siteid +"&amp;classid="+ classid +"&amp;id="+ id +"&amp;type="+ type +"&amp;getTotal="+ total ;

				linkURL=BralaRia.ClassManager.Tool.WapTool.GetPageLink(ver,lang,Convert.ToInt32(total),pageSize,CurrentPage,linkURL);
				
				listVo=bll.GetListVo(pageSize,CurrentPage,condition,"*","id",total,1);
			}
			catch(Exception err)
			{
				ERROR=err.ToString ();
			}
	
			///分页结束
		
		}
		#endregion
	}
}
