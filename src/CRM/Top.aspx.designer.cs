namespace CRM
{
    public partial class Top
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.LinkButton LBQuit;
    }
}
