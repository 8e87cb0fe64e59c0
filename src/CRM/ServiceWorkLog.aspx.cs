using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CRM.BLL;
using CRM.Model;
using Common;
using Wuqi.Webdiyer;

namespace CRM
{
    public class ServiceWorkLog : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected DropDownList DDlService;
        protected Button BtnSearchMes;
        protected Repeater RpUserService;
        protected AspNetPager PagerUserWork;

        protected override void OnPreLoad(EventArgs e)
        {
            CheckMes.CheckState("User_ID", "Index.aspx", "用户登录信息丢失，青重新登录...");
            string MyPower = EncryptString.DeMyEnncrypt(GetMes.GetCookies("Power_Mes"),6);
            if (MyPower.IndexOf("2_1") < 0)
            {
                MessageBox.Show(this.Page, "你没有查看的权限...", "Body.aspx", "BACK");
            }
            base.OnPreLoad(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                LoadService();
                LoadData();
            }
        }
        /// <summary>
        /// 加载客服
        /// </summary>
        private void LoadService()
        {
            string MyPower = EncryptString.DeMyEnncrypt(GetMes.GetCookies("Power_Mes"), 6);
            if (MyPower.IndexOf("2_2") < 0)
            {
                ListItem MyUserItem = new ListItem(EncryptString.DeMyEnncrypt(GetMes.GetCookies("User_Name"), 6), GetMes.GetSession("User_ID"));
                DDlService.Items.Clear();
                DDlService.Items.Add(MyUserItem);
            }
            else
            {
                DDlService.DataSource = ServiceUser.GetAllServiceUserInfo("");
                DDlService.DataTextField = "T_ServiceName";
                DDlService.DataValueField = "T_ServiceID";
                DDlService.DataBind();
            }
        }
        private void LoadData()
        {
            DataTogther MyTogther = new DataTogther();
            MyTogther.TableName = " V_GetServiceLog ";
            MyTogther.PageSize = PagerUserWork.PageSize;
            MyTogther.PageIndex = PagerUserWork.CurrentPageIndex;
            MyTogther.PrimaryKey = " T_SLogID ";
            MyTogther.SortType = 3;
            MyTogther.Order = " T_DateTime DESC,T_SLogID ASC ";
            MyTogther.FieldList = " * ";
            MyTogther.Where = GetWhere();
            MyTogther.RecorderCount = 0;
            int recorderCount = 0;
            RpUserService.DataSource = SysBase.GetDataList(MyTogther, out recorderCount);
            RpUserService.DataBind();
            PagerUserWork.RecordCount = recorderCount;

        }

        protected void PagerUserWork_PageChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private string GetWhere()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(DDlService.SelectedValue == "-1" ? "" : string.Format((string.IsNullOrEmpty(sb.ToString()) ? "" : " AND ") + " T_ServiceID='{0}' ", DDlService.SelectedValue.Trim().Replace("'", "''")));
            return sb.ToString();

        }
    }
}
