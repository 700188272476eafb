/*
 * Holds one vehicle card record, identified by the card's EPC and TID, as a mutable set of
 * properties with no validation, conversion or behaviour of its own; every value is stored and
 * returned exactly as assigned.
 */
namespace RFIDReaderTool.APP.WhiteList
{
    public class CarNumModel
    {
        /// <summary>
        /// Each backing field starts as null, so every string property reads null until a caller
        /// assigns it; nothing here checks for empty or duplicate values.
        /// </summary>
        private string _tagEPC = null;
        /// <summary>
        /// 车辆卡EPC
        /// </summary>
        public string TagEPC
        {
            set { _tagEPC = value; }
            get { return _tagEPC; }
        }

        private string _tagTID = null;
        /// <summary>
        /// 车辆卡TID
        /// </summary>
        public string TagTID
        {
            set { _tagTID = value; }
            get { return _tagTID; }
        }

        private string _carName = null;
        /// <summary>
        /// 司机名称
        /// </summary>
        public string CarName
        {
            set { _carName = value; }
            get { return _carName; }
        }

        private string _carNum = null;
        /// <summary>
        /// 车牌号码
        /// </summary>
        public string CarNum
        {
            set { _carNum = value; }
            get { return _carNum; }
        }

        private string _carTel = null;
        /// <summary>
        /// 电话号码
        /// </summary>
        public string CarTel
        {
            set { _carTel = value; }
            get { return _carTel; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        private string _carTime = null;
        /// <summary>
        /// The creation time is kept as text, so its format is whatever the caller writes, and no
        /// date parsing or ordering happens here.
        /// </summary>
        public string CarTime
        {
            set { _carTime = value; }
            get { return _carTime; }
        }

        private string _carRemark = null;
        /// <summary>
        /// 备注
        /// </summary>
        public string CarRemark
        {
            set { _carRemark = value; }
            get { return _carRemark; }
        }

        /// <summary>
        /// EPC CRC
        /// </summary>
        public int Epc_crc
        {
            // Unlike the string properties, this auto-property is an int, so it reads 0, not null,
            // until set; nothing in this class computes it from TagEPC.
            set;
            get;
        }

        /// <summary>
        /// 国籍-用于统计
        /// </summary>
        public string Nationality
        {
            set;
            get;
        }

        /// <summary>
        /// 行业-用于统计
        /// </summary>
        public string JobTrade
        {
            set;
            get;
        }

        /// <summary>
        /// 类别
        /// </summary>
        public string Category
        {
            set;
            get;
        }
    }
}
