/*
 * Holds one person record keyed by EmpNo, as plain settable string properties that store whatever
 * the caller assigns, with no validation.
 */
namespace RFIDReaderTool.APP.WhiteList
{
    public class EmployeesModel
    {
        /// <summary>
        /// All backing fields start as null, so an unassigned property reads null rather than an
        /// empty string.
        /// </summary>
        private string _EmpNo = null;
        /// <summary>
        /// 员工工号/唯一ID
        /// </summary>
        public string EmpNo
        {
            // This class does not enforce that the number is unique; two instances may hold the
            // same value.
            set { _EmpNo = value; }
            get { return _EmpNo; }
        }

        private string _Name = null;
        /// <summary>
        /// 人员名称
        /// </summary>
        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }

        private string _Company = null;
        /// <summary>
        /// 公司名称
        /// </summary>
        public string Company
        {
            set { _Company = value; }
            get { return _Company; }
        }

        private string _Nationality = null;
        /// <summary>
        /// 国籍
        /// </summary>
        public string Nationality
        {
            set { _Nationality = value; }
            get { return _Nationality; }
        }

        private string _DOA = null;
        /// <summary>
        /// 入职时间
        /// </summary>
        public string DOA
        {
            // The hire date is held as a string, so no date format or range is enforced here and
            // callers must parse it themselves.
            set { _DOA = value; }
            get { return _DOA; }
        }

        private string _JobTrade = null;
        /// <summary>
        /// 工种；行业
        /// </summary>
        public string JobTrade
        {
            set { _JobTrade = value; }
            get { return _JobTrade; }
        }

        private string _Category = null;
        /// <summary>
        /// 人员类别
        /// </summary>
        public string Category
        {
            set { _Category = value; }
            get { return _Category; }
        }
    }

    
}
