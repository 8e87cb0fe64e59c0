/*
 * Runs the CheckMes.CheckState login check with the "User_ID" key on every page load.
 */
using System;
using Common;

namespace CRM
{
    public class Main : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            CheckMes.CheckState("User_ID", "Index.aspx", "用户登录信息丢失，请重新登录...");
        }
    }
}
