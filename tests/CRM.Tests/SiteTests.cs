using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using CRM.BLL;
using Xunit;

namespace CRM.Tests
{
    // The running site (started by scripts/crm.sh test on http://127.0.0.1:8080), logged in as a user would.
    public class SiteTests
    {
        const string Site = "http://127.0.0.1:8080/";
        readonly CookieContainer cookies = new CookieContainer();

        HttpWebResponse Get(string strUrl, string strForm = null)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Site + strUrl);
            request.CookieContainer = cookies;
            request.AllowAutoRedirect = false;
            if (strForm != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(strForm);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                using (Stream stream = request.GetRequestStream()) stream.Write(data, 0, data.Length);
            }
            return (HttpWebResponse)request.GetResponse();
        }

        static string Text(HttpWebResponse response)
        {
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        // Posts the page's form with its hidden fields and these.
        HttpWebResponse Post(string strUrl, string strFields)
        {
            StringBuilder strForm = new StringBuilder(strFields);
            foreach (Match field in Regex.Matches(Text(Get(strUrl)), "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
            {
                strForm.Append("&" + field.Groups[1].Value + "=" + WebUtility.UrlEncode(field.Groups[2].Value));
            }
            return Get(strUrl, strForm.ToString());
        }

        // The captcha's code: at each position, the digit that drawn as Common.ValidateCode draws it comes closest.
        static string ReadCode(Bitmap captcha)
        {
            string strCode = "";
            using (Font font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold))
            using (Bitmap image = new Bitmap(60, 22))
            using (Graphics g = Graphics.FromImage(image))
            {
                for (int i = 0; i < 4; i++)
                {
                    long lngBest = long.MaxValue;
                    char chrBest = '0';
                    for (char chrDigit = '0'; chrDigit <= '9'; chrDigit++)
                    {
                        g.Clear(Color.White);
                        g.DrawString(strCode + chrDigit, font, Brushes.DarkBlue, 4, 2);
                        long lngDiff = 0;
                        for (int x = 0; x < 60; x++)
                            for (int y = 0; y < 22; y++) lngDiff += Math.Abs(image.GetPixel(x, y).R - captcha.GetPixel(x, y).R);
                        if (lngDiff < lngBest) { lngBest = lngDiff; chrBest = chrDigit; }
                    }
                    strCode += chrBest;
                }
            }
            return strCode;
        }

        void LogIn(string strName, string strPass)
        {
            string strCode;
            using (HttpWebResponse response = Get("VateImage.aspx"))
            using (MemoryStream stream = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(stream);
                using (Bitmap captcha = new Bitmap(stream)) strCode = ReadCode(captcha);
            }
            string strForm = "txtU_Name=" + WebUtility.UrlEncode(strName) + "&txtU_Pass=" + WebUtility.UrlEncode(strPass) + "&txtU_Check=" + strCode + "&BtnLogin=" + WebUtility.UrlEncode("登录");
            using (HttpWebResponse response = Post("Index.aspx", strForm))
            {
                Assert.EndsWith("Main.aspx", response.Headers["Location"]);
            }
        }

        [Fact]
        public void InjectionInQueryStringIsLoggedAndSentToErrorPage()
        {
            string strBefore = JobTests.MariaDB("CRM", "SELECT COUNT(*) FROM T_SysLogInfo");
            using (HttpWebResponse response = Get("GetMoreMes.aspx?UID=1%27%20or%20%271%27=%271"))
            {
                Assert.Equal(HttpStatusCode.Found, response.StatusCode);
                Assert.EndsWith("/Error.html", response.Headers["Location"]);
            }
            Assert.Equal(int.Parse(strBefore) + 1, int.Parse(JobTests.MariaDB("CRM", "SELECT COUNT(*) FROM T_SysLogInfo")));
        }

        [Fact]
        public void CaptchaIsAnImage()
        {
            using (HttpWebResponse response = Get("VateImage.aspx"))
            {
                Assert.Equal("image/png", response.ContentType);
                Assert.Equal(0x89, response.GetResponseStream().ReadByte());
            }
        }

        [Fact]
        public void EmptyLoginFormIsRefused()
        {
            Assert.Contains("登录信息不完整", Text(Post("Index.aspx", "txtU_Name=&txtU_Pass=&txtU_Check=&BtnLogin=" + WebUtility.UrlEncode("登录"))));
        }

        [Fact]
        public void FollowUpIsSavedOnlyToOwnLogAndCustomer()
        {
            string strOwn = JobTests.AddCustomer("蒋自己", "自己的公司"), strOther = JobTests.AddCustomer("沈别人", "别人的公司");
            JobTests.MariaDB("CRM", "INSERT INTO T_ServiceUser (T_ServiceName, T_PowerID, T_ServicePass, T_ServiceState) VALUES ('韩同事', 1, MD5('pass1'), 0)");
            string strAdmin = JobTests.ServiceID("admin"), strOtherStaff = JobTests.ServiceID("韩同事");
            ServiceUser.InsertWorkLog(strOwn, strAdmin);
            ServiceUser.InsertWorkLog(strOther, strOtherStaff);
            Assert.True(ServiceUser.UpdateUserIDByID(strOther, " SET T_NowService='韩同事',T_UserState=1 "));
            string strOtherLog = JobTests.First(ServiceUser.GetServiceWorkInfo(strOther, strOtherStaff), "T_SLogID");
            LogIn("admin", "admin888");

            // The page's hidden log id and customer id are the other staff member's.
            string strSave = "&BtnSaveWorkInfo=" + WebUtility.UrlEncode("保存跟进") + "&HT_SLogID=" + strOtherLog;
            Assert.Contains("iframeClose()", Text(Post("GetMoreMes.aspx?UID=" + strOwn, "txtNowWork=" + WebUtility.UrlEncode("已联系") + "&WorkState=RBing&HUserID=" + strOwn + strSave)));
            Post("GetMoreMes.aspx?UID=" + strOwn, "txtNowWork=&WorkState=RBFire&HUserID=" + strOther + strSave).Close();

            Assert.Contains("已联系", JobTests.First(ServiceUser.GetServiceWorkInfo(strOwn, strAdmin), "T_BusinessLogNote"));
            Assert.Equal("", JobTests.First(ServiceUser.GetServiceWorkInfo(strOther, strOtherStaff), "T_BusinessLogNote"));
            Assert.Equal("韩同事", JobTests.First(ServiceUser.GetServiceUserInfo(strOther), "T_NowService"));
        }

        [Fact]
        public void ManageMenuAndImportNeedPower33()
        {
            LogIn("admin", "admin888");
            string strMenu = Text(Get("Menu.aspx"));
            Assert.Contains("ServiceInfo.aspx", strMenu);
            Assert.Contains("UserPowerManage.aspx", strMenu);
            Assert.Contains("Data_Together.aspx", strMenu);

            JobTests.MariaDB("CRM", "INSERT INTO T_ServicePower (T_PowerName, T_PowerMes) VALUES ('销售', '1_1,2_1,3_1,3_2'); INSERT INTO T_ServiceUser (T_ServiceName, T_PowerID, T_ServicePass, T_ServiceState) VALUES ('李销售', LAST_INSERT_ID(), MD5('pass1'), 0)");
            LogIn("李销售", "pass1");
            strMenu = Text(Get("Menu.aspx"));
            Assert.Contains("ServiceWorkLog.aspx", strMenu);
            Assert.DoesNotContain("ServiceInfo.aspx", strMenu);
            Assert.DoesNotContain("UserPowerManage.aspx", strMenu);
            Assert.DoesNotContain("Data_Together.aspx", strMenu);
            Assert.Contains("你没有该功能的权限", Text(Get("Data_Together.aspx")));
        }

        [Fact]
        public void FollowUpIsListedWithStaffAndState()
        {
            string strUserID = JobTests.AddCustomer("周跟进", "跟进测试公司"), strAdmin = JobTests.ServiceID("admin");
            ServiceUser.InsertWorkLog(strUserID, strAdmin);
            ServiceUser.UpdateServiceWorkLog(JobTests.First(ServiceUser.GetServiceWorkInfo(strUserID, strAdmin), "T_SLogID"), "1", "失败");
            LogIn("admin", "admin888");
            Assert.Matches("周跟进</a></td>\\s*<td>跟进测试公司</td>\\s*<td>admin</td>\\s*<td><font color=red>谈判失败结束</font></td>", Text(Get("ServiceWorkLog.aspx")));
        }

        [Fact]
        public void MembersAndCompaniesAreImportedOnce()
        {
            JobTests.MariaDB("Service", "INSERT INTO \\`user\\` (person, sex, name, shengfen, gjhy, kefu) VALUES ('吴会员', '女', '会员一公司', '浙江', '1', ''), ('郑会员', '男', '会员二公司', '江苏', '0', ''), ('冯会员', '男', '会员三公司', '江苏', '', 'admin')");
            JobTests.MariaDB("ZYQY", "INSERT INTO scqy (fddbr, qyfzr, zcdz, qymc, scdz, sf) VALUES ('陈法人', '褚企业', '杭州', '企业一公司', '宁波', '浙江')");
            LogIn("admin", "admin888");
            string strMember = "BtnTogether=" + WebUtility.UrlEncode("同步会员数据"), strCompany = "BtnTogetherCom=" + WebUtility.UrlEncode("同步企业数据");
            Assert.Contains("CloaseOver()", Text(Post("Data_Together.aspx", strMember)));
            Assert.Contains("CloaseOver()", Text(Post("Data_Together.aspx", strCompany)));

            string strSql = "SELECT T_CompanyName, T_Address, T_Province, T_UserState, T_UserLeave, T_NowService, T_Person FROM T_UserInfo WHERE T_Person LIKE '%会员' OR T_Person LIKE '%法人%' ORDER BY T_UserID";
            string strImported = "会员一公司\t\t浙江\t2\t1\t\t吴会员\n会员二公司\t\t江苏\t0\t0\t\t郑会员\n会员三公司\t\t江苏\t2\t0\tadmin\t冯会员\n"
                + "企业一公司\t杭州 [生产] 宁波\t浙江\t0\t0\t\t褚企业 [法人] 陈法人";
            Assert.Equal(strImported, JobTests.MariaDB("CRM", strSql));

            // A second click adds nothing; once the members reach a second page, only that page is added.
            string strCount = JobTests.MariaDB("CRM", "SELECT COUNT(*) FROM T_UserInfo");
            Post("Data_Together.aspx", strMember).Close();
            Post("Data_Together.aspx", strCompany).Close();
            Assert.Equal(strCount, JobTests.MariaDB("CRM", "SELECT COUNT(*) FROM T_UserInfo"));
            JobTests.MariaDB("Service", "INSERT INTO \\`user\\` (person) SELECT CONCAT('续', seq) FROM seq_1_to_20");
            Post("Data_Together.aspx", strMember).Close();
            Assert.True(int.Parse(JobTests.MariaDB("CRM", "SELECT COUNT(*) FROM T_UserInfo")) > int.Parse(strCount));
            Assert.Equal(strImported, JobTests.MariaDB("CRM", strSql));
        }
    }
}
