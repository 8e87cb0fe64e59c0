using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Common
{
    /// <summary>
    /// 密码与Cookie信息加密
    /// </summary>
    public class EncryptString
    {
        //AES密钥与向量在每次启动时随机生成，不写在代码里；启动前的Cookie解不开，按无权限处理
        private static readonly byte[] CryptKey = Aes.Create().Key;
        private static readonly byte[] CryptIV = Aes.Create().IV;

        /// <summary>
        /// MD5加密（32位十六进制），用于保存密码
        /// </summary>
        public static string EncryptMD5(string strValue)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(strValue ?? ""));
                StringBuilder strHash = new StringBuilder();
                foreach (byte b in hash)
                {
                    strHash.Append(b.ToString("x2"));
                }
                return strHash.ToString();
            }
        }

        /// <summary>
        /// 可逆加密，结果为十六进制串；blnRandom为true时在明文前加6位随机字符
        /// </summary>
        public static string MyEncrypt(string strValue, bool blnRandom)
        {
            string strText = (blnRandom ? GetMes.GetRandomNum(6) : "") + (strValue ?? "");
            using (Aes aes = Aes.Create())
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(CryptKey, CryptIV), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(strText);
                    cs.Write(data, 0, data.Length);
                }
                return BitConverter.ToString(ms.ToArray()).Replace("-", "");
            }
        }

        /// <summary>
        /// 解密MyEncrypt的结果并去掉前intSkip位；空串或无法解密时返回空串
        /// </summary>
        public static string DeMyEnncrypt(string strValue, int intSkip)
        {
            try
            {
                if (string.IsNullOrEmpty(strValue) || strValue.Length % 2 != 0)
                {
                    return "";
                }
                byte[] data = new byte[strValue.Length / 2];
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = Convert.ToByte(strValue.Substring(i * 2, 2), 16);
                }
                using (Aes aes = Aes.Create())
                {
                    byte[] plain = aes.CreateDecryptor(CryptKey, CryptIV).TransformFinalBlock(data, 0, data.Length);
                    string strText = Encoding.UTF8.GetString(plain);
                    return strText.Length < intSkip ? "" : strText.Substring(intSkip);
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
