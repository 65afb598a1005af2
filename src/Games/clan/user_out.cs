/*
 * Lets a logged-in member leave a clan. Page_Load builds the return link to the clan's my.aspx
 * page, checks login and the operation password, and loads the clan by id. It turns away the
 * clan's creator, who is told to hand the clan over or dissolve it instead. Only when action is
 * "godel" does it confirm that a membership row exists for this user, clan and site, then delete
 * that row and decrement the clan's member count.
 */
using System;
using BralaRia.Lang.Web;
using BralaRia.Lang.Collections;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Config;
using BralaRia.ClassManager.Enum;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using System.Data.SqlClient;

namespace BralaRia.WebSite.games.clan
{
    public class user_out : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string action = "";
        public string id = "";
        public string page = "";
        public string INFO = "";
        public string touserid = "";

        protected void Page_Load(object sender, System.EventArgs e)
        {
            action = GetRequestValue("action");
            id = GetRequestValue("id");
            page = GetRequestValue("page");
            touserid = GetRequestValue("touserid");
            // ***** 验证是否登陆 ******//
            string toPageUrl = "clan/my.aspx?id=" + id + "&amp;siteid=" + siteid + "&amp;classid=" + classid + "&amp;page=" + page + "";
            // toPageUrl is both the login return target and the destination of every tip on this
            // page, pointing back at my.aspx with the same id and page.
            IsLogin(userid, toPageUrl);
            //判断是否设置操作密码
            needPassWordToAdmin();

            wap_clan_list_BLL clanBll = new wap_clan_list_BLL(InstanceName);
            wap_clan_list_Model listVo = clanBll.GetModel(int.Parse(id));
            if (listVo == null)
            {
                ShowTipInfo("无此家族！", toPageUrl);
            }
            // createid holds the creator's userid, so a match sends the creator back with a tip
            // before any row is deleted.
            if (listVo.createid == userVo.userid)
            {
                ShowTipInfo("自己是族长，不能退出，只能转让或解除家族！", toPageUrl);
            }
            if (action == "godel")
            {
                if (!WapTool.IsNumeric(touserid))
                {
                    touserid = "0";
                }
                try
                {
                    wap_clan_user_BLL clanUserBll = new wap_clan_user_BLL(InstanceName);
                    wap_clan_user_Model bookVo = clanUserBll.GetModel("userid=" + userid + " and clan_id=" + id + " and siteid=" + siteid);
                    if (bookVo == null)
                    { 
                        ShowTipInfo("我已经退出了！", toPageUrl);
                    }
                    MainBll.UpdateSQL("delete from [wap_clan_user] where userid=" + userid + " and clan_id=" + id + " and siteid=" + siteid);
                    MainBll.UpdateSQL("update [wap_clan_list] set clan_membercount=clan_membercount-1 where id=" + id + " and siteid=" + siteid);
                    INFO = "OK";
                }
                catch (Exception ex)
                {
                    // ex.ToString includes the stack trace, and anything other than "OK" in INFO
                    // tells the page that leaving did not complete.
                    INFO = ex.ToString();
                }
            }
        }
    }
}
