using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CRM.Model;
using DBUtility;
using Common;
using CRM.BaseClass;

namespace CRM.BLL
{
    /// <summary>
    /// ServiceUser 的摘要说明
    /// </summary>
    public class ServiceUser
    {
        /// <summary>
        /// 登录系统
        /// </summary>
        /// <param name="strUserName">用户名</param>
        /// <param name="strPass">密码</param>
        /// <returns></returns>
        public static SqlDataReader UserLogin(string strUserName, string strPass)
        {
            try
            {
                SqlParameter[] pram ={
                                     new SqlParameter("@T_ServiceName",SqlDbType.VarChar,10),
                                     new SqlParameter("@T_ServicePass",SqlDbType.VarChar,100)
                                 };

                pram[0].Value = strUserName;
                pram[1].Value = EncryptString.EncryptMD5(strPass);
                return SqlHelper.ExecuteReader(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "CheckUserLogin", pram);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 更新用户为空闲状态
        /// </summary>
        public static void UpdateUserState(string strUserID)
        {
            try
            {
                SqlParameter[] pram ={
                                     new SqlParameter("@T_UserID",SqlDbType.VarChar,10)
                                 };

                pram[0].Value = strUserID;
                SqlHelper.ExecuteNonQuery(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "UpdateUserFree", pram);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// 修改客服跟进记录
        /// </summary>
        /// <param name="strLogID"></param>
        /// <param name="strState"></param>
        /// <param name="strNote"></param>
        public static void UpdateServiceWorkLog(string strLogID, string strState, string strNote)
        {
            try
            {
                SqlParameter[] pram ={
                                     new SqlParameter("@T_SLogID",SqlDbType.VarChar,10),
                                     new SqlParameter("@T_SLogState",SqlDbType.VarChar,10),
                                     new SqlParameter("@T_BusinessLogNote",SqlDbType.NVarChar,2000)
                                 };

                pram[0].Value = strLogID;
                pram[1].Value = strState;
                pram[2].Value = strNote;
                SqlHelper.ExecuteNonQuery(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "UpdateServiceWorkLog", pram);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// 取得跟进状态
        /// </summary>
        /// <param name="T_UserID"></param>
        /// <param name="T_ServiceID"></param>
        /// <returns></returns>
        public static SqlDataReader GetServiceWorkInfo(string T_UserID, string T_ServiceID)
        {
            try
            {
                SqlParameter[] pram ={ 
                                        new SqlParameter("@T_UserID",SqlDbType.Char,10),
                                           new SqlParameter("@T_ServiceID",SqlDbType.Char,10)
                                     };
                pram[0].Value = T_UserID;
                pram[1].Value = T_ServiceID;
                return SqlHelper.ExecuteReader(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "GetServiceWorkInfoByID", pram);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// 取得用户信息
        /// </summary>
        /// <param name="T_UserID"></param>
        /// <returns></returns>
        public static SqlDataReader GetServiceUserInfo(string T_UserID)
        {
            try
            {
                SqlParameter[] pram ={
                                         new SqlParameter("@T_UserID",SqlDbType.Char,10)
                                     };
                pram[0].Value = T_UserID;
                return SqlHelper.ExecuteReader(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "GetServiceUserInfoByID", pram);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 更新客服权限
        /// </summary>
        /// <param name="PowerModel"></param>
        /// <returns></returns>
        public static bool UpdatePowerMes(T_ServicePower PowerModel)
        {
            try
            {
                SqlParameter[] pram ={
                                        new SqlParameter("@T_PowerID",SqlDbType.Char,10),
                                        new SqlParameter("@T_PowerName",SqlDbType.NChar,10),
                                        new SqlParameter("@T_PowerMes",SqlDbType.Char,100),
                                        new SqlParameter("@T_Remark",SqlDbType.NChar,50)
                                     };
                pram[0].Value = PowerModel.T_PowerID;
                pram[1].Value = PowerModel.T_PowerName;
                pram[2].Value = PowerModel.T_PowerMes;
                pram[3].Value = PowerModel.T_Remark;
                return SqlHelper.ExecuteNonQuery(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "EditUserPowerMes", pram) > 0 ? true : false;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// 得到权限信息
        /// </summary>
        /// <param name="strPID"></param>
        /// <returns></returns>
        public static SqlDataReader GetPowerInfo(string strPID)
        {
            try
            {
                SqlParameter[] pram ={
                                       new SqlParameter("@T_PowerID",SqlDbType.Char,10)
                                     };
                pram[0].Value = strPID;
                return SqlHelper.ExecuteReader(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "GetPowerUserInfoByID", pram);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// 删除权限根据ID
        /// </summary>
        /// <param name="strPID"></param>
        /// <returns></returns>
        public static bool DelPowerInfo(string strPID)
        {
            try
            {
                SqlParameter[] pram ={
                                       new SqlParameter("@T_PowerID",SqlDbType.Char,10)
                                     };
                pram[0].Value = strPID;
                return SqlHelper.ExecuteNonQuery(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "DelPowerUserInfoByID", pram) > 0 ? true : false;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// 更新客服[T_ServiceName,T_ServicePass,T_ServiceMail,T_ServiceQQ,T_ServiceTel,T_ServiceAdress,T_ServicebirthDay,T_ServiceState,T_Remark,T_ServiceID]
        /// </summary>
        /// <param name="ServiceModel"></param>
        /// <returns></returns>
        public static bool EditServiceUserInfo(T_ServiceUser ServiceModel)
        {
            try
            {
                SqlParameter[] pram ={
                                         new SqlParameter("@T_ServiceName",SqlDbType.NChar,10),
                                         new SqlParameter("@T_PowerID",SqlDbType.Int),
                                         new SqlParameter("@T_ServicePass",SqlDbType.Char,100),
                                         new SqlParameter("@T_ServiceMail",SqlDbType.Char,50),
                                         new SqlParameter("@T_ServiceQQ",SqlDbType.Char,10),
                                         new SqlParameter("@T_ServiceTel",SqlDbType.Char,50),
                                         new SqlParameter("@T_ServiceAdress",SqlDbType.NChar,100),
                                         new SqlParameter("@T_ServicebirthDay",SqlDbType.NChar,10),
                                         new SqlParameter("@T_ServiceState",SqlDbType.TinyInt),
                                         new SqlParameter("@T_Remark",SqlDbType.NChar,50),
                                         new SqlParameter("@T_ServiceID",SqlDbType.NChar,10)
                                     };
                pram[0].Value = ServiceModel.T_ServiceName;
                pram[1].Value = ServiceModel.T_PowerID;
                pram[2].Value = ServiceModel.T_ServicePass;
                pram[3].Value = ServiceModel.T_ServiceMail;
                pram[4].Value = ServiceModel.T_ServiceQQ;
                pram[5].Value = ServiceModel.T_ServiceTel;
                pram[6].Value = ServiceModel.T_ServiceAdress;
                pram[7].Value = ServiceModel.T_ServicebirthDay;
                pram[8].Value = ServiceModel.T_ServiceState;
                pram[9].Value = ServiceModel.T_Remark;
                pram[10].Value = ServiceModel.T_ServiceID;
                return SqlHelper.ExecuteNonQuery(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "EditServiceUserInfo", pram) > 0 ? true : false;

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// 删除客服根据客服ID
        /// </summary>
        /// <param name="stServiceID"></param>
        /// <returns></returns>
        public static bool DelServiceUserByID(string stServiceID)
        {
            try
            {
                SqlParameter[] pram ={
                                         new SqlParameter("@T_ServiceID",SqlDbType.Char,10)
                                     };
                pram[0].Value = stServiceID;
                return SqlHelper.ExecuteNonQuery(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "DelServiceUserInfo", pram) > 0 ? true : false;

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// 验证昵称是不是已经使用
        /// </summary>
        /// <param name="strServiceName"></param>
        /// <returns></returns>
        public static string CheckServiceName(string strServiceName)
        {
            try
            {
                SqlParameter[] pram ={ new SqlParameter("@T_ServiceName",SqlDbType.VarChar,10)};
                pram[0].Value = strServiceName;
                return SqlHelper.ExecuteScalar(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "CheckServiceName", pram).ToString();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 客户分配
        /// </summary>
        /// <param name="strUserID"></param>
        /// <param name="strServiceID"></param>
        public static void InsertWorkLog(string strUserID, string strServiceID)
        {
            string[] arrUserID = null;
            if (strUserID.IndexOf(",") > 0)
            {
                arrUserID = strUserID.Split(',');
            }
            try
            {
                SqlParameter[] pram ={ 
                                        new SqlParameter("@T_UserID",SqlDbType.VarChar,10),
                                          new SqlParameter("@T_ServiceID",SqlDbType.VarChar,10)
                                     };
                pram[1].Value = strServiceID;
                if (strUserID.IndexOf(",") > 0)
                {
                    for (int i = 0; i < arrUserID.Length; i++)
                    {
                        pram[0].Value = arrUserID[i];
                        SqlHelper.ExecuteNonQuery(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "InsertWorkLog", pram);
                    }
                }
                else
                {
                    pram[0].Value = strUserID;
                    SqlHelper.ExecuteNonQuery(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "InsertWorkLog", pram);
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        #region 客户信息取得
        /// <summary>
        /// 取得客服指派信息
        /// </summary>
        /// <param name="strServiceID"></param>
        /// <returns></returns>
        public static SqlDataReader GetAllServiceUserInfo(string strServiceID)
        {
            try
            {
                SqlParameter[] pram ={
                                         new SqlParameter("@T_ServiceID",SqlDbType.VarChar,10)
                                     };
                pram[0].Value = strServiceID;
                return SqlHelper.ExecuteReader(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "GetServiceUserInfo", pram);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 重置用户密码
        /// </summary>
        /// <param name="strServiceID"></param>
        /// <param name="strNewPass"></param>
        /// <returns></returns>
        public static bool UpdateUserPass(string strServiceID, string strNewPass)
        {
            try
            {
                SqlParameter[] pram =
                    {
                        new SqlParameter("@T_ServiceID",SqlDbType.VarChar,10),                        
                        new SqlParameter("@T_NewPass",SqlDbType.VarChar,100)
                    };

                pram[0].Value = strServiceID;
                pram[1].Value = Common.EncryptString.EncryptMD5(strNewPass);

                return SqlHelper.ExecuteNonQuery(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "ResetUserPass", pram) > 0 ? true : false;
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// 更新用户密码[T_ServiceID,T_ServicePass,T_NewPass]
        /// </summary>
        /// <param name="strServiceID"></param>
        /// <param name="strServicePass"></param>
        /// <param name="strNewPass"></param>
        /// <returns></returns>
        public static bool UpdateUserPass(string strServiceID, string strServicePass, string strNewPass)
        {
            try
            {
                SqlParameter[] pram =
                    {
                        new SqlParameter("@T_ServiceID",SqlDbType.VarChar,10),
                        new SqlParameter("@T_ServicePass",SqlDbType.VarChar,100),
                        new SqlParameter("@T_NewPass",SqlDbType.VarChar,100)
                    };

                pram[0].Value = strServiceID;
                pram[1].Value = Common.EncryptString.EncryptMD5(strServicePass);
                pram[2].Value = Common.EncryptString.EncryptMD5(strNewPass);

                return SqlHelper.ExecuteNonQuery(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "UpdateUserPass", pram) > 0 ? true : false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        /// <summary>
        /// 删除用户根据ID
        /// </summary>
        /// <param name="strUserID"></param>
        /// <returns></returns>
        public static bool DelUserIDByID(string strUserID)
        {
            try
            {
                SqlParameter[] pram ={
                                         new SqlParameter("@T_UserID",SqlDbType.Char,1000)
                                     };
                pram[0].Value = strUserID;
                return SqlHelper.ExecuteNonQuery(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "DelUserInfo", pram) > 0 ? true : false;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// 更新沟通状态
        /// </summary>
        /// <param name="strUserID"></param>
        /// <param name="strUpdateMes"></param>
        /// <returns></returns>
        public static bool UpdateUserIDByID(string strUserID, string strUpdateMes)
        {
            try
            {
                SqlParameter[] pram ={
                                         new SqlParameter("@T_UserID",SqlDbType.Char,1000),new SqlParameter("@T_UpdateMes",SqlDbType.Char,100)
                                     };
                pram[0].Value = strUserID;
                pram[1].Value = strUpdateMes;
                return SqlHelper.ExecuteNonQuery(SqlHelper.sqlConnectionString, CommandType.StoredProcedure, "UpdateUserStateInfo", pram) > 0 ? true : false;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
