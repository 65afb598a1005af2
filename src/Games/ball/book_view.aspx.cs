/*
 * Loads one ball-game record by site and query id and, for a signed-in user, writes that record's
 * handicap and odds fields into the user's temporary bet slip. The slip is created if none exists
 * and overwritten otherwise. Request values are read first, and a non-numeric ptype or id is
 * replaced by a default before login is checked. The record is then fetched, and the user gets a
 * notice if it is missing or flagged deleted. Many public fields are only page state for the
 * markup and are not set here.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.DAL;
using BralaRia.ClassManager.ExUtility;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Model;

namespace BralaRia.WebSite.Games.ball
{
    public class book_view : PageWap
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
        public List<wap2_games_TBaPay_Model> listVo = null;

        public wap2_games_TBaList_Model bookVo = null;

        public long paytype1 = 0;
        public long paytype2 = 0;
        public long paytype3 = 0;
        public long paytype4 = 0;
        public long paytype5 = 0;
        public long paytype6 = 0;
        public long paytype7 = 0;

        public long payCount = 0;
        public decimal payCountMoney = 0;


        public string p_del = "";
        public string p_isluckthr = "";
        public string p_islucktwo = "";
        public string p_isluckone = "";
        public string page = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            CheckFunction("bal", 0);

            action = GetRequestValue("action");
            ptype = GetRequestValue("ptype");

            id = GetRequestValue("id");
            p_del = GetRequestValue("p_del");
            p_isluckone = GetRequestValue("p_isluckone");
            p_islucktwo = GetRequestValue("p_islucktwo");
            p_isluckthr = GetRequestValue("p_isluckthr");
            page = GetRequestValue("page");

            // A ptype that fails the numeric test, such as "abc", becomes "1"; it is echoed into
            // every redirect URL below.
            if (!WapTool.IsNumeric(ptype))
                ptype = "1";

            // A non-numeric id becomes "0" before long.Parse reads it for the lookup below.
            if (!WapTool.IsNumeric(id))
                id = "0";

            // The return URL carries siteid, classid, ptype, id and page, so the same record can
            // be reopened after login.
            IsLogin(userid, "games/ball/super_book_View.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype + "&amp;id=" + id + "&amp;page=" + page);


            wap2_games_TBaList_BLL bll = new wap2_games_TBaList_BLL(InstanceName);

            // The lookup is scoped by siteVo.siteid as well as the id.
            bookVo = bll.GetModel(siteVo.siteid, long.Parse(id));

            // A missing record sends the user back to the game index with a notice.
            if (bookVo == null)
                ShowTipInfo("不存在此记录", "games/ball/index.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype);

            if (bookVo.p_del == 1)
                ShowTipInfo("此记录已删除", "games/ball/index.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;ptype=" + ptype);

            // The bet slip is only touched when userid is not "0".
            if (userid != "0")
            {
                //添加猜球注单 
                wap2_games_TBaPay_Temp_BLL paytempbll = new wap2_games_TBaPay_Temp_BLL(InstanceName);
                // The slip is found by site and user only, not by bookid, so viewing another
                // record reuses the same slip and points it at the new record.
                wap2_games_TBaPay_Temp_Model payTempVo = paytempbll.GetModel("siteid=" + siteid + " and userid=" + userid);
                if (payTempVo == null)
                {
                    // A new slip takes the record's handicap and odds values as they are at view
                    // time; later edits to the record reach the slip only on the next view.
                    payTempVo = new wap2_games_TBaPay_Temp_Model();
                    payTempVo.siteid = siteVo.siteid;
                    payTempVo.userid = userVo.userid;
                    payTempVo.bookid = bookVo.ID;
                    payTempVo.p_pk = bookVo.p_pk;
                    payTempVo.p_dx_pk = bookVo.p_dx_pk;
                    payTempVo.p_pn = bookVo.p_pn;


                    payTempVo.p_one_lu = bookVo.p_one_lu;
                    payTempVo.p_two_lu = bookVo.p_two_lu;
                    payTempVo.p_big_lu = bookVo.p_big_lu;
                    payTempVo.p_small_lu = bookVo.p_small_lu;
                    payTempVo.p_bzs_lu = bookVo.p_bzs_lu;
                    payTempVo.p_bzp_lu = bookVo.p_bzp_lu;
                    payTempVo.p_bzx_lu = bookVo.p_bzx_lu;


                    // addtime is set to now on both branches, so it holds the last view time
                    // rather than the creation time.
                    payTempVo.addtime = DateTime.Now;
                    paytempbll.Add(payTempVo);
                }
                else
                {
                    // This is the same field-by-field assignment as the branch that creates a
                    // slip, followed by Update instead of Add.
                    payTempVo.siteid = siteVo.siteid;
                    payTempVo.userid = userVo.userid;
                    payTempVo.bookid = bookVo.ID;
                    payTempVo.p_pk = bookVo.p_pk;
                    payTempVo.p_dx_pk = bookVo.p_dx_pk;
                    payTempVo.p_pn = bookVo.p_pn;


                    payTempVo.p_one_lu = bookVo.p_one_lu;
                    payTempVo.p_two_lu = bookVo.p_two_lu;
                    payTempVo.p_big_lu = bookVo.p_big_lu;
                    payTempVo.p_small_lu = bookVo.p_small_lu;
                    payTempVo.p_bzs_lu = bookVo.p_bzs_lu;
                    payTempVo.p_bzp_lu = bookVo.p_bzp_lu;
                    payTempVo.p_bzx_lu = bookVo.p_bzx_lu;


                    payTempVo.addtime = DateTime.Now;
                    paytempbll.Update(payTempVo);
                
                }

  
            }



        }
    }
}
