/*
 * Shows one clan's page for a signed-in user. The clan is loaded by its numeric id and checked
 * against the current site. The user record of its creator is then loaded, along with the number
 * of join requests on file for that clan.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Tool;
using System.Text;
using BralaRia.ClassManager;

namespace BralaRia.WebSite.clan
{
    public partial class my : PageWap
    {
        #region 变量        
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public sys_ad_show_Model adVo = new sys_ad_show_Model();
        public String ERROR = "";
        public StringBuilder strhtml = new StringBuilder();
        public wap_clan_list_Model bookVo = new wap_clan_list_Model();
        public string id = "";
        public user_Model toUserVo = new user_Model();
        public long joining = 0;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            #region 验证
            // IsLogin gets the current query string, which it can use as the return address.
            base.IsLogin(userid,GetUrlQueryString());
            #endregion

            id = GetRequestValue("id");
            // A non-numeric id becomes "0", so int.Parse gets numeric text.
            if (!WapTool.IsNumeric(id)) id = "0";            
            BLL.wap_clan_list_BLL clanBll = new BLL.wap_clan_list_BLL(InstanceName);
            bookVo = clanBll.GetModel(int.Parse(id));
            // A missing clan and a clan from another site each get their own tip text.
            if (bookVo == null)
            {
                base.ShowTipInfo("无此家族！", "");
            }
            else if (bookVo.siteid != siteVo.siteid)
            {
                base.ShowTipInfo("本站无此家族！", "");
            }
            
            BLL.user_BLL userBll = new BLL.user_BLL(InstanceName);
            toUserVo = userBll.getUserInfo(bookVo.createid.ToString(), siteid);

            BLL.wap_clan_request_BLL joinBll = new BLL.wap_clan_request_BLL(InstanceName);
            // This counts every request row for the clan in this site, whatever its state.
            joining = joinBll.GetListCount(" siteid=" + siteid + " and clan_id=" + id + "");
        }
    }
}
