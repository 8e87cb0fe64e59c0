using System.Text.RegularExpressions;
using System.Web;

namespace Common
{
    /// <summary>
    /// 登录状态与Url参数检查
    /// </summary>
    public class CheckMes
    {
        private static readonly Regex KeyWord = new Regex(@"['"";]|--|/\*|\b(select|insert|update|delete|drop|truncate|exec|execute|union|declare|create|alter|xp_cmdshell)\b", RegexOptions.IgnoreCase);

        /// <summary>
        /// Session丢失时提示并让顶层窗口转到指定页面
        /// </summary>
        public static void CheckState(string strSessionName, string strUrl, string strMes)
        {
            if (string.IsNullOrEmpty(GetMes.GetSession(strSessionName)))
            {
                HttpResponse response = HttpContext.Current.Response;
                response.Write("<script type=\"text/javascript\">alert(\"" + HttpUtility.JavaScriptStringEncode(strMes) + "\");top.location.href=\"" + HttpUtility.JavaScriptStringEncode(strUrl) + "\";</script>");
                response.End();
            }
        }

        /// <summary>
        /// 参数中含有SQL注入关键字或引号时返回true
        /// </summary>
        public static bool CheckKeyWord(string strValue)
        {
            return !string.IsNullOrEmpty(strValue) && KeyWord.IsMatch(strValue);
        }
    }
}
