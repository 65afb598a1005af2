/*
 * Deletes one message from a clan's war message board. The caller must be the clan creator, a
 * listed clan administrator or a site manager. Page_Load loads the clan by id and shows a tip when
 * it is missing or belongs to another site. It then decides isAdmin and, on action godel, deletes
 * message delid scoped to this clan and site. INFO ends up as OK or as the exception text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using BralaRia.ClassManager;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.RuleDAT;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.DAL;


namespace BralaRia.WebSite.games.chat
{
    public partial class chat_list_del : PageWap
    {
        //***********************************************************************
        //家族战留言管理
        //***********************************************************************

            private string InstanceName = PubConstant.GetAppString("InstanceName");
            public string action = "";
            public string id = "";
            public string page = "";
            public string INFO = "";
            public bool isAdmin = false;
            public string delid = "";
            public wap_clan_list_Model bookVo = new wap_clan_list_Model();

        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            id = GetRequestValue("id");
            delid = GetRequestValue("delid");
            page = GetRequestValue("page");

            //公会id
            if (!WapTool.IsNumeric(id)) id = "0";

            wap_clan_list_BLL clanBll = new wap_clan_list_BLL(InstanceName);
            // A non-numeric id was set to 0 above, so int.Parse gets digits.
            bookVo = clanBll.GetModel(int.Parse(id));
            if (bookVo == null)
            {
                ShowTipInfo("无此家族！", "");
            }
            else
            {
                if (bookVo.siteid != siteVo.siteid)
                {
                    ShowTipInfo("本站无此家族！", "");
                }
            }

            //***********************************************************************
            //取读信息
            isAdmin = IsCheckManagerLvl("|00|01|", "");

            //***********************************************************************
            //取家族长权限
            if (("|" + bookVo.createid + "|" + bookVo.adminstrator + "|").IndexOf("|" + userid + "|") >= 0)
            {
                // Wrapping the ids and the user id in pipes makes the match whole-token. With
                // createid 5 and adminstrator 12, user 12 matches |12|, while user 2 does not,
                // since |2| is not in |5|12|.
                isAdmin = true;
            }

            //判断读取权限,管理权限者
            if (isAdmin == false)
            {
                ShowTipInfo("抱歉，你没有权限操作！", "");
            }

            //***********************************************************************
            //开始添加
            if (action == "godel")
            {
                try
                {
                    if (!WapTool.IsNumeric(delid)) delid = "0";
                    // The clan_id and siteid conditions confine the delete to this clan on this
                    // site. A non-numeric delid has become 0 just above.
                    MainBll.UpdateSQL("delete from [wap_clan_pk_message] where id=" + delid + " and clan_id=" + id + " and siteid=" + siteid + "");

                    INFO = "OK";
                }
                catch (Exception ex)
                {
                    // Failures land in INFO too, so INFO carries either OK or the exception text.
                    INFO = ex.ToString();
                }
            }
        }
    }
}
