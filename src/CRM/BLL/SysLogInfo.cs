using System;
using System.Data;
using System.Data.SqlClient;
using CRM.Model;
using DBUtility;

namespace CRM.BLL
{
    /// <summary>
    /// SysLogInfo 系统日志
    /// </summary>
    public class SysLogInfo
    {
        /// <summary>
        /// 写入系统日志
        /// </summary>
        /// <param name="LogModel"></param>
        /// <returns></returns>
        public static bool EditLogInfo(T_SysLogInfo LogModel)
        {
            try
            {
                SqlParameter[] pram ={
                                         new SqlParameter("@T_LogIP",SqlDbType.VarChar,50),
                                         new SqlParameter("@T_LogNote",SqlDbType.NVarChar,500),
                                         new SqlParameter("@T_Remark",SqlDbType.NVarChar,100)
                                     };
                pram[0].Value = LogModel.T_LogIP;
                pram[1].Value = LogModel.T_LogNote;
                pram[2].Value = LogModel.T_Remark;
                return SqlHelper.ExecuteNonQuery(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "EditLogInfo", pram) > 0 ? true : false;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
