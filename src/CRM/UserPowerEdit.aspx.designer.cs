namespace CRM
{
    public partial class UserPowerEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtPowerName;
        protected global::System.Web.UI.WebControls.CheckBox CBUserSee;
        protected global::System.Web.UI.WebControls.CheckBox CBUserEdit;
        protected global::System.Web.UI.WebControls.CheckBox CBUserDel;
        protected global::System.Web.UI.WebControls.CheckBox CBServiceSee;
        protected global::System.Web.UI.WebControls.CheckBox CBServiceEdit;
        protected global::System.Web.UI.WebControls.CheckBox CBServiceDel;
        protected global::System.Web.UI.WebControls.CheckBox CBPersonSee;
        protected global::System.Web.UI.WebControls.CheckBox CBPersonEdit;
        protected global::System.Web.UI.WebControls.CheckBox CBPersonDel;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea txtRemark;
        protected global::System.Web.UI.WebControls.Button BtnSavePowerInfo;
    }
}
