/*
 * Login page. Each first, non-postback visit clears the previous user's session entry and login
 * cookies. The login button checks that all three fields are filled, compares the typed
 * verification code in lower case against the session "CheckCode", and asks ServiceUser.UserLogin
 * for a matching account. On a match it stores the account ID in session and cookie, stores the
 * encrypted user name, permission list and role name in cookies that the other pages decrypt, and
 * redirects to Main.aspx.
 */
using System;
using System.Data.SqlClient;
using Common;
using CRM.BLL;

namespace CRM
{
    public class Index : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlInputText txtU_Name;
        protected System.Web.UI.HtmlControls.HtmlInputPassword txtU_Pass;
        protected System.Web.UI.HtmlControls.HtmlInputText txtU_Check;
        protected System.Web.UI.WebControls.Button BtnLogin;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //注：用户退出操作，清除前一用户登录验证信息
                SetMes.RemoveSession("User_ID");
                // The cookies are rewritten with empty values so that permission codes from the
                // earlier login do not carry over into the next one.
                SetMes.CreatCookies("User_ID", -1, "", "");
                SetMes.CreatCookies("Power_Mes", -1, "", "");
                SetMes.CreatCookies("User_Name", -1, "", "");
                SetMes.CreatCookies("Power_Name", -1, "", "");
            }
        }

        protected void BtnLogin_Click(object sender, EventArgs e)
        {
            if (CheckNull())
            {
                if (GetMes.GetCheckResult("CheckCode", txtU_Check.Value.Trim().ToLower()))
                {
                    SqlDataReader dr = ServiceUser.UserLogin(txtU_Name.Value.Trim(), txtU_Pass.Value.Trim());

                    if (dr.HasRows)
                    {
                        dr.Read();

                        Session["User_ID"] = dr["T_ServiceID"].ToString();

                        SetMes.CreatCookies("User_ID", 4, dr["T_ServiceID"].ToString(), "");
                        SetMes.CreatCookies("User_Name", 10, EncryptString.MyEncrypt(txtU_Name.Value.Trim(), true), "");
                        // Power_Mes holds the permission codes, such as "1_2" or "2_3", that the
                        // other pages decrypt and search for.
                        SetMes.CreatCookies("Power_Mes", 15, EncryptString.MyEncrypt(dr["T_PowerMes"].ToString(), true), "");
                        SetMes.CreatCookies("Power_Name", 15, EncryptString.MyEncrypt(dr["T_PowerName"].ToString(), true), "");

                        // The verification code is removed after a successful login, so the same
                        // code is not left in the session.
                        SetMes.RemoveSession("CheckCode");
                        dr.Close();     //Redirect会结束线程，先关闭读取器及其连接

                        Response.Redirect("Main.aspx");

                    }
                    else
                    {
                        MessageBox.Show(this.Page, "用户名密码错误或该账户被禁用..", "Index.aspx", "Error1");
                    }
                    // Reached on the failed-login path, where the reader is still open.
                    dr.Close();
                    dr.Dispose();
                }
                else
                {
                    MessageBox.Show(this.Page, "验证码有误，请看清图片上的数字..", "Index.aspx", "Error2");
                }
            }
            else
            {
                MessageBox.Show(this.Page, "登录信息不完整..", "Index.aspx", "Error3");
            }
        }

        private bool CheckNull()
        {
            // Returns true only when name, password and code are all non-blank after trimming.
            return string.IsNullOrEmpty(txtU_Name.Value.Trim()) || string.IsNullOrEmpty(txtU_Pass.Value.Trim()) || string.IsNullOrEmpty(txtU_Check.Value.Trim()) ? false : true;
        }
    }
}
