/*
 * Page whose only work is to call Common.ValidateCode.CreateCheckCodeImage on a non-postback
 * request. The page passes it nothing, so all output comes from that helper.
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
    public class VateImage : System.Web.UI.Page
    {
        #region 公用函数
        /// <summary>
        /// 页面加载函数
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Common.ValidateCode.CreateCheckCodeImage();
            }
        }
        #endregion
    }
}
