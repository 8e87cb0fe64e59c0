/*
 * Answers an AJAX request with plain text. On a non-postback request it reads the AjaxClass query
 * value, and only for "CheckName" does it write the result of ServiceUser.CheckServiceName for the
 * Name query value into the response. Any other AjaxClass value matches no case and writes
 * nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace CRM
{
    public class AJAX : System.Web.UI.Page
    {
        #region 公用函数
        /// <summary>
        /// 页面加载函数
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                GetClass();
            }
        }
        /// <summary>
        /// 获取AJAX执行类
        /// </summary>
        private void GetClass()
        {
            string ClassName = Common.GetMes.GetRequestQuery(Request, "AjaxClass");
            switch (ClassName)
            {
                case "CheckName":
                    CheckName();
                    break;
            }
        }
        /// <summary>
        /// 检查用户名称是否存在
        /// </summary>
        private void CheckName()
        {
            string UserName = Common.GetMes.GetRequestQuery(Request, "Name");
            // The result goes out through Response.Write unchanged, so its text form is the only
            // body content this code produces.
            Response.Write(CRM.BLL.ServiceUser.CheckServiceName(UserName));
        }
        #endregion
    }
}
