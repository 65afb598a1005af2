using System.Collections.Generic;

namespace BralaRia.ClassManager.BLL
{
    /// <summary>The bets of a lottery (happyTen, waBao, mark six): betMoney per note, num notes.</summary>
    public class LotteryBetBll<M> : TableBll<M> where M : class, new()
    {
        public LotteryBetBll(string instanceName, string table) : base(instanceName, table) { }

        /// <summary>The coins staked by the matching bets (betMoney × num), 0 when none.</summary>
        public long GetListCount_Money(string where) { return dal.Sum("betMoney*num", where); }

        /// <summary>All matching bets, in betting order.</summary>
        public List<M> GetListVo_ALL(string where) { return dal.GetListVo(where + " order by id asc"); }

        /// <summary>The matching bets that won (settled, with a prize).</summary>
        static string Won(string where) { return "(" + where + ") and state=1 and GetMoney>0"; }

        /// <summary>How many of the matching bets won: the count that GetListVo_Win pages.</summary>
        public int GetListCount_Win(string where) { return GetListCount(Won(where)); }

        /// <summary>A page of the matching bets that won.</summary>
        public List<M> GetListVo_Win(long pageSize, long pageIndex, string where, string fields, string orderField, long total, int orderType)
        {
            return GetListVo(pageSize, pageIndex, Won(where), fields, orderField, total, orderType);
        }
    }
}
