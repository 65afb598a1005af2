/*
 * Lets a clan's creator spend clan funds to raise the power of every member. Page_Load loads the
 * clan by id, checks it belongs to this site, resolves the return URL, requires login, loads the
 * site's clan settings and checks that the user created the clan; action "add" then runs addMoney.
 * addMoney validates the password, amount, wait time and funds, deducts the amount from the clan,
 * prepends a notice and adds the same power to each member row.
 */
using System;
using BralaRia.ClassManager.Tool;
using System.Web;


namespace BralaRia.WebSite.clan
{
    public partial class buyPowerAdmin : PageWap
    {
        
        string InstanceName = BralaRia.ClassManager.PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = BralaRia.ClassManager.PubConstant.GetAppString("KL_CheckIPTime");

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

      
        public BralaRia.ClassManager.Model.wap_clan_list_Model bookVo = new BralaRia.ClassManager.Model.wap_clan_list_Model();
        
          public BralaRia.ClassManager.BLL.wap_clan_list_BLL blls = null;


        protected void Page_Load(object sender, EventArgs e)
        {

            action = GetRequestValue("action");
            tomoney = GetRequestValue("tomoney");

            changePW = GetRequestValue("changePW");

            id = GetRequestValue("id");

           
            if (!WapTool.IsNumeric(id))
                id = "0";

            blls = new BralaRia.ClassManager.BLL.wap_clan_list_BLL(InstanceName);

            // id was set to "0" above when not numeric, so int.Parse gets digits.
            bookVo = blls.GetModel(int.Parse(id));

            if (bookVo == null)
            {
                ShowTipInfo("无此家族！", "");
            }
            else if (bookVo.siteid != siteVo.siteid)
            {
                ShowTipInfo("本站无此家族！", "");
            }

            // The return URL comes from the query string, then the form, then a default clan page,
            // and passes through ToHtm, UrlDecode and URLtoWAP before being used for login and
            // tips.
            backurl = Request.QueryString.Get("backurl");
            if (!(backurl != null && backurl != ""))
            {
                backurl = Request.Form.Get("backurl");
            }

            if ((backurl == null || backurl == ""))
            {
                backurl = "clan/app.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;id=" + id;
            }

            backurl = ToHtm(backurl);
            backurl = HttpUtility.UrlDecode(backurl);
            backurl = WapTool.URLtoWAP(backurl);
            IsLogin(userid, backurl);


            BralaRia.ClassManager.BLL.wap_clan_setting_BLL bll = new BralaRia.ClassManager.BLL.wap_clan_setting_BLL(InstanceName);
            BralaRia.ClassManager.Model.wap_clan_setting_Model configVo = bll.GetModel("siteid=" + siteid);
            if (configVo == null)
            {
                ShowTipInfo("站长还没有配制此参数。", backurl);
            }

            // Only the user whose id matches createid passes.
            if (bookVo.createid.ToString() != userid)
            {
                ShowTipInfo("抱歉，只有当前家族的族长才有权限操作！",backurl);
            }

            // powerPerMoney is the site's addPowerNeedMoney setting and is used as energy per coin.
            powerPerMoney = configVo.addPowerNeedMoney;

            switch (action)
            {
                case "add":
                    addMoney();
                    break;
                
            }
        }



        /// <summary>
        /// 添加
        /// </summary>
        public void addMoney()
        {


      
                    // Compares the md5 of changePW with the stored password, ignoring case.
                    if (BralaRia.ClassManager.PubConstant.md5(changePW).ToLower() != (userVo.password).ToLower())
                    {
                        INFO = "PWERR";
                        return;
                    }
                    // A '-' anywhere is refused, so negative amounts give "NUM".
                    if (!WapTool.IsNumeric(tomoney) || tomoney.IndexOf('-') >= 0)
                    {
                        INFO = "NUM";
                        return;
                    }

                    // Refused with "WAITING" when isCheckIPTime reports true for the
                    // KL_CheckIPTime interval.
                    if (isCheckIPTime(long.Parse(KL_CheckIPTime)))
                    {
                        INFO = "WAITING";
                        return;
                    }
                    if (bookVo.clan_money < 1)
                    {
                        INFO = "NOTMONEY";
                        return;
                    }

                    // The amount may not exceed the clan funds; the check above already refuses
                    // any clan with less than 1 coin.
                    if (bookVo.clan_money < long.Parse(tomoney))
                    {
                        INFO = "NOTMONEY";
                        return;
                    }

                    // The amount must be at least powerPerMoney per member.
                    if (long.Parse(tomoney)<(powerPerMoney* bookVo.clan_memberCount))
                    {
                        INFO = "NOTMONEY";
                        return;
                    }



                    // The division is integer, so the remainder is lost while the full amount is
                    // still deducted. For example, 25 coins at powerPerMoney 2 across 10 members gives
                    // 25*2/10 = 5 energy each.
                    long addpower = long.Parse(tomoney) * powerPerMoney / bookVo.clan_memberCount;




                    // The full amount leaves the clan funds, and the new notice line goes in front
                    // of the old notice with a [br] separator.
                    bookVo.clan_money = bookVo.clan_money - long.Parse(tomoney);
                    bookVo.clan_notice = "族长购买能量平均每人得到:" + addpower + "个[br]"+bookVo.clan_notice ;
                    blls.Update(bookVo);

                    // Each member row of this clan on this site gains addpower.
                    MainBll.UpdateSQL("update wap_clan_user set power =power+" + addpower + " where siteid=" + siteid + " and clan_id=" + id);

                    INFO = "OK";


            

            // Reached only when every check passed and the writes were made.
            VisiteCount("购买了战斗能量");

        }
    }
}
