/*
 * A data holder for one wireless network from a scan: MAC address, network name, protocol, mode,
 * frequency, encryption, bit rate, security type, signal quality and signal level. Every value is
 * a string, and each backing field starts as "" rather than null, so an unset property reads as
 * empty.
 */
namespace RFIDReaderTool.APP.WiFi
{
    /// <summary>获取的Wifi信息实体类</summary>
    public class WiFiEntityInfo
    {
        #region 属性
        /// <summary>Mac地址</summary>
        public string Address { get { return address; } set { address = value; } }

        /// <summary>无线网名称</summary>
        public string ESSID { get { return essid; } set { essid = value; } }

        /// <summary>无线网协议</summary>
        public string Protocol { get { return protocol; } set { protocol = value; } }

        /// <summary>无线网路由模式</summary>
        public string Mode { get { return mode; } set { mode = value; } }

        /// <summary>无线频率</summary>
        public string Frequency { get { return frequency; } set { frequency = value; } }

        /// <summary>加密方式</summary>
        public string EncryptionKey { get { return encryptionKey; } set { encryptionKey = value; } }

        /// <summary>比特率</summary>
        public string BitRate { get { return bitRate; } set { bitRate = value; } }

        /// <summary>加密类型</summary>
        public string Wpa_IE { get { return Wpa_ie; } set { Wpa_ie = value; } }

        /// <summary>信号质量</summary>
        public string Quality { get { return quality; } set { quality = value; } }

        /// <summary>信号强度</summary>
        public string SignalLevel { get { return signalLevel; } set { signalLevel = value; } }
        #endregion

        #region 字段
        /// <summary>
        /// The properties read and write these fields directly, with no checks or conversion.
        /// </summary>
        private string address = "";
        private string essid = "";
        private string protocol = "";
        private string mode = "";
        private string frequency = "";
        private string encryptionKey = "";
        private string bitRate = "";
        /// <summary>
        /// This is the field behind Wpa_IE; like the other fields, it keeps whatever the setter
        /// stores, including null.
        /// </summary>
        private string Wpa_ie = "";
        private string quality = "";
        private string signalLevel = "";
        #endregion
    }
}
