/*
 * Football betting rows mapped by TableDal: a match, a bet or parlay leg, a member's odds snapshot
 * and a parlay slip. Each property name is a column name, matched without regard to case. Add and
 * Update write every property other than the key, so a property with no column breaks both, and
 * Update needs a fully loaded model. A NULL column is skipped on reading, so the property keeps
 * its initializer: "" for strings, the construction time for dates, 0 otherwise.
 */
using System;

namespace BralaRia.ClassManager.Model
{
    /// <summary>A football match: teams, kick-off, lines and odds of the three markets, its state and result.</summary>
    public class wap2_games_TBaList_Model
    {
        /// <summary>
        /// Matches the default key "id" only because TableDal compares names ignoring case; Add
        /// sets it from SCOPE_IDENTITY and Update filters on it.
        /// </summary>
        public long ID { get; set; }
        public long siteid { get; set; }
        /// <summary>
        /// The BLL counts leagues as distinct p_title values and lists the newest match (max ID) of
        /// each, so matches of one league must share this text exactly.
        /// </summary>
        public string p_title { get; set; } = "";
        public long p_type { get; set; }
        public string p_one { get; set; } = "";
        public string p_two { get; set; } = "";
        public DateTime p_TPRtime { get; set; } = DateTime.Now;
        public DateTime p_addtime { get; set; } = DateTime.Now;
        public decimal p_one_lu { get; set; }
        public decimal p_two_lu { get; set; }
        public decimal p_pk { get; set; }
        public long p_pn { get; set; }
        public decimal p_dx_pk { get; set; }
        public decimal p_big_lu { get; set; }
        public decimal p_small_lu { get; set; }
        public decimal p_bzs_lu { get; set; }
        public decimal p_bzp_lu { get; set; }
        public decimal p_bzx_lu { get; set; }
        /// <summary>
        /// With p_active and p_del, this must be 0 for a match to count as open for betting in the
        /// BLL's _Big_Class filters; any other value hides the match there.
        /// </summary>
        public long p_ison { get; set; }
        public DateTime p_oncetime { get; set; } = DateTime.Now;
        public DateTime p_oncetime2 { get; set; } = DateTime.Now;
        public DateTime p_temptime { get; set; } = DateTime.Now;
        public string p_once { get; set; } = "";
        public long p_active { get; set; }
        public long p_result_one { get; set; }
        public long p_result_two { get; set; }
        public long p_del { get; set; }
        public long p_isluckone { get; set; }
        public long p_islucktwo { get; set; }
        public long p_isluckthr { get; set; }
    }

    /// <summary>A single bet (types 0) or a leg of parlay slip <c>types</c>, with the odds and lines it was taken at.</summary>
    public class wap2_games_TBaPay_Model
    {
        public long ID { get; set; }
        public long siteid { get; set; }
        public long types { get; set; }
        public long payusid { get; set; }
        public string payusname { get; set; } = "";
        /// <summary>
        /// Matched together with siteid when GetListType7_countVo tallies the bets of one match.
        /// </summary>
        public long bcid { get; set; }
        public long pType { get; set; }
        /// <summary>
        /// Bets are grouped by this value for the per-kind counts and stake totals.
        /// </summary>
        public long PayType { get; set; }
        /// <summary>
        /// The stake; GetListCount_Money sums it and returns 0 when no bet matches.
        /// </summary>
        public long payCent { get; set; }
        public decimal payonLuone { get; set; }
        public decimal payonLutwo { get; set; }
        public decimal payonLuthr { get; set; }
        public string payview { get; set; } = "";
        public decimal p_pk { get; set; }
        public decimal p_dx_pk { get; set; }
        public long p_pn { get; set; }
        public long p_result_one { get; set; }
        public long p_result_two { get; set; }
        public long p_active { get; set; }
        public long p_case { get; set; }
        public decimal p_getMoney { get; set; }
        public DateTime paytimes { get; set; } = DateTime.Now;
        public long p_result_temp1 { get; set; }
        public long p_result_temp2 { get; set; }
        public long itypes { get; set; }
        public long state { get; set; }
    }

    /// <summary>A member's odds snapshot of the match last opened (one row per member).</summary>
    public class wap2_games_TBaPay_Temp_Model
    {
        public long ID { get; set; }
        public long siteid { get; set; }
        public long userid { get; set; }
        public long bookid { get; set; }
        public decimal p_pk { get; set; }
        public decimal p_dx_pk { get; set; }
        public long p_pn { get; set; }
        public decimal p_one_lu { get; set; }
        public decimal p_two_lu { get; set; }
        public decimal p_big_lu { get; set; }
        public decimal p_small_lu { get; set; }
        public decimal p_bzs_lu { get; set; }
        public decimal p_bzp_lu { get; set; }
        public decimal p_bzx_lu { get; set; }
        public DateTime addtime { get; set; } = DateTime.Now;
    }

    /// <summary>A parlay slip: is_open 0 while its member builds it, 1 once placed.</summary>
    public class wap2_games_TBaPay_super_Model
    {
        public long ID { get; set; }
        public long siteid { get; set; }
        public long payusid { get; set; }
        public string payusname { get; set; } = "";
        public long is_open { get; set; }
        public string payview { get; set; } = "";
        public string payViewTime { get; set; } = "";
        /// <summary>
        /// Unlike the long bcid of a single bet, this slip column is text, so reading converts the
        /// column value to string through Convert.ChangeType.
        /// </summary>
        public string bcid { get; set; } = "";
        public string pType { get; set; } = "";
        public string PayType { get; set; } = "";
        /// <summary>
        /// The slip's stake is a number, while the per-leg odds and lines beside it are held as
        /// text.
        /// </summary>
        public long payCent { get; set; }
        public string payvieInfo { get; set; } = "";
        public string payonLuone { get; set; } = "";
        public string payonLutwo { get; set; } = "";
        public string payonLuthr { get; set; } = "";
        public string p_pk { get; set; } = "";
        public string p_dx_pk { get; set; } = "";
        public string p_pn { get; set; } = "";
        public string p_result { get; set; } = "";
        public long p_active { get; set; }
        public long p_case { get; set; }
        public decimal p_getMoney { get; set; }
        public DateTime paytimes { get; set; } = DateTime.Now;
        public long itypes { get; set; }
        public long state { get; set; }
    }
}
