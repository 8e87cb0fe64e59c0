/*
 * Edits one permission role: its name, its remark and a comma-separated code list such as
 * "1_1,2_2" kept in T_PowerMes. OnPreLoad runs before Page_Load and requires both a logged-in user
 * and the "2_2" code in the decrypted Power_Mes cookie. On a first request, LoadData fills the
 * form from the record named by the PID query value, and SetPowerMes turns its code list into
 * checkbox states. On save, GetPowerMes turns the checkboxes back into a list for UpdatePowerMes,
 * and an empty PID marks a new role.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace CRM
{
    public partial class UserPowerEdit : System.Web.UI.Page
    {
        #region 检查安全性
        /// <summary>
        /// 检查系统安全性，如果为登录的，直接跳转到登录窗口
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreLoad(EventArgs e)
        {
            Common.CheckMes.CheckState("User_ID", "Index.aspx", "用户登录信息丢失，请重新登录...");
            // The cookie text is decrypted before the search. "2_2" is the code that GetPowerMes
            // writes for CBServiceEdit, and IndexOf finds it anywhere in the list.
            string strPowerMes = Common.EncryptString.DeMyEnncrypt(Common.GetMes.GetCookies("Power_Mes"), 6);
            if (strPowerMes.IndexOf("2_2") < 0)
            {
                Common.MessageBox.Show(this.Page, "你没有编辑的权限...", "Body.aspx", "BACK");
            }

            // The base call still runs after the check, so the page's PreLoad event is raised.
            base.OnPreLoad(e);
        }
        #endregion

        #region 公用函数
        /// <summary>
        /// 页面加载函数
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs only on the first request. On postback the checkboxes and text fields hold
            // the posted values, and reloading here would overwrite the user's edits.
            if (!IsPostBack)
            {
                LoadData();
            }
        }

        private void LoadData()
        {
            if (!string.IsNullOrEmpty(Common.GetMes.GetRequestQuery(Request, "PID")))
            {
                SqlDataReader reader = CRM.BLL.ServiceUser.GetPowerInfo(Common.GetMes.GetRequestQuery(Request, "PID"));
                // A PID with no matching row leaves the form as rendered, and only the first row
                // is read.
                if (reader.HasRows)
                {
                    reader.Read();
                    this.txtPowerName.Value = reader["T_PowerName"].ToString().Trim();
                    this.txtRemark.Value = reader["T_Remark"].ToString().Trim();
                    // ToString on a DBNull column gives an empty string, so SetPowerMes never
                    // receives null from here and simply skips an empty list.
                    SetPowerMes(reader["T_PowerMes"].ToString());
                }
                reader.Close();
                reader.Dispose();
            }
        }
        protected void BtnSaveUserInfo_Click(object sender, EventArgs e)
        {
            CRM.Model.T_ServicePower data = new CRM.Model.T_ServicePower();
            // A missing PID is stored as an empty string, and after a successful save that empty
            // value selects the add branch below.
            data.T_PowerID = string.IsNullOrEmpty(Common.GetMes.GetRequestQuery(Request, "PID")) ? "" : Common.GetMes.GetRequestQuery(Request, "PID");
            data.T_PowerName = this.txtPowerName.Value.Trim();
            data.T_Remark = this.txtRemark.Value.Trim();
            data.T_PowerMes = GetPowerMes();
            if (CRM.BLL.ServiceUser.UpdatePowerMes(data))
            {
                if (string.IsNullOrEmpty(data.T_PowerID))
                {
                    // For a new role, a confirm dialog either reopens this page empty to add
                    // another role or goes to UserPowerManage.aspx.
                    Common.MessageBox.myScriptMes(this.Page, "if(confirm(\"信息保存成功，是否继续添加？否则返回人员列表。\")) {location.href=\"UserPowerEdit.aspx\"} else  {location.href=\"UserPowerManage.aspx\"} ", "Suess");
                }
                else
                {
                    Common.MessageBox.Show(this.Page, "信息修改成功...", "UserPowerManage.aspx", "Suess2");
                }
            }
            else
            {
                Common.MessageBox.Show(this.Page, "信息保存失败，请重试或联系技术人员......", "UserPowerEdit.aspx", "Error");
            }
        }
        /// <summary>
        /// 获取权限信息
        /// </summary>
        /// <returns></returns>
        private string GetPowerMes()
        {
            string strPowerMes = string.Empty;
            // Codes are appended in a fixed order, each followed by a comma. The first digit is
            // the group (User, Service, Person boxes) and the second is See, Edit or Del.
            if (this.CBUserSee.Checked)
            {
                strPowerMes += "1_1,";
            }
            if (this.CBUserEdit.Checked)
            {
                strPowerMes += "1_2,";
            }
            if (this.CBUserDel.Checked)
            {
                strPowerMes += "1_3,";
            }
            if (this.CBServiceSee.Checked)
            {
                strPowerMes += "2_1,";
            }
            if (this.CBServiceEdit.Checked)
            {
                strPowerMes += "2_2,";
            }
            if (this.CBServiceDel.Checked)
            {
                strPowerMes += "2_3,";
            }
            if (this.CBPersonSee.Checked)
            {
                strPowerMes += "3_1,";
            }
            if (this.CBPersonEdit.Checked)
            {
                strPowerMes += "3_2,";
            }
            if (this.CBPersonDel.Checked)
            {
                strPowerMes += "3_3,";
            }
            // Example: with CBUserSee and CBServiceEdit checked, the loop builds "1_1,2_2,", and
            // the trailing comma is cut to give "1_1,2_2". With nothing checked, the empty string
            // is returned as is.
            strPowerMes = strPowerMes.Length > 0 ? strPowerMes.Substring(0, strPowerMes.Length - 1) : strPowerMes;
            return strPowerMes;
        }
        private void SetPowerMes(string strPowerMes)
        {
            // An empty or whitespace-only list sets nothing. Boxes are only ever set to true and
            // never cleared, so the result relies on them starting unchecked on the first request.
            if (!string.IsNullOrEmpty(strPowerMes.Trim()))
            {
                string[] strArray = strPowerMes.Split(',');
                // Each token is trimmed before comparison, and unknown tokens are ignored.
                // Example: "1_1, 3_3" ticks CBUserSee and CBPersonDel.
                for (int i = 0; i < strArray.Length; i++)
                {
                    if (strArray[i].Trim() == "1_1")
                    {
                        this.CBUserSee.Checked = true;
                    }
                    if (strArray[i].Trim() == "1_2")
                    {
                        this.CBUserEdit.Checked = true;
                    }
                    if (strArray[i].Trim() == "1_3")
                    {
                        this.CBUserDel.Checked = true;
                    }
                    if (strArray[i].Trim() == "2_1")
                    {
                        this.CBServiceSee.Checked = true;
                    }
                    if (strArray[i].Trim() == "2_2")
                    {
                        this.CBServiceEdit.Checked = true;
                    }
                    if (strArray[i].Trim() == "2_3")
                    {
                        this.CBServiceDel.Checked = true;
                    }
                    if (strArray[i].Trim() == "3_1")
                    {
                        this.CBPersonSee.Checked = true;
                    }
                    if (strArray[i].Trim() == "3_2")
                    {
                        this.CBPersonEdit.Checked = true;
                    }
                    if (strArray[i].Trim() == "3_3")
                    {
                        this.CBPersonDel.Checked = true;
                    }
                }
            }
        }
        #endregion
    }
}
