/*
 * Lists the managers of one clan. The clan is loaded by id and must belong to the current site.
 * Then the user rows are fetched for every numeric id in the clan's admin list plus its creator.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;
using BralaRia.ClassManager.Jk;


namespace BralaRia.WebSite.clan
{
    public class showadmin : PageWap
    {
        private string InstanceName = PubConstant.GetAppString("InstanceName");

        public wap_clan_list_Model bookVo = new wap_clan_list_Model();

        public List<user_Model> listVo = new List<user_Model>();

        public StringBuilder strhtml = new StringBuilder();

        public String action = "";

        public string ERROR = "";

        public string page = "";

        public string INFO = "";

        public string id = "";

        public string KL_BAK_SQLCONN = PubConstant.GetAppString("KL_BAK_SQLCONN");

        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");

            id = GetRequestValue("id");

            #region 验证家族信息
            if(!WapTool.IsNumeric(id))
                id = "0";

            wap_clan_list_BLL lBll = new wap_clan_list_BLL(InstanceName);
            bookVo = lBll.GetModel(Int32.Parse(id));
            if(bookVo == null)
                ShowTipInfo("无此家族！", "");
            else
                if(bookVo.siteid != siteVo.siteid)
                    ShowTipInfo("本站无此家族！", "");
            #endregion

            #region 管理员列表
            user_BLL uBll = new user_BLL(InstanceName);

            try
            {
                // Example: adminstrator "12|34" and createid 5 give "12,34,5". Ids are added to
                // the front, giving "5,34,12,", and the trailing comma is cut to "5,34,12". An
                // empty admin list gives ",5", where the blank entry is skipped as non-numeric.
                string p = bookVo.adminstrator.Replace("|", ",") + "," + bookVo.createid.ToString();
                string[] idArr = p.Split(',');

                string ids = "";
                for(int i = 0; i < idArr.Length; i++)
                {
                    if(WapTool.IsNumeric(idArr[i].Trim()))
                    {
                        ids = idArr[i].Trim() + "," + ids;
                    }
                }

                if(ids.EndsWith(","))
                {
                    ids = WapTool.left(ids, ids.Length - 1);
                }

                string sql = "siteid=" + siteid + " and userid in(" + ids + ") ";

                listVo = uBll.GetUserListVo(sql);
            }
            catch(Exception ex)
            {
                ERROR = ex.ToString();
            }
            #endregion
        }
    }
}
