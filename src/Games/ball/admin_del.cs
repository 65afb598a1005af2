/*
 * Deletes one wap2_games_TBaList entry of the current site after a manager-level check, either
 * alone or together with its wap2_games_TBaPay rows. Page_Load normalizes ptype and id, checks the
 * level, and loads the entry by site and id. Only then does it branch on action: "godel" removes
 * the entry, and "godelall" also removes the pay rows whose bcid equals that id. INFO becomes "OK"
 * after either delete so the page markup can report it.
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
using System.Text;

namespace BralaRia.WebSite.Games.ball
{
    /// <summary>
    /// 删除参赛
    /// </summary>
    public class admin_del : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";
        public string INFO = "";
        public string lpage = "";
        public string touserid = "";
        public string id = "";
        public string towin = "";
        public StringBuilder strhtml = new StringBuilder();
        public int kk = 1;
        public int index = 0;
        public long total = 0;
        public int pageSize = 10;
        public int CurrentPage = 1;
        public string ptype = "";
        public string resultone = "";
        public string resulttwo = "";
        public string iType = "";
        public string onceTime = "";
        public wap2_games_TBaList_Model bookVo = null;

        protected void Page_Load(object sender,EventArgs e)
        {
            //处理
            action = GetRequestValue("action");
            ptype = GetRequestValue("ptype");
            id = GetRequestValue("id");

            if (!WapTool.IsNumeric(ptype))
            {
                // ptype is only carried back into the not-found link, and a missing or non-numeric
                // value falls back to 1.
                ptype = "1";
            }
            if (!WapTool.IsNumeric(id))
            {
                // A non-numeric id becomes 0, so long.Parse below does not throw on text such as
                // "abc".
                id = "0";
            }
            //权限问题
            CheckManagerLvl("|00|01|", "", HTM + "?siteid=" + siteid + "&amp;classid=" + classid);

            wap2_games_TBaList_BLL bookBll = new wap2_games_TBaList_BLL(InstanceName);
            bookVo = bookBll.GetModel(siteVo.siteid, long.Parse(id));

            if (bookVo == null)
            {
                ShowTipInfo("不存在此记录", "games/ball/admin_book_list.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype);
            }
            if (action == "godel")
            {
                MainBll.UpdateSQL("delete from wap2_games_TBaList where siteid=" + siteid + " and id=" + id);
                INFO = "OK";
            }
            else if (action == "godelall")
            {
                MainBll.UpdateSQL("delete from wap2_games_TBaList where siteid=" + siteid + " and id=" + id);
                // Pay rows point at the entry through bcid rather than id, and the siteid filter
                // keeps both deletes within the current site.
                MainBll.UpdateSQL("delete from wap2_games_TBaPay where siteid=" + siteid + " and bcid=" + id);
                INFO = "OK";
            }
        }
    }
}
