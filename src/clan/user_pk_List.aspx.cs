/*
 * Shows the clan battle lobby with the users in it and the latest messages. Page_Load requires a
 * logged-in user who belongs to a clan and records the user's presence in wap_clan_pk. An existing
 * row gets jointime set to now; a new row is added along with a system message that the user
 * entered. On page 1, rows whose jointime is more than 180 seconds old are deleted, so the lobby
 * lists users seen within the last three minutes. The page then loads the five newest messages
 * other than type 4 into msgVo, pages the lobby rows into listVo and records the visit.
 */
using System;
using System.Web.UI;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;



namespace BralaRia.WebSite.clan
{
    public partial class user_pk_List : PageWap
    {
         #region 全局变量
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";
        public string INFO = "";
        public string id = "0";
        public string type = "0";
        public System.Collections.Generic.List<BralaRia.ClassManager.Model.wap_clan_pk_Model> listVo = null;
        public System.Collections.Generic.List<BralaRia.ClassManager.Model.wap_clan_pk_message_Model> msgVo = null;
        public System.Text.StringBuilder strhtml = new System.Text.StringBuilder();
        public long kk = 1;
        public long index = 0;
        public long total = 0;
        public long pageSize = 10;
        public long CurrentPage = 1;
        public string touserid = "";
        public BralaRia.ClassManager.Model.wap_clan_list_Model bookVo = new  BralaRia.ClassManager.Model.wap_clan_list_Model();
        #endregion

        #region Load Page
        protected void Page_Load(object sender, System.EventArgs e)
        {
            action = GetRequestValue("action");
           
            id = GetRequestValue("id");
            type = GetRequestValue("type");
            touserid = GetRequestValue("touserid");
           
            // Non-numeric type, id and touserid fall back to "0", so id and type are numbers when
            // they go into linkURL.
            if (!WapTool.IsNumeric(type)) type = "0";
            if (!WapTool.IsNumeric(id)) id = "0";
            if (!WapTool.IsNumeric(touserid)) touserid = "0";
            id = GetRequestValue("id");
            if (!WapTool.IsNumeric(id)) id = "0";
            IsLogin(userid, "clan/main.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            BralaRia.ClassManager.BLL.wap_clan_user_BLL clan_userBll = new BralaRia.ClassManager.BLL.wap_clan_user_BLL(InstanceName);
            // Membership is looked up by site and user only; the clan id from the request plays no
            // part in this check.
            BralaRia.ClassManager.Model.wap_clan_user_Model clan_userVo = clan_userBll.GetModel("siteid=" + siteid + " and userid=" + userid);
            if (clan_userVo == null)
            {
                ShowTipInfo("抱歉，您还没有加入任何家族，请先加入或创建再来。", "clan/main.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }
            BralaRia.ClassManager.BLL.wap_clan_pk_BLL bookBllpk = new BralaRia.ClassManager.BLL.wap_clan_pk_BLL(InstanceName);
            // One lobby row per site and user is looked up; coming back refreshes jointime, which
            // keeps the row clear of the 180-second cleanup below.
            BralaRia.ClassManager.Model.wap_clan_pk_Model bookVopk = bookBllpk.GetModel("siteid=" + siteid + " and userid=" + userid);
            if (bookVopk != null)
            {
                bookVopk.jointime = DateTime.Now;
                bookBllpk.Update(bookVopk);
            }
            else
            {
                bookVopk = new BralaRia.ClassManager.Model.wap_clan_pk_Model();
                bookVopk.siteid = siteVo.siteid;
                bookVopk.userid = userVo.userid;
                bookVopk.jointime = DateTime.Now;
                // A new row starts with jointime and attacktime both set to now.
                bookVopk.attacktime = DateTime.Now;
                bookBllpk.Add(bookVopk);

                // The entry message has userid 0 and a fixed system name as sender, the visitor as
                // douserid/donickname, and type 1; single quotes in the nickname are doubled.
                MainBll.UpdateSQL("insert into wap_clan_pk_message(siteid,userid,nickname,douserid,donickname,time,type,message)values(" + siteid + ",0,'系统消息'," + userid + ",'" + (nickname ?? "").Replace("'", "''") + "',getdate(),1,'进入争霸场')");

            }
            if (GetRequestValue("page") != "")
            {
                CurrentPage = long.Parse(GetRequestValue("page"));
            }

            // The page is checked against the real total below; here only its lower bound.
            if (CurrentPage < 1) CurrentPage = 1;

            // Cleanup runs only on page 1 and before the count, so a fresh listing sees only rows
            // refreshed in the last 180 seconds; e.g. a jointime 200 seconds old is deleted.
            if (CurrentPage == 1)
            {
                MainBll.UpdateSQL("delete from wap_clan_pk where siteid=" + siteid + " and (DATEDIFF(second, jointime, GETDATE()) > 180)");
            }
            BralaRia.ClassManager.BLL.wap_clan_pk_message_BLL bookBllpkmsg = new BralaRia.ClassManager.BLL.wap_clan_pk_message_BLL(InstanceName);
            // Type 4 messages are left out, and id desc puts the newest first.
            msgVo = bookBllpkmsg.GetListVo("select top 5 * from wap_clan_pk_message where siteid=" + siteid + " and type<>4 order by id desc");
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
                
                // A passed getTotal skips the count, so later pages keep the total from when
                // paging began, even if rows were deleted since.
                if (GetRequestValue("getTotal") != "" && GetRequestValue("getTotal") != "0")
                {
                    total = Convert.ToInt32(GetRequestValue("getTotal"));
                }
                else
                {
                    total = bookBllpk.GetListCount(condition);
                }
                CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);

                // Offset of the first row on the page: pageSize 10 and page 3 give 20.
                index = pageSize * (CurrentPage - 1);

               
               
                // The link carries id, type and the total so following pages skip the count.
                linkURL = http_start + "clan/user_pk_List.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;id=" + id + "&amp;type=" + type + "&amp;getTotal=" + total;

                linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);
                listVo = bookBllpk.GetListVo(pageSize, CurrentPage, condition, "*", "id", total, 1);
            }
            catch (Exception ex)
            {
                ERROR = ex.ToString();
            }
            // This call sits after the try block, so the visit is recorded even when loading the
            // list failed.
            VisiteCount("进入家族争霸场。");
        }
        #endregion
    }
}
