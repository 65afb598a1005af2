/*
 * Pages through the site's happyTen draw records, optionally filtered by period (the content
 * parameter) and by year (toyears). Page_Load copies the request values into fields and always
 * ends in showclass, because the class and default branches do the same thing. The count, paging
 * and fetch run in one try block, and any failure is stored in ERROR.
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
	public class book_list : PageWap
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
	   public long kk=1;
	   
	   public long index=0;
	   public long total=0;
	   public long pageSize=10;
	   public long CurrentPage=1;
	   public string  content="";
	   public string toyears="";

		protected void Page_Load(object sender, EventArgs e)
		{
		    
	        action=GetRequestValue("action");
		    id=GetRequestValue("nid");
			lpage=GetRequestValue("lpage");
			content=GetRequestValue("content");
			toyears=GetRequestValue("toyears");
            switch (action)
			{
				case "class":
					showclass();
					break;
				default:
					showclass();
					break;
			}
		}
		public void showclass()
		{
			condition = " siteid=" + siteid;
			// Only numeric input is added, and the period goes in unquoted. Non-numeric content or
			// toyears is silently ignored.
			if (WapTool.IsNumeric(content))
            {
               condition = condition + " and period=" +  content;
            }
            if (WapTool.IsNumeric(toyears))
            {
               condition = condition + " and years='" +  toyears+"'";
            }
				try
				{
				// A class-level ismodel of 1 or more sets the page size. Otherwise the site
				// default is used.
				if (classVo.ismodel < 1)
					{
					   pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
					}
					else
					{
					   pageSize = Convert.ToInt32(classVo.ismodel);
					}
				wap2_games_happyTen_BLL bookBll=new wap2_games_happyTen_BLL(InstanceName);
				// Unlike an absent value, a getTotal of "0" also forces a recount. Convert.ToInt32
				// limits the reused total to the int range.
				if (GetRequestValue("getTotal") != "" && GetRequestValue("getTotal") != "0")
					{
							 total =Convert.ToInt32(GetRequestValue("getTotal"));
					}
				 else
					{   
							 total = bookBll.GetListCount(condition);
					}
				if (GetRequestValue("page") != "")
                {
                    CurrentPage = Int64.Parse(GetRequestValue("page"));
                }
			    CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);
				// For example, page 4 with 15 per page gives an offset of 45.
				index = pageSize * (CurrentPage - 1);
				 // content, lpage, toyears and the total travel in the link, so the filter and the
				 // count survive paging.
				 linkURL=http_start+"games/happyTen/book_list.aspx?action=class&amp;siteid="+siteid+"&amp;classid="+classid+"&amp;content="+HttpUtility.UrlEncode(content)+"&amp;lpage="+HttpUtility.UrlEncode(lpage)+"&amp;toyears="+HttpUtility.UrlEncode(toyears)+"&amp;getTotal="+total;
				 // Replaces the raw URL with the rendered page links. total is narrowed to int for
				 // this call.
				 linkURL=WapTool.GetPageLink(ver, lang,  Convert.ToInt32(total), pageSize, CurrentPage, linkURL);
			   
				 listVo = bookBll.GetListVo(pageSize,CurrentPage, condition, "*", "id",total,1);
				}
				catch(Exception ex)
				{
					ERROR = ex.ToString();
				}
		}
		
			
	}

}
