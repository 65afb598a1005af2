/*
 * Binds the six clan tables (clans, members, settings, join requests, arena entries, arena and
 * chat messages) to TableBll by table name, adding no methods. Each keys on the default id column.
 * TableDal opens a new connection for every call, so calls made across these tables share no
 * transaction.
 */
using BralaRia.ClassManager.Model;

namespace BralaRia.ClassManager.BLL
{
    public class wap_clan_list_BLL : TableBll<wap_clan_list_Model>
    {
        public wap_clan_list_BLL(string instanceName) : base(instanceName, "wap_clan_list") { }
    }

    public class wap_clan_user_BLL : TableBll<wap_clan_user_Model>
    {
        public wap_clan_user_BLL(string instanceName) : base(instanceName, "wap_clan_user") { }
    }

    public class wap_clan_setting_BLL : TableBll<wap_clan_setting_Model>
    {
        public wap_clan_setting_BLL(string instanceName) : base(instanceName, "wap_clan_setting") { }
    }

    public class wap_clan_request_BLL : TableBll<wap_clan_request_Model>
    {
        public wap_clan_request_BLL(string instanceName) : base(instanceName, "wap_clan_request") { }
    }

    public class wap_clan_pk_BLL : TableBll<wap_clan_pk_Model>
    {
        public wap_clan_pk_BLL(string instanceName) : base(instanceName, "wap_clan_pk") { }
    }

    public class wap_clan_pk_message_BLL : TableBll<wap_clan_pk_message_Model>
    {
        public wap_clan_pk_message_BLL(string instanceName) : base(instanceName, "wap_clan_pk_message") { }
    }
}
