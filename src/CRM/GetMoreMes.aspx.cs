using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using CRM.BLL;
using CRM.BaseClass;
using System.Data.SqlClient;

namespace CRM
{
    public class GetMoreMes : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Label lblPerson;
        protected Label lblCom;
        protected Label lblTel;
        protected Label lblMoblie;
        protected Label lblMail;
        protected Label lblQQ;
        protected Label LBLPost;
        protected Label lblFax;
        protected Label lblSex;
        protected Label lblAdress;
        protected Label lblCity;
        protected Label lblWeb;
        protected Label lblState;
        protected Label lblClass;
        protected Label lblLeave;
        protected Label lblFrom;
        protected Label lblRemark;
        protected Label lblDateTime;
        protected Label lblWorkState;
        protected Label lblWorkUpdate;
        protected HtmlTextArea txtNowWork;
        protected RadioButton RBing;
        protected RadioButton RBSuess;
        protected RadioButton RBFire;
        protected Button BtnSaveWorkInfo;
        protected HtmlInputHidden HT_SLogID;
        protected HtmlInputHidden HUserID;

        protected string strOldLog = "暂无记录..";
        protected override void OnPreLoad(EventArgs e)
        {
            CheckMes.CheckState("User_ID", "Index.aspx", "用户登录信息丢失，请重新登录...");
            string MyPower = EncryptString.DeMyEnncrypt(GetMes.GetCookies("Power_Mes"), 6);
            if (MyPower.IndexOf("1_1") < 0)
            {
                MessageBox.Show(this.Page, "你没有该功能的权限...", "Body.aspx", "BACK");
            }
            base.OnPreLoad(e);
        }
        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                LoadData();
            }
        }


        /// <summary>
        /// 页面数据加载
        /// </summary>
        private void LoadData()
        {
            string strServiceID = GetMes.GetSession("User_ID");
            string strUserID = string.IsNullOrEmpty(GetMes.GetRequestQuery(Request, "UID")) ? "" : GetMes.GetRequestQuery(Request, "UID");
            if (!string.IsNullOrEmpty(strUserID))
            {
                SqlDataReader MyUserReader = ServiceUser.GetServiceUserInfo(strUserID);
                if (MyUserReader.HasRows)
                {
                    MyUserReader.Read();
                    lblAdress.Text = BaseClass.Common.NullString(MyUserReader["T_Address"]);
                    lblCity.Text = BaseClass.Common.NullString(MyUserReader["T_Province"]) + "-" + BaseClass.Common.NullString(MyUserReader["T_City"]);
                    lblCom.Text = BaseClass.Common.NullString(MyUserReader["T_CompanyName"]);
                    lblDateTime.Text = MyUserReader["T_DateTime"].ToString();
                    lblMail.Text = BaseClass.Common.NullString(MyUserReader["T_Email"]);
                    lblFax.Text = BaseClass.Common.NullString(MyUserReader["T_Fax"]);
                    lblMoblie.Text = BaseClass.Common.NullString(MyUserReader["T_Mobile"]);
                    lblPerson.Text = BaseClass.Common.NullString(MyUserReader["T_Person"]);
                    LBLPost.Text = BaseClass.Common.NullString(MyUserReader["T_PostCode"]);
                    lblQQ.Text = BaseClass.Common.NullString(MyUserReader["T_QQ"]);
                    lblSex.Text = BaseClass.Common.NullString(MyUserReader["T_Sex"]);
                    lblTel.Text = BaseClass.Common.NullString(MyUserReader["T_Tel"]);

                    lblWeb.Text = BaseClass.Common.NullString(MyUserReader["T_WebUrl"]);
                    lblFrom.Text = BaseClass.Common.UserFrom(MyUserReader["T_UserFrom"]);
                    lblLeave.Text = BaseClass.Common.UserLeave(MyUserReader["T_UserLeave"]);
                    lblState.Text = BaseClass.Common.UserState(MyUserReader["T_UserState"], MyUserReader["T_NowService"]);
                    lblClass.Text = BaseClass.Common.UserType(MyUserReader["T_UserType"]);
                    lblRemark.Text = BaseClass.Common.NullString(MyUserReader["T_ReMark"]);
                    this.HUserID.Value = MyUserReader["T_UserID"].ToString();
                }
                MyUserReader.Close();
                MyUserReader.Dispose();
            }
            if (!string.IsNullOrEmpty(strServiceID))
            {
                SqlDataReader MyReader = ServiceUser.GetServiceWorkInfo(strUserID, strServiceID);
                if (MyReader.HasRows)
                {
                    MyReader.Read();
                    strOldLog = MyReader["T_BusinessLogNote"].ToString().Replace("\n", "<br/>");
                    this.lblWorkState.Text = BaseClass.Common.WorkState(MyReader["T_SLogState"]);
                    this.lblWorkUpdate.Text = MyReader["T_DateTime"].ToString();
                    this.HT_SLogID.Value = MyReader["T_SLogID"].ToString();
                    SetServiceState(MyReader["T_SLogState"].ToString());
                    BtnSaveWorkInfo.Enabled = true;
                }
                else
                {
                    BtnSaveWorkInfo.Enabled = false;
                    strOldLog = "<font color=red>该客户暂无跟进记录..</font>";
                }
                MyReader.Close();
                MyReader.Dispose();
            }
        }
        /// <summary>
        /// 添加最新跟进信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnSaveWorkInfo_Click(object sender, EventArgs e)
        {
            //只处理当前客服对该客户的跟进记录，不取页面提交的记录ID
            SqlDataReader MyReader = ServiceUser.GetServiceWorkInfo(HUserID.Value, GetMes.GetSession("User_ID"));
            string strLogID = MyReader.Read() ? MyReader["T_SLogID"].ToString() : "";
            MyReader.Close();
            MyReader.Dispose();
            if (string.IsNullOrEmpty(strLogID))
            {
                return;
            }
            if (!string.IsNullOrEmpty(txtNowWork.Value.Trim()))
            {
                string strState = GetServiceState();
                ServiceUser.UpdateServiceWorkLog(strLogID, strState, "<br/>------" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "------<br/>" + txtNowWork.Value.Trim() + "<br/>----------------------------------------");
                MessageBox.myScriptMes(this.Page, "iframeClose();", "Suess");
            }
            if (RBFire.Checked)
            {
                ServiceUser.UpdateUserState(HUserID.Value);
            }
        }

        /// <summary>
        /// 获取跟进状态
        /// </summary>
        /// <returns></returns>
        string GetServiceState()
        {
            if (RBFire.Checked)
            {
                return "1";
            }
            else if (RBSuess.Checked)
            {
                return "2";
            }
            else
            {
                return "0";
            }
        }
        /// <summary>
        /// 设置跟进状态
        /// </summary>
        /// <param name="strState"></param>
        private void SetServiceState(string strState)
        {
            switch (strState)
            {

                case "1":
                    RBFire.Checked = true;
                    BtnSaveWorkInfo.Enabled = false;
                    break;
                case "2":
                    RBSuess.Checked = true;
                    BtnSaveWorkInfo.Enabled = false;
                    break;
                default:
                    RBing.Checked = true;
                    break;
            }
        }
    }
}
