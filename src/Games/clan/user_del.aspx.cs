/*
 * Removes a member from a clan when the caller has rights over that clan. Page_Load loads the clan
 * named by id and checks that the caller is a site manager or the clan's creator or administrator.
 * It then asks for the admin password and refuses to remove the clan creator. Only with
 * action=godel does it delete the member row and lower the clan's member count, setting INFO to
 * "OK" or to the exception text.
 */
namespace BralaRia.WebSite.games.clan
{
    using BralaRia.ClassManager;
    using BralaRia.ClassManager.BLL;
    using BralaRia.ClassManager.Model;
    using BralaRia.ClassManager.Tool;
    using System;
    using System.Web;

    public class user_del : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string action = "";
        public string id = "";
        public string page = "";
        public string INFO = "";
        public string touserid = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            this.action = base.GetRequestValue("action");
            this.id = base.GetRequestValue("id");
            this.page = base.GetRequestValue("page");
            this.touserid = base.GetRequestValue("touserid");
            // This return link to the clan's member list is used by every tip message below.
            string url = "clan/user_list.aspx?type=2&amp;id=" + this.id + "&amp;siteid=" + this.siteid + "&amp;classid=" + this.classid + "&amp;page=" + this.page;
            wap_clan_list_BLL wap_clan_list_bll = new wap_clan_list_BLL(this.InstanceName);
            // id must be an integer string for int.Parse.
            int clanId = int.Parse(this.id);
            wap_clan_list_Model clanVo = wap_clan_list_bll.GetModel(clanId);
            if (clanVo == null)
            {
                base.ShowTipInfo("无此家族！", url);
            }
            if (!base.IsCheckManagerLvl("|00|01|", ""))
            {
                // Wrapping both the id list and the user id in pipes makes only whole ids match.
                // For example, with createid 15 and adminstrator 7 the list is "|15|7|", so user 7
                // matches while user 1 does not.
                if (("|" + clanVo.createid + "|" + clanVo.adminstrator + "|").IndexOf("|" + this.userid + "|") < 0)
                {
                    base.ShowTipInfo("抱歉，你没有权限管理！", url);
                }
            }
            base.needPassWordToAdmin();
            if (clanVo.createid.ToString() == this.touserid)
            {
                base.ShowTipInfo("自己是族长，不能删除自己！", url);
            }
            if (this.action == "godel")
            {
                if (!WapTool.IsNumeric(this.touserid))
                {
                    this.touserid = "0";
                }
                if (this.userid == this.touserid)
                {
                    base.ShowTipInfo("不能自己删除自己，您可以退出家族！", url);
                }
                try
                {
                    wap_clan_user_BLL wap_clan_user_bll = new wap_clan_user_BLL(this.InstanceName);
                    wap_clan_user_Model memberVo = wap_clan_user_bll.GetModel(" userid=" + this.touserid + " and clan_id=" + clanId + " and siteid=" + this.siteid);
                    if (memberVo == null)
                    {
                        base.ShowTipInfo("此会员已经删除了！", url);
                    }
                    // Deletes the member row, then lowers clan_membercount by one for the same
                    // clan and site.
                    base.MainBll.UpdateSQL("delete from [wap_clan_user] where userid=" + this.touserid + " and clan_id=" + clanId + " and siteid=" + this.siteid);
                    base.MainBll.UpdateSQL("update [wap_clan_list] set clan_membercount=clan_membercount-1 where id=" + clanId + " and siteid=" + this.siteid);
                    this.INFO = "OK";
                }
                catch (Exception ex)
                {
                    this.INFO = ex.ToString();
                }
            }
        }
    }
}
