/*
 * Runs the whole apple game round cycle for one site on each page request, then gathers data for
 * display. The site's pipe-separated game config is loaded, or created with defaults on first use,
 * and is split into odds fields and a round length. The newest round then decides the branch. If
 * it is open and its end time has passed, a result is drawn at random, every bet is paid or marked
 * as settled, and the payout total is stored. If it is already drawn, or no round exists, a new
 * round numbered one past the last is opened. So settlement happens on whichever request first
 * arrives after a round ends. The page then loads the last drawn round and recent chat, and
 * records the visitor's footprint.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.ClassManager.Tool;
using System.Collections.Generic;
using BralaRia.ClassManager.BLL;
using System.Text;
using BralaRia.ClassManager.Model;

namespace BralaRia.WebSite.Games.apple
{
    public partial class index : PageWap
    {
        #region 变量
        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public StringBuilder strhtml = new StringBuilder();
        public String ERROR = "";
        public List<wap2_games_apple_Model> listVo = new List<wap2_games_apple_Model>();
        public wap2_games_config_Model configVo = new wap2_games_config_Model();
        public sys_ad_show_Model adVo = new sys_ad_show_Model();
        public List<wap2_games_chat_Model> relistVo = null;
        public string type0 = "";
        public string type1 = "";
        public string type2 = "";
        public string type3 = "";
        public string type4 = "";
        public string type5 = "";
        public string type6 = "";
        public string type7 = "";
        public string type8 = "";
        public string type9 = "";
        public string type10 = "";
        public string type11 = "";
        public string type12 = "";
        public string type13 = "";
        public string type14 = "";
        public long showRe = 5;
        public string GOTime = "";
        public wap2_games_apple_Model bookVo = new wap2_games_apple_Model();
        public wap2_games_apple_Model lastVo = new wap2_games_apple_Model();

        public long leftTime = 0;
        public long start = 0;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            #region 删除
            // Clears every round and every bet for this site. The action runs after the
            // manager-level check with levels 00 and 01.
            if (GetRequestValue("action") == "del")
            {
                IsCheckManagerLvl("|00|01|", classVo.adminusername, GetUrlQueryString());
                MainBll.UpdateSQL("delete from wap2_games_apple where siteid=" + siteid);
                MainBll.UpdateSQL("delete from wap2_games_appleUser where siteid=" + siteid);
            }
            #endregion

            BLL.sys_ad_show_BLL adBll = new sys_ad_show_BLL(InstanceName);
            adVo = adBll.GetModelBySQL(" and systype='games' and siteid=" + siteid + "");
            BLL.wap2_games_config_BLL configBll = new wap2_games_config_BLL(InstanceName);
            configVo = configBll.GetModel("gameen='apple' and siteid=" + siteid);
            // A missing config row is replaced by a 24-field default and saved. Fields used on
            // this page are: 0 as the payout percent, 1 to 14 as odds by result number, 15 as
            // round minutes, 19 as the chat row count and 20 as the draw control value.
            if (configVo == null)
            {
                configVo = new wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "apple";
                configVo.gameCn = GamesClassManager.Tool.GetGameCN("apple");
                configVo.config = "95|5|10|2|15|2|20|2|20|2|30|2|40|2|100|5|100|1|20|5|2|5|0|0";
                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;
                configBll.Add(configVo);
            }

            #region 配置
            // type0 scales every payout as a percent, and type1 to type14 are the odds that GetPer
            // reads by the same index. GOTime is the round length in minutes, for example 5 with
            // the defaults.
            type0 = WapTool.getArryString(configVo.config, '|', 0);
            type1 = WapTool.getArryString(configVo.config, '|', 1);
            type2 = WapTool.getArryString(configVo.config, '|', 2);
            type3 = WapTool.getArryString(configVo.config, '|', 3);
            type4 = WapTool.getArryString(configVo.config, '|', 4);
            type5 = WapTool.getArryString(configVo.config, '|', 5);
            type6 = WapTool.getArryString(configVo.config, '|', 6);
            type7 = WapTool.getArryString(configVo.config, '|', 7);
            type8 = WapTool.getArryString(configVo.config, '|', 8);
            type9 = WapTool.getArryString(configVo.config, '|', 9);
            type10 = WapTool.getArryString(configVo.config, '|', 10);
            type11 = WapTool.getArryString(configVo.config, '|', 11);
            type12 = WapTool.getArryString(configVo.config, '|', 12);
            type13 = WapTool.getArryString(configVo.config, '|', 13);
            type14 = WapTool.getArryString(configVo.config, '|', 14);
            GOTime = WapTool.getArryString(configVo.config, '|', 15);
            #endregion

            // IsClose set to true means a new round must be opened further down.
            bool IsClose = false;
            #region 原始检查
            BLL.wap2_games_apple_BLL bookBll = new BLL.wap2_games_apple_BLL(InstanceName);
            LockSite();
            // The newest round is the one with the highest id.
            bookVo = bookBll.GetModel(" siteid=" + siteid + " order by id desc");
            if (bookVo != null)
            {
                // A non-empty Result means the round is already drawn; its appleID becomes the
                // base number for the next round.
                if (bookVo.Result != "")
                {
                    start = bookVo.appleID;
                    IsClose = true;
                }
                else
                {
                //获取剩余秒数
                leftTime = long.Parse((bookVo.endTime - DateTime.Now).TotalSeconds.ToString().Split('.')[0]);
                // leftTime is the whole seconds until endTime, cut at the decimal point: 42.7
                // gives 42 and -3.2 gives -3. A value of zero or less means the round has expired
                // and is settled now.
                if (leftTime <= 0)
                {
                    start = bookVo.appleID;
                    Random r = new Random();
                    // Random.Next(1, 15) returns 1 to 14 inclusive, matching config fields 1 to
                    // 14.
                    bookVo.num = r.Next(1, 15);
                    string drawControl = WapTool.getArryString(configVo.config, '|', 20);
                    // A non-numeric field 20 falls back to "2".
                    if (!WapTool.IsNumeric(drawControl)) drawControl = "2";
                    // Results 10, 12 and 14 get a redraw. A draw control above 4 redraws from 1 to
                    // 9, which excludes all three. Otherwise the draw is repeated that many times
                    // from 1 to 14 and only the last draw counts, so with 2 the second draw may
                    // again be 10, 12 or 14. With 0 the draw stands.
                    if (bookVo.num == 14 || bookVo.num == 12 || bookVo.num == 10)
                    { //大三元 大四喜
                        if (int.Parse(drawControl) > 4)
                        {
                            bookVo.num = r.Next(1, 10);
                        }
                        else
                        {
                            for (int i = 0; i < int.Parse(drawControl); i++)
                            {
                                bookVo.num = r.Next(1, 15);
                            }
                        }
                    }
                    //根据投注结果更新盈利
                    bookVo.endTime = DateTime.Now;
                    // Result holds the text form of num; bets are matched against this text below.
                    bookVo.Result = GamesClassManager.Tool.GetAppleCN(bookVo.num);
                    // The first save stores the result and end time; the second save, after the
                    // payout loop, adds winAllMoney.
                    bookBll.Update(bookVo);
                    wap2_games_appleUser_BLL bookUserBll = new wap2_games_appleUser_BLL(InstanceName);
                    long count = bookUserBll.GetListCount(" siteid=" + siteid + " and appleID=" + bookVo.appleID);
                    // The page size equals the row count, so page 1 holds every bet on this round.
                    List<wap2_games_appleUser_Model> listUserVo = bookUserBll.GetListVo(count, 1, " siteid=" + siteid + " and appleID=" + bookVo.appleID, "*", "id", count, 0);
                    long sumMoney = 0;
                    for (int i = 0; listUserVo != null && i < listUserVo.Count; i++)
                    {
                        //投中了更新用户的盈利
                        if (listUserVo[i].typesName.IndexOf(bookVo.Result) >= 0)
                        {
                            //命个中
                            listUserVo[i].state = 1;
                            // Payout is stake × odds × type0 / 100 in long arithmetic, with
                            // truncation. For example, stake 100 on result 3 (odds field 3 = 2)
                            // with type0 95 gives 100*2*95/100 = 190.
                            listUserVo[i].getMoney = listUserVo[i].myMoney * GetPer(bookVo.num) * long.Parse(type0) / 100;
                            sumMoney += listUserVo[i].getMoney;
                            bookUserBll.Update(listUserVo[i]);
                            //增加用户的余额
                            MainBll.UpdateSQL("update [user] set money=money+" + listUserVo[i].getMoney + " where siteid=" + siteid + " and userid=" + listUserVo[i].userid + "");
                            SaveBankLog(listUserVo[i].userid.ToString(), "游戏赢币", listUserVo[i].getMoney.ToString(), siteid ?? "", "系统", "苹果机[" + bookVo.Result + "]中了");
                            GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, listUserVo[i].userid, listUserVo[i].nickname, "apple", "1", listUserVo[i].getMoney);
                            //消息提醒
                            if (WapTool.getArryString(siteVo.Version, '|', 46) == "1")
                            {
                                SaveMessage(siteid, "系统消息", "第" + bookVo.appleID + "期苹果机赢了", "苹果机" + bookVo.appleID + "期投注[" + bookVo.Result + "]赢:" + listUserVo[i].getMoney + "个" + siteVo.sitemoneyname, listUserVo[i].userid.ToString());
                            }
                        }
                        else
                        {
                            // Losing bets go into the rank with flag "0" and the amount staked.
                            GamesClassManager.Tool.SaveGamesRank(siteVo.siteid, listUserVo[i].userid, listUserVo[i].nickname, "apple", "0", listUserVo[i].myMoney);
                        }
                    }
                    //更新用户的状态为已结算
                    MainBll.UpdateSQL("update wap2_games_appleuser set state=2 where siteid=" + siteid + " and appleID=" + bookVo.appleID + " and state=0");
                    // winAllMoney is the sum of every payout in this round, or 0 if nobody won.
                    bookVo.winAllMoney = sumMoney;
                    bookBll.Update(bookVo);
                    IsClose = true;
                }
                }
            }
            else
            {
                // When the site has no round at all, the first one is opened.
                IsClose = true;
            }
            #endregion

            if (IsClose)
            {
                if (bookVo != null) bookVo = null;
                // start is still 0 only when no earlier round was read, so the first round gets
                // appleID 1001.
                if (start == 0) start = 1000;
                //再次开局                
                bookVo = new wap2_games_apple_Model();
                bookVo.siteid = siteVo.siteid;
                bookVo.startTime = DateTime.Now;
                // The end time is GOTime minutes from now; double.Parse throws if field 15 is
                // missing or non-numeric.
                bookVo.endTime = DateTime.Now.AddMinutes(double.Parse(GOTime));
                bookVo.Result = "";
                bookVo.appleID = start + 1;
                // Add returns the new row id, which is kept on the model.
                bookVo.id = bookBll.Add(bookVo);
                leftTime = long.Parse((bookVo.endTime - DateTime.Now).TotalSeconds.ToString().Split('.')[0]);
            }

            // This may be null when no round has been drawn yet.
            lastVo = bookBll.GetModel(" siteid=" + siteid + " and result<>'' order by id desc");//获取上期开奖

            // A non-empty field 19 replaces the default of 5 chat rows; 0 skips loading chat.
            if (WapTool.getArryString(configVo.config, '|', 19) != "")
            {
                showRe = long.Parse(WapTool.getArryString(configVo.config, '|', 19));
            }
            //消息列表
            if (showRe > 0)
            {
                BLL.wap2_games_chat_BLL chatBll = new BLL.wap2_games_chat_BLL(InstanceName);
                relistVo = chatBll.GetListVo(showRe, 1, " siteid=" + siteid + " ", "*", "id", 100, 1);
            }

            //足迹            
            string fmsg = WapTool.getFcountSubMoneyFlag(siteid, userid, IP);
            // The visit is recorded only while "apple" is absent from the flag string. Appending
            // "apple," afterwards stops it being recorded again for the same IP, site and user.
            if (fmsg.IndexOf("apple") < 0)
            {
                VisiteCount("在玩<a href=\"" + http_start + "games/apple/index.aspx?siteid=" + siteid + "&amp;classid=" + classid + "&amp;sid=[sid]\">苹果机</a>");
                MainBll.UpdateSQL("update [fcount] set SubMoneyFlag='" + fmsg.Replace("'", "''") + "apple,' where fip='" + (IP ?? "").Replace("'", "''") + "' and fuserid=" + siteid + " and userid=" + userid + "");
            }
        }

        #region 辅助
        //获取赔率
        public long GetPer(long types)
        {
            long per = 0;
            try
            {
                int i = int.Parse(types.ToString());
                // The result number is used as the config index, so num 14 reads field 14, which
                // is 100 in the defaults. Any failure in the conversion or parse gives odds of 1.
                per = long.Parse(WapTool.getArryString(configVo.config, '|', i));
            }
            catch (Exception)
            {
                per = 1;
            }
            return per;
        }
        #endregion
    }
}
