/*
 * Binds the stone, shoot and war game tables to TableBll by table name, with no methods of their
 * own; each keys on id and gets the shared get, add, update, count and paging calls.
 */
using BralaRia.ClassManager.Model;

namespace BralaRia.ClassManager.BLL
{
    public class wap2_games_stone_BLL : TableBll<wap2_games_stone_Model>
    {
        public wap2_games_stone_BLL(string instanceName) : base(instanceName, "wap2_games_stone") { }
    }

    public class wap2_games_shoot_BLL : TableBll<wap2_games_shoot_Model>
    {
        public wap2_games_shoot_BLL(string instanceName) : base(instanceName, "wap2_games_shoot") { }
    }

    public class wap2_games_war_BLL : TableBll<wap2_games_war_Model>
    {
        public wap2_games_war_BLL(string instanceName) : base(instanceName, "wap2_games_war") { }
    }
}
