/*
 * Marks one ball-game record as switched on and stores a timestamp for it, for managers only.
 * Page_Load reads action, ptype and id from the request, checks the manager level, then loads the
 * record for the current site. Only when action is "add" does it write the change with a direct
 * SQL update, reporting success in INFO or failure in ERROR.
 */
using System;
using System.Web;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Tool;
using System.Text;
using BralaRia.ClassManager.Model;

namespace BralaRia.WebSite.Games.ball
{
    /// <summary>
    /// admin_ison 的摘要说明
    /// </summary>
    public class admin_ison : PageWap
    {
        /// <summary>
        /// InstanceName is passed to the BLL constructor so the record lookup uses the configured
        /// data instance.
        /// </summary>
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

        protected void Page_Load(object sender, EventArgs e)
        {
            action = base.GetRequestValue("action");
            ptype = base.GetRequestValue("ptype");
            id = base.GetRequestValue("id");
            // Non-numeric ptype falls back to "1" and non-numeric id to "0", so long.Parse(id)
            // below is given a numeric string.
            if (!WapTool.IsNumeric(ptype))
            {
                ptype = "1";
            }
            if (!WapTool.IsNumeric(id))
            {
                id = "0";
            }
            // Managers with level 00 or 01 pass; the given URL points back to the ball game index
            // for this site and class.
            base.CheckManagerLvl("|00|01|", "", "games/ball/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);


            wap2_games_TBaList_BLL Bll = new wap2_games_TBaList_BLL(InstanceName);
            bookVo = Bll.GetModel(siteVo.siteid, long.Parse(id));
            if (bookVo == null)
            {
                // The tip links to the book list page, carrying ptype along so the list keeps the
                // same type.
                ShowTipInfo("不存在此记录", "games/ball/admin_book_list.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype);
            }
            if (action == "add")
            {
                try
                {
                    onceTime = base.GetRequestValue("onceTime");

                    // onceTime must parse as a date-time. A value that does not parse makes
                    // DateTime.Parse throw, so the update is skipped and the catch fills ERROR. A
                    // parsed value is written in 24-hour year-month-day hour:minute:second form.
                    MainBll.UpdateSQL("update wap2_games_tbalist set p_ison=1,p_onceTime='"+DateTime.Parse(onceTime).ToString("yyyy-MM-dd HH:mm:ss")+"'  where siteid=" + siteid + " and id=" + bookVo.ID);
                    INFO = "OK";
                }
                catch (Exception e1)
                {
                    // Only the text before the first carriage return is kept, which is usually the
                    // exception type and message line without the stack trace.
                    ERROR = e1.ToString().Split('\r')[0];
                }
            }
        }
    }
}
