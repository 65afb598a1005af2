/*
 * Draws seven distinct numbers from 1 to 49 with a cryptographic random source and stores them as
 * text in ball1 to ball6 and ballTM. Page_Load shares one set of drawn numbers across the seven
 * NextBall calls. NextBall asks NextInt for a number and redraws until the set does not already
 * hold it. NextInt turns four random bytes into an evenly spread value in the range.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BralaRia.ClassManager.Model;
using BralaRia.ClassManager;
using System.Text;
using System.Security.Cryptography;

namespace BralaRia.WebSite.Games.marksix
{
    public partial class randNum : PageWap
    {
        string InstanceName = PubConstant.GetAppString("InstanceName");
        public StringBuilder strhtml = new StringBuilder();
        public string ERROR = "";
        public string per = "未配置";
        public string second = "";
        public string ball1 = "";
        public string ball2 = "";
        public string ball3 = "";
        public string ball4 = "";
        public string ball5 = "";
        public string ball6 = "";
        public string ballTM = "";
        public wap2_games_config_Model configVo = new wap2_games_config_Model();

        protected void Page_Load(object sender, EventArgs e)
        {
            // The seven numbers are drawn without repeats, as in a draw. The upper bound is
            // excluded, so (1, 50) gives 1 to 49.
            using (RandomNumberGenerator ranNum = RandomNumberGenerator.Create())
            {
                // One set serves all seven draws, so the special ball also differs from the six
                // regular balls.
                HashSet<int> drawn = new HashSet<int>();
                ball1 = NextBall(ranNum, drawn).ToString();
                ball2 = NextBall(ranNum, drawn).ToString();
                ball3 = NextBall(ranNum, drawn).ToString();
                ball4 = NextBall(ranNum, drawn).ToString();
                ball5 = NextBall(ranNum, drawn).ToString();
                ball6 = NextBall(ranNum, drawn).ToString();
                ballTM = NextBall(ranNum, drawn).ToString();
            }
            
            
        }

        /// <summary>A number from 1 to 49 that is not yet in drawn, which then holds it.</summary>
        private static int NextBall(RandomNumberGenerator rng, HashSet<int> drawn)
        {
            int ball;
            do
            {
                ball = NextInt(rng, 1, 50);
            } while (!drawn.Add(ball));
            return ball;
        }

        private static int NextInt(RandomNumberGenerator rng, int minValue, int maxValue)
        {
            // The range is maxValue − minValue and the result is minValue + value % range, so the
            // upper bound is excluded.
            uint range = (uint)(maxValue - minValue);
            // Values at or above limit are thrown away so each remainder is equally likely; for
            // range 49, uint.MaxValue % 49 is 38, so limit is 4294967257, which is exactly 49 ×
            // 87652393.
            uint limit = uint.MaxValue - (uint.MaxValue % range);
            byte[] buf = new byte[4];
            uint value;
            do
            {
                rng.GetBytes(buf);
                value = BitConverter.ToUInt32(buf, 0);
            } while (value >= limit);
            // value % range is below range, so the sum stays under maxValue and fits in an int.
            return (int)(minValue + value % range);
        }
    }
}
