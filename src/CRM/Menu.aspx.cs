/*
 * Builds the admin part of the menu on load: after the "User_ID" login check, it decrypts the
 * "Power_Mes" cookie and, when the result holds "3_3", fills ManageMenu with three links that open
 * in the "main" frame.
 */
using System;
using Common;

namespace CRM
{
    public class Menu : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        /// <summary>
        /// Stays empty unless the permission test passes, so no admin links are added otherwise.
        /// </summary>
        protected string ManageMenu = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            CheckMes.CheckState("User_ID", "Index.aspx", "用户登录信息丢失，请重新登录...");

            string strPower = EncryptString.DeMyEnncrypt(GetMes.GetCookies("Power_Mes"), 6);

            // This is a substring test, so "3_3" anywhere in the decrypted text passes.
            if (strPower.IndexOf("3_3") >= 0)
            {
                ManageMenu += "<li><a href=\"ServiceInfo.aspx\" target=\"main\">人员信息</a></li>";
                ManageMenu += "<li><a href=\"UserPowerManage.aspx\" target=\"main\">权限管理</a></li>";
                ManageMenu += "<li><a href=\"Data_Together.aspx\" target=\"main\">数据管理</a></li>";
            }
        }
    }
}
