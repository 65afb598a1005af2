/*
 * Loads the games advertising record for the current site, or builds a blank one when none exists.
 * On action gomod it copies the four posted slot texts into the record and saves it. The record's
 * id picks how it is saved: 0 adds a new row, and any other value updates the loaded row. INFO
 * gets OK on success, and ERROR gets the exception text on failure.
 */
using System;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;

namespace BralaRia.WebSite.games
{
	public partial class admin_WAPadvertise : PageWap
	{
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public sys_ad_show_Model adVo = null;

        public string action = "";
        public string page = "";
        public string INFO = "";
        public string ERROR = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            //取值
            action = GetRequestValue("action");
            page = GetRequestValue("page");

            // Passes the level code 01, and the current URL query as the return target.
            CheckManagerLvl("01", "", GetUrlQueryString());

            sys_ad_show_BLL bll = new sys_ad_show_BLL(InstanceName);
            // One record per site is keyed by the literal games, so each site has a single games
            // advertising setting.
            adVo = bll.GetModel(long.Parse(siteid), "games");
            // A missing record becomes a blank model with empty slot texts and id 0, so the page
            // can render it and a later gomod save takes the Add branch.
            if (adVo == null)
            {
                adVo = new sys_ad_show_Model();
                adVo.secondShowTop = "";
                adVo.secondShowDown = "";
                adVo.threeShowTop = "";
                adVo.threeShowDown = "";
                adVo.id = 0;
            }

            //开始添加、更新
            if (action == "gomod")
            {
                try
                {
                    adVo.secondShowTop = GetRequestValue("secondShowTop");
                    adVo.secondShowDown = GetRequestValue("secondShowDown");
                    adVo.threeShowTop = GetRequestValue("threeShowTop");
                    adVo.threeShowDown = GetRequestValue("threeShowDown");
                    adVo.systype = "games";
                    adVo.makerid = long.Parse(userid);
                    adVo.HangBiaoShi = 0;

                    adVo.siteid = long.Parse(siteid);
                    // For example, a site with no stored record still has id 0 here and gets a new
                    // row, while a record loaded with id 14 is updated in place.
                    if (adVo.id == 0)
                    {
                        bll.Add(adVo);
                    }
                    else
                    {
                        bll.Update(adVo);
                    }
                    INFO = "OK";
                }
                catch (Exception ex)
                {
                    ERROR = ex.ToString();
                }
            }
        }
    }
}
