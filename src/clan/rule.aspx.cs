/*
 * Reads the id and touserid request values for the page and replaces any value that
 * WapTool.IsNumeric rejects with "0"; nothing else is loaded or changed.
 */
using System;
using System.Text;
using BralaRia.ClassManager.Tool;
using System.Web;


namespace BralaRia.WebSite.clan
{
    public partial class rule : PageWap
    {

        string InstanceName = BralaRia.ClassManager.PubConstant.GetAppString("InstanceName");
        public BralaRia.ClassManager.Model.sys_ad_show_Model adVo = new BralaRia.ClassManager.Model.sys_ad_show_Model();

        public string ERROR = "";
        
        public StringBuilder strhtml = new StringBuilder();
        public string id = "";
        public string touserid = "";

        protected void Page_Load(object sender, EventArgs e)
        {

            id = GetRequestValue("id");
            touserid = GetRequestValue("touserid");


            if (!WapTool.IsNumeric(id))
                id = "0";
            if (!WapTool.IsNumeric(touserid))
                touserid = "0";
        }





    }



}
