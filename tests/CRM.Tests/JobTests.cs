using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using CRM.BLL;
using CRM.Model;
using DBUtility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CRM.Tests
{
    // Each job as the pages call it: ServiceUser, SysBase and SysLogInfo over SqlClient,
    // the SQL Server stand-in and MariaDB (started by scripts/crm.sh test).
    public class JobTests
    {
        internal static string First(SqlDataReader reader, string strField)
        {
            using (reader)
            {
                return reader.Read() ? reader[strField].ToString() : null;
            }
        }

        internal static string ServiceID(string strName)
        {
            using (SqlDataReader reader = ServiceUser.GetAllServiceUserInfo(""))
            {
                while (reader.Read())
                {
                    if (reader["T_ServiceName"].ToString().Trim() == strName) return reader["T_ServiceID"].ToString();
                }
            }
            return null;
        }

        internal static string AddCustomer(string strPerson, string strCompany)
        {
            DataUserInfo model = new DataUserInfo { T_Person = strPerson, T_CompanyName = strCompany, T_Sex = "男", T_Province = "北京", T_NowService = "" };
            string strID;
            Assert.True(SysBase.AddNewsData(model, out strID));
            return strID;
        }

        static DataTable Customers(string strWhere, out int intTotal)
        {
            DataTogther model = new DataTogther { TableName = " T_UserInfo ", FieldList = " * ", PrimaryKey = " T_UserID ", Order = " T_UserID ASC ", Where = strWhere, PageSize = 10, PageIndex = 1 };
            return SysBase.GetDataList(model, out intTotal);
        }

        internal static string MariaDB(string strDatabase, string strSql)
        {
            ProcessStartInfo info = new ProcessStartInfo("mariadb", "-N " + strDatabase + " -e \"" + strSql + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(info))
            {
                string strOutput = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                return strOutput.Trim();
            }
        }

        [Fact]
        public void LogIn()
        {
            using (SqlDataReader reader = ServiceUser.UserLogin("admin", "admin888"))
            {
                Assert.True(reader.Read());
                Assert.Equal("1_1,1_2,1_3,2_1,2_2,2_3,3_1,3_2,3_3", reader["T_PowerMes"].ToString());
            }
            using (SqlDataReader reader = ServiceUser.UserLogin("admin", "wrong"))
            {
                Assert.False(reader.HasRows);
            }
        }

        [Fact]
        public void StaffAreAddedEditedCheckedAndDeleted()
        {
            T_ServiceUser staff = new T_ServiceUser { T_ServiceName = "王小明", T_PowerID = 1, T_ServicePass = Common.EncryptString.EncryptMD5("pass1"), T_ServiceState = 0, T_ServiceID = "" };
            Assert.True(ServiceUser.EditServiceUserInfo(staff));
            Assert.Equal("1", ServiceUser.CheckServiceName("王小明"));
            staff.T_ServiceID = ServiceID("王小明");
            staff.T_ServiceTel = "13812345678";
            staff.T_ServiceMail = "wang.xiaoming@example.com";
            staff.T_ServicePass = "";
            Assert.True(ServiceUser.EditServiceUserInfo(staff));
            Assert.Equal("13812345678", First(ServiceUser.GetAllServiceUserInfo(staff.T_ServiceID), "T_ServiceTel").Trim());
            Assert.Equal("wang.xiaoming@example.com", First(ServiceUser.GetAllServiceUserInfo(staff.T_ServiceID), "T_ServiceMail").Trim());
            Assert.NotNull(First(ServiceUser.UserLogin("王小明", "pass1"), "T_ServiceID"));

            Assert.True(ServiceUser.UpdateUserPass(staff.T_ServiceID, "reset2"));
            Assert.False(ServiceUser.UpdateUserPass(staff.T_ServiceID, "pass1", "new3"));
            Assert.True(ServiceUser.UpdateUserPass(staff.T_ServiceID, "reset2", "new3"));
            Assert.NotNull(First(ServiceUser.UserLogin("王小明", "new3"), "T_ServiceID"));

            Assert.True(ServiceUser.DelServiceUserByID(staff.T_ServiceID));
            Assert.Equal("0", ServiceUser.CheckServiceName("王小明"));
        }

        [Fact]
        public void RolesAreAddedEditedAndDeleted()
        {
            Assert.True(ServiceUser.UpdatePowerMes(new T_ServicePower { T_PowerID = "", T_PowerName = "客服", T_PowerMes = "1_1", T_Remark = "" }));
            string strPowerID = null;
            using (SqlDataReader reader = ServiceUser.GetPowerInfo(""))
            {
                while (reader.Read()) if (reader["T_PowerName"].ToString().Trim() == "客服") strPowerID = reader["T_PowerID"].ToString();
            }
            Assert.True(ServiceUser.UpdatePowerMes(new T_ServicePower { T_PowerID = strPowerID, T_PowerName = "客服", T_PowerMes = "1_1,2_1", T_Remark = "" }));
            Assert.Equal("1_1,2_1", First(ServiceUser.GetPowerInfo(strPowerID), "T_PowerMes").Trim());
            Assert.True(ServiceUser.DelPowerInfo(strPowerID));
            Assert.Null(First(ServiceUser.GetPowerInfo(strPowerID), "T_PowerID"));
        }

        [Fact]
        public void CustomersAreAddedSearchedAssignedFollowedUpAndDeleted()
        {
            string strFirst = AddCustomer("赵一", "上海测试公司"), strSecond = AddCustomer("钱二", "上海测试公司");
            Assert.Equal(int.Parse(strFirst) + 1, int.Parse(strSecond));
            int intTotal;
            DataTable dt = Customers(" (T_Person like '%赵一%' or T_CompanyName like '%赵一%')", out intTotal);
            Assert.Equal(1, intTotal);
            Assert.Equal("上海测试公司", dt.Rows[0]["T_CompanyName"].ToString());

            string strAdmin = ServiceID("admin"), strIDs = strFirst + "," + strSecond;
            Assert.True(ServiceUser.UpdateUserIDByID(strIDs, " SET  T_NowService='admin',T_UserState=1 "));
            ServiceUser.InsertWorkLog(strIDs, strAdmin);
            Customers(" T_CompanyName='上海测试公司' AND T_UserState=1 ", out intTotal);
            Assert.Equal(2, intTotal);
            string strLogID = First(ServiceUser.GetServiceWorkInfo(strFirst, strAdmin), "T_SLogID");
            Assert.NotNull(First(ServiceUser.GetServiceWorkInfo(strSecond, strAdmin), "T_SLogID"));

            ServiceUser.UpdateServiceWorkLog(strLogID, "0", "第一次");
            ServiceUser.UpdateServiceWorkLog(strLogID, "2", "成交了");
            Assert.Equal("第一次成交了", First(ServiceUser.GetServiceWorkInfo(strFirst, strAdmin), "T_BusinessLogNote"));
            Assert.Equal("2", First(ServiceUser.GetServiceUserInfo(strFirst), "T_UserState"));
            Assert.Contains("成交客户", BaseClass.Common.UserState(2, "admin"));

            ServiceUser.UpdateServiceWorkLog(First(ServiceUser.GetServiceWorkInfo(strSecond, strAdmin), "T_SLogID"), "1", "失败");
            ServiceUser.UpdateUserState(strSecond);
            Assert.Equal("0", First(ServiceUser.GetServiceUserInfo(strSecond), "T_UserState"));
            Assert.Equal("", First(ServiceUser.GetServiceUserInfo(strSecond), "T_NowService"));

            Assert.True(ServiceUser.DelUserIDByID(strIDs));
            Assert.Null(First(ServiceUser.GetServiceUserInfo(strFirst), "T_UserID"));
        }

        [Fact]
        public void SystemLogIsWritten()
        {
            Assert.True(SysLogInfo.EditLogInfo(new T_SysLogInfo { T_LogIP = "127.0.0.1", T_LogNote = "测试", T_Remark = "" }));
        }

        [Fact]
        public void OlderMembersAreCountedAndPaged()
        {
            int intBefore = SysBase.GetUserCount();
            MariaDB("Service", "INSERT INTO \\`user\\` (person, name) VALUES ('孙三', '旧会员公司')");
            Assert.Equal(intBefore + 1, SysBase.GetUserCount());
            DataTogther model = new DataTogther { TableName = " [user] ", FieldList = " [id],[person],[name] ", Where = "", Order = "[id] DESC ", PageSize = 20, PageIndex = 1 };
            DataTable dt = SysBase.DownData(model, SqlHelper.sqlConnectionStringService);
            Assert.Equal("孙三", dt.Rows[0]["person"].ToString());
        }
    }
}
