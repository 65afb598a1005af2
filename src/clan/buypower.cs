/*
 * Lets a clan member spend site money on clan battle power. Page_Load resolves a return URL and
 * requires login. It reads the site's clan settings for the power multiplier and the member's clan
 * row for current power, and it calls addMoney only when action is "add". addMoney checks the
 * password, amount, IP wait and balance in turn, and sets INFO to a code for the first failure. On
 * success it debits money, credits power and writes a bank log.
 */
using System;
using BralaRia.Lang.Web;
using BralaRia.Lang.Collections;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Config;
using BralaRia.ClassManager.Enum;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;


namespace BralaRia.WebSite.clan
{
    public class buypower : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string tomoney = "";
        public string backurl = "";
        public string INFO = "";
        public string ERROR = "";
        public long powerPerMoney = 0;
        public long changeMoney = 0;
        public string changePW = "";
        public string id = "";
        public long power = 0;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            action = GetRequestValue("action");
            tomoney = GetRequestValue("tomoney");
            changePW = GetRequestValue("changePW");
            id = GetRequestValue("id");
            if (!WapTool.IsNumeric(id)) id = "0";

            backurl = Request.QueryString.Get("backurl");
            // backurl is taken from the query string first, then from the posted form, and finally
            // falls back to this clan's my.aspx.
            if (backurl == null || backurl == "")
            {
                backurl = Request.Form.Get("backurl");
            }
            if (backurl == null || backurl == "")
            {
                backurl = "clan/my.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;id=" + id + "";
            }
            backurl = ToHtm(backurl);
            backurl = System.Web.HttpUtility.UrlDecode(backurl);
            backurl = WapTool.URLtoWAP(backurl);

            //******* 验证是否登陆 *******//
            IsLogin(userid, backurl);
            

            wap_clan_setting_BLL configBll = new wap_clan_setting_BLL(InstanceName);
            wap_clan_setting_Model bookVo = configBll.GetModel("siteid=" + siteid + "");
            if (bookVo == null)
            {
                ShowTipInfo("站长还没有配制此参数。", backurl);
            }
            // addMoney multiplies the amount spent by this value, so each unit of money yields
            // addPowerNeedMoney power.
            powerPerMoney = bookVo.addPowerNeedMoney;


            wap_clan_user_BLL clanUserBll = new wap_clan_user_BLL(InstanceName);
            wap_clan_user_Model user_Vo = clanUserBll.GetModel("siteid=" + siteid + " and userid=" + userid + " and clan_id=" + id);
            if (user_Vo == null)
            {
                ShowTipInfo("您不是本族成员，无权操作。", backurl);
            }
            // power keeps the value loaded here and does not reflect a purchase made later in the
            // same request.
            power = user_Vo.power;


            switch (action)
            {
                case "add":
                    addMoney();
                    break;
                default:
                    break;
            }


        
        }

        public void addMoney()
        {
            // The typed password is MD5-hashed and compared case-insensitively with the stored
            // value, so hex case does not matter.
            if (BralaRia.ClassManager.PubConstant.md5(changePW).ToLower() != userVo.password.ToLower())
            {
                INFO = "PWERR";
            }
            else if (!BralaRia.ClassManager.Tool.WapTool.IsNumeric(tomoney) || tomoney.IndexOf('-') >= 0)
            {
                // A '-' anywhere in tomoney is rejected along with non-numeric text, so no
                // negative amount reaches the debit.
                INFO = "NUM";
            }
            else if (isCheckIPTime(long.Parse(KL_CheckIPTime)))
            {
                INFO = "WAITING";
            }
            else if (!(userVo.money >= 1 && userVo.money >= long.Parse(tomoney)))
            {
                // The balance must be at least 1 and at least the amount, so a balance of 0 fails
                // even for an amount of 0.
                INFO = "NOTMONEY";
            }
            else
            {
                // For example, tomoney 20 with powerPerMoney 5 gives 100 power; the user is
                // debited 20 and the log records "-20".
                long addpower = long.Parse(tomoney) * powerPerMoney;
                string FLAG1 = DateTime.Now.ToString("yyyyMMddhhmmss") + "-" + userid + "";
                // The debit and the power credit run as separate UpdateSQL calls, debit first,
                // both keyed by siteid and userid.
                MainBll.UpdateSQL("update [user] set money=money - " + tomoney + " where siteid=" + siteid + " and userid=" + userid + "");

                MainBll.UpdateSQL("update wap_clan_user set power =power+" + addpower + " where siteid=" + siteid + " and userid=" + userid + " and clan_id=" + id);
                SaveBankLog(userid, "购买能量", "-" + tomoney, userid, nickname, "购买家族战斗能量" + addpower);
                INFO = "OK";
                
            }
            // This runs after every branch, so failed attempts are counted as visits too.
            VisiteCount("购买了战斗能量");
        }
    }
}
