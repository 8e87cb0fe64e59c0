using System;
using System.Text;
using System.Web;

namespace Common
{
    /// <summary>
    /// 取得Cookie、Session、Url参数等信息
    /// </summary>
    public class GetMes
    {
        private static readonly Random MyRandom = new Random();

        /// <summary>
        /// 取得Cookie值，没有时返回空串
        /// </summary>
        public static string GetCookies(string strName)
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies[strName];
            return cookie == null || cookie.Value == null ? "" : cookie.Value;
        }

        /// <summary>
        /// 取得Session值，没有时返回空串
        /// </summary>
        public static string GetSession(string strName)
        {
            object value = HttpContext.Current.Session[strName];
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// 取得Url参数，没有时返回空串
        /// </summary>
        public static string GetRequestQuery(HttpRequest request, string strName)
        {
            return request.QueryString[strName] ?? "";
        }

        /// <summary>
        /// 验证码是否与Session中的一致
        /// </summary>
        public static bool GetCheckResult(string strSessionName, string strCode)
        {
            string strSession = GetSession(strSessionName).ToLower();
            return strSession != "" && strSession == strCode;
        }

        /// <summary>
        /// 取得指定位数的随机数字
        /// </summary>
        public static string GetRandomNum(int intLength)
        {
            StringBuilder strNum = new StringBuilder();
            lock (MyRandom)
            {
                for (int i = 0; i < intLength; i++)
                {
                    strNum.Append(MyRandom.Next(10));
                }
            }
            return strNum.ToString();
        }

        /// <summary>
        /// 取得客户端IP
        /// </summary>
        public static string GetIp()
        {
            return HttpContext.Current.Request.UserHostAddress ?? "";
        }
    }
}
