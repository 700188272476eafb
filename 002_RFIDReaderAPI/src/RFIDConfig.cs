using System;
using System.Collections.Generic;

namespace RFIDReaderAPI
{
    /// <summary>
    /// RF settings over RFID_Option. The int methods return the reply code: 0 success, -1 no
    /// reply or an exception, else the reader's code (as ReaderConfig does).
    /// </summary>
    public class RFIDConfig
    {
        private RFID_Option RFID_OPTION = new RFID_Option();

        public RFIDConfig()
        {
        }

        /// <summary>
        /// 停止读写
        /// </summary>
        public int Stop(string ConnID)
        {
            int flag = -1;
            try
            {
                flag = GetReturn(RFID_OPTION.StopReader(ConnID));
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 天线驻波比. The protocol code has no command that reads it, so the reply is always
        /// "-1|Not supported".
        /// </summary>
        public string GetAntennaStandingWaveRatio(string ConnID, int ant)
        {
            return "-1|Not supported";
        }

        /// <summary>
        /// 读写器温度
        /// </summary>
        public string GetRFIDTemperature(string ConnID)
        {
            return RFID_OPTION.GetRFIDTemperature(ConnID);
        }

        /// <summary>
        /// 读写器属性
        /// </summary>
        public string GetReaderProperty(string ConnID)
        {
            return RFID_OPTION.GetReaderProperty(ConnID);
        }

        /// <summary>
        /// The enabled antennas as a comma list of antenna numbers ("1,2,10"), the form
        /// SetReaderANT's callers give. The reply holds the mask of antennas 1-8 and, under key 25,
        /// the mask of antennas 9-24 in hex. "" when the reply cannot be read.
        /// </summary>
        public string GetReaderANT2(string ConnID)
        {
            try
            {
                string[] arr = RFID_OPTION.GetReaderANT(ConnID).Split('|');
                long mask = Convert.ToInt64(arr[0]);
                if (arr.Length > 1)
                {
                    foreach (string item in arr[1].Split('&'))
                    {
                        string[] kv = item.Split(',');
                        if (kv.Length == 2 && kv[0] == "25")
                        {
                            mask += Convert.ToInt64(kv[1], 16) << 8;
                        }
                    }
                }
                List<string> ants = new List<string>();
                for (int i = 0; i < 24; i++)
                {
                    if ((mask & (1L << i)) != 0)
                    {
                        ants.Add((i + 1).ToString());
                    }
                }
                return string.Join(",", ants.ToArray());
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 天线功率: antenna → power. param "" asks for all antennas, else it is passed on to the
        /// query. Empty when the reply cannot be read.
        /// </summary>
        public Dictionary<int, int> GetANTPowerParam(string ConnID, string param)
        {
            Dictionary<int, int> dic = new Dictionary<int, int>();
            try
            {
                string recv = string.IsNullOrEmpty(param) ? RFID_OPTION.GetANTPowerParam(ConnID) : RFID_OPTION.GetANTPowerParam(ConnID, param);
                foreach (string item in recv.Split('&'))
                {
                    string[] kv = item.Split(',');
                    dic[Convert.ToInt32(kv[0])] = Convert.ToInt32(kv[1]);
                }
            }
            catch
            {
                dic.Clear();
            }
            return dic;
        }

        /// <summary>
        /// EPC基带参数 "a|b|c|d"
        /// </summary>
        public string GetEPCBaseBandParam(string ConnID)
        {
            return RFID_OPTION.GetEPCBaseBandParam(ConnID);
        }

        /// <summary>
        /// EPC扩展基带参数
        /// </summary>
        public string GetEPCBaseExpandBandParam(string ConnID)
        {
            return RFID_OPTION.GetEPCBaseExpandBandParam(ConnID);
        }

        /// <summary>
        /// 标签上传参数 "repeatTime|rssi"
        /// </summary>
        public string GetTagUpdateParam(string ConnID)
        {
            return RFID_OPTION.GetTagUpdateParam(ConnID);
        }

        /// <summary>
        /// "Close", "Open|time" (bit 0 of the mode byte is the switch), or "Error" when the reply
        /// cannot be read.
        /// </summary>
        public string GetReaderAutoSleepParam(string ConnID)
        {
            try
            {
                string[] arr = RFID_OPTION.GetReaderAutoSleepParam(ConnID).Split('|');
                int mode = Convert.ToInt32(arr[0]);
                if (mode < 0)
                {
                    return "Error";
                }
                if ((mode & 0x01) == 0)
                {
                    return "Close";
                }
                return "Open|" + arr[1];
            }
            catch
            {
                return "Error";
            }
        }

        /// <summary>
        /// 设置天线功率: each antenna and its power go as "ant,power", joined with '&amp;'.
        /// </summary>
        public int SetANTPowerParam(string ConnID, Dictionary<int, int> dicPower)
        {
            int flag = -1;
            try
            {
                string param = "";
                foreach (var kv in dicPower)
                {
                    param += kv.Key + "," + kv.Value + "&";
                }
                flag = GetReturn(RFID_OPTION.SetANTPowerParam(ConnID, param.TrimEnd('&')));
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 设置工作天线: antMask holds antenna n at bit n-1 (eAntennaNo); antennas 9-24 go as
        /// key 25 (ReaderConfig.ConvertToNewParam).
        /// </summary>
        public int SetReaderANT(string ConnID, long antMask)
        {
            int flag = -1;
            try
            {
                flag = GetReturn(RFID_OPTION.SetReaderANT(ConnID, ReaderConfig.ConvertToNewParam(antMask.ToString(), false)));
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 设置EPC基带参数: the four values of GetEPCBaseBandParam, sent as keys 1 to 4.
        /// </summary>
        public int SetEPCBaseBandParam(string ConnID, int baseSpeed, int qValue, int session, int searchType)
        {
            int flag = -1;
            try
            {
                string param = "1," + baseSpeed + "&2," + qValue + "&3," + session + "&4," + searchType;
                flag = GetReturn(RFID_OPTION.SetEPCBaseBandParam(ConnID, param));
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 设置标签上传参数: key 1 the repeat filter time (16 bits), key 2 the RSSI threshold.
        /// </summary>
        public int SetTagUpdateParam(string ConnID, int repeatTimeFilter, int rssiFilter)
        {
            int flag = -1;
            try
            {
                flag = GetReturn(RFID_OPTION.SetTagUpdateParam(ConnID, "1," + repeatTimeFilter + "&2," + rssiFilter));
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 设置自动休眠: mode bit 0 is the switch, bit 1 marks the time (key 1) as valid.
        /// </summary>
        public int SetReaderAutoSleepParam(string ConnID, bool autoSwitch, string time)
        {
            int flag = -1;
            try
            {
                string param = "0";
                if (autoSwitch)
                {
                    param = string.IsNullOrEmpty(time) ? "1" : "3|1," + time.Trim();
                }
                flag = GetReturn(RFID_OPTION.SetReaderAutoSleepParam(ConnID, param));
            }
            catch
            {
            }
            return flag;
        }

        private int GetReturn(string sMsg)
        {
            int ret = -1;
            if (!string.IsNullOrEmpty(sMsg))
            {
                string[] arr_sMsg = sMsg.Split('|');

                int.TryParse(arr_sMsg[0], out ret);
            }
            return ret;
        }
    }
}
