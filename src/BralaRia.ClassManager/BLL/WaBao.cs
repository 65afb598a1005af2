using System;
using BralaRia.ClassManager.Model;

namespace BralaRia.ClassManager.BLL
{
    public class wap2_games_waBao_BLL : TableBll<wap2_games_waBao_Model>
    {
        public wap2_games_waBao_BLL(string instanceName) : base(instanceName, "wap2_games_waBao") { }

        /// <summary>
        /// The periods since the site's last triple ("豹"), the one being drawn included; 0 when
        /// the site has never had a triple.
        /// </summary>
        public long GetPassCount(string siteid)
        {
            object last = dal.Scalar("select max(id) from wap2_games_waBao where siteid=@p0 and ball8=@p1", long.Parse(siteid), "豹");
            if (last == null || last is DBNull) return 0;
            return Convert.ToInt64(dal.Scalar("select count(*) from wap2_games_waBao where siteid=@p0 and id>@p1", long.Parse(siteid), Convert.ToInt64(last)));
        }
    }

    public class wap2_games_waBao_bet_BLL : LotteryBetBll<wap2_games_waBao_bet_Model>
    {
        public wap2_games_waBao_bet_BLL(string instanceName) : base(instanceName, "wap2_games_waBao_bet") { }
    }
}
