using System.Web;
using System.Web.UI;

namespace Common
{
    /// <summary>
    /// 页面提示脚本
    /// </summary>
    public class MessageBox
    {
        /// <summary>
        /// 提示后转到指定页面
        /// </summary>
        public static void Show(Page page, string strMes, string strUrl, string strKey)
        {
            myScriptMes(page, "alert(\"" + HttpUtility.JavaScriptStringEncode(strMes) + "\");location.href=\"" + HttpUtility.JavaScriptStringEncode(strUrl) + "\";", strKey);
        }

        /// <summary>
        /// 提示
        /// </summary>
        public static void Show(Page page, string strMes, string strKey)
        {
            myScriptMes(page, "alert(\"" + HttpUtility.JavaScriptStringEncode(strMes) + "\");", strKey);
        }

        /// <summary>
        /// 执行脚本
        /// </summary>
        public static void myScriptMes(Page page, string strScript, string strKey)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), strKey, strScript, true);
        }

        /// <summary>
        /// 让指定框架转到指定页面
        /// </summary>
        public static void RefreshPage(Page page, string strFrame, string strUrl, string strKey)
        {
            myScriptMes(page, strFrame + ".location.href=\"" + HttpUtility.JavaScriptStringEncode(strUrl) + "\";", strKey);
        }
    }
}
