using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web;
using BralaRia.ClassManager;
using BralaRia.ClassManager.BLL;
using BralaRia.ClassManager.DAL;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager.Tool;

namespace BralaRia.WebSite
{
    /// <summary>
    /// The base of every page: before Page_Load it finds the site (siteid), the column (classid)
    /// and the user (sid from the request, remembered in a cookie; a guest is user "0").
    /// </summary>
    public class PageWap : System.Web.UI.Page
    {
        static readonly ConcurrentDictionary<string, DateTime> lastActions = new ConcurrentDictionary<string, DateTime>();

        public string siteid = "0";
        public string classid = "0";
        public string userid = "0";
        public string sid = "";
        public string IP = "";
        public string http_start = "";
        public string nickname = "";
        public string lang = "";
        public string ver = "";
        public string r = "";
        public string HTM = "games/gamesindex.aspx";
        public string KL_VERSION = PubConstant.GetAppString("KL_VERSION");
        public string KL_Admin_Path = PubConstant.GetAppString("KL_Admin_Path");
        public user_Model userVo = new user_Model();
        public user_Model siteVo;
        public class_Model classVo;
        public user_BLL MainBll;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            string instanceName = PubConstant.GetAppString("InstanceName");
            MainBll = new user_BLL(instanceName);
            IP = Request.UserHostAddress ?? "";
            http_start = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath.TrimEnd('/') + "/";
            lang = GetRequestValue("lang");
            ver = GetRequestValue("ver");
            r = new Random().Next(1000, 9999).ToString();

            sid = GetRequestValue("sid");
            if (sid == "" && Request.Cookies["sid"] != null) sid = Request.Cookies["sid"].Value ?? "";
            user_Model user = sid == "" ? null : Db().Query("select * from [user] where sid=@p0", 0, sid).FirstOrDefault();
            if (user != null)
            {
                userVo = user;
                userid = user.userid.ToString();
                nickname = user.nickname ?? "";
                if (GetRequestValue("sid") != "") Response.Cookies.Add(new HttpCookie("sid", sid));
            }

            siteid = GetRequestValue("siteid");
            if (!WapTool.IsNumeric(siteid)) siteid = user != null ? user.siteid.ToString() : "0";
            siteVo = MainBll.GetModel(long.Parse(siteid));
            if (siteVo == null) ShowTipInfo("站点不存在！", "");

            classid = GetRequestValue("classid");
            if (!WapTool.IsNumeric(classid)) classid = "0";
            classVo = new class_BLL(instanceName).GetModel("siteid=" + siteid + " and classid=" + classid)
                ?? new class_Model { classid = long.Parse(classid), siteid = siteVo.siteid };
        }

        /// <summary>The query or posted form value, never null.</summary>
        public string GetRequestValue(string name)
        {
            return Request.QueryString[name] ?? Request.Form[name] ?? "";
        }

        /// <summary>This page as a relative link with its query, separators written "&amp;amp;".</summary>
        public string GetUrlQueryString()
        {
            return WapTool.URLtoWAP(Request.RawUrl.Substring(Request.ApplicationPath.TrimEnd('/').Length).TrimStart('/'));
        }

        /// <summary>Sends a guest to the login page with the way back, and ends the request.</summary>
        public void IsLogin(string userid, string backurl)
        {
            if (userid != "0") return;
            Response.Redirect(http_start + "waplogin.aspx?siteid=" + siteid + "&backurl=" + HttpUtility.UrlEncode(backurl) + "&sid=" + sid, false);
            Response.End();
        }

