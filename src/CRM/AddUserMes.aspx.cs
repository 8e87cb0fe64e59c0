/*
 * Saves a new customer record entered by a logged-in staff member. OnPreLoad checks that a login
 * is present and that the decrypted Power_Mes cookie contains the code "1_2". The save button
 * copies the form into a DataUserInfo, HTML-encoding the free-text fields, and hands it to
 * SysBase.AddNewsData. When that call succeeds, the new record ID and the session's User_ID go to
 * ServiceUser.InsertWorkLog, and the browser is asked whether to add another record.
 */
using System;
using Common;
using CRM.BLL;
using CRM.Model;

namespace CRM
{
    public class AddUserMes : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlInputText txtPerson;
        protected System.Web.UI.HtmlControls.HtmlInputText txtCompanyName;
        protected System.Web.UI.HtmlControls.HtmlInputText txtTel;
        protected System.Web.UI.HtmlControls.HtmlInputText txtMoblie;
        protected System.Web.UI.HtmlControls.HtmlInputText txtMail;
        protected System.Web.UI.HtmlControls.HtmlInputText txtQQ;
        protected System.Web.UI.HtmlControls.HtmlInputText txtPost;
        protected System.Web.UI.HtmlControls.HtmlInputText txtFax;
        protected System.Web.UI.HtmlControls.HtmlInputText txtAdress;
        protected System.Web.UI.HtmlControls.HtmlInputText txtWebUrl;
        protected System.Web.UI.WebControls.RadioButton RBMan;
        protected System.Web.UI.WebControls.RadioButton RBWoMan;
        protected System.Web.UI.HtmlControls.HtmlSelect DDLProvince;
        protected System.Web.UI.HtmlControls.HtmlSelect DDLCity;
        protected System.Web.UI.WebControls.DropDownList DDlClass;
        protected System.Web.UI.WebControls.DropDownList DDLLeave;
        protected System.Web.UI.WebControls.DropDownList DDLFrom;
        protected System.Web.UI.HtmlControls.HtmlTextArea txtRemark;
        protected System.Web.UI.WebControls.Button BtnSaveUserInfo;
        protected System.Web.UI.WebControls.HiddenField Province;
        protected System.Web.UI.WebControls.HiddenField City;

        //权限验证
        protected override void OnPreLoad(EventArgs e)
        {
            CheckMes.CheckState("User_ID", "Index.aspx", "用户登录信息丢失，请重新登录...");

            string strPower = EncryptString.DeMyEnncrypt(GetMes.GetCookies("Power_Mes"), 6);

            // IndexOf is a plain substring search over the decrypted permission list, so any
            // occurrence of "1_2" grants access; this method does not return early after showing
            // the message, and base.OnPreLoad still runs.
            if (strPower.IndexOf("1_2") < 0)
            {
                MessageBox.Show(this.Page, "你没有编辑的权限...", "UserService.aspx", "BACK");
            }

            base.OnPreLoad(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void BtnSaveUserInfo_Click(object sender, EventArgs e)
        {
            // State becomes 1 when the decrypted User_Name cookie is non-empty and 0 otherwise;
            // Common.UserState renders 0 as a public customer and 1 as one held by the named staff
            // member, matching T_NowService, which is set from the same cookie below.
            DataUserInfo MyModel = new DataUserInfo();

            //注：初始化客户信息

            MyModel.T_UserState = string.IsNullOrEmpty(EncryptString.DeMyEnncrypt(GetMes.GetCookies("User_Name"), 6))?0:1;            
            // Convert.ToInt32 throws FormatException on a non-numeric list value; these three
            // lists carry the integer codes that Common.UserType, UserLeave and UserFrom turn into
            // labels.
            MyModel.T_UserType = Convert.ToInt32(DDlClass.SelectedValue);
            MyModel.T_UserFrom=Convert.ToInt32(DDLFrom.SelectedValue);
            MyModel.T_UserLeave=Convert.ToInt32(DDLLeave.SelectedValue);
            // Text values are HTML-encoded before they are stored, so they reach the database
            // already escaped; Province and City are read from hidden fields, not from the two
            // select boxes.
            MyModel.T_Remark=Server.HtmlEncode(txtRemark.Value.Trim());
            MyModel.T_Province=Server.HtmlEncode(Province.Value);
            MyModel.T_City=Server.HtmlEncode(City.Value);

            MyModel.T_Tel=Server.HtmlEncode(txtTel.Value.Trim());
            MyModel.T_QQ=Server.HtmlEncode(txtQQ.Value);
            // Anything other than RBMan being checked, including neither box being checked,
            // records the female value.
            MyModel.T_Sex=RBMan.Checked?"男":"女";
            MyModel.T_PostCode=Server.HtmlEncode(txtPost.Value.Trim());
            MyModel.T_WebUrl=Server.HtmlEncode(txtWebUrl.Value.Trim());
            MyModel.T_CompanyName=Server.HtmlEncode(txtCompanyName.Value.Trim());
            MyModel.T_Email=Server.HtmlEncode(txtMail.Value.Trim());
            MyModel.T_Fax=Server.HtmlEncode(txtFax.Value.Trim());
            MyModel.T_Mobile=Server.HtmlEncode(txtMoblie.Value.Trim());
            MyModel.T_Address =Server.HtmlEncode(txtAdress.Value.Trim());
            MyModel.T_Person=Server.HtmlEncode(txtPerson.Value.Trim());
            MyModel.T_NowService = string.IsNullOrEmpty(EncryptString.DeMyEnncrypt(GetMes.GetCookies("User_Name"), 6)) ? "" : EncryptString.DeMyEnncrypt(GetMes.GetCookies("User_Name"), 6);
            MyModel.T_UserID = 0;
                      
            string strUserID=string.Empty;

            // On success strUserID holds the ID of the inserted record, and the work log entry is
            // keyed on that ID.
            if(SysBase.AddNewsData(MyModel,out strUserID))
            {
                ServiceUser.InsertWorkLog(strUserID, GetMes.GetSession("User_ID"));

                MessageBox.myScriptMes(this.Page, "if(confirm(\"信息保存成功，是否继续添加？否则返回信息列表。\")) {location.href=\"AddUserMes.aspx\"} else  {location.href=\"UserService.aspx\"} ", "Suess");
            }
            else
            {
                MessageBox.Show(this.Page, "信息保存失败，请重试或联系技术人员......", "UserService.aspx", "Error");
            }
        }
    }
}
