namespace CRM
{
    public partial class UserService
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtSearchKey;
        protected global::System.Web.UI.WebControls.DropDownList DDlState;
        protected global::System.Web.UI.WebControls.DropDownList DDlClass;
        protected global::System.Web.UI.WebControls.Button BtnSearch;
        protected global::System.Web.UI.WebControls.Button BtnUpdate;
        protected global::System.Web.UI.WebControls.DropDownList DDLLeave;
        protected global::System.Web.UI.HtmlControls.HtmlSelect DDLProvince;
        protected global::System.Web.UI.HtmlControls.HtmlSelect DDLCity;
        protected global::System.Web.UI.WebControls.DropDownList DDlService;
        protected global::System.Web.UI.WebControls.Repeater RpUserService;
        protected global::System.Web.UI.WebControls.Button BtnAllDel;
        protected global::Wuqi.Webdiyer.AspNetPager PagerUserService;
        protected global::System.Web.UI.WebControls.HiddenField HSelectID;
        protected global::System.Web.UI.WebControls.HiddenField Province;
        protected global::System.Web.UI.WebControls.HiddenField City;
    }
}
