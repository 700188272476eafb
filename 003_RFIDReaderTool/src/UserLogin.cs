/*
 * Keeps a process-wide login state with a sliding inactivity timeout and wraps the remote service
 * used for login and license generation. Login creates the service client and records the login
 * time, CheckedIsLogin either expires the state or refreshes the time, and GetLicense reuses the
 * client that Login created.
 */
using RFID7206.Resource;
using RFIDReaderTool.MyForm.Dialog;
using System;

namespace RFIDReaderTool
{
    public static class UserLogin
    {
        private static bool isLogin = false;
        private static DateTime LastLoginTime = new DateTime();
        /// <summary>
        /// Assigned only by Login, so GetLicense has to follow a Login call.
        /// </summary>
        private static Helper_Service hs;
        //加密过后的字符串
        public static string CheckStr;
        /// <summary>
        /// 超时退出时间
        /// </summary>
        private static int LoginOutTime = 1800;


        /// <summary>
        /// 获取登陆状态
        /// </summary>
        /// <returns></returns>
        public static bool CheckedIsLogin()
        {
            if (isLogin)
            {
                // This is a sliding window of LoginOutTime seconds. A check 1000 s after the last
                // one keeps the login and restarts the clock, while one 1801 s later clears it.
                // Whole seconds are compared, so 1800.9 s still counts as logged in.
                TimeSpan span = DateTime.Now - LastLoginTime;
                int sec = (int)span.TotalSeconds;
                if (sec > LoginOutTime)
                {
                    isLogin = false;
                }
                else
                {
                    LastLoginTime = DateTime.Now;
                }
            }
            return isLogin;
        }
        /// <summary>
        /// 设置登陆状态为注销
        /// </summary>
        public static void UpdataloginState(bool flag)
        {
            // Does not touch LastLoginTime, so setting true after a long idle can expire on the
            // next check.
            isLogin = flag;
        }



        /// <summary>
        /// 登陆
        /// </summary>
        /// <param name="user"></param>
        /// <param name="pwd"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool Login(string user, string pwd, string url)
        {
            hs = new Helper_Service(url, "7206", user, "1804");
            string result = hs.login(pwd);
            // Success is any reply beginning with "1"; any other reply is shown to the user as the
            // message body and leaves the state logged out.
            if (result.StartsWith("1"))
            {
                isLogin = true;
                LastLoginTime = DateTime.Now;
            }
            else
            {
                new ShowBox(_RC.GetString("msg003"), result, false).Show();
                isLogin = false;
            }
            return isLogin;
        }
        /// <summary>
        /// 获取license
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetLicense(string sn, string id)
        {
            string result = hs.genAuth(sn, id);
            return result;
        }
    }
}
