/*
 * Handles a clan owner's request to dissolve a clan or hand it to another member. Page_Load reads
 * the query values, requires a login and loads the clan by id. Site managers at level 00 or 01,
 * and the clan's creator, pass the permission check; anyone else gets a tip. It then runs the
 * operation-password check and loads the site's clan settings. The action value picks the branch:
 * godel messages every member, then removes the member rows and the clan row; chang checks the
 * target member, rewrites the clan's creator and notice, messages the new owner and charges the
 * transfer fee. The outcome is left in INFO for the page markup.
 */
using System;
using System.Net.Sockets;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ClassCollection;
using WapNetSite;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Tool;
using GamesClassManager;
namespace BralaRia.WebSite.games.clan
{
    public class user_del_clan : PageWap
    {
        /// <summary>
        /// Database instance name from app settings, passed to each BLL constructor on this page.
        /// </summary>
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string action = "";
        public string id = "";
        public string page = "";
        public string INFO = "";
        public string touserid = "";
        public string typeid = "";
        public string ERROR = "";
        public string why = "";
        /// <summary>
        /// Clan row loaded from the id query value; its createid decides who may act, and a
        /// transfer rewrites it.
        /// </summary>
        public wap_clan_list_Model bookVo = null;
        public wap_clan_setting_Model configVo = new wap_clan_setting_Model();
        public long mymaxclan = 0;
        //----------------------
        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            id = GetRequestValue("id");
            page = GetRequestValue("page");
            touserid = GetRequestValue("touserid");
            why = GetRequestValue("why");
            // Return link used by the login check and most tips; the &amp; separators are
            // HTML-encoded because the URL is written into markup.
            string myuri = "clan/my.aspx?id=" + id + "&amp;siteid=" + siteid + "&amp;classid=" + classid + "&amp;page=" + page;
            IsLogin(userid, myuri); //判断是否登录了，如果没有登录就跳转
            //------------
            wap_clan_list_BLL bookBll = new wap_clan_list_BLL(InstanceName);
            //------------  
            bookVo = bookBll.GetModel(int.Parse(id));
            if (bookVo == null)
            {
                ShowTipInfo("此家族已经不存了！", "clan/main.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;page=" + page);
            }
            // Managers at level 00 or 01 skip the owner check; anyone else must be the clan's
            // creator. createid is numeric, so it is turned into a string before it is compared
            // with userid.
            if (!IsCheckManagerLvl("|00|01|", ""))
            {
                if (bookVo.createid.ToString() != userid)
                {
                    ShowTipInfo("抱歉，您没有权限管理，只有族长才可以解除家族或转让！", myuri);
                }
            }
            //--------------
            needPassWordToAdmin();//需要判断是否输入了操作密码
            //-------------- 
            wap_clan_setting_BLL configBll = new wap_clan_setting_BLL(InstanceName);
            configVo = configBll.GetModel(" siteid=" + siteid);
            // Dissolve: the member messages are written first, because the insert selects its
            // recipients from wap_clan_user, which the next statement empties.
            if (action == "godel") //解除家族
            {
                try
                {
                    //-------------------------发送解除通知
                    MainBll.UpdateSQL("insert into wap_message(siteid,userid,nickname,title,content,touserid,issystem) (select '" + siteid + "' ,'" + siteid + "','系统','" + (nickname ?? "").Replace("'", "''") + "(ID:" + userid + ")解除了家族','解除原因:" + (why ?? "").Replace("'", "''") + "[br]解除时间:" + DateTime.Now + "', userid,1  from [wap_clan_user] where siteid=" + siteid + " and clan_id=" + id + ")");
                    //---------------------
                    MainBll.UpdateSQL("delete from [wap_clan_user] where  clan_id=" + id + " and siteid=" + siteid);    //删除成员列表
                    // The clan row is removed last; both deletes filter by siteid as well as by
                    // clan id.
                    MainBll.UpdateSQL("delete from [wap_clan_list] where id=" + id + " and siteid=" + siteid);    //删除家族
                    INFO = "DELOK";
                }
                catch (Exception ex)
                {
                    // Any database error reaches the page as the full exception text in INFO,
                    // instead of DELOK.
                    INFO = ex.ToString();
                }
            }
            else if (action == "chang") //转让家族
            {
                try
                {
                    // A non-numeric target id becomes "0", so the next check catches empty and
                    // malformed input alike.
                    if (!WapTool.IsNumeric(touserid)) touserid = "0";
                    if ("0" == touserid)
                    {
                        ShowTipInfo("会员ID输入有错误！", myuri);
                    }
                    if (userid == touserid)
                    {
                        ShowTipInfo("不能自己转让给自己！", myuri);
                    }
                    // The fee is checked against the current user's balance; with transfermoney 50
                    // and a balance of 30, the tip reports 30 against 50.
                    if (configVo.transfermoney > userVo.money)
                    {
                        ShowTipInfo("我的币只有" + userVo.money + "个，转让需要" + configVo.transfermoney + "个！", myuri);
                    }
                    //---------判断会员是是否已经达到最大家族数--------
                    mymaxclan = bookBll.GetListCount(" siteid=" + siteid + " and createid=" + touserid);
                    // The limit applies to the receiver. mymaxclan counts the clans on this site
                    // whose createid is the target, so with maxclan 1 a target who already created
                    // one clan is refused.
                    if (mymaxclan >= configVo.maxclan)
                    {
                        ShowTipInfo("每个会员最多创建:" + configVo.maxclan + "个家族，会员ID:" + touserid + "已经创建:" + mymaxclan + "个了！", "games/clan/user_del_clan.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;id=" + id);
                    }
                    //------------------   
                    //---------判断是否本族会员---------- 
                    wap_clan_user_BLL muserBll = new wap_clan_user_BLL(InstanceName);
                    //---------------------- 
                    wap_clan_user_Model muser = muserBll.GetModel(" siteid=" + siteid + " and userid=" + touserid + " and clan_id=" + id);
                    // The receiver must already have a wap_clan_user row for this clan on this
                    // site.
                    if (muser == null)
                    {
                        ShowTipInfo("会员ID:" + touserid + "非本族成员，不能转让，请联系对方先成为本族成员才可以。", "games/clan/user_del_clan.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;id=" + id);
                    }
                    //---------------------
                    bookVo.createid = long.Parse(touserid);
                    // A dated line naming the old and new owner is put in front of the existing
                    // notice, and the whole text then goes through WapTool.left with a limit of
                    // 200.
                    bookVo.clan_notice = nickname + "(" + userid + ")转让家族给当前族长(" + touserid + ")[br]转让时间:" + DateTime.Now + "[br]" + bookVo.clan_notice;
                    bookVo.clan_notice = WapTool.left(bookVo.clan_notice, 200);
                    bookBll.Update(bookVo); //更新家族资料资料
                    SaveMessage(siteid, "系统消息", nickname + "(" + userid + ")转让家族给您当前族长(" + touserid + ")", nickname + "(" + userid + ")转让家族给您当前族长(" + touserid + ")", touserid, "", 1); //发送消息
                    //-------------更新币-----------  
                    if (configVo.transfermoney > 0)
                    {
                        // The fee is taken only after the clan update and the message, and only
                        // when it is positive; the bank log records it as a negative amount.
                        MainBll.UpdateSQL("update [user] set money=money-" + configVo.transfermoney + " where siteid=" + siteid + " and userid=" + userVo.userid);   //调整会员资料币                                                       
                        SaveBankLog(userVo.userid.ToString(), "转让家族", "-" + configVo.transfermoney.ToString(), siteid, "系统", "转让家族");
                    }
                    //------- 
                    INFO = "CHANGOK";
                }
                catch (Exception ex)
                {
                    INFO = ex.ToString();
                }
            }
            //-------
        }
    }
}
