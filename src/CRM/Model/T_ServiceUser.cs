/*
 * A serializable data holder for one service user record. Each public property stores and returns
 * its private backing field with no checks or conversion, so any value a caller assigns is kept
 * exactly as given.
 */
namespace CRM.Model
{
    /// <summary>
    /// T_ServiceUser:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [System.Serializable]
    public class T_ServiceUser
    {
        /// <summary>
        /// Every field keeps its default: strings are null, T_PowerID is 0, and the two nullable
        /// fields are null.
        /// </summary>
        public T_ServiceUser()
        { }
        #region Model
        private string _t_serviceid;
        private string _t_servicename;
        /// <summary>
        /// This field is non-nullable, so an object never given a power id reports 0 rather than
        /// null.
        /// </summary>
        private int _t_powerid;
        private string _t_servicepass;
        private string _t_servicemail;
        private string _t_serviceqq;
        private string _t_servicetel;
        private string _t_serviceadress;
        /// <summary>
        /// The birthday is kept as free text, with no date parsing or checking.
        /// </summary>
        private string _t_servicebirthday;
        /// <summary>
        /// This field is nullable, so null marks a state that was never set, which is distinct from
        /// every number.
        /// </summary>
        private int? _t_servicestate;
        /// <summary>
        /// This field is nullable like the state, so null means no time was assigned.
        /// </summary>
        private System.DateTime? _t_datetime;
        private string _t_remark;
        public string T_ServiceID
        {
            set { _t_serviceid = value; }
            get { return _t_serviceid; }
        }
        public string T_ServiceName
        {
            set { _t_servicename = value; }
            get { return _t_servicename; }
        }
        public int T_PowerID
        {
            set { _t_powerid = value; }
            get { return _t_powerid; }
        }
        public string T_ServicePass
        {
            set { _t_servicepass = value; }
            get { return _t_servicepass; }
        }
        public string T_ServiceMail
        {
            set { _t_servicemail = value; }
            get { return _t_servicemail; }
        }
        public string T_ServiceQQ
        {
            set { _t_serviceqq = value; }
            get { return _t_serviceqq; }
        }
        public string T_ServiceTel
        {
            set { _t_servicetel = value; }
            get { return _t_servicetel; }
        }
        public string T_ServiceAdress
        {
            set { _t_serviceadress = value; }
            get { return _t_serviceadress; }
        }
        public string T_ServicebirthDay
        {
            set { _t_servicebirthday = value; }
            get { return _t_servicebirthday; }
        }
        public int? T_ServiceState
        {
            set { _t_servicestate = value; }
            get { return _t_servicestate; }
        }
        public System.DateTime? T_DateTime
        {
            set { _t_datetime = value; }
            get { return _t_datetime; }
        }
        public string T_Remark
        {
            set { _t_remark = value; }
            get { return _t_remark; }
        }
        #endregion Model

    }
}
