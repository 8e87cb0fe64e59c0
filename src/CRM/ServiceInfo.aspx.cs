/*
 * Lists all staff accounts in a repeater and handles two row commands. "Del" deletes the account
 * whose ID is the command argument. "Pass" sets a new random value from GetMes.GetRandomNum(6) as
 * the password and shows it in the result message. A blank argument makes either command do
 * nothing. Access requires "2_3" in the decrypted Power_Mes cookie.
 */
using System;
using Common;
using CRM.BLL;

namespace CRM
{
    public class ServiceInfo : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Repeater RpServiceUser;

        //权限验证
        protected override void OnPreLoad(EventArgs e)
        {
            CheckMes.CheckState("User_ID", "Index.aspx", "用户登录信息丢失，请重新登录...");

            string strPower = EncryptString.DeMyEnncrypt(GetMes.GetCookies("Power_Mes"), 6);           

            if (strPower.IndexOf("2_3") < 0)
            {
                MessageBox.Show(this.Page, "你没有编辑的权限...", "Body.aspx", "BACK");
            }

            base.OnPreLoad(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                LoadData();
            }
        }

        private void LoadData()
        {
            // This is the lookup ServiceEdit calls with an SID, called here with an empty string
            // to fill the list.
            RpServiceUser.DataSource = ServiceUser.GetAllServiceUserInfo("");
            RpServiceUser.DataBind();
        }

        protected void RpServiceUser_ItemCommand(object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "Del")
            {
                if (!string.IsNullOrEmpty(e.CommandArgument.ToString()))
                {
                    if (ServiceUser.DelServiceUserByID(e.CommandArgument.ToString()))
                    {
                        MessageBox.Show(this.Page, "人员信息成功删除..", "ServiceInfo.aspx", "suess");
                    }
                    else
                    {
                        MessageBox.Show(this.Page, "人员信息删除失败，请重试或联系技术人员..", "error");
                    }
                }
            }

            if (e.CommandName == "Pass")
            {
                if (!string.IsNullOrEmpty(e.CommandArgument.ToString()))
                {
                    // The new password is generated here so that it can be shown to the operator
                    // once UpdateUserPass succeeds.
                    string strPass = GetMes.GetRandomNum(6);

                    if (ServiceUser.UpdateUserPass(e.CommandArgument.ToString(), strPass))
                    {
                        MessageBox.Show(this.Page, "人员密码重置成功，新密码[ "+strPass+" ]..", "ServiceInfo.aspx", "suess");
                    }
                    else
                    {
                        MessageBox.Show(this.Page, "人员密码重置失败，请重试或联系技术人员..", "error");
                    }
                }
            }

        }
    }
}
