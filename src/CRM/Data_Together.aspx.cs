/*
 * Imports rows from two external databases into the customer table, twenty rows per page, and
 * keeps its progress in text files so that a later run resumes where the last one stopped. Each
 * button handler reads the saved page count, works out how many pages remain, and for each page
 * calls SysBase.DownData against its own connection string. Every row is mapped onto one reused
 * DataUserInfo and saved with SysBase.AddNewsData. After a page that returned rows, the
 * incremented count is written back before the next page is fetched. Access requires "3_3" in the
 * decrypted Power_Mes cookie.
 */
using System;
using System.Data;
using Common;
using CRM.BLL;
using CRM.Model;
using DBUtility;

namespace CRM
{
    public class Data_Together : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Button BtnTogether;
        protected System.Web.UI.WebControls.Button BtnTogetherCom;

        //权限验证
        protected override void OnPreLoad(EventArgs e)
        {
            CheckMes.CheckState("User_ID", "Index.aspx", "用户登录信息丢失，请重新登录...");

            string strPower = EncryptString.DeMyEnncrypt(GetMes.GetCookies("Power_Mes"), 6);

            if (strPower.IndexOf("3_3") < 0)
            {
                MessageBox.Show(this.Page, "你没有该功能的权限...", "Body.aspx", "BACK");
            }

            base.OnPreLoad(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void BtnTogether_Click(object sender, EventArgs e)
        {
            //客户数据同步
            int intCount = SysBase.GetUserCount();
            // The progress file holds the number of pages already imported; empty content means
            // start at zero, and non-numeric content makes Convert.ToInt32 throw.
            int intNowIndex = string.IsNullOrEmpty(FileComm.ReadFiles(Server.MapPath("~/UpLoad/PageIndex.txt"))) ? 0 : Convert.ToInt32(FileComm.ReadFiles(Server.MapPath("~/UpLoad/PageIndex.txt")));

            DataTogther MyModel = new DataTogther();
            MyModel.TableName = " [user] ";
            MyModel.FieldList = " [id],[person],[sex],[name],[tel],[fax],[shouji] ,[email],[address],[yiubian],[qq],[qyurl],[ntime],[shengfen],[gjhy],[kefu] ";
            MyModel.Where = "";
            MyModel.Order = "[id] ASC ";
            MyModel.PageSize = 20;
            MyModel.PageIndex = intNowIndex;

            DataTable dtMes = null;

            string strID = string.Empty;

            // Ceiling division: with 45 source rows and a page size of 20, 45 % 20 = 5 > 0, so
            // PageCount = 45 / 20 + 1 = 3.
            int PageCount = intCount % MyModel.PageSize > 0 ? intCount / MyModel.PageSize + 1 : intCount / MyModel.PageSize;

            // Pages already imported are subtracted, so with 3 pages and a saved index of 1 the
            // loop runs twice and requests pages 2 and 3.
            PageCount = PageCount - intNowIndex;

            // One model object serves every row, and fields assigned once per page keep their
            // value across rows, so each row has to overwrite every field that varies per row.
            DataUserInfo InsertUserInfo = new DataUserInfo();
            
            for (int i = 0; i < PageCount; i++)
            {
                MyModel.PageSize = 20;
                // The requested page is one past the saved count, and intNowIndex advances only
                // after a page that returned rows.
                MyModel.PageIndex = intNowIndex + 1;

                dtMes = SysBase.DownData(MyModel, SqlHelper.sqlConnectionStringService);

                if (dtMes.Rows.Count > 0)
                {
                    InsertUserInfo.T_UserType = 1;
                    InsertUserInfo.T_UserFrom = 0;
                    InsertUserInfo.T_Remark = "";
                    InsertUserInfo.T_Province = "";
                    InsertUserInfo.T_City ="";
                    // T_UserID is 0 for every insert, the same value AddUserMes passes for a new
                    // record.
                    InsertUserInfo.T_UserID = 0;

                    for (int j = 0; j < dtMes.Rows.Count; j++)
                    {
                        InsertUserInfo.T_Person = dtMes.Rows[j]["person"].ToString();
                        InsertUserInfo.T_Sex = dtMes.Rows[j]["sex"].ToString();
                        InsertUserInfo.T_CompanyName = dtMes.Rows[j]["name"].ToString();
                        InsertUserInfo.T_Tel = dtMes.Rows[j]["tel"].ToString();
                        InsertUserInfo.T_Fax = dtMes.Rows[j]["fax"].ToString();
                        InsertUserInfo.T_Mobile = dtMes.Rows[j]["shouji"].ToString();
                        InsertUserInfo.T_Email = dtMes.Rows[j]["email"].ToString();                        
                        InsertUserInfo.T_Address = dtMes.Rows[j]["address"].ToString();
                        InsertUserInfo.T_PostCode = dtMes.Rows[j]["yiubian"].ToString();
                        InsertUserInfo.T_QQ = dtMes.Rows[j]["qq"].ToString();
                        InsertUserInfo.T_WebUrl = dtMes.Rows[j]["qyurl"].ToString();
                        // This overwrites the empty Province set above with the source shengfen
                        // column.
                        InsertUserInfo.T_Province = dtMes.Rows[j]["shengfen"].ToString();
                        InsertUserInfo.T_NowService = dtMes.Rows[j]["kefu"].ToString();
                        // A blank gjhy becomes level 0; a non-numeric value makes Convert.ToInt32
                        // throw.
                        InsertUserInfo.T_UserLeave = Convert.ToInt32(string.IsNullOrEmpty(dtMes.Rows[j]["gjhy"].ToString())?"0":dtMes.Rows[j]["gjhy"].ToString());
                        InsertUserInfo.T_DateTime = string.IsNullOrEmpty(dtMes.Rows[j]["ntime"].ToString()) ? DateTime.Now : Convert.ToDateTime(dtMes.Rows[j]["ntime"].ToString());
                        // T_NowService and T_UserState both derive from kefu and gjhy, so any row
                        // with a service name is stored with state 2.
                        InsertUserInfo.T_UserState =GetUserState(dtMes.Rows[j]["gjhy"].ToString(), dtMes.Rows[j]["kefu"].ToString());
                        
                        // The result is not checked, and the loop moves on to the next row either
                        // way.
                        SysBase.AddNewsData(InsertUserInfo, out strID);
                    }

                    // Progress is saved once per completed page, so a later click resumes at the
                    // first page whose count was not written.
                    SysBase.WriteFile(Server.MapPath("~/UpLoad/PageIndex.txt"), Convert.ToString(++intNowIndex));

                }
                dtMes.Clear();
                dtMes.Dispose();
            }

            // The script call CloaseOver() is sent to the browser once the loop has ended.
            MessageBox.myScriptMes(this.Page, "CloaseOver()", "Suess");

        }

        protected void BtnTogetherCom_Click(object sender, EventArgs e)
        {
            //企业数据同步
            int intCount = SysBase.GetComCount();
            // The company import keeps its own progress file, so the two imports track their
            // positions independently.
            int intNowIndex = string.IsNullOrEmpty(FileComm.ReadFiles(Server.MapPath("~/UpLoad/PageIndexCom.txt"))) ? 0 : Convert.ToInt32(FileComm.ReadFiles(Server.MapPath("~/UpLoad/PageIndexCom.txt")));

            DataTogther MyModel = new DataTogther();
            MyModel.TableName = " [scqy] ";
            MyModel.FieldList = " [id],[fddbr],[qyfzr],[zcdz],[qymc],[tel],[fax],[email],[scdz],[yiubian],[url],[fzrq],[sf] ";
            MyModel.Where = "";
            MyModel.Order = "[id] ASC ";
            MyModel.PageSize = 20;
            MyModel.PageIndex = intNowIndex;

            DataTable dtMes = null;

            string strID = string.Empty;

            int PageCount = intCount % MyModel.PageSize > 0 ? intCount / MyModel.PageSize + 1 : intCount / MyModel.PageSize;

            PageCount = PageCount - intNowIndex;

            DataUserInfo InsertUserinfo = new DataUserInfo();

            for (int i = 0; i < PageCount; i++)
            {
                MyModel.PageSize = 20;
                MyModel.PageIndex = intNowIndex + 1;

                dtMes = SysBase.DownData(MyModel, SqlHelper.sqlConnectionStringZYQY);

                if (dtMes.Rows.Count > 0)
                {
                    // Company rows carry no level, state or service name, so these are fixed at 0,
                    // 0 and empty for every row of the page.
                    InsertUserinfo.T_UserLeave = 0;
                    InsertUserinfo.T_UserState = 0;
                    InsertUserinfo.T_UserType = 1;
                    InsertUserinfo.T_UserFrom = 0;
                    InsertUserinfo.T_Remark = "";
                    InsertUserinfo.T_Province = "";
                    InsertUserinfo.T_City = "";
                    InsertUserinfo.T_UserID = 0;
                    InsertUserinfo.T_NowService = "";

                    for (int j = 0; j < dtMes.Rows.Count; j++)
                    {
                        // The qyfzr and fddbr columns are joined into one person field with a
                        // bracketed label between them; the address below joins zcdz and scdz the
                        // same way.
                        InsertUserinfo.T_Person = dtMes.Rows[j]["qyfzr"].ToString()+" [法人] "+dtMes.Rows[j]["fddbr"].ToString();                        
                        InsertUserinfo.T_CompanyName = dtMes.Rows[j]["qymc"].ToString();
                        InsertUserinfo.T_Tel = dtMes.Rows[j]["tel"].ToString();
                        InsertUserinfo.T_Fax = dtMes.Rows[j]["fax"].ToString();
                        InsertUserinfo.T_Email = dtMes.Rows[j]["email"].ToString();
                        InsertUserinfo.T_Address = dtMes.Rows[j]["zcdz"].ToString() + " [生产] " + dtMes.Rows[j]["scdz"].ToString();
                        InsertUserinfo.T_PostCode = dtMes.Rows[j]["yiubian"].ToString();
                        InsertUserinfo.T_WebUrl = dtMes.Rows[j]["url"].ToString();
                        InsertUserinfo.T_Province = dtMes.Rows[j]["sf"].ToString();
                        // A blank fzrq falls back to the current time, and an unparsable one makes
                        // Convert.ToDateTime throw.
                        InsertUserinfo.T_DateTime = string.IsNullOrEmpty(dtMes.Rows[j]["fzrq"].ToString()) ? DateTime.Now : Convert.ToDateTime(dtMes.Rows[j]["fzrq"].ToString());

                        SysBase.AddNewsData(InsertUserinfo, out strID);
                    }

                    SysBase.WriteFile(Server.MapPath("~/UpLoad/PageIndexCom.txt"), Convert.ToString(++intNowIndex));

                }
                dtMes.Clear();
                dtMes.Dispose();
            }
            MessageBox.myScriptMes(this.Page, "CloaseOver()", "Suess");
        }

        //注：判断客户状态
        private int GetUserState(string strGJHY, string strService)
        {
            // Returns 2 when gjhy is "1" or when any service name is present, and 0 otherwise; the
            // service check runs last and overrides the first, so ("0", "abc") gives 2, ("1", "")
            // also gives 2, and ("5", "") gives 0.
            int intTempState = 0;

            if (!string.IsNullOrEmpty(strGJHY))
            {
                if (strGJHY == "1")
                {
                    intTempState = 2;
                }
                else if (strGJHY == "0")
                {
                    intTempState = 0;
                }
                else
                { 
                    intTempState = 0;
                }
            }

            if (!string.IsNullOrEmpty(strService))
            {
                intTempState = 2;
            }
                        
            return intTempState;
        }
    }
}
