using System.Collections.Generic;

namespace RFIDReaderAPI.Models
{
    /// <summary>
    /// 射频频段及工作频点
    /// </summary>
    public class ReaderRF_Model
    {
        /// <summary>
        /// true: 自动选频; false: 使用 ReaderWorkFrequency 中的频点
        /// </summary>
        public bool RfType { get; set; }
        /// <summary>
        /// 频段
        /// </summary>
        public eRF_Range ReaderRF { get; set; }
        /// <summary>
        /// 工作频点序号
        /// </summary>
        public List<string> ReaderWorkFrequency { get; set; }
    }
}
