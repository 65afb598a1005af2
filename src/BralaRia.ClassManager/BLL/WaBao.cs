using System;
using System.Collections.Generic;
using System.Linq;
using BralaRia.ClassManager.Model;

namespace BralaRia.ClassManager.BLL
{
    public class wap2_games_waBao_BLL : TableBll<wap2_games_waBao_Model>
    {
        public wap2_games_waBao_BLL(string instanceName) : base(instanceName, "wap2_games_waBao") { }

        /// <summary>The period of this site with this id, or null.</summary>
        public wap2_games_waBao_Model GetModel(long siteid, long id)
        {
            return dal.Query("select * from wap2_games_waBao where siteid=@p0 and id=@p1", 0, siteid, id).FirstOrDefault();
        }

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

    public class wap2_games_waBao_bet_BLL : TableBll<wap2_games_waBao_bet_Model>
    {
        public wap2_games_waBao_bet_BLL(string instanceName) : base(instanceName, "wap2_games_waBao_bet") { }

        /// <summary>Every bet matching the where text, unpaged.</summary>
        public List<wap2_games_waBao_bet_Model> GetListVo_ALL(string where) { return dal.GetListVo(where); }

        /// <summary>The coins staked by the matching bets (betMoney × num), 0 when none.</summary>
        public long GetListCount_Money(string where) { return dal.Sum("betMoney*num", where); }

        /// <summary>A page of the matching bets that won (settled with a payout).</summary>
        public List<wap2_games_waBao_bet_Model> GetListVo_Win(long pageSize, long pageIndex, string where, string fields, string orderField, long total, int orderType)
        {
            return GetListVo(pageSize, pageIndex, "(" + where + ") and state=1 and getmoney>0", fields, orderField, total, orderType);
        }
    }
}
