using RFIDReaderTool.Helper;

namespace RFIDReaderAPI.Models.ReaderModel
{
    /// <summary>
    /// Network settings. The address part travels as "ip|mask|gateway", the form
    /// ReaderConfig.SetReaderNetworkPortParam builds and Frame_0001_05 returns.
    /// </summary>
    public class ReaderNetWork
    {
        /// <summary>
        /// DHCP开关
        /// </summary>
        public bool DhcpSwitch { get; set; }
        /// <summary>
        /// MAC地址
        /// </summary>
        public string Mac { get; set; }
        /// <summary>
        /// IP地址
        /// </summary>
        public string Ipv4Address { get; set; }
        /// <summary>
        /// 子网掩码
        /// </summary>
        public string Ipv4Mask { get; set; }
        /// <summary>
        /// 网关
        /// </summary>
        public string Ipv4GateWay { get; set; }

        /// <summary>
        /// Reads "ip|mask|gateway[|options]"; anything else, an error reply included, fails.
        /// </summary>
        public Reader.ReaderResult getReaderNetWork(string reply)
        {
            string[] arr = (reply ?? "").Split('|');
            if (arr.Length < 3 || !StringHelper.IsIP(arr[0]) || !StringHelper.IsIP(arr[1]) || !StringHelper.IsIP(arr[2]))
            {
                return Reader.ReaderResult.RT_FAILED_ERR;
            }
            Ipv4Address = arr[0];
            Ipv4Mask = arr[1];
            Ipv4GateWay = arr[2];
            return Reader.ReaderResult.RT_OK;
        }

        /// <summary>
        /// "ip|mask|gateway"
        /// </summary>
        public string getReaderNetWorkParam()
        {
            return Ipv4Address + "|" + Ipv4Mask + "|" + Ipv4GateWay;
        }
    }

    /// <summary>
    /// 读写器时间及NTP
    /// </summary>
    public class ReaderTime
    {
        /// <summary>
        /// 时间 yyyy.MM.dd HH:mm:ss.fff
        /// </summary>
        public string UTC { get; set; }
        /// <summary>
        /// NTP开关
        /// </summary>
        public bool NTP_Switch { get; set; }
        /// <summary>
        /// NTP服务器地址
        /// </summary>
        public string IP { get; set; }
    }

    /// <summary>
    /// 状态灯
    /// </summary>
    public class ReaderLED
    {
        public bool LEDState { get; set; }
        public int LEDTime { get; set; }
    }

    /// <summary>
    /// 数据输出格式, the fields of ReaderConfig.Get/SetDataOutPutFormat.
    /// </summary>
    public class ReaderDataOutPut
    {
        public string Swith { get; set; }
        public string OutPutFormat { get; set; }
        public string OutDataType { get; set; }
        public string StartData { get; set; }
        public string EndData { get; set; }
        public string DataStartByte { get; set; }
        public string DataLen { get; set; }
    }

    /// <summary>
    /// 自动休眠
    /// </summary>
    public class ReaderAutoSleep
    {
        public bool AutoSwitch { get; set; }
        /// <summary>
        /// 自动休眠时间
        /// </summary>
        public int Time { get; set; }

        public void clear()
        {
            AutoSwitch = false;
            Time = 0;
        }
    }
}
