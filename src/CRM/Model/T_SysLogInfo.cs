namespace CRM.Model
{
    /// <summary>
    /// T_SysLogInfo:系统日志实体类
    /// </summary>
    [System.Serializable]
    public class T_SysLogInfo
    {
        public T_SysLogInfo()
        { }
        #region Model
        private string _t_logip;
        private string _t_lognote;
        private string _t_remark;
        public string T_LogIP
        {
            set { _t_logip = value; }
            get { return _t_logip; }
        }
        public string T_LogNote
        {
            set { _t_lognote = value; }
            get { return _t_lognote; }
        }
        public string T_Remark
        {
            set { _t_remark = value; }
            get { return _t_remark; }
        }
        #endregion Model

    }
}
