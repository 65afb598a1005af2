/*
 * Reviews requests to join a clan and lists that clan's pending requests page by page. Page_Load
 * first forces id, type and touserid to numeric values, loads the clan and checks that it belongs
 * to the current site. Managers at level 00 or 01 may continue, and so may a user listed as the
 * clan's creator or administrator. Action "okall" handles every pending request, "ok" handles one
 * for touserid, and "no" rejects one. An approval inserts a membership row and adds the join fee
 * to clan funds; a refusal refunds the fee to the user. Whatever the action, the method ends by
 * loading the current page of remaining requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;

namespace BralaRia.WebSite.clan
{
    /// <summary>
    /// user_join_List 的摘要说明
    /// </summary>
    public class user_join_List : PageWap
    {

        /// <summary>
        /// Passed to every BLL constructed in this page, so all reads and writes use the same
        /// configured data instance.
        /// </summary>
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";
        public string INFO = "";
        public string id = "0";
        public string type = "0";
        /// <summary>
        /// Filled only by the paged query at the end of Page_Load, and stays null if that step
        /// throws.
        /// </summary>
        public List<wap_clan_request_Model> listVo =null;
        public StringBuilder strhtml = new StringBuilder();
        public long kk = 1;
        public long index = 0;
        public long total = 0;
        public long pageSize = 10;
        /// <summary>
        /// CurrentPage is 1-based. pageSize starts at 10 but is replaced from class or site
        /// settings before use.
        /// </summary>
        public long CurrentPage = 1;
        public string touserid = "";
        /// <summary>
        /// The clan being managed. Its join fee drives refunds, and its member count and funds are
        /// changed in memory and written back through ownBLL.Update after each approval.
        /// </summary>
        public wap_clan_list_Model bookVo = new wap_clan_list_Model();

        protected void Page_Load(object sender, EventArgs e)
        {
            action = base.GetRequestValue("action");
            id = GetRequestValue("id");
            type = base.GetRequestValue("type");
            touserid = base.GetRequestValue("touserid");
            // Any of these three values that is not numeric falls back to "0", so later parsing
            // and string building get a numeric value.
            if (!WapTool.IsNumeric(type))
            {
                type = "0";
            }
            if (!WapTool.IsNumeric(id))
            {
                id = "0";
            }
            if (!WapTool.IsNumeric(touserid))
            {
                touserid = "0";
            }

            LockSite();
            wap_clan_list_BLL ownBLL = new wap_clan_list_BLL(InstanceName);
            bookVo = ownBLL.GetModel(int.Parse(id));
            // A missing clan and a clan from another site get different tips, both naming the
            // requested id.
            if (bookVo == null)
            {
                this.ShowTipInfo("无此家族ID" + id + "！", "");
            }
            else
            {
                if (bookVo.siteid != siteVo.siteid)
                {
                    this.ShowTipInfo("本站无此家族ID" + id + "！", "");
                }
            }
            string url = "clan/my.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;id=" + id;
            //管理验证，管理员和此创建自己可以管理
            if (!base.IsCheckManagerLvl("|00|01|",""))
            {
                // Both sides are wrapped in pipes so only whole ids match. Example: createid 5 and
                // adminstrator "7" give "|5|7|". User 7 finds "|7|" and passes, while user 75
                // looks for "|75|", finds nothing and is refused.
                if (("|" + bookVo.createid.ToString() + "|" + bookVo.adminstrator + "|").IndexOf("|" + userid + "|")<0)
                {
                    this.ShowTipInfo("抱歉，你没有权限管理！", url);
                }
            }
            //全部通过
            if (action == "okall")
            {
                wap_clan_request_BLL wap_clan_requestBLL = new wap_clan_request_BLL(InstanceName);
                // Every pending request for this clan on this site is loaded at once, and the loop
                // condition also covers a null list.
                List<wap_clan_request_Model> wap_clan_requestVo = wap_clan_requestBLL.GetListVo("siteid="+siteid+" and clan_id=" + id);
                for (int i = 0; wap_clan_requestVo != null && i < wap_clan_requestVo.Count; i++)
                {
                    touserid = wap_clan_requestVo[i].userid.ToString();
                    if(!WapTool.IsNumeric(touserid)){
                        continue;
                    }
                    // Each request is looked up again before it is handled, which catches a
                    // request that another submission has already removed.
                    wap_clan_request_Model wap_clan_requestVo1 = wap_clan_requestBLL.GetModel("siteid=" + siteid + " and userid=" + touserid + " and clan_id=" + id);
                    if (wap_clan_requestVo1 == null)
                    {
                        this.ShowTipInfo("已经操作过了，请勿重复刷新。", "");
                    }

                    // The request row is deleted before the limit checks, so it is gone whether
                    // the user ends up approved or refunded.
                    MainBll.UpdateSQL("delete from wap_clan_request where siteid=" + siteid + " and userid=" + touserid + " and clan_id=" + id);

                    wap_clan_setting_BLL wap_clan_settingBLL = new wap_clan_setting_BLL(InstanceName);
                    // Site-wide clan settings supply the per-user clan limit (maxclanadd) and the
                    // power value given to new members.
                    wap_clan_setting_Model wap_clan_settingVo = wap_clan_settingBLL.GetModel(" siteid="+siteid);

                    wap_clan_user_BLL BLL = new wap_clan_user_BLL(InstanceName);
                    // mejuser counts all clans the user belongs to on this site, while mejin
                    // counts only this clan.
                    long mejuser = BLL.GetListCount(" siteid=" + siteid + " and userid=" + touserid);
                    long mejin = BLL.GetListCount(" siteid=" + siteid + " and userid=" + touserid + " and clan_id=" + id);
                    // The limit is checked before existing membership. Example: with maxclanadd 3,
                    // a user already in 3 clans gets the limit message and a refund, even if one
                    // of those clans is this one.
                    if (mejuser >= wap_clan_settingVo.maxclanadd)
                    {
                        INFO = "会员ID:" + touserid + "已经加入了" + mejuser + "个家族，系统限定最多为:" + wap_clan_settingVo.maxclanadd + "个";
                        // A refund happens only for a positive join fee: the fee is added back to
                        // the user's money and logged as a failed-join refund.
                        if (bookVo.clan_joinmoney > 0)
                        {
                            MainBll.UpdateSQL("update [user] set money=money+" + bookVo.clan_joinmoney + " where siteid=" + siteid + " and userid=" + touserid);
                            base.SaveBankLog(touserid, "加入家族", bookVo.clan_joinmoney.ToString(), siteid, "系统", "失败退币," + bookVo.clan_name);
                        }
                        base.SaveMessage(userid, nickname, "抱歉您没有通过家族审核并已退币", "家族：" + bookVo.clan_name + "[br]理由:" + INFO + "[br]审核人:" + nickname + "(ID:" + userid + ")", touserid, "", 0);
                    }
                    else
                    {
                        if (mejin > 0)
                        {
                            INFO = "会员ID:" + touserid + "已经在本家族成员中了。";
                            if (bookVo.clan_joinmoney > 0)
                            {
                                MainBll.UpdateSQL("update [user] set money=money+" + bookVo.clan_joinmoney + " where siteid=" + siteid + " and userid=" + touserid);
                                base.SaveBankLog(touserid, "加入家族", bookVo.clan_joinmoney.ToString(), siteid, "系统", "失败退币," + bookVo.clan_name);
                            }
                            base.SaveMessage(userid, nickname, "抱歉您没有通过家族审核并已退币", "家族：" + bookVo.clan_name + "[br]理由:" + INFO + "[br]审核人:" + nickname + "(ID:" + userid + ")", touserid, "", 0);
                        }
                        else
                        {
                            // The new member row has ismaster 0, power taken from the settings,
                            // and mark and pk counters at 0.
                            MainBll.UpdateSQL("insert into wap_clan_user (siteid,userid,ismaster,clan_id,clan_joindate,power,mark,pk_attack,pk_attacked)" +
                                    "values(" + siteid + "," + touserid + ",0," + id + ",getdate()," + wap_clan_settingVo.power + ",0,0,0)");
                            //会员人数
                            bookVo.clan_memberCount = bookVo.clan_memberCount + 1;
                            //家族资金
                            bookVo.clan_money = bookVo.clan_money + bookVo.clan_joinmoney;
                            // bookVo is the same object on every loop pass, so approvals add up.
                            // Example: count 10, fee 50 and funds 200 become 12 and 300 after two
                            // approvals.
                            ownBLL.Update(bookVo);
                            //发起人发送通知
                            base.SaveMessage(userid, nickname, "恭喜您通过家族审核了", "欢迎加入我们的家族：" + bookVo.clan_name + "[br]审核人:" + nickname + "(ID:" + userid + ")", touserid, "", 0);
                            INFO = "会员ID:" + touserid + "通过审核了。";
                        }
                    }
                }
                // Each user's INFO message is overwritten as the loop goes on, and only this
                // summary is left at the end.
                INFO = "操作成功！";
            }
            else if (action == "ok")
            {
                // A touserid of "0", whether sent or the fallback for a non-numeric value, only
                // sets a message and changes nothing in the database.
                if (touserid == "0")
                {
                    INFO = "会员ID：" + touserid + " 不能为0！";
                }
                else
                {
                    // Same steps as one okall pass, applied to the single touserid from the
                    // request.
                    wap_clan_request_BLL wap_clan_requestBLL = new wap_clan_request_BLL(InstanceName);
                    wap_clan_request_Model wap_clan_requestVo = wap_clan_requestBLL.GetModel("siteid=" + siteid + " and userid=" + touserid + " and clan_id=" + id);
                    if (wap_clan_requestVo == null)
                    {
                        this.ShowTipInfo("已经操作过了，请勿重复刷新。", "");
                    }

                    MainBll.UpdateSQL("delete from wap_clan_request where siteid=" + siteid + " and userid=" + touserid + " and clan_id=" + id);

                    wap_clan_setting_BLL wap_clan_settingBLL = new wap_clan_setting_BLL(InstanceName);
                    wap_clan_setting_Model wap_clan_settingVo = wap_clan_settingBLL.GetModel(" siteid="+siteid);

                    wap_clan_user_BLL BLL = new wap_clan_user_BLL(InstanceName);
                    long mejuser = BLL.GetListCount(" siteid=" + siteid + " and userid=" + touserid);
                    long mejin = BLL.GetListCount(" siteid=" + siteid + " and userid=" + touserid + " and clan_id=" + id);
                    if (mejuser >= wap_clan_settingVo.maxclanadd)
                    {
                        INFO = "会员ID:" + touserid + "已经加入了" + mejuser + "个家族，系统限定最多为:" + wap_clan_settingVo.maxclanadd + "个";
                        if (bookVo.clan_joinmoney > 0)
                        {
                            MainBll.UpdateSQL("update [user] set money=money+" + bookVo.clan_joinmoney + " where siteid=" + siteid + " and userid=" + touserid);
                            base.SaveBankLog(touserid, "加入家族", bookVo.clan_joinmoney.ToString(), siteid, "系统", "失败退币," + bookVo.clan_name);
                        }
                        base.SaveMessage(userid, nickname, "抱歉您没有通过家族审核并已退币", "家族：" + bookVo.clan_name + "[br]理由:" + INFO + "[br]审核人:" + nickname + "(ID:" + userid + ")", touserid, "", 0);
                    }
                    else
                    {
                        if (mejin > 0)
                        {
                            INFO = "会员ID:" + touserid + "已经在本家族成员中了。";
                            if (bookVo.clan_joinmoney > 0)
                            {
                                MainBll.UpdateSQL("update [user] set money=money+" + bookVo.clan_joinmoney + " where siteid=" + siteid + " and userid=" + touserid);
                                base.SaveBankLog(touserid, "加入家族", bookVo.clan_joinmoney.ToString(), siteid, "系统", "失败退币," + bookVo.clan_name);
                            }
                            base.SaveMessage(userid, nickname, "抱歉您没有通过家族审核并已退币", "家族：" + bookVo.clan_name + "[br]理由:" + INFO + "[br]审核人:" + nickname + "(ID:" + userid + ")", touserid, "", 0);
                        }
                        else
                        {
                            MainBll.UpdateSQL("insert into wap_clan_user (siteid,userid,ismaster,clan_id,clan_joindate,power,mark,pk_attack,pk_attacked)" +
                                    "values(" + siteid + "," + touserid + ",0," + id + ",getdate()," + wap_clan_settingVo.power + ",0,0,0)");
                            //会员人数
                            bookVo.clan_memberCount = bookVo.clan_memberCount + 1;
                            //家族资金
                            bookVo.clan_money = bookVo.clan_money + bookVo.clan_joinmoney;
                            ownBLL.Update(bookVo);
                            //发起人发送通知
                            base.SaveMessage(userid, nickname, "恭喜您通过家族审核了", "欢迎加入我们的家族：" + bookVo.clan_name + "[br]审核人:" + nickname + "(ID:" + userid + ")", touserid, "", 0);
                            INFO = "会员ID:" + touserid + "通过审核了。";
                        }
                    }
                }
            }
            else if (action == "no")
            {
                // A rejection removes the request, refunds a positive join fee and always notifies
                // the user, without the limit or membership checks.
                wap_clan_request_BLL wap_clan_requestBLL = new wap_clan_request_BLL(InstanceName);
                wap_clan_request_Model wap_clan_requestVo = wap_clan_requestBLL.GetModel("siteid=" + siteid + " and userid=" + touserid + " and clan_id=" + id);
                if (wap_clan_requestVo == null)
                {
                    this.ShowTipInfo("已经操作过了，请勿重复刷新。", "");
                }

                MainBll.UpdateSQL("delete from wap_clan_request where siteid=" + siteid + " and userid=" + touserid + " and clan_id=" + id);
                if (bookVo.clan_joinmoney > 0)
                {
                    MainBll.UpdateSQL("update [user] set money=money+" + bookVo.clan_joinmoney + " where siteid=" + siteid + " and userid=" + touserid);
                    base.SaveBankLog(touserid, "加入家族", bookVo.clan_joinmoney.ToString(), siteid, "系统", "失败退币," + bookVo.clan_name);
                }

                //发起人发送通知
                base.SaveMessage(userid, nickname, "抱歉您没有通过家族审核并已退币", "家族：" + bookVo.clan_name + "[br]审核人:" + nickname + "(ID:" + userid + ")", touserid, "", 0);
                INFO = "会员ID:" + touserid + "忽略。";
            }

            // Built after any action has run, so the listing leaves out requests deleted above.
            condition = " siteid=" + siteid + " and clan_id=" + id;
            try
            {
                // A classVo.ismodel below 1 means the site default page size is used; otherwise
                // ismodel itself is the page size (for example, 15 gives 15 rows).
                if (classVo.ismodel < 1)
                {
                    pageSize = Convert.ToInt32(siteVo.MaxPerPage_Default);
                }
                else
                {
                    pageSize = Convert.ToInt32(classVo.ismodel);
                }
                wap_clan_request_BLL BLL = new wap_clan_request_BLL(InstanceName);

                // A non-zero getTotal from the query string replaces the count query. The pager
                // link carries getTotal=total, so later pages reuse the first count.
                if (base.GetRequestValue("getTotal") != "" && base.GetRequestValue("getTotal") != "0")
                {
                    total = Convert.ToInt32(base.GetRequestValue("getTotal"));
                }
                else
                {
                    total = BLL.GetListCount(condition);
                }


                if (base.GetRequestValue("page") != "")
                {
                    // A page value that is not numeric makes long.Parse throw, which ends in the
                    // catch and sets ERROR.
                    CurrentPage = long.Parse(base.GetRequestValue("page"));
                }
                CurrentPage = WapTool.CheckCurrpage(total, pageSize, CurrentPage);
                // The value is a zero-based row offset: page 3 with size 10 gives 20.
                index = pageSize * (CurrentPage - 1);


                linkURL = http_start + "clan/user_join_List.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;id=" + id + "&amp;type=" + type + "&amp;getTotal=" + total;
                // The base URL built above is replaced by the pager markup produced from total,
                // pageSize and CurrentPage.
                linkURL = WapTool.GetPageLink(ver, lang, Convert.ToInt32(total), pageSize, CurrentPage, linkURL);

                listVo = BLL.GetListVo(pageSize, CurrentPage, condition, "*", "id", total, 0);
            }
            catch (Exception e1)
            {
                // Unlike the ball page, the full exception text is kept here, stack trace
                // included.
                ERROR = e1.ToString();
            }
        }
    }
}
