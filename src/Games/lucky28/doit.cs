/*
 * Places bets on one lucky28 round. Page_Load requires login and reads the game settings by
 * position from the site's '|' separated config string. It loads the round by periodID and sends
 * the user a tip if the round is missing, already drawn, has under 10 seconds left, or the user
 * has reached the per-round pick cap. With action "gomod" it builds the list of picked sums and
 * checks the stake against balance, min, max and both caps. It then adds one bet row per numeric
 * pick, debits stake times picks once, and updates the daily totals, config field 4 and the
 * round's People count.
 */
namespace BralaRia.WebSite.Games.lucky28
{
    using System;
    using System.Web;
    using BralaRia.ClassManager;
    using BralaRia.ClassManager.BLL;
    using BralaRia.ClassManager.Model;
    using BralaRia.ClassManager.Tool;
    public class doit : PageWap
    {

        private string InstanceName = PubConstant.GetAppString("InstanceName");
        public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public string action = "";
        public string page = "";
        public string INFO = "";
        public string MaxMoney = "0";
        public string ERROR = "";
        public string mymoney = "";
        public string mylucky28 = "";
        public wap2_games_config_Model configVo = new wap2_games_config_Model(); 
        public wap2_games_lucky28_Model bookVo = new wap2_games_lucky28_Model(); 
        public wap2_games_lucky28User_Model addVo = new wap2_games_lucky28User_Model(); 
        public long min = 0;
        public long max = 0;
        public long per = 0;
        public long leftTime = 0;
        public long cou = 0;
        public long tol = 0;
        public string id = "";

        public string content = "";
        public string selcontent = "";
        public string selurl = "";
        public long num = 0;


        public string content2 = "";
        public string types = "";



