/*
 * Shows the logged-in user's winning waBao bets that are not yet claimed and, on action add,
 * claims them all at once. Claiming sums GetMoney over the matching bets, marks each bet with
 * attribute 1, and credits the sum to the user's money with a bank log entry and a message. INFO
 * is OK when the sum is above 0 and NO otherwise. The list is loaded again afterwards, so after a
 * claim it holds only bets that still match the filter. When site setting 33 is 1, user records
 * for the listed bets are loaded so ShowNickName_color can color nicknames.
 */
using System;
using System.Collections.Generic;
using System.Text;

using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;

using BralaRia.ClassManager;
using BralaRia.ClassManager.DAL;
using BralaRia.ClassManager.RuleDAT;

namespace BralaRia.WebSite.Games.waBao
{
public partial class book_user_win : PageWap
{
    //***********************************************************************
    //管理页面
    //***********************************************************************

    private string InstanceName = PubConstant.GetAppString("InstanceName");
    public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
    public string action = "";
    public string linkURL = "";
    public string condition = "";//搜索语句
    public string ERROR = "";
    public string INFO = "";
    public string id = "0";
    public string lpage = "";

    //统计
    public long allmoney = 0;

    public List<wap2_games_waBao_bet_Model> listVo = null;//显示信息
    public StringBuilder strhtml = new StringBuilder();//content
    //分页时
    public int kk = 1;
    public int index = 0;
    //分页用变量
    public long total = 0;
    public int pageSize = 10;
    public int CurrentPage = 1;

    //移动搜寻内容
    public string content = "";    
    public string tostate = "";
    public string touserid = "";
    public string toyear = DateTime.Now.Year.ToString();


    public string last_money = "0";
    public string last_doit = "0";
    public string last_people = "0";
    public string last_money_win = "0";
    public string last_doit_win = "0";
    public string last_people_win = "0";

    //===================================================
    //昵称颜色处理

    public List<user_Model> userListVo_IDName = null;//用户名读取

    /// <summary>
    /// Searches the loaded user list linearly for the id. With no list or no match, the given
    /// nickname comes back unchanged.
    /// </summary>
    public string ShowNickName_color(long userid, string nickname)
    {
        if (userListVo_IDName == null)
        {
            return nickname;
        }

        for (int i = 0; i < userListVo_IDName.Count; i++)
        {
            if (userListVo_IDName[i].userid == userid)
            {
                nickname = WapTool.GetColorNickName(userListVo_IDName[i].idname, nickname, lang, ver);
                break;
            }
        }

        return nickname;
    }
    //===================================================

    protected void Page_Load(object sender, EventArgs e)
    {
        //***********************************************************************
        //取值

        action = GetRequestValue("action");
        id = GetRequestValue("nid");
        lpage = GetRequestValue("lpage");
        content = GetRequestValue("content");
        tostate = GetRequestValue("tostate");

        touserid = GetRequestValue("touserid");
        // The request value replaces the current-year default set on the field.
        toyear = GetRequestValue("toyear");

        IsLogin(userid, "");

        condition = " siteid=" + siteid;
        condition = condition + " and userid=" + userid;
        // Unclaimed wins are bets with state 1, getmoney above 0 and attribute 0. Setting
        // attribute to 1 below takes a bet out of this filter, so it is not counted again by a
        // later claim here.
        condition += " and state = 1 and getmoney > 0 and attribute=0";

        wap2_games_waBao_bet_BLL bll = new wap2_games_waBao_bet_BLL(InstanceName);

        if (action == "add")
        {
            // LockSite is called before the bets are read and marked.
            LockSite();
            allmoney = 0;
 
            listVo = bll.GetListVo_ALL(condition);
            for (int i = 0; listVo != null && i < listVo.Count; i++)
            {
                allmoney += listVo[i].GetMoney;
                // Each bet is marked before the credit. For example, bets of 300 and 450 are both
                // marked, then 750 is credited in one update.
                MainBll.UpdateSQL("update wap2_games_waBao_bet set attribute=1 where id=" + listVo[i].id);
            }

            if (allmoney > 0)
            {
                // allmoney is a long, so f0 writes its digits with no decimals.
                string newmoney = allmoney.ToString("f0");

                MainBll.UpdateSQL("update [user] set money=money+" + newmoney + " where siteid=" + siteid + " and userid=" + userid);
                SaveBankLog(userid, "挖宝竟猜兑奖", newmoney, userid, nickname, "共兑" + listVo.Count + "注");
                SaveMessage(siteid, "系统消息", "挖宝竟猜奖成功", "本次共兑" + listVo.Count + "注，总奖金:" + newmoney, userid, "", 1);

                INFO = "OK";
            }
            else
            {
                INFO = "NO";
            }

        }

        try
        {
            listVo = bll.GetListVo_ALL(condition);


            //***********************************************************************
            //昵称加颜色
            string setv = WapTool.GetSiteDefault(siteVo.Version, 33);
            if (setv == "1" && listVo != null)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("siteid=" + siteid + " and userid in(");
                for (int i = 0; listVo != null && i < listVo.Count; i++)
                {
                    sb.Append(listVo[i].userid);
                    sb.Append(",");
                }
                // The trailing 0 closes the comma-ended id list, so ids 8 and 8 give userid
                // in(8,8,0).
                sb.Append("0)");

                userListVo_IDName = MainBll.GetUserListVo(50, 1, sb.ToString(), "*", "userid", 50, 1);

            }
        }
        catch (Exception ex)
        {
            ERROR = ex.ToString();
        }
    }

}
}
