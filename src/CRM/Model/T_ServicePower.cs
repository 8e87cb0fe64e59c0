namespace CRM.Model
{
    /// <summary>
    /// T_ServicePower:角色权限实体类
    /// </summary>
    [System.Serializable]
    public class T_ServicePower
    {
        public T_ServicePower()
        { }
        #region Model
        private string _t_powerid;
        private string _t_powername;
        private string _t_powermes;
        private string _t_remark;
        public string T_PowerID
        {
            set { _t_powerid = value; }
            get { return _t_powerid; }
        }
        public string T_PowerName
        {
            set { _t_powername = value; }
            get { return _t_powername; }
        }
        public string T_PowerMes
        {
            set { _t_powermes = value; }
            get { return _t_powermes; }
        }
        public string T_Remark
        {
            set { _t_remark = value; }
            get { return _t_remark; }
        }
        #endregion Model

    }
}
