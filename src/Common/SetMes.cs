using System;
using System.Web;

namespace Common
{
    /// <summary>
    /// 设置或清除Cookie、Session信息
    /// </summary>
    public class SetMes
    {
        public static void RemoveSession(string strName)
        {
            HttpContext.Current.Session.Remove(strName);
        }

        public static void RemoveAllSession()
        {
            HttpContext.Current.Session.Clear();
        }

        /// <summary>
        /// 写入Cookie，小时数小于0时删除该Cookie，域名为空时用本站
        /// </summary>
        public static void CreatCookies(string strName, int intHours, string strValue, string strDomain)
        {
            HttpCookie cookie = new HttpCookie(strName, strValue);
            cookie.Expires = intHours < 0 ? DateTime.Now.AddYears(-1) : DateTime.Now.AddHours(intHours);
            if (!string.IsNullOrEmpty(strDomain))
            {
                cookie.Domain = strDomain;
            }
            HttpContext.Current.Response.Cookies.Add(cookie);
        }
    }
}
