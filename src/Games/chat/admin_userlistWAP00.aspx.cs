/*
 * Lists game chat messages for a super administrator and runs bulk moderation on them. Page_Load
 * checks the super-admin right, then dispatches on action; gocheck, gocheckall and goDelall each
 * run one SQL statement and then call showclass, so every action ends by rendering the list.
 * showclass builds a WHERE condition from the key, gamecn, ischeck and tositeid parameters, pages
 * the result and builds paging links that carry the filters and the total forward.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.DAL;
using BralaRia.ClassManager.Tool;
using System.Web;
using BralaRia.ClassManager;
using GamesClassManager;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
namespace BralaRia.WebSite.games.chat
{
    public partial class admin_userlistWAP00 : PageWap
    {
        string InstanceName = PubConstant.GetAppString("InstanceName");
        public string action = "";
        public string linkURL = "";
        public string linkTOP = "";
        public string condition = "";
        public string ERROR = "";

        public string key = "";
        public string gamecn = "";
        public string ischeck = "";
        public string tositeid = "";
        public List<wap2_games_chat_Model> listVo = null;
        public StringBuilder strhtml = new StringBuilder();
        public long kk = 1;
        /// <summary>
        /// Zero-based offset of the first row on the current page.
        /// </summary>
        public long index = 0;
        public long total = 0;
        public long pageSize = 10;

        public long CurrentPage = 1;

        protected void Page_Load(object sender, EventArgs e)
        {

            action = GetRequestValue("action");
            //判断此管理员是否有此管理权限，否则重定向
            IsCheckSuperAdmin(userid, userVo.managerlvl, GetUrlQueryString());

            // "class" and any unknown action both show the list.
            switch (action)
            {
                case "class":
                    showclass();

                    break;
                case "gocheck":
                    gocheck();



                    break;
                case "gocheckall":
                    gocheckall();



                    break;
                case "godelall":
                    goDelall();



                    break;
                default:

                    showclass();

                    break;

            }

        }

        /// <summary>
        /// 删除所有
        /// </summary>
        public void goDelall()
        {

            // Needs manager level "00" on top of the super-admin check in Page_Load.
            CheckManagerLvl("00", "", GetUrlQueryString());

            string id = GetRequestValue("id");
            string state = GetRequestValue("state");
            try
            {



                // There is no WHERE clause, so every chat row of every site is removed.
                MainBll.UpdateSQL("delete from  wap2_games_chat  ");







            }
            catch (Exception ex)
            {
                ERROR = WapTool.ErrorToString(ex.ToString());
            }

            showclass();
        }

        public void showclass()
        {


            key = GetRequestValue("key");
            ischeck = GetRequestValue("ischeck");
            tositeid = GetRequestValue("tositeid");
            gamecn = GetRequestValue("gamecn");
            // The condition starts as " 1=1 " so each filter can be appended with " and ...".
            condition = " 1=1 ";
         


            // An empty or "0" tositeid means all sites and is stored as "0" for the paging link.
            if (tositeid != "" && tositeid != "0")
            {
                condition += " and siteid=" + long.Parse(tositeid) + "";
            }
            else
            {
                tositeid = "0";
            }

            // For classid "0" the header is filled in here, with the search key in the title.
            if (classid == "0")
            {
                classVo.classid = 0;
                classVo.position = "left";
                classVo.classname = "管理 所有聊天:" + key;
                classVo.siteimg = "NetImages/no.gif";
            }
       

            if (key.Trim() != "")
            {
                // Substring match on content; single quotes are doubled, so O'k becomes O''k
                // inside the literal.
                condition = condition + " and content like '%" + key.Replace("'", "''") + "%' ";
            }
            if (gamecn.Trim() != "")
            {
                condition = condition + " and gamecn ='" + gamecn.Replace("'", "''") + "' ";
            }
            // ischeck filters only when it is numeric; other values are ignored.
            if (ischeck.Trim() != "" && WapTool.IsNumeric(ischeck))
            {
                condition = condition + " and ischeck=" + ischeck + "";
            }
            
                try
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);



                    wap2_games_chat_BLL bll = new wap2_games_chat_BLL(InstanceName);

                    // Later pages reuse the total carried in the link built below instead of
                    // counting again.
                    if (GetRequestValue("getTotal") != "")
                    {

                        total = long.Parse(GetRequestValue("getTotal"));

                    }
                    else
                    {
                        total = bll.GetListCount(condition);
                    }


                    if (GetRequestValue("page") != "")
                    {
                        CurrentPage = long.Parse(GetRequestValue("page"));
                    }



                    // CheckCurrpage brings the page into range before the offset is taken, e.g.
                    // page 3 with pageSize 10 gives index 20.
                    CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);
                    index = pageSize * (CurrentPage - 1);
                    linkURL = http_start + "games/chat/admin_userlistWAP00.aspx?action=class"
                        + "&amp;siteid=" + siteid + "&amp;classid=" + classid + "&amp;ischeck=" + ischeck
                        + "&amp;gamecn=" + HttpUtility.UrlEncode(gamecn) + "&amp;tositeid=" + tositeid
                        + "&amp;key=" + HttpUtility.UrlEncode(key)
                        + "&amp;getTotal=" + total + "";


                    // The top links are built from the raw URL before the next line overwrites
                    // linkURL with the bottom links, so the order matters.
                    linkTOP = WapTool.GetPageLinkShowTOP(ver, lang, total, pageSize, CurrentPage, linkURL);

                    linkURL = WapTool.GetPageLink(ver, lang, total, pageSize, CurrentPage, linkURL);


                    // On the first page the count is taken again and written with WapTool.setTotal
                    // only when it differs from classVo.total.
                    if (CurrentPage == 1)
                    {
                        long count = bll.GetListCount(condition);
                        if (classVo.total != count)
                        {
                            WapTool.setTotal(siteid, classid, count);
                        }
                    }



                    listVo = bll.GetListVo(pageSize, CurrentPage, condition, "*", "id", total, 1);


                }
                catch (Exception ex)
                {
                    ERROR = WapTool.ErrorToString(ex.ToString());
                }
          

            
        }


        public void gocheck()
        {
            string id = GetRequestValue("id");
            string state = GetRequestValue("state");
            try
            {



                // state and id both pass through long.Parse, so a non-numeric value throws and
                // ends up in ERROR without an update.
                MainBll.UpdateSQL("update wap2_games_chat set ischeck=" + long.Parse(state) + " where id=" + long.Parse(id) + "");







            }
            catch (Exception ex)
            {
                ERROR = WapTool.ErrorToString(ex.ToString());
            }

            showclass();
        }


        public void gocheckall()
        {
           string state = GetRequestValue("state");

            try
            {

                // Changes every row whose ischeck differs from state, on all sites.
                MainBll.UpdateSQL("update wap2_games_chat set ischeck=" + long.Parse(state) + " where ischeck <>" + long.Parse(state) + "");


            }
            catch (Exception ex)
            {
                ERROR = WapTool.ErrorToString(ex.ToString());
            }

            showclass();
        }



    }



}
