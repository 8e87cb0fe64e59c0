/*
 * Carries the settings for one paged query as plain get/set properties over private fields: table,
 * field list, primary key, filter and order text, a sort type, a record count, page size and page
 * index. No property checks or changes its value, so strings stay null and numbers stay 0 until
 * set.
 */
namespace CRM.Model
{
    public class DataTogther
    {
        #region 私有字段
        private string _TableName;
        private string _FieldList;
        private string _PrimaryKey;
        /// <summary>
        /// Holds the filter text exactly as given; nothing in this class checks or builds it.
        /// </summary>
        private string _Where;
        private string _Order;
        private int _SortType;
        private int _RecorderCount;
        private int _PageSize;
        private int _PageIndex;
        #endregion


        #region 公有属性
        public string TableName
        {
            set { _TableName = value; }
            get { return _TableName; }
        }
        public string FieldList
        {
            set { _FieldList = value; }
            get { return _FieldList; }
        }
        public string PrimaryKey
        {
            set { _PrimaryKey = value; }
            get { return _PrimaryKey; }
        }
        public string Where
        {
            set { _Where = value; }
            get { return _Where; }
        }
        public string Order
        {
            set { _Order = value; }
            get { return _Order; }
        }
        public int SortType
        {
            set { _SortType = value; }
            get { return _SortType; }
        }
        public int RecorderCount
        {
            set { _RecorderCount = value; }
            get { return _RecorderCount; }
        }
        public int PageSize
        {
            set { _PageSize = value; }
            get { return _PageSize; }
        }
        /// <summary>
        /// No range is enforced, and the class does not relate PageIndex to PageSize or
        /// RecorderCount.
        /// </summary>
        public int PageIndex
        {
            set { _PageIndex = value; }
            get { return _PageIndex; }
        }

        #endregion
    }
}
