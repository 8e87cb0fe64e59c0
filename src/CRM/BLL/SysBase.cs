/*
 * Static data-access helpers: each method fills a SqlParameter array from a model or its arguments
 * and hands it to SqlHelper, which runs a named stored procedure against one of its connection
 * strings. GetDataList and DownData return paged DataTables, and the two count methods return
 * scalar totals. AddNewsData saves a customer record after SubStringDATA cuts each text field to a
 * length limit. WriteFile does not touch the database; it overwrites a text file in GB2312
 * encoding. No state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DBUtility;
namespace CRM.BLL
{
    /// <summary>
    /// 系统级别数据操作类
    /// </summary>
    public class SysBase
    {
        #region System Method 系统级别函数

        /// <summary>
        /// 通过自定义分割函数进行分页
        /// </summary>
        /// <param name="DataModel">分割模型</param>
        /// <param name="Totail">返回的总数</param>
        /// <returns>返回页面数据</returns>
        public static DataTable GetDataList(Model.DataTogther DataModel, out int Totail)
        {
            DataTable dt = null;
            try
            {
                // The index assignments below depend on this order: parms[0] to parms[9] must stay
                // as listed, or values land in the wrong procedure parameters.
                SqlParameter[] parms =
               {
                    new SqlParameter("@TableName", SqlDbType.VarChar,200),
                    new SqlParameter("@FieldList",SqlDbType.VarChar,2000),
                    new SqlParameter("@PrimaryKey",SqlDbType.VarChar,100),
                    new SqlParameter("@Where",SqlDbType.VarChar,1000),
                    new SqlParameter("@Order",SqlDbType.VarChar,100),
                    new SqlParameter("@SortType",SqlDbType.Int),
                    new SqlParameter("@RecorderCount",SqlDbType.Int),
                    new SqlParameter("@PageSize",SqlDbType.Int),
                    new SqlParameter("@PageIndex",SqlDbType.Int),
                    new SqlParameter("@TotalCount",SqlDbType.Int),
              };

                parms[0].Value = DataModel.TableName;
                parms[1].Value = DataModel.FieldList;
                parms[2].Value = DataModel.PrimaryKey;
                parms[3].Value = DataModel.Where;
                parms[4].Value = DataModel.Order;
                parms[5].Value = DataModel.SortType;
                parms[6].Value = DataModel.RecorderCount;
                parms[7].Value = DataModel.PageSize;
                parms[8].Value = DataModel.PageIndex;
                // @TotalCount is the only output and gets no input value; the procedure fills it
                // while building the page.
                parms[9].Direction = ParameterDirection.Output;
                dt = SqlHelper.ExecuteTable(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "DataPageList", parms);
                // This is read after ExecuteTable has run, because the output is set only by
                // execution. Convert.ToInt32 throws if the procedure leaves the value as DBNull,
                // and the catch below rethrows that exception.
                Totail = Convert.ToInt32(parms[9].Value);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 通过自定义分割函数进行下载
        /// </summary>
        /// <param name="DataModel">分割模型</param>
        /// <param name="Constr">数据库连接字符串</param>
        /// <returns></returns>
        public static DataTable DownData(Model.DataTogther DataModel, string Constr)
        {
            try
            {
                // Unlike GetDataList, there is no @PrimaryKey, @SortType or @RecorderCount here,
                // and Constr chooses the database instead of SqlHelper.sqlConnectionString.
                SqlParameter[] parms =
               {
                    new SqlParameter("@TableName",SqlDbType.VarChar,200),
                    new SqlParameter("@FieldList",SqlDbType.VarChar,2000),
                    new SqlParameter("@Where",SqlDbType.VarChar,1000),
                    new SqlParameter("@Order",SqlDbType.VarChar,100),
                    new SqlParameter("@PageSize", SqlDbType.Int),
                    new SqlParameter( "@PageIndex",SqlDbType.Int ),
                    new SqlParameter("@MaxPage", SqlDbType.SmallInt),
                    new SqlParameter("@TotalCount",SqlDbType.Int ),
                    new SqlParameter("@Descript",SqlDbType.VarChar,100),
              };

                parms[0].Value = DataModel.TableName;
                parms[1].Value = DataModel.FieldList;
                parms[2].Value = DataModel.Where;
                parms[3].Value = DataModel.Order;
                parms[4].Value = DataModel.PageSize;
                parms[5].Value = DataModel.PageIndex;
                // @MaxPage, @TotalCount and @Descript are set by the procedure, but only the table
                // is returned, so their values stay in parms.
                parms[6].Direction = ParameterDirection.Output;
                parms[7].Direction = ParameterDirection.Output;
                parms[8].Direction = ParameterDirection.Output;
                return SqlHelper.ExecuteTable(Constr, CommandType.StoredProcedure, "DataToghter", parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 获取用户信息统计
        /// </summary>
        /// <returns></returns>
        public static int GetUserCount()
        {
            try
            {
                // Null is passed as the parameter list, so the procedure gets no inputs. A null
                // scalar becomes 0 through Convert.ToInt32, while a DBNull scalar throws.
                return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.sqlConnectionStringService, CommandType.StoredProcedure, "PRO_GetUserCount", null));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取用单位统计数量
        /// </summary>
        /// <returns></returns>
        public static int GetComCount()
        {
            try
            {
                // This follows the GetUserCount pattern but uses sqlConnectionStringSELVENEX.
                return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.sqlConnectionStringSELVENEX, CommandType.StoredProcedure, "PRO_GetCpanyCount", null));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 把客户信息插入到数据库并返回影响行数
        /// </summary>
        /// <param name="DataModel">客户信息表</param>
        /// <param name="NewUserID">返回新的客户编号</param>
        /// <returns></returns>
        public static bool AddNewsData(Model.DataUserInfo DataModel, out string NewUserID)
        {
            bool flag = false;
            // There is no try/catch here, so SqlHelper errors reach the caller directly, and
            // NewUserID is assigned only when execution completes.
            SqlParameter[] parms =
            {
                new SqlParameter("@T_Person",SqlDbType.NChar,50),
                new SqlParameter("@T_Sex",SqlDbType.NChar,50),          
                new SqlParameter("@T_Tel",SqlDbType.NChar,50),
                new SqlParameter("@T_Fax",SqlDbType.NChar,50),
                new SqlParameter("@T_Mobile",SqlDbType.NChar,100),
                new SqlParameter("@T_Email",SqlDbType.NChar,50),
                new SqlParameter("@T_Province",SqlDbType.NChar,10),
                new SqlParameter("@T_City", SqlDbType.NChar, 10),
                new SqlParameter("@T_CompanyName", SqlDbType.NChar,50),
                new SqlParameter("@T_Address", SqlDbType.NChar, 200),
                new SqlParameter("@T_PostCode", SqlDbType.NChar, 50),
                new SqlParameter("@T_QQ", SqlDbType.NChar, 50),
                new SqlParameter("@T_WebUrl", SqlDbType.NChar, 50),
                new SqlParameter("@T_UserType",SqlDbType.TinyInt,1),
                new SqlParameter("@T_UserLeave",SqlDbType.TinyInt,1),
                new SqlParameter("@T_UserFrom",SqlDbType.TinyInt,1),
                new SqlParameter("@T_UserState",SqlDbType.TinyInt,1),
                new SqlParameter("@T_DateTime",SqlDbType.DateTime),
                new SqlParameter("@T_Remark",SqlDbType.NChar,500),
                new SqlParameter("@T_UserID",SqlDbType.Int),
                new SqlParameter("@T_NowService", SqlDbType.NChar,10), 
                new SqlParameter("@T_User", SqlDbType.VarChar,10),
            };

            // SubStringDATA cuts each text field to a fixed length and sends null or empty fields
            // as empty strings. Example: a 60-character T_Person keeps its first 50 characters.
            parms[0].Value = SubStringDATA(DataModel.T_Person, 50);
            parms[1].Value = SubStringDATA(DataModel.T_Sex, 10);
            parms[2].Value = SubStringDATA(DataModel.T_Tel, 300);
            parms[3].Value = SubStringDATA(DataModel.T_Fax, 300);
            parms[4].Value = SubStringDATA(DataModel.T_Mobile, 300);
            parms[5].Value = SubStringDATA(DataModel.T_Email, 50);
            parms[6].Value = SubStringDATA(DataModel.T_Province, 10);
            parms[7].Value = SubStringDATA(DataModel.T_City, 10);
            parms[8].Value = SubStringDATA(DataModel.T_CompanyName, 100);
            parms[9].Value = SubStringDATA(DataModel.T_Address, 200);
            parms[10].Value = SubStringDATA(DataModel.T_PostCode, 10);
            parms[11].Value = SubStringDATA(DataModel.T_QQ, 50);
            parms[12].Value = SubStringDATA(DataModel.T_WebUrl, 50);
            parms[13].Value = DataModel.T_UserType;
            parms[14].Value = DataModel.T_UserLeave;
            parms[15].Value = DataModel.T_UserFrom;
            parms[16].Value = DataModel.T_UserState;
            // The record time comes from the web server clock at save time, not from DataModel.
            parms[17].Value = DateTime.Now;
            parms[18].Value = SubStringDATA(DataModel.T_Remark, 50);
            parms[19].Value = DataModel.T_UserID;
            parms[20].Value = DataModel.T_NowService;
            // @T_User gets no input; it carries the new customer number back.
            parms[21].Direction = ParameterDirection.Output;
            // Success means the procedure reported at least one affected row. A count of 0 or a
            // negative count gives false even without an exception.
            flag = SqlHelper.ExecuteNonQuery(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "EditNewUserInfo", parms) > 0 ? true : false;
            // This is read after execution and turned into text. If the output was left unset,
            // DBNull.ToString gives an empty string rather than a number.
            NewUserID = parms[21].Value.ToString();
            return flag;
        }
        /// <summary>
        /// 截取数据长度
        /// </summary>
        private static string SubStringDATA(string oldStr, int Len)
        {
            // Null and empty input both return "", so no null reaches a parameter through this
            // method.
            if (string.IsNullOrEmpty(oldStr))
            {
                return "";
            }
            else
            {
                // When the input is longer than Len, only the first Len characters are kept;
                // otherwise it is returned unchanged. Example: "abcdef" with Len 4 gives "abcd",
                // and with Len 10 gives "abcdef".
                return oldStr.Length > Len ? oldStr.Substring(0, Len) : oldStr;
            }
        }
        #endregion

        #region 文件系列函数
        /// <summary>
        /// 创建文件并写人内容
        /// </summary>
        /// <param name="Path">文件物理路径</param>
        /// <param name="Strings"></param>
        public static void WriteFile(string Path, string Strings)
        {
            // A missing file is created empty, and its stream is closed at once so the writer
            // below can open the same path. If the directory is missing, File.Create throws.
            if (!System.IO.File.Exists(Path))
            {
                System.IO.FileStream f = System.IO.File.Create(Path);
                f.Close();
            }
            // append is false, so earlier contents are replaced. The text is encoded as GB2312,
            // and WriteLine adds a line terminator after it.
            System.IO.StreamWriter f2 = new System.IO.StreamWriter(Path, false, System.Text.Encoding.GetEncoding("gb2312"));
            f2.WriteLine(Strings);
            f2.Close();
            f2.Dispose();
        }
        #endregion
    }
}
