/*
 * Lets a site manager view and edit the site's clan settings row. Page_Load checks for manager
 * level 00 or 01, loads the row for this site or creates it with defaults, and on action "gomod"
 * overwrites all nine values from the form and saves them.
 */
using System;
using System.Web;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.DAL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;

namespace BralaRia.WebSite.clan
{
    public partial class ClassConfigAll : PageWap
    {

        string InstanceName = BralaRia.ClassManager.PubConstant.GetAppString("InstanceName");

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


        public wap_clan_setting_Model configVo = new wap_clan_setting_Model();

        protected void Page_Load(object sender, EventArgs e)
        {

            action = GetRequestValue("action");
            backtype = GetRequestValue("backtype");



            //判断此管理员是否有此管理权限，否则重定向
            IsCheckManagerLvl("|00|01|", "", "wapindex.aspx?siteid=" + siteid + "&amp;classid=" + classid);





      


            wap_clan_setting_BLL bll = new wap_clan_setting_BLL(InstanceName);
            configVo = bll.GetModel(" siteid=" + siteid);
            // A missing row is added at once with defaults, so a later "gomod" always updates a
            // stored row.
            if (configVo == null)
            {
                configVo = new wap_clan_setting_Model();
                configVo.siteid = siteVo.siteid;
                configVo.createmoney = 1000;
                configVo.weekmenber = 50;
                configVo.power = 1000;
                configVo.transfermoney = 3000;
                configVo.needlvls = 500;
                configVo.addMenberNeedMoney = 100;
                configVo.maxclan = 2;
                configVo.maxclanadd = 3;


                // buyPowerAdmin reads this value as the energy each coin buys.
                configVo.addPowerNeedMoney = 1;
                bll.Add(configVo);

            }
            switch (action)
            {
                case "gomod":
                    // Fields are parsed in order; the first non-numeric one throws and skips
                    // Update, so nothing is saved even though earlier fields were already changed
                    // in memory.
                    try
                    {
                        configVo.createmoney = long.Parse(GetRequestValue("createmoney"));

                        configVo.weekmenber = long.Parse(GetRequestValue("weekmenber"));


                        configVo.power = long.Parse(GetRequestValue("power"));


                        configVo.transfermoney = long.Parse(GetRequestValue("transfermoney"));



                        configVo.needlvls = long.Parse(GetRequestValue("needlvls"));


                        configVo.addMenberNeedMoney = long.Parse(GetRequestValue("addMenberNeedMoney"));


                        configVo.maxclan = long.Parse(GetRequestValue("maxclan"));


                        configVo.maxclanadd = long.Parse(GetRequestValue("maxclanadd"));

                        configVo.addPowerNeedMoney = long.Parse(GetRequestValue("addPowerNeedMoney"));

                        bll.Update(configVo);
                        // INFO is set to "OK" only after Update returns.
                        INFO = "OK";
                    }
                    catch (Exception ex)
                    {
                        ERROR = WapTool.ErrorToString(ex.ToString());
                    }

                    break;

            }
        }

        
        }


    
}
