/*
 * Clan tables mapped by TableDal: a clan, its members, site rules, join requests, arena entries
 * and messages. Every class keys on id, the TableBll default, and carries siteid, so
 * TableBll.GetModel(siteid, id) can scope a lookup to one site. Property names are the column
 * names: Add inserts every non-key property and Update sets them all, so read a whole row before
 * changing it. NULL columns are skipped when reading, leaving "", the construction time or 0.
 */
using System;

namespace BralaRia.ClassManager.Model
{
    /// <summary>A clan of a site (wap_clan_list).</summary>
    public class wap_clan_list_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public long createid { get; set; }
        public string clan_name { get; set; } = "";
        public long clan_memberCount { get; set; }
        public long clan_money { get; set; }
        public long clan_mark { get; set; }
        /// <summary>
        /// Defaults to the time the model object is built, so a new clan added without setting it
        /// records that moment.
        /// </summary>
        public DateTime clan_createdate { get; set; } = DateTime.Now;
        public long clan_joinmoney { get; set; }
        public string clan_img { get; set; } = "";
        public string clan_notice { get; set; } = "";
        /// <summary>
        /// A bool property: reading converts the column value with Convert.ChangeType, and writing
        /// passes the bool as the parameter value; ismaster below maps the same way.
        /// </summary>
        public bool clan_join { get; set; }
        public long clan_bbs { get; set; }
        public long clan_chat { get; set; }
        public long clan_maxMemberCount { get; set; }
        /// <summary>
        /// Spelled as the column is; renaming the property changes the column name that Add and
        /// Update write.
        /// </summary>
        public string adminstrator { get; set; } = "";
    }

    /// <summary>A member of a clan (wap_clan_user).</summary>
    public class wap_clan_user_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public long userid { get; set; }
        public bool ismaster { get; set; }
        public long clan_id { get; set; }
        public DateTime clan_joindate { get; set; } = DateTime.Now;
        public long power { get; set; }
        public long mark { get; set; }
        public long pk_attack { get; set; }
        public long pk_attacked { get; set; }
    }

    /// <summary>A site's clan rules (wap_clan_setting).</summary>
    public class wap_clan_setting_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public long createmoney { get; set; }
        public long weekmenber { get; set; }
        public long power { get; set; }
        public long transfermoney { get; set; }
        public long needlvls { get; set; }
        public long addMenberNeedMoney { get; set; }
        public long maxclan { get; set; }
        public long maxclanadd { get; set; }
        public long addPowerNeedMoney { get; set; }
    }

    /// <summary>A pending request to join a clan (wap_clan_request).</summary>
    public class wap_clan_request_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public long userid { get; set; }
        public long doid { get; set; }
        public long clan_id { get; set; }
        public long request_state { get; set; }
        public string request_message { get; set; } = "";
        /// <summary>
        /// Like clan_createdate, this defaults to when the object was built.
        /// </summary>
        public DateTime request_time { get; set; } = DateTime.Now;
        public long request_type { get; set; }
    }

    /// <summary>A user in the clan battle arena (wap_clan_pk).</summary>
    public class wap_clan_pk_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public long userid { get; set; }
        /// <summary>
        /// Both times are set from DateTime.Now when the object is built, each by its own call.
        /// </summary>
        public DateTime jointime { get; set; } = DateTime.Now;
        public DateTime attacktime { get; set; } = DateTime.Now;
    }

    /// <summary>A line of the clan chat or the arena feed (wap_clan_pk_message).</summary>
    public class wap_clan_pk_message_Model
    {
        public long id { get; set; }
        public long siteid { get; set; }
        public long userid { get; set; }
        public string nickname { get; set; } = "";
        public long douserid { get; set; }
        public string donickname { get; set; } = "";
        public DateTime time { get; set; } = DateTime.Now;
        public long type { get; set; }
        public string message { get; set; } = "";
        public long clan_id { get; set; }
    }
}
