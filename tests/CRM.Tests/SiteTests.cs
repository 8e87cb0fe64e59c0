using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace CRM.Tests
{
    // The running site (started by scripts/crm.sh test on http://127.0.0.1:8080), where no login is needed.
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
            string strPage = Text(Get("Index.aspx"));
            StringBuilder strForm = new StringBuilder("txtU_Name=&txtU_Pass=&txtU_Check=&BtnLogin=" + WebUtility.UrlEncode("登录"));
            foreach (Match field in Regex.Matches(strPage, "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
            {
                strForm.Append("&" + field.Groups[1].Value + "=" + WebUtility.UrlEncode(field.Groups[2].Value));
            }
            Assert.Contains("登录信息不完整", Text(Get("Index.aspx", strForm.ToString())));
        }
    }
}