        /// <summary>Writes a message page with its back link and ends the request.</summary>
        public void ShowTipInfo(string msg, string backurl)
        {
            if (tipWritten) Response.End();
            tipWritten = true;
            string back = http_start + (backurl == "" ? HTM + "?siteid=" + siteid + "&amp;classid=" + classid : backurl);
            Response.Clear();
            Response.ContentType = "text/html";
            Response.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"/><title>提示</title></head><body><div class=\"tip\">" + msg
                + "</div><div><a href=\"" + back + "\">返回</a></div></body></html>");
            Response.End();
        }

        bool tipWritten;

        /// <summary>Once a tip was written nothing more of the page is, even where the end of the request was caught.</summary>
        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            if (!tipWritten) base.Render(writer);
        }

        /// <summary>Whether the user's levels count on this page: 00 on every site, the others only on the user's own site.</summary>
        bool OnOwnSite()
        {
            return userVo.managerlvl == "00" || userVo.siteid.ToString() == siteid;
        }

        bool HasLevel(string lvls, string adminusername)
        {
            if (!OnOwnSite()) return false;
            string lvl = userVo.managerlvl ?? "";
            if (lvl != "" && lvls.Split('|').Contains(lvl)) return true;
            return userid != "0" && (adminusername ?? "").Split(',', '|', '#').Contains(userid);
        }

        /// <summary>Whether the user's manager level is one in the '|'-list, or the user is the column's admin.</summary>
        public bool IsCheckManagerLvl(string lvls, string adminusername)
        {
            return HasLevel(lvls, adminusername);
        }

        /// <summary>Refuses, and ends the request, unless the user's level is in the '|'-list or the user is the column's admin.</summary>
        public void IsCheckManagerLvl(string lvls, string adminusername, string backurl)
        {
            if (!HasLevel(lvls, adminusername)) ShowTipInfo("您没有权限进行此操作！", backurl);
        }

        /// <summary>Like IsCheckManagerLvl; a single level lets that level and the higher ones (00 highest) pass.</summary>
        public void CheckManagerLvl(string lvl, string adminusername, string backurl)
        {
            string mine = userVo.managerlvl ?? "";
            bool ok = lvl.Contains("|") ? HasLevel(lvl, adminusername)
                : (OnOwnSite() && WapTool.IsNumeric(mine) && string.CompareOrdinal(mine, lvl) <= 0) || HasLevel("", adminusername);
            if (!ok) ShowTipInfo("您没有权限进行此操作！", backurl);
        }

        /// <summary>Refuses, and ends the request, unless the manager level is 00.</summary>
        public void IsCheckSuperAdmin(string userid, string managerlvl, string backurl)
        {
            if (managerlvl != "00") ShowTipInfo("只有超级管理员才能进行此操作！", backurl);
        }

        /// <summary>Refuses a function the site has closed (web.config KL_CloseFunction, a comma list).</summary>
        public void CheckFunction(string funcCode, int flag)
        {
            if (("," + PubConstant.GetAppString("KL_CloseFunction") + ",").Contains("," + funcCode + ","))
                ShowTipInfo("此功能已关闭！", "");
        }

        /// <summary>
        /// A user with an operation password must enter it once in this session: until then the
        /// page asks for it and ends the request.
        /// </summary>
        public void needPassWordToAdmin()
        {
            string op = userVo.oppassword ?? "";
            if (op == "" || (Session["oppassword"] as string) == op) return;
            if (PubConstant.md5(GetRequestValue("oppassword")) == op.ToLower())
            {
                Session["oppassword"] = op;
                return;
            }
            ShowTipInfo("请输入操作密码：<form method=\"post\" action=\"" + http_start + GetUrlQueryString()
                + "\"><input type=\"password\" name=\"oppassword\"/><input type=\"submit\" value=\"确定\"/></form>", "");
        }

        /// <summary>True when this user (or IP, for a guest) acted less than the given seconds ago; otherwise the time is recorded.</summary>
        public bool isCheckIPTime(long seconds)
        {
            string key = siteid + ":" + (userid != "0" ? userid : IP);
            DateTime last;
            if (lastActions.TryGetValue(key, out last) && (DateTime.Now - last).TotalSeconds < seconds) return true;
            lastActions[key] = DateTime.Now;
            return false;
        }

        static readonly ConcurrentDictionary<string, SemaphoreSlim> siteLocks = new ConcurrentDictionary<string, SemaphoreSlim>();
        readonly List<SemaphoreSlim> held = new List<SemaphoreSlim>();

        /// <summary>
        /// Waits until no other request of this site holds the site's lock and holds it until this
        /// request ends, then reads the user again: coins, bets and rounds read after it are what
        /// the requests before left, so a check and the change that rests on it run as one.
        /// </summary>
        public void LockSite()
        {
            SemaphoreSlim s = siteLocks.GetOrAdd(siteid, k => new SemaphoreSlim(1));
            s.Wait();
            held.Add(s);
            if (userid != "0") userVo = MainBll.GetModel(userVo.userid) ?? userVo;
        }

        protected override void OnUnload(EventArgs e)
        {
            foreach (SemaphoreSlim s in held) s.Release();
            held.Clear();
            base.OnUnload(e);
        }

        TableDal<user_Model> Db()
        {
            return new TableDal<user_Model>(PubConstant.GetAppString("InstanceName"), "[user]", "userid");
        }

        /// <summary>Adds a row to the coin log; the caller changes the money itself.</summary>
        public void SaveBankLog(string userid, string actionName, string money, string operUserid, string operNickname, string remark)
        {
            Db().Execute("insert into wap_bankLog(siteid,userid,actionName,money,opera_userid,opera_nickname,remark,ip,addtime) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,getdate())",
                long.Parse(siteid), long.Parse(userid), actionName, long.Parse(money), long.Parse(operUserid), operNickname, remark, IP);
        }

        /// <summary>Sends a message to a user's inbox (issystem 1: from the system).</summary>
        public void SaveMessage(string fromUserid, string fromNickname, string title, string content, string touserid, string extra = "", int issystem = 1)
        {
            Db().Execute("insert into wap_message(siteid,userid,nickname,title,content,touserid,issystem,addtime) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,getdate())",
                long.Parse(siteid), long.Parse(fromUserid), fromNickname, title, content, long.Parse(touserid), issystem);
        }

        /// <summary>Records where the visitor is now, for the online list.</summary>
        public void VisiteCount(string html)
        {
            int n = Db().Execute("update [fcount] set fwhere=@p0,ftime=getdate() where fip=@p1 and fuserid=@p2 and userid=@p3", html, IP, long.Parse(siteid), long.Parse(userid));
            if (n == 0)
                Db().Execute("insert into [fcount](fip,fuserid,userid,SubMoneyFlag,fwhere,ftime) values(@p0,@p1,@p2,'',@p3,getdate())", IP, long.Parse(siteid), long.Parse(userid), html);
        }

        /// <summary>Counts one action of this kind (a game's code) for the user today.</summary>
        public void Action_user_doit(int actionType)
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            int n = Db().Execute("update wap_user_action set times=times+1 where siteid=@p0 and userid=@p1 and actiontype=@p2 and actiondate=@p3", long.Parse(siteid), long.Parse(userid), actionType, today);
            if (n == 0)
                Db().Execute("insert into wap_user_action(siteid,userid,actiontype,actiondate,times) values(@p0,@p1,@p2,@p3,1)", long.Parse(siteid), long.Parse(userid), actionType, today);
        }

        public string ToHtm(string s)
        {
            return HttpUtility.HtmlEncode(s ?? "");
        }

        /// <summary>Writes an entry to the admin log.</summary>
        public void savelog(string text)
        {
            Db().Execute("insert into wap_log(siteid,userid,nickname,content,ip,addtime) values(@p0,@p1,@p2,@p3,@p4,getdate())", long.Parse(siteid), long.Parse(userid), nickname, text, IP);
        }
    }
}
