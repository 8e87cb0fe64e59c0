/*
 * Top frame page: on every load, postbacks included, it passes CheckState the User_ID key,
 * Index.aspx and a re-login message, and its quit link logs the user out.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace CRM
{
    public partial class Top : System.Web.UI.Page
    {
        #region 系统默认方法
        protected void Page_Load(object sender, EventArgs e)
        {
            Common.CheckMes.CheckState("User_ID", "Index.aspx", "用户登录信息丢失，请重新登录...");
        }

        protected void LBQuit_Click(object sender, EventArgs e)
        {
            Common.SetMes.RemoveAllSession();
            // This runs after the session is cleared. Each of the four login cookies is rewritten
            // with -1 and empty values, and then RefreshPage is given "top" and Index.aspx.
            Common.SetMes.CreatCookies("User_ID", -1, "", "");
            Common.SetMes.CreatCookies("Power_Mes", -1, "", "");
            Common.SetMes.CreatCookies("User_Name", -1, "", "");
            Common.SetMes.CreatCookies("Power_Name", -1, "", "");
            Common.MessageBox.RefreshPage(this.Page, "top", "Index.aspx", "throw");
        }
        #endregion
    }
}
