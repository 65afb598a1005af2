/*
 * Posts a message to a clan's chat for a logged-in member and records the outcome in INFO.
 * Page_Load checks that the clan exists on this site and that the user is a member. With action
 * "add", it rejects empty text, text containing "$(", a repeat of the user's last post kept in
 * session state, or a post made too soon. Otherwise it inserts the message with every text value
 * passed through SqlText.
 */
namespace BralaRia.WebSite.clan
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Text;
    using BralaRia.ClassManager;
    using BralaRia.ClassManager.BLL;
    using System.Collections.Generic;
    using BralaRia.ClassManager.Model;
    using BralaRia.ClassManager.Tool;

    public class chat_list_add : PageWap
    {
        public string action = "";
        public List<wap_clan_pk_message_Model> listVo = null;
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string linkURL = "";
        public string condition = "";
        
		public string ERROR = "";
		public string INFO = "";
        public string id = "0";
        public string type = "0";
        public StringBuilder strhtml = new StringBuilder();
        public int kk = 1;
        public int index = 0;
        public long total = 0L;
        public int pageSize = 10;
        public int CurrentPage = 1;
		public string touserid="";
		public string tonickname="";
		public wap_clan_list_Model bookVo=new wap_clan_list_Model();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Users who are not logged in are sent back to the clan main page.
            base.IsLogin(this.userid, "clan/main.aspx?siteid=" + this.siteid + "&amp;classid=" + this.classid);
			this.action = base.GetRequestValue("action");
            this.id = base.GetRequestValue("id");
            this.type = base.GetRequestValue("type");
            touserid = base.GetRequestValue("touserid");
            tonickname = base.GetRequestValue("tonickname");
           
			if (!WapTool.IsNumeric(this.type)) this.type = "0";
			if (!WapTool.IsNumeric(this.id)) this.id = "0";
			// A non-numeric touserid becomes "0", which later addresses the message to everyone.
			if (!WapTool.IsNumeric(touserid)) touserid = "0";
            this.id = base.GetRequestValue("id");
            if (!WapTool.IsNumeric(this.id)) this.id = "0";
			
			wap_clan_list_BLL wap_clan_list_bll=new wap_clan_list_BLL(this.InstanceName);
           	// The clan must exist and belong to the current site; each failure shows its own tip.
           	this.bookVo = wap_clan_list_bll.GetModel(int.Parse(this.id));
			if (this.bookVo==null)
			{
				base.ShowTipInfo("无此家族！", "");
			}
			else
            {
                if (this.bookVo.siteid != this.siteVo.siteid)
                {
                    base.ShowTipInfo("本站无此家族！", "");
                }
            }
			
			wap_clan_user_BLL bll=new wap_clan_user_BLL(this.InstanceName);
            // A user with no membership row for this clan gets a tip that includes a link to this
            // clan's my.aspx page.
            int cou = bll.GetListCount("siteid=" + this.siteid + " and userid=" + this.userid + " and clan_id="+this.id);
            if (cou == 0)
            {
				string s="非本家族成员不能进入哦～";
				s=s+"<br/><a href='"+WapTool.GetSiteUrl(this.siteVo.http)+"clan/my.aspx?id="+this.id+"&amp;siteid="+this.siteid+"&amp;classid="+this.classid+"'"+ "class='bralaria'>进入家族</a>";
                base.ShowTipInfo(s, "");
            }
			if (this.action == "add")
                {
                    string content = base.GetRequestValue("content");
                    // The rejection checks run in this order, and the first match sets INFO
                    // without inserting anything.
                    if (content.Trim()=="")
                    {
                        this.INFO = "NULL";
                    }
                    else if (content.IndexOf("$(") >= 0)
                    {
                        this.INFO = "ERR_FORMAT";
                    }
                    else if (content.Equals(this.Session["content"]))
                    {
                        this.INFO = "REPEAT";
                    }
                    else if (base.isCheckIPTime(long.Parse(this.KL_CheckIPTime)))
                    {
                        this.INFO = "WAITING";
                    }
                    else
                    {
                        // The text is cut to its first 400 characters before it is stored.
                        content = WapTool.left(content, 400);
                        if (touserid == "0")
                        {
                            tonickname = "大家";
                        }
						// Message type 3 is fixed here, and the time comes from the database's
						// getdate().
						MainBll.UpdateSQL("insert into wap_clan_pk_message(siteid,userid,nickname,douserid,donickname,time,type,message,clan_id)values("+this.siteid+ "," + this.userid + ",'" + SqlText(this.nickname) + "'," + touserid + ",'" + SqlText(tonickname) + "',getdate(),3,'" + SqlText(content) + "',"+this.id+")");
                        this.INFO = "OK";
                        this.Session["content"] = content;
                    }
               
                    // The visit is counted on every add attempt, whether or not the message was
                    // stored.
                    base.VisiteCount("在家族聊天室发言。");
                }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL string: O'Neil
        /// becomes O''Neil. A null value becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value == null) ? "" : value.Replace("'", "''");
        }

    }
}
