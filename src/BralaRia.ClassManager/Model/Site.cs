/*
 * Models of site-wide rows: a user or site (both one [user] row), a site's column, and game
 * configuration, ad, chat and ranking rows keyed by siteid.
 */
using System;

namespace BralaRia.ClassManager.Model
{
    /// <summary>A row of [user]; a site is its owner's row (siteid = userid), with the site fields.</summary>
    public class user_Model
    {
        public long userid { get; set; }
        public long siteid { get; set; }
        public string sid { get; set; } = "";
        public string nickname { get; set; } = "";
        public string password { get; set; } = "";
        /// <summary>
        /// An md5 in hex compared case-insensitively with the entered operation password in
        /// PageWap.needPassWordToAdmin; "" means none is asked for.
        /// </summary>
        public string oppassword { get; set; } = "";
        public long money { get; set; }
        /// <summary>
        /// 00 passes checks on every site, other levels only on the user's own site;
        /// CheckManagerLvl compares single levels ordinally, so 01 passes a check for 02.
        /// </summary>
        public string managerlvl { get; set; } = "";
        public string idname { get; set; } = "";
        public string sitemoneyname { get; set; } = "";
        /// <summary>
        /// A '|'-separated list; GetSiteDefault(version, n) returns field n, or "" when the list is
        /// shorter.
        /// </summary>
        public string Version { get; set; } = "";
        public long MaxPerPage_Default { get; set; } = 10;
        public long isCheck { get; set; }
        public long isCheckSite { get; set; }
        public string http { get; set; } = "";
    }

    /// <summary>A column (class) of a site.</summary>
    public class class_Model
    {
        public long classid { get; set; }
        public long siteid { get; set; }
        public string classname { get; set; } = "";
        public long ismodel { get; set; }
        /// <summary>
        /// Userids split on ',', '|' or '#'; a listed user passes the level checks for this column
        /// as its admin, but only on the user's own site.
        /// </summary>
        public string adminusername { get; set; } = "";
        public string position { get; set; } = "";
        public string siteimg { get; set; } = "";
        public string sitedowntip { get; set; } = "";
        public string introduce { get; set; } = "";
        /// <summary>
        /// Written by WapTool.setTotal; a column with no row gets 0 in the model PageWap builds for
        /// it.
        /// </summary>
        public long total { get; set; }
    }

    public class wap2_games_config_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public string gameEn { get; set; } = "";
        public string gameCn { get; set; } = "";
        public string config { get; set; } = "";
        public long todayTimes { get; set; }
        public long todayMoney { get; set; }
        public DateTime updateTime { get; set; } = DateTime.Now;
        public DateTime addtime { get; set; } = DateTime.Now;
    }

    public class sys_ad_show_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public string systype { get; set; } = "";
        public long makerid { get; set; }
        public long HangBiaoShi { get; set; }
        public string secondShowTop { get; set; } = "";
        public string secondShowDown { get; set; } = "";
        public string threeShowTop { get; set; } = "";
        public string threeShowDown { get; set; } = "";
    }

    public class wap2_games_chat_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public string gameEn { get; set; } = "";
        public string gameCn { get; set; } = "";
        public long userid { get; set; }
        public string nickName { get; set; } = "";
        public string content { get; set; } = "";
        public DateTime addtime { get; set; } = DateTime.Now;
        public long ischeck { get; set; }
    }

    public class wap2_games_rank_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public string gameen { get; set; } = "";
        public long userid { get; set; }
        public string nickname { get; set; } = "";
        public long rankTimes { get; set; }
        public long rankMoney { get; set; }
    }
}
