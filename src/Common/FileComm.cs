using System.IO;

namespace Common
{
    /// <summary>
    /// 文件读写
    /// </summary>
    public class FileComm
    {
        /// <summary>
        /// 读取文件内容，没有文件时返回空串
        /// </summary>
        public static string ReadFiles(string strPath)
        {
            return File.Exists(strPath) ? File.ReadAllText(strPath).Trim() : "";
        }

        /// <summary>
        /// 追加写入文件，文件或目录不存在时创建
        /// </summary>
        public static void WriteFile(string strPath, string strText)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(strPath));
            File.AppendAllText(strPath, strText);
        }
    }
}
