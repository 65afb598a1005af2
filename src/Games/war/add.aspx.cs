/*
 * Lets a logged-in user post a war challenge with a stake and a three-slot formation. Before
 * anything else, it runs the login, site lock and trade-password checks. It then loads this site's
 * war config, inserting a default if none exists, and parses the first four fields into min, max,
 * per and cou; a missing or non-numeric field brings up a "not configured" tip. On "gomod" it
 * validates the post against these limits and the user's balance, stopping at the first failure
 * and reporting it as an INFO code. On success it inserts the challenge, updates the config's
 * daily totals, deducts the stake, writes a bank log and sets INFO to "OK".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BralaRia.ClassManager;
using BralaRia.WebSite;

namespace BralaRia.WebSite.Games.war
{
    public class add : PageWap
    {
		private string InstanceName = PubConstant.GetAppString("InstanceName");
		public string KL_CheckIPTime = PubConstant.GetAppString("KL_CheckIPTime");
        public System.Collections.Generic.List<BralaRia.ClassManager.Model.class_Model> classList = new System.Collections.Generic.List<BralaRia.ClassManager.Model.class_Model>();
        public string action = "";
        public string page = "";
        public string INFO = "";
        public string ERROR = "";


        /// <summary>
        /// mymoney is the posted stake as a string, and mywar1 to mywar3 are the three formation
        /// slots; mywar is the three slots joined.
        /// </summary>
        public string mymoney = "";
        public string mywar = "";

        public string mywar1 = "";

        public string mywar2 = "";

        public string mywar3 = "";

        public BralaRia.ClassManager.Model.wap2_games_config_Model configVo = new BralaRia.ClassManager.Model.wap2_games_config_Model();

        /// <summary>
        /// min and max bound the stake, and cou limits how many challenges a user can post per day;
        /// per is parsed from field 2 but is not used in this class.
        /// </summary>
        public long min = 0;
        public long max = 0;
        public long per = 0;

        public long cou = 0;


        protected void Page_Load(object sender, EventArgs e)
        {
            action = GetRequestValue("action");
            page = GetRequestValue("page");

            // These three checks run before the config is read, so no default row is inserted for
            // a visitor who fails them.
            IsLogin(userid, GetUrlQueryString());
            LockSite();

            //确认交易密码
            needPassWordToAdmin();

            BralaRia.ClassManager.BLL.wap2_games_config_BLL configBll = new BralaRia.ClassManager.BLL.wap2_games_config_BLL(InstanceName);

            configVo = configBll.GetModel("gameen='war' and siteid=" + siteid);

            if (configVo == null)
            {
                configVo = new BralaRia.ClassManager.Model.wap2_games_config_Model();
                configVo.siteid = siteVo.siteid;
                configVo.gameEn = "war";
                configVo.gameCn = "军团";
                // The default has four fields, one fewer than the default the war index page
                // inserts.
                configVo.config = "100|20000|95|10";

                configVo.todayTimes = 0;
                configVo.todayMoney = 0;
                configVo.updateTime = DateTime.Now;
                configVo.addtime = DateTime.Now;

                configBll.Add(configVo);
            }

            try
            {
                // With the default string, this gives min=100, max=20000, per=95 and cou=10.
                min = long.Parse(ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 0));
                max = long.Parse(ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 1));

                per = long.Parse(ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 2));

                cou = long.Parse(ClassManager.Tool.WapTool.getArryString(configVo.config, '|', 3));
            }
            catch (Exception ex)
            {
                // Any field that is missing or not a long makes long.Parse throw; fields parsed
                // before the failing one keep their values.
                ShowTipInfo("此游戏还没有配置，请联系站长配置！", "games/gamesindex.aspx?siteid=" + siteid + "&amp;classid=" + classid);
            }


            if (action == "gomod")
            {

                try
                {

                    long timesCount = 0;

                    BralaRia.ClassManager.Model.wap2_games_war_Model addVo = new BralaRia.ClassManager.Model.wap2_games_war_Model();

                    BralaRia.ClassManager.BLL.wap2_games_war_BLL warBll = new BralaRia.ClassManager.BLL.wap2_games_war_BLL(InstanceName);


                    mymoney = GetRequestValue("mymoney");
                    // A stake that is not numeric becomes "0", which the first check below reports
                    // as "NULL".
                    if (!ClassManager.Tool.WapTool.IsNumeric(mymoney)) mymoney = "0";

                    mywar1 = GetRequestValue("mywar1");
                    // Each slot must be "1" to "4"; otherwise it falls back to 1, 2 and 3 for the
                    // three slots, so the untouched defaults give "123".
                    if (!(mywar1 == "1" || mywar1 == "2" || mywar1 == "3" || mywar1 == "4"))
                        mywar1 = "1";

                    mywar2 = GetRequestValue("mywar2");
                    if (!(mywar2 == "1" || mywar2 == "2" || mywar2 == "3" || mywar2 == "4"))
                        mywar2 = "2";

                    mywar3 = GetRequestValue("mywar3");
                    if (!(mywar3 == "1" || mywar3 == "2" || mywar3 == "3" || mywar3 == "4"))
                        mywar3 = "3";

                    // The formation is a three-digit string, for example slots 1, 4 and 2 give
                    // "142", which is stored as the number 142 below.
                    mywar = mywar1 + mywar2 + mywar3;

                    // timesCount counts this user's challenges posted since the start of today on the
                    // database clock.
                    timesCount = warBll.GetListCount("siteid=" + siteid + " and userid=" + userid + " and  DATEDIFF(dd, addtime, GETDATE()) <1");


                    // The checks run in this order and the first failure sets INFO: zero stake,
                    // repeated slots, daily limit reached, stake outside min to max, balance too
                    // low. With the default config, a stake of 50 gives "NUMBER", and an eleventh
                    // post today gives "WAITING" because timesCount 10 >= cou 10.
                    if (mymoney == "0")
                    {
                        INFO = "NULL";
                    }
                    else if (GamesClassManager.Tool.isWarTypeRepeat(mywar) == true)
                    {
                        INFO = "REPEAT";
                    }
                    else if (timesCount >= cou)
                    {
                        INFO = "WAITING";
                    }
                    else if (long.Parse(mymoney) < min)
                    {
                        INFO = "NUMBER";
                    }
                    else if (long.Parse(mymoney) > max)
                    {
                        INFO = "NUMBER";
                    }
                    else if (userVo.money < long.Parse(mymoney))
                    {
                        INFO = "NOMONEY";
                    }
                    else
                    {

                        // A new challenge starts with state 0 and no winner; the war index lists
                        // rows where state=0, so it shows up there.
                        addVo.siteid = siteVo.siteid;
                        addVo.userid = userVo.userid;
                        addVo.nickName = userVo.nickname;
                        addVo.myMoney = long.Parse(mymoney);
                        addVo.myWar = long.Parse(mywar);
                        addVo.state = 0;
                        addVo.winUserid = 0;
                        addVo.winNickname = "";
                        addVo.winWar = 0;
                        addVo.winTime = DateTime.Now;
                        addVo.addtime = DateTime.Now;

                        // Insert, config update, balance deduction and bank log are separate calls
                        // made in this order; they are not wrapped together.
                        warBll.Add(addVo);

                        // The daily totals carry on only while updateTime falls on today's date;
                        // on the first post of a new day they restart from this post. For example,
                        // todayTimes 7 from yesterday becomes 1.
                        if (configVo.updateTime.Date == DateTime.Now.Date)
                        {
                            configVo.todayTimes = configVo.todayTimes + 1;
                            configVo.todayMoney = configVo.todayMoney + long.Parse(mymoney);
                        }
                        else
                        {
                            configVo.todayTimes = 1;
                            configVo.todayMoney = long.Parse(mymoney);
                            configVo.updateTime = DateTime.Now;
                        }

                        configBll.Update(configVo);

                        // The balance is lowered relative to its stored value instead of being
                        // written from userVo, so the stake already checked is subtracted in the
                        // database.
                        MainBll.UpdateSQL("update [user] set money=money-" + mymoney + " where siteid=" + siteid + " and userid=" + userid);

                        // The amount is logged with a leading minus, since it is a deduction.
                        SaveBankLog(userid, "游戏下注", "-" + mymoney, userid, nickname, "军团下注");

                        INFO = "OK";

                        Action_user_doit(22);
                    }


                }
                catch (Exception ex)
                {
                    // Exceptions from validation or the writes end up as formatted text in ERROR,
                    // and INFO stays as it was.
                    ERROR = ClassManager.Tool.WapTool.ErrorToString(ex.ToString());
                }


            }

        }
    }
}
