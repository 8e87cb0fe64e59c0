/*
 * Searches, pages and updates customer records. OnPreLoad requires only a login; without "1_3" the
 * bulk delete and update buttons are disabled, but the page is still shown. On first load the
 * staff filter list is filled, then LoadData asks SysBase.GetDataList for one page of T_UserInfo
 * filtered by GetWhere and gives the pager the total count. The delete and update buttons act on
 * the IDs held in the HSelectID hidden field.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;

namespace CRM
{
    public partial class UserService : System.Web.UI.Page
    {
        #region 检查安全性
        /// <summary>
        /// 检查系统安全性，如果为登录的，直接跳转到登录窗口
        /// </summary>
        protected override void OnPreLoad(EventArgs e)
        {
            Common.CheckMes.CheckState("User_ID", "Index.aspx", "用户登录信息丢失，青重新登录...");
            string strPowerMes = Common.EncryptString.DeMyEnncrypt(Common.GetMes.GetCookies("Power_Mes"), 6);
            if (strPowerMes.IndexOf("1_3") < 0)
            {
                this.BtnAllDel.Enabled = false;
                this.BtnUpdate.Enabled = false;
            }
            base.OnPreLoad(e);
        }
        #endregion

        #region 公用函数
        /// <summary>
        /// 页面加载函数
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                LoadService();
                LoadData();
            }
        }
        /// <summary>
        /// 加载相应数据
        /// </summary>
        private void LoadData()
        {
            CRM.Model.DataTogther Model = new CRM.Model.DataTogther();
            Model.TableName = " T_UserInfo ";
            Model.PageSize = this.PagerUserService.PageSize;
            Model.PageIndex = this.PagerUserService.CurrentPageIndex;
            Model.PrimaryKey = " T_UserID ";
            Model.SortType = 3;
            Model.Order = " T_DateTime DESC,T_UserID DESC ";
            Model.FieldList = " T_UserID,T_Person,T_CompanyName,T_DateTime,T_UserType,T_UserLeave,T_UserFrom,T_UserState,T_NowService ";
            Model.Where = GetWhere();
            // Total receives the full count of matching rows, which sets the pager's page links
            // after binding.
            Model.RecorderCount = 0;
            int Total = 0;
            this.RpUserService.DataSource = CRM.BLL.SysBase.GetDataList(Model , out Total);
            this.RpUserService.DataBind();
            this.PagerUserService.RecordCount = Total;
        }
        protected void PagerUserService_PageChanged(object sender, EventArgs e)
        {
            LoadData();
        }
        private string GetWhere()
        {
            StringBuilder strMes = new StringBuilder("");
            // Each clause gets a " AND " prefix only when something comes before it, a value of
            // "-1" skips that filter, and single quotes in text values are doubled. For key "ab"
            // and state 1 the result is " (T_Person like '%ab%' or T_CompanyName like '%ab%') AND
            // T_UserState=1 ".
            strMes.Append((string.IsNullOrEmpty(this.txtSearchKey.Value.Trim())) ? "" : string.Format(" (T_Person like '%{0}%' or T_CompanyName like '%{0}%')", this.txtSearchKey.Value.Trim().Replace("'", "''")));
            strMes.Append(this.DDlState.SelectedValue == "-1" ? "" : string.Format(((string.IsNullOrEmpty(strMes.ToString()) ? "" : " AND ") + " T_UserState={0} "), this.DDlState.SelectedValue));
            strMes.Append(this.DDlClass.SelectedValue == "-1" ? "" : string.Format(((string.IsNullOrEmpty(strMes.ToString()) ? "" : " AND ") + " T_UserType={0} "), this.DDlClass.SelectedValue));
            strMes.Append(this.DDLLeave.SelectedValue == "-1" ? "" : string.Format(((string.IsNullOrEmpty(strMes.ToString()) ? "" : " AND ") + " T_UserLeave={0} "), this.DDLLeave.SelectedValue));
            // The service filter compares the selected item's text, the staff name, because
            // T_NowService holds a name, as AddUserMes writes it from the User_Name cookie.
            strMes.Append(this.DDlService.SelectedValue == "-1" ? "" : string.Format(((string.IsNullOrEmpty(strMes.ToString()) ? "" : " AND ") + " T_NowService='{0}' "), this.DDlService.SelectedItem.Text.Trim().Replace("'", "''")));
            // An empty province or "全国" adds no province clause.
            strMes.Append((string.IsNullOrEmpty(this.Province.Value) || this.Province.Value == "全国") ? "" : string.Format(((string.IsNullOrEmpty(strMes.ToString()) ? "" : " AND ") + " T_Province='{0}' "), this.Province.Value.Trim().Replace("'", "''")));
            return strMes.ToString();
        }
        private void LoadService()
        {
            string strPowerMes = Common.EncryptString.DeMyEnncrypt(Common.GetMes.GetCookies("Power_Mes"), 6);
            // A user without "1_3" gets a single item holding their own decrypted name and session
            // User_ID, so they can filter by themselves only.
            if (strPowerMes.IndexOf("1_3") < 0)
            {
                ListItem mes = new ListItem(Common.EncryptString.DeMyEnncrypt(Common.GetMes.GetCookies("User_Name"), 6), Common.GetMes.GetSession("User_ID"));
                this.DDlService.Items.Clear();
                this.DDlService.Items.Add(mes);
            }
            else
            {
                this.DDlService.DataSource = CRM.BLL.ServiceUser.GetAllServiceUserInfo("");
                this.DDlService.DataTextField = "T_ServiceName";
                this.DDlService.DataValueField = "T_ServiceID";
                this.DDlService.DataBind();
            }

        }
        /// <summary>
        /// 处理数据
        /// </summary>
        protected void BtnAllDel_Click(object sender, EventArgs e)
        {
            // The hidden field's content is passed whole to DelUserIDByID, and nothing happens
            // when it is blank.
            if (!string.IsNullOrEmpty(this.HSelectID.Value.Trim()))
            {
                if (CRM.BLL.ServiceUser.DelUserIDByID(this.HSelectID.Value.Trim()))
                {
                    Common.MessageBox.Show(this.Page, "指定信息成功删除..", "UserService.aspx", "suess");
                }
                else
                {
                    Common.MessageBox.Show(this.Page, "指定信息删除失败，请重试或联系技术人员..", "error");
                }
            }
        }
        private string  GetUpdateMes()
        {
            StringBuilder strMes = new StringBuilder("");
            // The builder is always empty at this point, so the result is either "" for "-1" or "
            // SET  T_NowService='name',T_UserState=1 ", which marks the records as held by that
            // staff member in the terms of Common.UserState.
            strMes.Append(this.DDlService.SelectedValue == "-1" ? "" : string.Format(((!string.IsNullOrEmpty(strMes.ToString())) ? "," : " SET ") + " T_NowService='{0}',T_UserState=1 ", this.DDlService.SelectedItem.Text.Trim().Replace("'", "''")));
            return strMes.ToString();
        }
        protected void BtnUpdate_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.HSelectID.Value.Trim()))
            {
                if (CRM.BLL.ServiceUser.UpdateUserIDByID(this.HSelectID.Value.Trim(), GetUpdateMes()))
                {
                    // The work log is written only when an item after the first in the list is
                    // selected, with its value used as the service ID.
                    if (this.DDlService.SelectedIndex > 0)
                    {
                        CRM.BLL.ServiceUser.InsertWorkLog(this.HSelectID.Value.Trim(), this.DDlService.SelectedValue);
                    }
                    // The grid is rebound before the message is shown, so the updated rows appear
                    // on this postback.
                    LoadData();
                    Common.MessageBox.Show(this.Page, "指定信息成功更新..", "suess");
                }
                else
                {
                    Common.MessageBox.Show(this.Page, "指定信息删除失败，请重试或联系技术人员..", "error");
                }
            }
        }
        #endregion
    }
}
