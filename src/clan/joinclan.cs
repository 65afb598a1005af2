/*
 * Lets a logged-in user ask to join a clan on this site, looked up by the id in the query string.
 * It loads the site's clan settings and the clan, and shows a tip when the clan does not exist or
 * is closed to joining. On "gomod" the checks run in order: a non-empty message, enough money for
 * the clan's join fee, fewer memberships than the site's maxclanadd, and no existing membership or
 * request for this clan. If they all pass, it inserts a pending request of type 1 and, when the
 * fee is above zero, deducts it and logs it.
 */
using System;
using BralaRia.ClassManager;
using BralaRia.WebSite;

namespace BralaRia.WebSite.clan
{
    public class joinclan : PageWap
    {
		private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string action = "";
        public string INFO = "";
        public string ERROR = "";
        public string par0 = "";
        public string par1 = "";
        public string par2 = "";
        public string par3 = "";
        public string par4 = "";
        public string par5 = "";
        public string par6 = "";
        public string par7 = "";
        public string par8 = "";
        public string backtype = "";
        public string clan_name = "";
        public string joinmoney = "";
        /// <summary>
        /// mymaxclan is the number of clans the user already belongs to on this site, compared
        /// against the setting maxclanadd.
        /// </summary>
        public long mymaxclan = 0;
        public string id = "";
        public string remark = "";
        public BralaRia.ClassManager.Model.wap_clan_setting_Model configVo = new BralaRia.ClassManager.Model.wap_clan_setting_Model();
        public BralaRia.ClassManager.Model.wap_clan_list_Model bookVo = new BralaRia.ClassManager.Model.wap_clan_list_Model();

        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            backtype = GetRequestValue("backtype");
            id = GetRequestValue("id");

            // A non-numeric id becomes 0 so that the SQL filters below stay numeric.
            if (!ClassManager.Tool.WapTool.IsNumeric(id)) id = "0";

            IsLogin(userid, "clan/my.aspx?id=" + id + "&amp;siteid=" + siteid + "&amp;classid=" + classid);


            BralaRia.ClassManager.BLL.wap_clan_setting_BLL cf_bll = new BralaRia.ClassManager.BLL.wap_clan_setting_BLL(InstanceName);
            // Site-wide clan settings, where maxclanadd caps how many clans a user can belong to.
            configVo = cf_bll.GetModel(" siteid=" + siteid);


            BralaRia.ClassManager.BLL.wap_clan_list_BLL bll = new BralaRia.ClassManager.BLL.wap_clan_list_BLL(InstanceName);
            bookVo = bll.GetModel("siteid=" + siteid + " and id=" + id);

            if (bookVo == null)
            {
                ShowTipInfo("家族ID为:" + id + "不存在", "clan/my.aspx?id=" + id + "&amp;siteid=" + siteid + "&amp;classid=" + classid);
            }

            if (bookVo.clan_join == false)
            {
                ShowTipInfo("本家族关闭加入！请联系族长开通。", "clan/my.aspx?id=" + id + "&amp;siteid=" + siteid + "&amp;classid=" + classid);
            }

            if (action == "gomod")
            {

                try
                {
                    remark = GetRequestValue("remark");
                    // The site lock is called only on the submit path, after the message has been
                    // read.
                    LockSite();

                    BralaRia.ClassManager.BLL.wap_clan_user_BLL ubll = new BralaRia.ClassManager.BLL.wap_clan_user_BLL(InstanceName);
                    // Counts memberships in any clan on this site, not only the one being joined.
                    mymaxclan = ubll.GetListCount(" siteid=" + siteid + " and userid=" + userid);
                    // A member, or a user whose request is still pending, can't file another one.
                    long ishave = ubll.GetListCount(" siteid=" + siteid + " and userid=" + userid + " and clan_id=" + id)
                        + new BralaRia.ClassManager.BLL.wap_clan_request_BLL(InstanceName).GetListCount(" siteid=" + siteid + " and userid=" + userid + " and clan_id=" + id);

                    // Checks run in this order and the first failure sets INFO: empty message, too
                    // little money, clan limit reached, already a member or already asked.
                    if (remark.Trim() == "")
                    {
                        // A message of spaces only counts as empty, because the check uses Trim.
                        INFO = "NUMBER";
                    }
                    else if (userVo.money < bookVo.clan_joinmoney)
                    {
                        // A fee of 0 passes this check for any balance of 0 or more.
                        INFO = "NOMONEY";
                    }
                    else if (mymaxclan >= configVo.maxclanadd)
                    {
                        INFO = "MAXCLAN";
                    }
                    else if (ishave > 0)
                    {
                        // Any earlier request for this clan blocks a new one, whatever its state,
                        // since the count does not filter on request_state.
                        INFO = "HASEXIT";
                    }
                    else
                    {
                        BralaRia.ClassManager.Model.wap_clan_request_Model addVo = new BralaRia.ClassManager.Model.wap_clan_request_Model();
                        BralaRia.ClassManager.BLL.wap_clan_request_BLL abll = new BralaRia.ClassManager.BLL.wap_clan_request_BLL(InstanceName);
                        addVo.siteid = siteVo.siteid;
                        addVo.userid = userVo.userid;
                        // The request is stored as pending, with request_state 0 and doid 0, and
                        // request_type 1 for a join request.
                        addVo.doid = 0;
                        addVo.clan_id = bookVo.id;
                        addVo.request_state = 0;
                        addVo.request_message = remark;
                        addVo.request_time = DateTime.Now;
                        addVo.request_type = 1;
                        abll.Add(addVo);

                        // The fee is charged when the request is filed, not when it is accepted,
                        // and only when it is above zero.
                        if (bookVo.clan_joinmoney > 0)
                        {
                            MainBll.UpdateSQL("update [user] set money=money-" + (bookVo.clan_joinmoney) + " where siteid=" + siteid + " and userid=" + userVo.userid);

                            // The log records the deduction against the user, with the siteid and
                            // "系统" as the other party and the clan name as its note.
                            SaveBankLog(userVo.userid.ToString(), "加入家族", "-" + bookVo.clan_joinmoney.ToString(), siteid, "系统", bookVo.clan_name);
                        }

                        INFO = "OK";
                    }

                }
                catch (Exception ex)
                {
                    // An exception in the checks or writes ends up as formatted text in ERROR, and
                    // INFO stays empty.
                    ERROR = ClassManager.Tool.WapTool.ErrorToString(ex.ToString());
                }


            }

        }

    }
}
