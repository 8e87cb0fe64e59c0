using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
    /// <summary>
    /// 数据库访问类，连接字符串读自web.config的connectionStrings
    /// </summary>
    public class SqlHelper
    {
        public static readonly string sqlConnectionString = GetConnectionString("sqlConnectionString");
        public static readonly string sqlConnectionStringService = GetConnectionString("sqlConnectionStringService");
        public static readonly string sqlConnectionStringSELVENEX = GetConnectionString("sqlConnectionStringSELVENEX");
        public static readonly string sqlConnectionStringZYQY = GetConnectionString("sqlConnectionStringZYQY");

        private static string GetConnectionString(string strName)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[strName];
            return settings == null ? "" : settings.ConnectionString;
        }

        /// <summary>
        /// 执行命令，返回影响行数
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlCommand cmd = PrepareCommand(conn, cmdType, cmdText, cmdParms);
                int intCount = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return intCount;
            }
        }

        /// <summary>
        /// 执行命令，返回第一行第一列
        /// </summary>
        public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlCommand cmd = PrepareCommand(conn, cmdType, cmdText, cmdParms);
                object value = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return value;
            }
        }

        /// <summary>
        /// 执行命令，返回SqlDataReader，关闭时同时关闭连接
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
        {
            SqlConnection conn = new SqlConnection(connectionString);
            try
            {
                SqlCommand cmd = PrepareCommand(conn, cmdType, cmdText, cmdParms);
                SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return reader;
            }
            catch
            {
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// 执行命令，返回填充好的DataTable
        /// </summary>
        public static DataTable ExecuteTable(string connectionString, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlCommand cmd = PrepareCommand(conn, cmdType, cmdText, cmdParms);
                DataTable dt = new DataTable();
                new SqlDataAdapter(cmd).Fill(dt);
                cmd.Parameters.Clear();
                return dt;
            }
        }

        private static SqlCommand PrepareCommand(SqlConnection conn, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
        {
            conn.Open();
            SqlCommand cmd = new SqlCommand(cmdText, conn);
            cmd.CommandType = cmdType;
            if (cmdParms != null)
            {
                cmd.Parameters.AddRange(cmdParms);
            }
            return cmd;
        }
    }
}
