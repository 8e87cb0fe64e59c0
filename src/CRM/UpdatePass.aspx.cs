/*
 * Password change page: every request, postbacks included, first runs the User_ID login check. The
 * save button then asks ServiceUser.UpdateUserPass to change the password of the user id held in
 * session.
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
    public partial class UpdatePass : System.Web.UI.Page
    {
        #region 公用函数
        /// <summary>
        /// 页面加载函数
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Common.CheckMes.CheckState("User_ID", "Index.aspx", "用户登录信息丢失，青重新登录...");
        }

        protected void BtnSaveUserInfo_Click(object sender, EventArgs e)
        {
            // The old password and the txtCheckPass value are trimmed before the call, so leading
            // and trailing spaces never reach UpdateUserPass. txtPassWord is not passed.
            if (CRM.BLL.ServiceUser.UpdateUserPass(Common.GetMes.GetSession("User_ID"), this.txtOldPass.Text.Trim(), this.txtCheckPass.Text.Trim()))
            {
                Common.MessageBox.Show(this.Page, "密码修改成功,新密码[ " + this.txtCheckPass.Text.Trim() + " ]......", "Body.aspx", "Suess");
            }
            else
            {
                // Any false result, whatever its cause, shows the wrong-old-password message and
                // returns to this page.
                Common.MessageBox.Show(this.Page, "密码修改失败,请确定您的原密码正确...", "UpdatePass.aspx", "File");
            }
        }
 
        #endregion
    }
}
