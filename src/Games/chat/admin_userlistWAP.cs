/*
 * Lists a site's chat messages for managers, paged, with an optional substring filter on content
 * and an exact match on gamecn. It also runs one of three writes: delete all rows, set the review
 * state of one row, or set it on every row of the site. Each write ends by calling showclass, so
 * the page always renders the list as it is after the write. Page_Load first checks for manager
 * levels 00, 01 or 03, and each write then asks for level 01. Failures are stored in ERROR instead
 * of being thrown.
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



namespace BralaRia.WebSite.games.chat
{
	public class admin_userlistWAP : PageWap
	{
	   private string InstanceName = PubConstant.GetAppString("InstanceName");
	   
	   public string action = "";
	   public string linkURL = "";
	   public string linkTOP = "";
	   public string condition = "";
	   public string ERROR = "";
	   public string key="";
	   public string gamecn="";
	   
	   /// <summary>
	   /// Stays null until showclass gets past counting and paging, so the view has to allow for
	   /// null when ERROR is set.
	   /// </summary>
	   public List<wap2_games_chat_Model> listVo=null;
	   public StringBuilder  strhtml=new StringBuilder();
	   public long kk=1;
	   
	   /// <summary>
	   /// Zero-based offset of the first row on the current page, derived in showclass.
	   /// </summary>
	   public long index=0;
	   public long total=0;
	   public long pageSize=10;
	   public long CurrentPage=1;

		protected void Page_Load(object sender, EventArgs e)
		{
			action=GetRequestValue("action");
			
			IsCheckManagerLvl("|00|01|03|", "", GetUrlQueryString());
             switch (action)
			{
				case "class":
					showclass();
					break;
				case "godelall":
					goDelall();
					break;
				case "gocheck":
					gocheck();
					break;
				case "gocheckall":
					gocheckall();
					break;
				default:
					showclass();
					break;
			}
		}
		public void showclass()
		{
			key=GetRequestValue("key");
			gamecn=GetRequestValue("gamecn");
			// Class id "0" is the all-content view, so the display fields of classVo are filled in
			// here instead of coming from a real class.
			if(classid == "0")
			{
				condition = " siteid=" + siteid;
				classVo.classid = 0;
				classVo.position = "left";
				classVo.classname = "管理 所有聊天内容:"+key ;
				classVo.siteimg = "NetImages/no.gif";
			}
			else
			{
				classVo.classname = "管理 " + classVo.classname + ":"+key;
               	condition = " siteid=" + siteid;
			}
            if (key.Trim() != "")
            {
               // Single quotes are doubled because the key sits inside a SQL string literal. The
               // condition is a raw where-clause fragment that is passed to the BLL as it is.
               condition = condition+" and content like '%"+key.Replace("'", "''")+"%' ";
            }
            if (gamecn.Trim() != "")
            {
               condition = condition+" and gamecn ='"+gamecn.Replace("'", "''")+"' ";
            }
            try
			{
			  pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
			  wap2_games_chat_BLL chatBll=new wap2_games_chat_BLL(InstanceName);
			    
				 // The paging links carry getTotal, so later pages reuse the count from the first
				 // request and skip GetListCount. A non-numeric value throws and is caught below.
				 if (GetRequestValue("getTotal") != "")
				 {
					 total = Int64.Parse(GetRequestValue("getTotal"));
				 }
				 else
				 {
						total = chatBll.GetListCount(condition);
				 }
						if (GetRequestValue("page") != "")
					{
						CurrentPage = Int64.Parse(GetRequestValue("page"));
					}
					CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);
				// For example, with pageSize 10 and page 3 the offset is 10 * (3 - 1) = 20.
				index = pageSize * (CurrentPage - 1);
				 // The link keeps key, gamecn and the total, so moving between pages keeps the
				 // filter. The ampersands are written as &amp; because the URL is emitted into
				 // markup.
				 linkURL=http_start+"games/chat/admin_userlistWAP.aspx?action=class&amp;siteid="+siteid+"&amp;classid="+classid+"&amp;key="+HttpUtility.UrlEncode(key)+"&amp;gamecn="+HttpUtility.UrlEncode(gamecn)+"&amp;getTotal="+total;
				 linkTOP=WapTool.GetPageLinkShowTOP(ver, lang, total, pageSize, CurrentPage, linkURL);
				 // linkURL is overwritten with the rendered page links, so linkTOP has to be built
				 // first from the raw URL.
				 linkURL=WapTool.GetPageLink(ver, lang, total, pageSize, CurrentPage, linkURL);
			   
				 listVo = chatBll.GetListVo(pageSize,CurrentPage, condition, "*", "id",total,1);
			   
			   
				}
				catch(Exception ex)
				{
					ERROR = ex.ToString();
				}
		}
		
		public void goDelall()
		{
		   // The delete asks for level 01 on top of the levels Page_Load allows.
		   CheckManagerLvl("01", "", GetUrlQueryString());
		    string id = GetRequestValue("id");
			string state = GetRequestValue("state");
			try
			{
			 // Removes every chat row of the site, whatever the current key or gamecn filter.
			 MainBll.UpdateSQL("delete from  wap2_games_chat  where  siteid="+siteid);
			 
			}
			catch(Exception ex)
			{
				ERROR = WapTool.ErrorToString(ex.ToString());
			}
			// Re-lists after the write, whether it succeeded or not.
			showclass();
			return;
		}
		
		public void gocheck()
		{
		   CheckManagerLvl("01", "", GetUrlQueryString());
		  // Managers other than 00 may not change review state on sites with isCheckSite 1. The
		  // tip links back with the action switched to class.
		  if (userVo.managerlvl !="00" && siteVo.isCheckSite == 1)
          {
             ShowTipInfo("超级管理员设置您网站内容需要审核，请联系超级管理员审核！","" + GetUrlQueryString().Replace("gocheck", "class") + "");
                return;
          }
		    string id = GetRequestValue("id");
			string state = GetRequestValue("state");
			try
			{
			 // id and state go through Int64.Parse, so non-numeric input throws before any SQL
			 // runs and lands in ERROR. The siteid term keeps the update to the current site.
			 MainBll.UpdateSQL("update wap2_games_chat set ischeck="+Int64.Parse(state)+"  where id="+Int64.Parse(id)+" and siteid="+siteid);
			 
			}
			catch(Exception ex)
			{
				ERROR = WapTool.ErrorToString(ex.ToString());
			}
			showclass();
			return;
		}
		
		public void gocheckall()
		{
			 CheckManagerLvl("01", "", GetUrlQueryString());
			 if (userVo.managerlvl !="00" && siteVo.isCheckSite == 1)
          {
             ShowTipInfo("超级管理员设置您网站内容需要审核，请联系超级管理员审核！","" + GetUrlQueryString().Replace("gocheckall", "class") + "");
                return;
          }
			string state = GetRequestValue("state");
			try
			{
			 // Touches only the site's rows whose ischeck differs from the requested state, and
			 // sets them all to that state.
			 MainBll.UpdateSQL("update wap2_games_chat set ischeck="+Int64.Parse(state)+"  where ischeck <>"+Int64.Parse(state)+" and siteid="+siteid);
			 
			}
			catch(Exception ex)
			{
				ERROR = WapTool.ErrorToString(ex.ToString());
			}
			showclass();
			return;
		}
		
			
	}

}
