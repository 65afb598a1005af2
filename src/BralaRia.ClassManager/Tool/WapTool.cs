using System;
using System.Configuration;
using System.Text;
using System.Web;
using BralaRia.ClassManager.DAL;
using BralaRia.ClassManager.Model;

namespace BralaRia.ClassManager.Tool
{
    public static class WapTool
    {
        /// <summary>The site database's connection string (web.config, named by InstanceName).</summary>
        public static string _ConnStr
        {
            get { return ConfigurationManager.ConnectionStrings[PubConstant.GetAppString("InstanceName")].ConnectionString; }
        }

        static TableDal<user_Model> Db()
        {
            return new TableDal<user_Model>(PubConstant.GetAppString("InstanceName"), "[user]", "userid");
        }

        /// <summary>Field i of a list split by sep, or "" when the text is null or too short.</summary>
        public static string getArryString(this string s, char sep, int i)
        {
            if (s == null || i < 0) return "";
            string[] parts = s.Split(sep);
            return i < parts.Length ? parts[i] : "";
        }

        /// <summary>True when long.Parse would take the text: digits with an optional leading '-'.</summary>
        public static bool IsNumeric(string s)
        {
            long n;
            return !string.IsNullOrEmpty(s) && System.Text.RegularExpressions.Regex.IsMatch(s, @"^-?\d+$") && long.TryParse(s, out n);
        }

        public static string ErrorToString(string exText)
        {
            return HttpUtility.HtmlEncode(exText ?? "");
        }

        /// <summary>The page clamped to 1..the last page.</summary>
        public static long CheckCurrpage(long total, long pageSize, long page)
        {
            long last = pageSize <= 0 ? 1 : Math.Max(1, (total + pageSize - 1) / pageSize);
            return page < 1 ? 1 : Math.Min(page, last);
        }

        /// <summary>The paging bar under a list: previous, next and "page K/N" links on linkURL.</summary>
        public static string GetPageLink(string ver, string lang, long total, long pageSize, long page, string linkURL)
        {
            long last = CheckCurrpage(total, pageSize, long.MaxValue);
            if (last <= 1) return "";
            var sb = new StringBuilder("<div class=\"page\">");
            if (page < last) sb.Append("<a href=\"" + linkURL + "&amp;page=" + (page + 1) + "\">下一页</a> ");
            if (page > 1) sb.Append("<a href=\"" + linkURL + "&amp;page=" + (page - 1) + "\">上一页</a> ");
            sb.Append(page + "/" + last + "页 共" + total + "条</div>");
            return sb.ToString();
        }

        /// <summary>The short paging bar above a list.</summary>
        public static string GetPageLinkShowTOP(string ver, string lang, long total, long pageSize, long page, string linkURL)
        {
            long last = CheckCurrpage(total, pageSize, long.MaxValue);
            if (page >= last) return "";
            return "<div class=\"page\"><a href=\"" + linkURL + "&amp;page=" + (page + 1) + "\">下一页</a></div>";
        }

        public static string left(string s, int n)
        {
            if (string.IsNullOrEmpty(s) || n <= 0) return "";
            return n >= s.Length ? s : s.Substring(0, n);
        }

        public static string right(string s, int n)
        {
            if (string.IsNullOrEmpty(s) || n <= 0) return "";
            return n >= s.Length ? s : s.Substring(s.Length - n);
        }

        /// <summary>Site default n, kept in the site's Version list.</summary>
        public static string GetSiteDefault(string version, int n)
        {
            return getArryString(version, '|', n);
        }

        /// <summary>The games this visitor has been counted in ([fcount].SubMoneyFlag), never null.</summary>
        public static string getFcountSubMoneyFlag(string siteid, string userid, string ip)
        {
            object o = Db().Scalar("select SubMoneyFlag from [fcount] where fip=@p0 and fuserid=@p1 and userid=@p2", ip, long.Parse(siteid), long.Parse(userid));
            return o == null || o is DBNull ? "" : o.ToString();
        }

        /// <summary>The nickname in the style of the user's title.</summary>
        public static string GetColorNickName(string idname, string nickname, string lang, string ver)
        {
            string nick = HttpUtility.HtmlEncode(nickname ?? "");
            return string.IsNullOrEmpty(idname) ? nick : "<span class=\"" + HttpUtility.HtmlAttributeEncode(idname) + "\">" + nick + "</span>";
        }

        /// <summary>The absolute address of a site by its domain, ending in '/'; this site's own root when it has none.</summary>
        public static string GetSiteUrl(string http)
        {
            if (string.IsNullOrEmpty(http)) return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/') + "/";
            return (http.StartsWith("http") ? http : "http://" + http).TrimEnd('/') + "/";
        }

        /// <summary>A link in WAP form: every '&amp;' separator written once as "&amp;amp;", however often it was escaped.</summary>
        public static string URLtoWAP(string url)
        {
            url = url ?? "";
            while (url.Contains("&amp;")) url = url.Replace("&amp;", "&");
            return url.Replace("&", "&amp;");
        }

        /// <summary>Stores a column's row count, read back as classVo.total.</summary>
        public static void setTotal(string siteid, string classid, long total)
        {
            Db().Execute("update [class] set total=@p0 where siteid=@p1 and classid=@p2", total, long.Parse(siteid), long.Parse(classid));
        }
    }
}
