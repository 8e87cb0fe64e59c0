/*
 * Adds or edits a staff account, choosing the mode by whether the query string carries SID. On
 * first load the role list is bound first. In edit mode the account's stored values are then
 * copied into the form, with the password boxes masked and disabled. Saving builds a T_ServiceUser
 * from the form and passes it to ServiceUser.EditServiceUserInfo, and an empty T_ServiceID marks a
 * new account. Access requires "2_2" in the decrypted Power_Mes cookie.
 */
using System;
using System.Data.SqlClient;
using Common;
using CRM.BLL;
using CRM.Model;

namespace CRM
{
    public class ServiceEdit : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlInputText txtPerson;
        protected System.Web.UI.WebControls.TextBox txtPassWord;
        protected System.Web.UI.WebControls.TextBox txtCheckPass;
        protected System.Web.UI.HtmlControls.HtmlInputText txtMoblie;
        protected System.Web.UI.HtmlControls.HtmlInputText txtQQ;
        protected System.Web.UI.HtmlControls.HtmlInputText txtMail;
        protected System.Web.UI.HtmlControls.HtmlInputText txtBirthDay;
        protected System.Web.UI.HtmlControls.HtmlInputText txtAdress;
        protected System.Web.UI.WebControls.DropDownList DDLPower;
        protected System.Web.UI.WebControls.DropDownList DDLState;
        protected System.Web.UI.HtmlControls.HtmlInputText txtRemark;
        protected System.Web.UI.WebControls.Button BtnSaveUserMes;

        //权限验证
        protected override void OnPreLoad(EventArgs e)
        {
            CheckMes.CheckState("User_ID", "Index.aspx", "用户登录信息丢失，请重新登录...");

            string strPower = EncryptString.DeMyEnncrypt(GetMes.GetCookies("Power_Mes"), 6);

            if (strPower.IndexOf("2_2") < 0)
            {
                MessageBox.Show(this.Page, "你没有编辑的权限...", "ServiceInfo.aspx", "BACK");
            }

            base.OnPreLoad(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // LoadPower has to run first, because LoadData sets DDLPower.SelectedValue to the
                // stored T_PowerID and that needs the role items to be present.
                LoadPower();
                LoadData();
            }
        }

        private void LoadData()
        {
            string strUserInfo = GetMes.GetRequestQuery(Request, "SID");

            // With no SID the form stays blank for a new account; an SID with no matching row also
            // leaves it blank, because the reader has no rows.
            if (!string.IsNullOrEmpty(strUserInfo))
            {
                SqlDataReader dr = ServiceUser.GetAllServiceUserInfo(strUserInfo);

                if (dr.HasRows)
                {
                    dr.Read();

                    txtAdress.Value = dr["T_ServiceAdress"].ToString();
                    txtBirthDay.Value = dr["T_ServicebirthDay"].ToString();
                    txtMail.Value = dr["T_ServiceMail"].ToString();
                    txtQQ.Value = dr["T_ServiceQQ"].ToString();
                    txtMoblie.Value = dr["T_ServiceTel"].ToString();
                    txtPerson.Value = dr["T_ServiceName"].ToString();
                    DDLPower.SelectedValue = dr["T_PowerID"].ToString();
                    DDLState.SelectedValue = dr["T_ServiceState"].ToString();
                    txtRemark.Value = dr["T_Remark"].ToString();

                    // The masked value is written as an attribute and both boxes are disabled, so
                    // an edit neither shows the stored password nor takes a new one.
                    txtPassWord.Attributes.Add("value", "******");
                    txtCheckPass.Attributes.Add("value", "******");
                    txtPassWord.Enabled = txtCheckPass.Enabled = false;
                }

                dr.Close();
                dr.Dispose();
            }
        }

        private void LoadPower()
        {
            DDLPower.DataSource = ServiceUser.GetPowerInfo("");
            // The role name is shown and T_PowerID becomes the item value, which the save converts
            // with Convert.ToInt32.
            DDLPower.DataTextField = "T_PowerName";
            DDLPower.DataValueField = "T_PowerID";
            DDLPower.DataBind(); 
        }

        protected void BtnSaveUserInfo_Click(object sender, EventArgs e)
        {
            T_ServiceUser ServiceUserModel = new T_ServiceUser();            

            ServiceUserModel.T_PowerID = Convert.ToInt32(DDLPower.SelectedValue);
            ServiceUserModel.T_ServiceAdress = txtAdress.Value.Trim();
            ServiceUserModel.T_Remark = txtRemark.Value.Trim();
            ServiceUserModel.T_ServicebirthDay = txtBirthDay.Value.Trim();
            ServiceUserModel.T_ServiceMail = txtMail.Value.Trim();
            ServiceUserModel.T_ServiceName = txtPerson.Value.Trim();
            // In edit mode the password is sent as an empty string; for a new account the typed
            // password is hashed with EncryptString.EncryptMD5.
            ServiceUserModel.T_ServicePass = (!string.IsNullOrEmpty(GetMes.GetRequestQuery(Request, "SID"))?"":EncryptString.EncryptMD5(txtPassWord.Text.Trim()));
            ServiceUserModel.T_ServiceQQ = txtQQ.Value.Trim();
            ServiceUserModel.T_ServiceTel = txtMoblie.Value.Trim();
            ServiceUserModel.T_ServiceState = Convert.ToInt32(DDLState.SelectedValue);
            // An empty ID is what the success branch below treats as a newly added account.
            ServiceUserModel.T_ServiceID = string.IsNullOrEmpty(GetMes.GetRequestQuery(Request, "SID")) ? "" : GetMes.GetRequestQuery(Request, "SID");

            if (ServiceUser.EditServiceUserInfo(ServiceUserModel))
            {
                 // A new account gets a prompt offering to add another or return to the list; an
                 // edited account goes straight back to the list.
                 if(string.IsNullOrEmpty(ServiceUserModel.T_ServiceID))
                 {
                     MessageBox.myScriptMes(this.Page, "if(confirm(\"信息保存成功，是否继续添加？否则返回信息列表。\")) {location.href=\"ServiceEdit.aspx\"} else {location.href=\"ServiceInfo.aspx\"} ", "Suess");
                 }
                 else
                 {
                     MessageBox.Show(this.Page, "信息修改成功......", "ServiceInfo.aspx", "Suess2");
                 }
            }
            else
            {
                MessageBox.Show(this.Page, "信息保存失败，青重试或联系技术人员......", "ServiceEdit.aspx", "Error");
            }

        }
    }
}
