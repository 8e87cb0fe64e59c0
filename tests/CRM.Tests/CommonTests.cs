using Common;
using Xunit;

namespace CRM.Tests
{
    public class CommonTests
    {
        [Fact]
        public void PowersCookieRoundTripsAndMissingCookieHasNoPowers()
        {
            string strCookie = EncryptString.MyEncrypt("1_1,2_2,3_3", true);
            Assert.DoesNotContain("1_1", strCookie);
            Assert.Equal("1_1,2_2,3_3", EncryptString.DeMyEnncrypt(strCookie, 6));
            Assert.Equal("张三", EncryptString.DeMyEnncrypt(EncryptString.MyEncrypt("张三", true), 6));
            Assert.Equal("", EncryptString.DeMyEnncrypt("", 6));
            Assert.Equal("", EncryptString.DeMyEnncrypt("not-a-cookie", 6));
        }

        [Theory]
        [InlineData("1 or '1'='1'")]
        [InlineData("1;drop table T_UserInfo")]
        [InlineData("1 union select T_ServicePass from T_ServiceUser")]
        [InlineData("exec xp_cmdshell")]
        public void InjectionWordsAreCaught(string strValue)
        {
            Assert.True(CheckMes.CheckKeyWord(strValue));
        }

        [Theory]
        [InlineData("125")]
        [InlineData("张三")]
        [InlineData("CheckName")]
        [InlineData("Dropbox")]
        public void PlainValuesPass(string strValue)
        {
            Assert.False(CheckMes.CheckKeyWord(strValue));
        }

        [Fact]
        public void PasswordIsStoredAsMd5()
        {
            Assert.Equal("21232f297a57a5a743894a0e4a801fc3", EncryptString.EncryptMD5("admin"));
        }
    }
}
