/*
 * Lets a manager create or edit one ball match record for the current site. Page_Load first loads
 * the record named by id, or a blank one when id is "0". With action "add", it fills the record
 * from posted form values and saves it. The result is reported to the page through INFO ("ADDOK"
 * or "UPDATEOK") or ERROR.
 */
namespace BralaRia.WebSite.Games.ball
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Text;
    using BralaRia.ClassManager;
    using BralaRia.ClassManager.BLL;
    using BralaRia.ClassManager.Model;
    using BralaRia.ClassManager.Tool;
	

    public class @add : PageWap
    {
        public string action = "";
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string linkURL = "";
        public string condition = "";
        public string ERROR = "";
        public string INFO = "";
        public string lpage = "";
        public string touserid = "";
        public string id = "";
        public string towin = "";
		public string ptype="";
        public StringBuilder strhtml = new StringBuilder();
        public int kk = 1;
        public int index = 0;
        public long total = 0L;
        public int pageSize = 10;
        public int CurrentPage = 1;
        public wap2_games_TBaList_Model bookVo = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.action = base.GetRequestValue("action");
            this.ptype = base.GetRequestValue("ptype");
			this.id = base.GetRequestValue("id");
			// Non-numeric input falls back to ptype "1" and id "0"; an id of "0" later selects the
			// insert path.
			if (!WapTool.IsNumeric(this.ptype)) this.ptype = "1";
			if (!WapTool.IsNumeric(this.id)) this.id = "0";
            base.CheckManagerLvl("|00|01|", "", "games/ball/index.aspx?siteid=" + this.siteid + "&amp;classid=" + this.classid);
			
			wap2_games_TBaList_BLL vbll=new wap2_games_TBaList_BLL(this.InstanceName);
			// The lookup is scoped to the current site, so an id from another site finds no
			// record.
			bookVo=vbll.GetModel(this.siteVo.siteid, long.Parse(this.id));
			if (this.bookVo==null)
			{
				// The tip is shown only for a non-zero id; id "0" is the normal way to start a new
				// record.
				if (this.id != "0") base.ShowTipInfo("不存在此记录", "games/ball/admin_book_list.aspx?siteid=" + this.siteid + "&amp;classid=" + this.classid + "&amp;ptype=" + this.ptype);
			// A blank record with the match time set to now gives the form a default value. It is
			// also used when a non-zero id was not found.
			this.bookVo = new wap2_games_TBaList_Model();
			this.bookVo.p_TPRtime =DateTime.Now;
			}
            if (this.action == "add")
            {
                try
                {
                    
					this.bookVo.p_title = base.GetRequestValue("p_title");
					// Any missing or unparsable date or number throws, and the catch turns the
					// exception into ERROR, so nothing is saved.
					this.bookVo.p_TPRtime =DateTime.Parse(base.GetRequestValue("p_TPRtime").Trim());
				    this.bookVo.p_one =base.GetRequestValue("p_one");
					this.bookVo.p_one_lu =decimal.Parse(base.GetRequestValue("p_one_lu"));
					
				    this.bookVo.p_two =base.GetRequestValue("p_two");
					this.bookVo.p_two_lu =decimal.Parse(base.GetRequestValue("p_two_lu"));
					
				    this.bookVo.p_pk =decimal.Parse(base.GetRequestValue("p_pk"));
				    this.bookVo.p_big_lu =decimal.Parse(base.GetRequestValue("p_big_lu"));
				    this.bookVo.p_small_lu =decimal.Parse(base.GetRequestValue("p_small_lu"));
				    this.bookVo.p_dx_pk =decimal.Parse(base.GetRequestValue("p_dx_pk"));
				    this.bookVo.p_ison =long.Parse(base.GetRequestValue("p_ison"));
						
						// This parses the request value directly rather than the defaulted
						// this.ptype, so a non-numeric ptype throws here.
						this.bookVo.p_type = long.Parse(base.GetRequestValue("ptype"));
                        // These assignments run for updates too, so editing a record resets its
                        // add time, its three time fields and p_once.
                        this.bookVo.p_addtime = DateTime.Now;
						this.bookVo.p_oncetime=DateTime.MaxValue;
						this.bookVo.p_temptime=DateTime.MaxValue;
						this.bookVo.p_oncetime2=DateTime.MaxValue;
						this.bookVo.siteid = this.siteVo.siteid;
						this.bookVo.p_once="未";

					// The four extra fields are read only for type "1". For other types they keep
					// their model defaults on insert, or their loaded values on update.
					if (this.ptype=="1")
					{
				    this.bookVo.p_pn =long.Parse(base.GetRequestValue("p_pn"));
					this.bookVo.p_bzs_lu =decimal.Parse(base.GetRequestValue("p_bzs_lu"));
					this.bookVo.p_bzp_lu =decimal.Parse(base.GetRequestValue("p_bzp_lu"));
					this.bookVo.p_bzx_lu =decimal.Parse(base.GetRequestValue("p_bzx_lu"));
					}

                        // id "0" inserts a new row; any other id updates the row loaded above.
                        if (this.id == "0")
                        {
                            vbll.Add(this.bookVo);
                            this.INFO = "ADDOK";
                        }
                        else
                        {
                            vbll.Update(this.bookVo);
                            this.INFO = "UPDATEOK";
                        }
                }
                catch (Exception exception)
                {
                    // Only the first line of the exception text is kept, split at the first
                    // carriage return.
                    this.ERROR = exception.ToString().Split(new char[] { '\r' })[0];
                }
            }
        }
    }
}
