/*
 * Shows and posts chat messages for a game on the site. Page_Load reads action, the game key nid
 * and lpage. "add" posts a message and then shows the list, while every other action only shows
 * the list. showclass pages the site's messages into listVo and builds a paging link in linkURL.
 * add stores one message after a chain of checks and leaves its outcome code in INFO.
 * Session["content"] keeps the last posted text, so the same text is not posted twice in a row.
 */
using System;
using System.Web.UI;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;
using GamesClassManager;

namespace BralaRia.WebSite.Games.chat
{
    public partial class Book_Re : PageWap
    {
         #region 全局变量
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";
        public string INFO = "";
        /// <summary>
        /// Overwritten by the nid request value; add stores it as gameEn and derives the game name
        /// from it.
        /// </summary>
        public string id = "0";
        public string lpage = "";
        public System.Collections.Generic.List<wap2_games_chat_Model> listVo = null;
        public System.Text.StringBuilder strhtml = new System.Text.StringBuilder();
        public long kk = 1;
        public long index = 0;
        public long total = 0;
        public long pageSize = 10;
        public long CurrentPage = 1;
        #endregion

        #region Load Page
        protected void Page_Load(object sender, EventArgs e)
        {
           
            action = GetRequestValue("action");
            id = GetRequestValue("nid");
            lpage = GetRequestValue("lpage");
            switch (action)
            {
                case "class":
                    showclass();
                    break;
                case "add":
                    add();
                    break;
                default:
                    showclass();
                    break;
            }
        }
        #endregion

        #region 显示全部留言记录
        public void showclass()
        {
            // Only the site filters the list; nid is not part of condition, so messages of all
            // games on the site are paged together.
            condition = " siteid=" + siteid;


            try
            {
                if (classVo.ismodel >= 1)
                {
                    pageSize = Convert.ToInt32(classVo.ismodel);
                }
                else
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
                }
                BralaRia.ClassManager.BLL.wap2_games_chat_BLL bookBll = new BralaRia.ClassManager.BLL.wap2_games_chat_BLL(InstanceName);
                // A nonzero getTotal from the paging links skips the count query and reuses the
                // earlier total.
                if (GetRequestValue("getTotal") != "" && GetRequestValue("getTotal") != "0")
                {
                    total = Convert.ToInt32(GetRequestValue("getTotal"));
                }
                else
                {
                    total = bookBll.GetListCount(condition);
                }
                if (GetRequestValue("page") != "")
                {
                    // A non-numeric page value makes long.Parse throw, and the catch turns it into
                    // ERROR.
                    CurrentPage = long.Parse(GetRequestValue("page"));
                }
                CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);

                // Offset of the first row on the page, e.g. pageSize 10 and page 2 give 10.
                index = pageSize * (CurrentPage - 1);

               
               
                // The link fixes action=class, so following pages only list and never repeat an
                // add; nid and lpage are URL-encoded and the total is carried along.
                linkURL = http_start + "games/chat/book_re.aspx?action=class&amp;siteid=" + siteid + "&amp;classid=" + classid + "&amp;nid=" + System.Web.HttpUtility.UrlEncode(id) + "&amp;lpage=" + System.Web.HttpUtility.UrlEncode(lpage) + "&amp;getTotal=" + total;

                linkURL = WapTool.GetPageLink(ver, lang, total, pageSize, CurrentPage, linkURL);
                listVo = bookBll.GetListVo(pageSize, CurrentPage, condition, "*", "id", total, 1);
            }
            catch (Exception ex)
            {
                ERROR = ex.ToString();
            }
        }
        #endregion

        #region 添加留言

        public void add()
        {
            string content = GetRequestValue("content");
            string backurl = GetRequestValue("backurl");
            // Guests (userid "0") are redirected to login with backurl's &amp; turned into &;
            // Response.Redirect with one argument ends the request, so guests never reach the
            // checks below.
            if (userid == "0")
            {
                backurl = backurl.Replace("&amp;", "&");
                Response.Redirect(http_start + "waplogin.aspx?siteid=" + siteid + "&backurl=" + backurl + "&sid=" + sid);
            }
            // The checks run in order and the first match sets INFO: blank text gives NULL, text
            // containing "$(" gives ERR_FORMAT, the same text as this session's last post gives
            // REPEAT, and isCheckIPTime returning true gives WAITING; only when all pass is the
            // row added with INFO set to OK.
            if (content.Trim() == "")
            {
                INFO = "NULL";
            }
            else
            {
                if (content.IndexOf("$(") >= 0)
                {
                    INFO = "ERR_FORMAT";
                }
                else
                {
                    //检查留言内容是否与前一条留言重复;//如果与前一条留言重复，则不进行发表
                    if (content.Equals(Session["content"]))
                    {
                        INFO = "REPEAT";
                    }
                    else
                    {
                        //新增会经过这边
                        if (this.isCheckIPTime(long.Parse(KL_CheckIPTime)))
                        {
                            INFO = "WAITING";
                        }
                        else
                        {
                            
                            // The site's isCheck setting is copied onto the new message.
                            long ischeck = siteVo.isCheck;

                            wap2_games_chat_Model bookVo = new wap2_games_chat_Model();

                            

                            bookVo.siteid = siteVo.siteid;
                            bookVo.gameEn = id;
                            // The game's display name comes from the same nid key as gameEn.
                            bookVo.gameCn =  GamesClassManager.Tool.GetGameCN(id);
                            bookVo.userid = userVo.userid;
                            bookVo.nickName = userVo.nickname;
                            bookVo.content = content;
                            bookVo.addtime = DateTime.Now;
                            bookVo.ischeck = ischeck;
                            BralaRia.ClassManager.BLL.wap2_games_chat_BLL bookBll = new BralaRia.ClassManager.BLL.wap2_games_chat_BLL(InstanceName);
                            bookBll.Add(bookVo);
                            INFO = "OK";
                            
                            //保存这次留言内容
                            Session["content"] = content;
                        }
                    }


                }
            }
            // This runs for every outcome, not only OK: a 15-character text becomes its first 10
            // characters plus "...", while 10 characters or fewer stay as they are.
            if (content.Length > 10)
            {
                content = content.Substring(0, 10) + "...";
            }
            // The activity line links to the games/<id>/index.aspx page, with id URL-encoded and
            // then HTML-encoded; [sid] stays as literal text in the link.
            VisiteCount("在玩" + System.Web.HttpUtility.HtmlEncode(GamesClassManager.Tool.GetGameCN(id)) + ":<a href=\"" + http_start + "games/" + System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(id)) + "/index.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=[sid]\">" + System.Web.HttpUtility.HtmlEncode(content) + "</a>");

            // Listing afterwards shows the page's messages, with the new one included when it was
            // added.
            showclass();
        }

        #endregion
    }
}