        protected void Page_Load( object sender, System.EventArgs e )
        {
            action = GetRequestValue("action");
            id = GetRequestValue("id");
            // A non-numeric id becomes "0" before it is used in the period and bet queries.
            if (!WapTool.IsNumeric(id)) id = "0";
            selcontent = GetRequestValue("selcontent");
            selurl = GetRequestValue("selurl");


            types = GetRequestValue("types");
            content2 = GetRequestValue("content2");



            Random rdm = new Random();
            // Random.Next(0, 28) yields 0 to 27, and this one value is stored in the types field
            // of every bet row added by this request.
            mylucky28 = (rdm.Next(0, 28)).ToString();
            IsLogin(userid, GetUrlQueryString());
            LockSite();


            if (action == "sel")
            {
                // The new choice is appended to the running comma-separated selection, e.g. ",3"
                // plus "5" gives ",3,5", and num is recomputed from the joined text.
                selurl += ","+selcontent;

                num = GamesClassManager.Tool.CountNum(selurl);

            }

            wap2_games_config_BLL configBll = new wap2_games_config_BLL(InstanceName);
            configVo = configBll.GetModel("gameen='lucky28' and siteid=" + siteid);
            try
            {
                // Fields are read by position: 0 per, 2 min, 3 max, 4 tol, 5 cou, 7 MaxMoney. A
                // missing or non-numeric field at 0, 2, 3, 4 or 5 makes long.Parse throw and leads
                // to the catch. MaxMoney instead falls back to "0".
                min = long.Parse(WapTool.getArryString(configVo.config, '|', 2));
                max = long.Parse(WapTool.getArryString(configVo.config, '|', 3));
                per = long.Parse(WapTool.getArryString(configVo.config, '|', 0));
                tol = long.Parse(WapTool.getArryString(configVo.config, '|', 4));

                MaxMoney = WapTool.getArryString(configVo.config, '|', 7);
                if (!WapTool.IsNumeric(MaxMoney)) MaxMoney = "0";
                cou = long.Parse(WapTool.getArryString(configVo.config, '|', 5));
            }
            catch (Exception ex)
            {
                ShowTipInfo("此游戏还没有配置，请联系站长配置！", "games/lucky28/index.aspx?siteid=" + siteid+"&amp;classid="+classid);
            }


            wap2_games_lucky28_BLL bookBll = new wap2_games_lucky28_BLL(InstanceName);
            bookVo = bookBll.GetModel("siteid=" + siteid + " and periodID=" + id);
            if (bookVo == null)
            {
                ShowTipInfo("不存在此期！", "games/lucky28/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }
            else
            {
                // A non-empty Result means the round has already been drawn.
                if (bookVo.Result != "")
                {
                    ShowTipInfo("此期已结束", "games/lucky28/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                }
            }
            TimeSpan span =  bookVo.endTime - System.DateTime.Now;
            // Keeps the whole seconds by cutting the text at '.', e.g. 125.73 gives 125 and -3.2
            // gives -3.
            leftTime = long.Parse(  span.TotalSeconds.ToString().Split('.')[0] );

            // Any value under 10 is refused, including negative values for a round already past
            // its endTime.
            if (leftTime < 10)
            {
                ShowTipInfo("最后10秒不能投注了！", "games/lucky28/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }

            wap2_games_lucky28User_BLL betBll = new wap2_games_lucky28User_BLL(InstanceName);
            // This counts bet rows, not money. Each picked number is one row, so this is how many
            // picks the user already has in this round.
            long myBetCount = betBll.GetListCount("siteid=" + siteid + " and userid=" + userid + " and  periodID=" + id);
            // A cou of 0 turns the per-round pick cap off.
            if (cou != 0 && myBetCount >= cou)
            {
                ShowTipInfo("每期最多下" + cou + "注！您已下" + myBetCount + "注了！", "games/lucky28/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }


     
            if (action == "gomod")
            {
                try
                {


                // With types "1" the picks come as a range "a-b" in content2 with the stake in
                // mymoney2. Otherwise the pick list and stake come from content and mymoney.
                if (types == "1")
                {
                     // IndexOf greater than 0 needs text before the dash, so "-5" is not taken as
                     // a range. Without such a dash, content stays empty.
                     if (content2.IndexOf('-') > 0)
                     {
                         string conA = content2.Split('-')[0];
                         if (!WapTool.IsNumeric(conA)) conA ="0";
                         string conB = content2.Split('-')[1];
                         if (!WapTool.IsNumeric(conB)) conB ="0";

                         string cons="";
                         // The drawn sum runs from 0 to 27, so a range stops at 27.
                         for (int j = int.Parse(conA); j <= int.Parse(conB) && j <= 27; j++)
                         {
                             // Each value gets a leading comma, e.g. "5-8" becomes ",5,6,7,8". A
                             // reversed range such as "8-5" leaves cons empty.
                             cons += "," + j;
                         }
                         content = cons;
                     }

                    mymoney = GetRequestValue("mymoney2");
                }
                else
                {
                    content = GetRequestValue("content");
                    mymoney = GetRequestValue("mymoney");
                }
                          // A non-numeric stake becomes "0", and the check below reports that as
                          // NUMBER.
                          if (!WapTool.IsNumeric(mymoney)) mymoney = "0";

   

                num = GamesClassManager.Tool.CountNum(content);





                    if (mymoney == "0")
                    {
                        INFO = "NUMBER";
                    }
                    else
                    {


                            // The balance must cover the stake for every pick, e.g. a stake of 100
                            // on 4 picks needs 400.
                            if (userVo.money < (long.Parse(mymoney) * num))
                            {
                                INFO = "NOMONEY";
                            }

                            else
                            {


                                // min and max bound the stake per pick, not the total of the
                                // request.
                                if (long.Parse(mymoney) < min)
                                {
                                    INFO = "NUMBER";
                                }

                                else
                                {

                                    if (long.Parse(mymoney) > max)
                                    {
                                        INFO = "NUMBER";
                                    }

 
                                    else
                                    {

                                        if (cou != 0)
                                        {
                                            // The picks in this request are added to those already
                                            // placed. For example, with cou 10, 7 placed and 4
                                            // new, 11 exceeds 10 and the tip reports 3 remaining.
                                            if (num + myBetCount > cou)
                                            {
                                                ShowTipInfo("每期最多下" + cou + "注！您已选择" + (num + myBetCount) + "注了，你还可以下:" + (cou - myBetCount) + "注！", "games/lucky28/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                                            }
                                        }

                                        if (MaxMoney != "0")
                                        {
                                            // Sums the stakes this user already has in the round
                                            // and adds mymoney times num. For example, with
                                            // MaxMoney 1000, 800 already placed and 50 on 5 picks,
                                            // 1050 exceeds the limit. A MaxMoney of "0" skips this
                                            // check.
                                            long myBetMoney =  betBll.GetListCount_Money("siteid=" + siteid + " and userid=" + userid + " and  periodID=" + id);
                                            if (myBetMoney + long.Parse(mymoney) * num > long.Parse(MaxMoney))
                                            {
                                                ShowTipInfo("每期最多投" + MaxMoney + "币！您已投" + myBetMoney + "币了，加上本次投注币已超过最大限额！", "games/lucky28/index.aspx?siteid=" + siteid + "&amp;classid=" + classid);
                                            }
                                        }
 
                                        // Entries that are not numeric are skipped, such as the
                                        // empty first entry left by a leading comma. The same
                                        // addVo is refilled for each pick, and only typesName
                                        // differs between rows.
                                        string[] s = content.Split(',');
                                        for (int i = 0; i < s.Length; i++)
                                        {
                                            if (WapTool.IsNumeric(s[i]))
                                            {
                                                addVo.siteid = siteVo.siteid;
                                                addVo.userid = userVo.userid;
                                                addVo.nickname = userVo.nickname;
                                                addVo.periodID = long.Parse(id);
                                                addVo.types = long.Parse(mylucky28);
                                                addVo.typesName = s[i];
                                                addVo.myMoney = long.Parse(mymoney);
                                                addVo.getMoney = 0;
                                                betBll.Add(addVo);
                                            }
                                        }
										
											// The whole stake, mymoney times num, is debited in a
											// single update after all bet rows are added.
											MainBll.UpdateSQL("update [user] set money=money- " + ((long.Parse(mymoney) * num))  + " where siteid=" + siteid + " and userid=" + userVo.userid);
											userVo = MainBll.GetModel(userVo.userid); // the page shows the balance after the bet
											SaveBankLog( userid.ToString(), "游戏下注", "-" + (long.Parse(mymoney) * num) , siteid, "系统", "幸运28共" + num + "注");
										
										

									// The daily counters keep adding up while updateTime is today.
									// On the first bet of a new day they restart from this bet,
									// and only then does updateTime move.
									if (configVo.updateTime.Date == System.DateTime.Now.Date)
                                    {
                                        configVo.todayTimes += num;
                                        configVo.todayMoney += (long.Parse(mymoney) * num);
                                    }
                                    else
                                    {
                                        configVo.todayTimes = num;
                                        configVo.todayMoney = (long.Parse(mymoney) * num);
                                        configVo.updateTime = System.DateTime.Now;
                                    }

                                        // tol was read from config field 4 at load. It is raised
                                        // by this request's total stake and written back into the
                                        // same position before the config is saved.
                                        string contentconfig = (tol + (long.Parse(mymoney)*num)).ToString();
                                        configVo.config = GamesClassManager.Tool.UpdateData(configVo.config, '|', 4, contentconfig);
                                        configBll.Update(configVo);

                                        // People grows by one per request, however many picks the
                                        // request contained.
                                        bookVo.People += 1;
                                        bookBll.Update(bookVo);
										
                                        INFO = "OK";
											Action_user_doit(23);

                                    }

                                }

                            }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception during the bet ends up as text in ERROR.
                    ERROR = WapTool.ErrorToString(ex.ToString());
                }
            }
          

        }
    }
}
