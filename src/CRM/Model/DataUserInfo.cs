namespace CRM.Model
{
    /// <summary>
    /// DataUserInfo:客户信息实体类
    /// </summary>
    [System.Serializable]
    public class DataUserInfo
    {
        public DataUserInfo()
        { }
        #region Model
        private string _t_person;
        private string _t_sex;
        private string _t_tel;
        private string _t_fax;
        private string _t_mobile;
        private string _t_email;
        private string _t_province;
        private string _t_city;
        private string _t_companyname;
        private string _t_address;
        private string _t_postcode;
        private string _t_qq;
        private string _t_weburl;
        private int _t_usertype;
        private int _t_userleave;
        private int _t_userfrom;
        private int _t_userstate;
        private System.DateTime _t_datetime;
        private string _t_remark;
        private int _t_userid;
        private string _t_nowservice;
        public string T_Person
        {
            set { _t_person = value; }
            get { return _t_person; }
        }
        public string T_Sex
        {
            set { _t_sex = value; }
            get { return _t_sex; }
        }
        public string T_Tel
        {
            set { _t_tel = value; }
            get { return _t_tel; }
        }
        public string T_Fax
        {
            set { _t_fax = value; }
            get { return _t_fax; }
        }
        public string T_Mobile
        {
            set { _t_mobile = value; }
            get { return _t_mobile; }
        }
        public string T_Email
        {
            set { _t_email = value; }
            get { return _t_email; }
        }
        public string T_Province
        {
            set { _t_province = value; }
            get { return _t_province; }
        }
        public string T_City
        {
            set { _t_city = value; }
            get { return _t_city; }
        }
        public string T_CompanyName
        {
            set { _t_companyname = value; }
            get { return _t_companyname; }
        }
        public string T_Address
        {
            set { _t_address = value; }
            get { return _t_address; }
        }
        public string T_PostCode
        {
            set { _t_postcode = value; }
            get { return _t_postcode; }
        }
        public string T_QQ
        {
            set { _t_qq = value; }
            get { return _t_qq; }
        }
        public string T_WebUrl
        {
            set { _t_weburl = value; }
            get { return _t_weburl; }
        }
        public int T_UserType
        {
            set { _t_usertype = value; }
            get { return _t_usertype; }
        }
        public int T_UserLeave
        {
            set { _t_userleave = value; }
            get { return _t_userleave; }
        }
        public int T_UserFrom
        {
            set { _t_userfrom = value; }
            get { return _t_userfrom; }
        }
        public int T_UserState
        {
            set { _t_userstate = value; }
            get { return _t_userstate; }
        }
        public System.DateTime T_DateTime
        {
            set { _t_datetime = value; }
            get { return _t_datetime; }
        }
        public string T_Remark
        {
            set { _t_remark = value; }
            get { return _t_remark; }
        }
        public int T_UserID
        {
            set { _t_userid = value; }
            get { return _t_userid; }
        }
        public string T_NowService
        {
            set { _t_nowservice = value; }
            get { return _t_nowservice; }
        }
        #endregion Model

    }
}
