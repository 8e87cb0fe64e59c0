using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using Common;
using CRM.Model;

namespace CRM
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {

        }


        protected void Session_Start(object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            for (int i = 0; i < Request.QueryString.Count; i++)
            {
                if (CheckMes.CheckKeyWord(Request.QueryString[i]))
                {
                    T_SysLogInfo LogModel = new T_SysLogInfo();
                    LogModel.T_LogIP = GetMes.GetIp();
                    LogModel.T_LogNote = "【" + Request.Url.AbsolutePath + "】非法的Url参数";
                    LogModel.T_Remark = "<font color=red>[系统错误日志]</font>";
                    try
                    {
                        CRM.BLL.SysLogInfo.EditLogInfo(LogModel);
                    }
                    catch (Exception ex)
                    {
                        FileComm.WriteFile(Server.MapPath("~/ErrorLog/log.log"), "\n\t【" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "】\n\t【错误1】【" + Request.Url.AbsolutePath + "】非法的Url参数\n\t【错误2】" + ex.Message);

                    }
                    finally
                    {
                        Response.Redirect("~/Error.html");
                    }
                }
            }
        }
        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {
        }

        protected void Application_Error(object sender, EventArgs e)
        {
        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {
        }
    }
}
