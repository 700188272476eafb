/*
 * Wraps reader parameter commands behind typed methods that take a connection ID. Each setter
 * builds a parameter string with '|' between fields, 'tag,value' options and '&' between options.
 * It sends that string through the shared PARAM_SET (or TEST_OPTION) and, in many cases, turns the
 * reply into an int through GetReturn, which reads the integer before the first '|'. Getters
 * either return the reply text or map known codes to words such as 'Open', 'Close' or 'Error'.
 * Many setters catch exceptions and report -1, while several getters let parse errors reach the
 * caller. InitDIC_RF fills a per-index table of stepped values that getDicRf exposes.
 */
using System;
using System.Collections.Generic;
using System.Text;

using RFIDReaderTool.Helper;

namespace RFIDReaderAPI
{
    public class ReaderConfig
    {
        /// <summary>
        /// Shared Test_Option used by GetLogSwitch, the save-parameter pair and GetSN; SetLogSwitch
        /// builds its own instance instead of using this one.
        /// </summary>
        private Test_Option TEST_OPTION = new Test_Option();
        /// <summary>
        /// Shared Param_Option that carries nearly every command here. Every call passes the
        /// caller's connection ID, so this class keeps no per-connection state of its own.
        /// </summary>
        private Param_Option PARAM_SET = new Param_Option();
        private RFID_Option RFID_OPTION = new RFID_Option();

        /// <summary>
        /// Filled by InitDIC_RF. Each integer key maps to a list of values formatted with three
        /// decimals, and keys 2 and 11 hold two ranges appended one after the other. getDicRf hands
        /// out this same dictionary, so changes a caller makes are seen here.
        /// </summary>
        private Dictionary<int, List<string>> DIC_RF = new Dictionary<int, List<string>>();

        public ReaderConfig()
        {
        }

        /// <summary>
        /// 转换天线参数格式到全天线设置,如果设置旧参数则转换为新参数，旧参数则转换为新参数
        /// </summary>
        /// <param name="oldParam"> 8天线设置 </param>
        /// <param name="isExtendedAnt"> 是否是24天线设备 例如 100|25,0010  或者 100|101 格式</param>
        /// <returns></returns>
        public static string ConvertToNewParam(string oldParam, bool isExtendedAnt)
        {
            string res = "";
            int mainAntennaNo = 0;
            string[] antPorts = oldParam.Split('|');
            // Only a first field above 255 is treated as carrying extension bits. Smaller values
            // fall through to the plain return at the end, where isExtendedAnt decides whether the
            // zero extension '|25,0000' is appended.
            if (Convert.ToInt32(antPorts[0]) > 255)
            {
                mainAntennaNo = Convert.ToInt32(antPorts[0]);
                // The cascade runs from _24 down to _9. Each step subtracts one eAntennaNo value
                // when the running number lies between that value and the next higher one. Each
                // check sees the number already reduced by the steps above it, so the order of the
                // steps cannot be changed without changing results.
                if (mainAntennaNo >= Convert.ToInt32(eAntennaNo._24))
                {
                    mainAntennaNo -= Convert.ToInt32(eAntennaNo._24);
                }
                if (mainAntennaNo >= Convert.ToInt32(eAntennaNo._23) &&
                    mainAntennaNo < Convert.ToInt32(eAntennaNo._24))
                {
                    mainAntennaNo -= Convert.ToInt32(eAntennaNo._23);
                }
                if (mainAntennaNo >= Convert.ToInt32(eAntennaNo._22) &&
                    mainAntennaNo < Convert.ToInt32(eAntennaNo._23))
                {
                    mainAntennaNo -= Convert.ToInt32(eAntennaNo._22);
                }
                if (mainAntennaNo >= Convert.ToInt32(eAntennaNo._21) &&
                    mainAntennaNo < Convert.ToInt32(eAntennaNo._22))
                {
                    mainAntennaNo -= Convert.ToInt32(eAntennaNo._21);
                }
                if (mainAntennaNo >= Convert.ToInt32(eAntennaNo._20) &&
                    mainAntennaNo < Convert.ToInt32(eAntennaNo._21))
                {
                    mainAntennaNo -= Convert.ToInt32(eAntennaNo._20);
                }
                if (mainAntennaNo >= Convert.ToInt32(eAntennaNo._19) &&
                    mainAntennaNo < Convert.ToInt32(eAntennaNo._20))
                {
                    mainAntennaNo -= Convert.ToInt32(eAntennaNo._19);
                }
                if (mainAntennaNo >= Convert.ToInt32(eAntennaNo._18) &&
                    mainAntennaNo < Convert.ToInt32(eAntennaNo._19))
                {
                    mainAntennaNo -= Convert.ToInt32(eAntennaNo._18);
                }
                if (mainAntennaNo >= Convert.ToInt32(eAntennaNo._17) &&
                    mainAntennaNo < Convert.ToInt32(eAntennaNo._18))
                {
                    mainAntennaNo -= Convert.ToInt32(eAntennaNo._17);
                }
                if (mainAntennaNo >= Convert.ToInt32(eAntennaNo._16) &&
                    mainAntennaNo < Convert.ToInt32(eAntennaNo._17))
                {
                    mainAntennaNo -= Convert.ToInt32(eAntennaNo._16);
                }
                if (mainAntennaNo >= Convert.ToInt32(eAntennaNo._15) &&
                    mainAntennaNo < Convert.ToInt32(eAntennaNo._16))
                {
                    mainAntennaNo -= Convert.ToInt32(eAntennaNo._15);
                }
                if (mainAntennaNo >= Convert.ToInt32(eAntennaNo._14) &&
                    mainAntennaNo < Convert.ToInt32(eAntennaNo._15))
                {
                    mainAntennaNo -= Convert.ToInt32(eAntennaNo._14);
                }
                if (mainAntennaNo >= Convert.ToInt32(eAntennaNo._13) &&
                    mainAntennaNo < Convert.ToInt32(eAntennaNo._14))
                {
                    mainAntennaNo -= Convert.ToInt32(eAntennaNo._13);
                }
                if (mainAntennaNo >= Convert.ToInt32(eAntennaNo._12) &&
                    mainAntennaNo < Convert.ToInt32(eAntennaNo._13))
                {
                    mainAntennaNo -= Convert.ToInt32(eAntennaNo._12);
                }
                if (mainAntennaNo >= Convert.ToInt32(eAntennaNo._11) &&
                    mainAntennaNo < Convert.ToInt32(eAntennaNo._12))
                {
                    mainAntennaNo -= Convert.ToInt32(eAntennaNo._11);
                }
                if (mainAntennaNo >= Convert.ToInt32(eAntennaNo._10) &&
                    mainAntennaNo < Convert.ToInt32(eAntennaNo._11))
                {
                    mainAntennaNo -= Convert.ToInt32(eAntennaNo._10);
                }
                if (mainAntennaNo >= Convert.ToInt32(eAntennaNo._9) &&
                    mainAntennaNo < Convert.ToInt32(eAntennaNo._10))
                {
                    mainAntennaNo -= Convert.ToInt32(eAntennaNo._9);
                }

                // The reduced number replaces the first field and the remaining fields are copied
                // unchanged, each followed by '|'; the trim then drops the last separator.
                res += mainAntennaNo + "|";
                // Whatever the cascade removed becomes the extension count by integer division by
                // 256. For example, an original first field of 769 reduced to 1 gives (769 - 1) /
                // 256 = 3.
                int extendAntNo = (Convert.ToInt32(antPorts[0]) - mainAntennaNo) / 256;
                for (int i = 1; i < antPorts.Length; i++)
                {
                    res += antPorts[i] + "|";
                }
                res = res.TrimEnd('|');

                //扩展天线
                if (extendAntNo > 0)
                {
                    // If the last field already holds comma-tagged options, the extension is added
                    // as another '&' option; otherwise it starts a new '|' field. The count is
                    // lowercase hex padded to four digits, so 3 gives '25,0003' and 26 gives
                    // '25,001a'.
                    if (antPorts[antPorts.Length - 1].Contains(","))
                    {
                        res += "&25," + Convert.ToString(extendAntNo, 16).PadLeft(4, '0');
                    }
                    else
                    {
                        res += "|25," + Convert.ToString(extendAntNo, 16).PadLeft(4, '0');
                    }
                }
                return res;
            }
            if (isExtendedAnt)
            {
                return oldParam + "|25,0000";
            }
            else
            {
                return oldParam;
            }
        }

        /// <summary>
        /// 设置固件配置文件的IP地址
        /// </summary>
        /// <param name="ConnID">连接的ID号</param>
        /// <param name="iP">IP地址</param>
        /// <param name="mask">子网掩码</param>
        /// <param name="gateway">网关</param>
        /// <param name="dns">DNS</param>
        /// <returns></returns>
        public int SetReaderNetworkPortParam(string ConnID, string iP, string mask, string gateway, string dns = null)
        {

            // Stays -1 when IP, mask or gateway is null or empty, because nothing is sent then; an
            // exception during the send also leaves -1.
            int flag = -1;
            try
            {
                if (!string.IsNullOrEmpty(iP)
                    && !string.IsNullOrEmpty(mask)
                    && !string.IsNullOrEmpty(gateway))
                {
                    // Builds 'ip|mask|gateway|' and, when a DNS is given, appends the option
                    // '1,dns&'. The two trims remove the dangling '&' and '|', giving either
                    // 'ip|mask|gateway' or 'ip|mask|gateway|1,dns'.
                    string paramStr = iP + "|" + mask + "|" + gateway + "|";
                    if (!string.IsNullOrEmpty(dns))
                    {
                        paramStr += "1," + dns + "&";
                    }

                    paramStr = paramStr.TrimEnd('&');
                    paramStr = paramStr.TrimEnd('|');
                    string recv = PARAM_SET.SetReaderNetworkPortParam(ConnID, paramStr);
                    flag = GetReturn(recv);
                }
            }
            catch
            {
            }
            return flag;
        }

        public string GetReaderNetworkPortParam(string ConnID)
        {
            return PARAM_SET.GetReaderNetworkPortParam(ConnID);
        }

        /// <summary>
        /// 设置工作模式输出状态
        /// </summary>
        /// <param name="ConnID"> 连接句柄 </param>
        /// <param name="dicState"> GPO 和 状态 </param>
        /// <returns></returns>
        public int SetReaderGPOState(string ConnID, Dictionary<eGPO, eGPOState> dicState)
        {

            int flag = -1;
            try
            {
                string param = "";
                // Each entry becomes 'gpo,state' from the two enum integers, joined with '&'.
                // Entries whose enums are 1,1 and 2,0 give '1,1&2,0', in the dictionary's
                // enumeration order. An empty dictionary sends an empty string; a null one throws
                // inside the try and yields -1.
                foreach (var kv in dicState)
                {
                    param += (int)kv.Key + "," + (int)kv.Value + "&";
                }
                param = param.TrimEnd('&');

                string recv = PARAM_SET.SetReaderGPOState(ConnID, param);
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 恢复出厂设置
        /// </summary>
        /// <returns></returns>
        public int SetReaderRestoreFactory(string ConnID)
        {

            int flag = -1;
            try
            {
                // The argument string is fixed. The result is the integer before the first '|' of
                // the reply, or -1 when the reply is empty or the call throws.
                string recv = PARAM_SET.SetReaderRestoreFactory(ConnID, "5AA5A55A");
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 设置阅读器时间
        /// </summary>
        /// <param name="ConnID"> 连接句柄 </param>
        /// <param name="param"> yyyy.MM.dd HH:mm:ss.fff </param>
        /// <returns></returns>
        public int SetReaderUTC(string ConnID, string param)
        {
            try
            {
                // DateTime.Parse uses the current culture, so the text must be parseable there. A
                // parse failure lands in the catch and returns -1.
                DateTime time = DateTime.Parse(param.Trim());
                // Elapsed milliseconds between the parsed local time and the 1970-01-01 epoch
                // converted to local time.
                double milli = (time - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0))).TotalMilliseconds;
                string recv = string.Empty;
                // The reader takes seconds with a three-digit millisecond part, so the decimal
                // text of the millisecond count is split before its last three digits:
                // 1700000000123 becomes '1700000000.123'. A count of three digits or fewer is sent
                // after '0.' instead.
                if (milli.ToString().Length > 3)
                {
                    recv = PARAM_SET.SetReaderUTC(ConnID, milli.ToString().Substring(0, milli.ToString().Length - 3) + "." + milli.ToString().Substring(milli.ToString().Length - 3));
                }
                else
                {
                    recv = PARAM_SET.SetReaderUTC(ConnID, "0." + milli);
                }
                return GetReturn(recv);
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public string GetReaderUTC(string ConnID)
        {
            // Expects 'seconds.milliseconds'. Only a reply that splits on '.' into exactly two
            // parts, with a numeric first part, is converted. Any other reply, such as an error
            // code with no dot, returns an empty string.
            string time = PARAM_SET.GetReaderUTC(ConnID);

            string[] timeArr = time.Split('.');

            double m_timeStamp = -1;
            if (double.TryParse(timeArr[0], out m_timeStamp)
                && timeArr.Length == 2)
            {
                DateTime dateTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
                dateTime = dateTime.AddMilliseconds((m_timeStamp) * 1000);
                dateTime = dateTime.AddMilliseconds(Convert.ToDouble(timeArr[1]));
                return dateTime.ToString("yyyy.MM.dd HH:mm:ss.fff");
            }

            return "";
        }

        public int SetReaderSerialPortParam(string connID, eBaudrate baudRate)
        {
            int flag = -1;
            try
            {
                // Values outside _9600bps.._460800bps are not sent and give -1; in range, the
                // enum's integer is what goes to the reader.
                if (baudRate >= eBaudrate._9600bps && baudRate <= eBaudrate._460800bps)
                {
                    string recv = PARAM_SET.SetReaderSerialPortParam(connID, ((int)baudRate).ToString());
                    flag = GetReturn(recv);
                }
            }
            catch
            {
            }
            return flag;
        }

        public eBaudrate GetReaderSerialPortParam(string connID)
        {
            string recv = PARAM_SET.GetReaderSerialPortParam(connID);
            // A reply starting with '-' is reported as 9600 bps, the same result as code 0 and as
            // any unknown code. A non-numeric reply that does not start with '-' makes
            // Convert.ToInt32 throw to the caller.
            if (recv.StartsWith("-"))
                return eBaudrate._9600bps;

            // Reply codes 0 to 4 map in order to 9600, 19200, 115200, 230400 and 460800 bps.
            int iBaudRate = Convert.ToInt32(recv);
            if (iBaudRate == 0)
            {
                return eBaudrate._9600bps;
            }
            else if (iBaudRate == 1)
            {
                return eBaudrate._19200bps;
            }
            else if (iBaudRate == 2)
            {
                return eBaudrate._115200bps;
            }
            else if (iBaudRate == 3)
            {
                return eBaudrate._230400bps;
            }
            else if (iBaudRate == 4)
            {
                return eBaudrate._460800bps;
            }
            else
            {
                return eBaudrate._9600bps;
            }
        }

        public string GetReaderSerialPortParam2(string connID)
        {
            // Uses the same code table as GetReaderSerialPortParam but returns display text, with
            // 'Error' for any other integer. There is no '-' check here, so a bare '-1' becomes
            // 'Error' while non-numeric text throws to the caller.
            int iBaudRate = Convert.ToInt32(PARAM_SET.GetReaderSerialPortParam(connID));
            if (iBaudRate == 0)
            {
                return "9600 bps";
            }
            else if (iBaudRate == 1)
            {
                return "19200 bps";
            }
            else if (iBaudRate == 2)
            {
                return "115200 bps";
            }
            else if (iBaudRate == 3)
            {
                return "230400 bps";
            }
            else if (iBaudRate == 4)
            {
                return "460800 bps";
            }
            else
            {
                return "Error";
            }
        }

        /// <summary>
        /// 设置MAC参数
        /// </summary>
        /// <param name="connID">连接句柄</param>
        /// <param name="param">MAC参数</param>
        /// <returns></returns>
        public int SetReaderMacParam(string connID, string param)
        {
            int flag = -1;
            try
            {
                // param is forwarded unchanged; the status comes from GetReturn, with -1 for an
                // empty reply or an exception.
                string recv = PARAM_SET.SetReaderMacParam(connID, param);
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 获得MAC参数
        /// </summary>
        /// <param name="connID">连接句柄</param>
        /// <returns></returns>
        public string GetReaderMacParam(string connID)
        {
            return PARAM_SET.GetReaderMacParam(connID);
        }

        /// <summary>
        /// 设置RS485
        /// </summary>
        /// <param name="connID">连接句柄</param>
        /// <param name="param">设备485地址</param>
        /// <returns></returns>
        public int SetReader485(string connID, string param)
        {
            int flag = -1;
            try
            {
                string recv = PARAM_SET.SetReader485(connID, param);
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 获得RS485
        /// </summary>
        /// <param name="connID">连接句柄</param>
        /// <returns></returns>
        public string GetReader485(string connID)
        {
            // Keeps only the text before the first '|'; a reply without '|' is returned whole.
            return PARAM_SET.GetReader485(connID).Split('|')[0];
        }

        public int SetDHCP(string connID, bool param)
        {
            int flag = -1;
            try
            {
                string recv = string.Empty;
                // true sends '1' and false sends '0'.
                if (param)
                {
                    recv = PARAM_SET.SetDHCP(connID, "1");
                }
                else
                {
                    recv = PARAM_SET.SetDHCP(connID, "0");
                }
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }

        public bool GetDHCP(string connID)
        {
            string recv = PARAM_SET.GetDHCP(connID);
            // Any reply beginning with '1' counts as enabled; an empty reply, an error reply or
            // '0' all give false.
            if (recv.StartsWith("1")) return true;
            return false;
        }

        /// <summary>
        /// 设置服务器参数 (主动上传参数)
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="workMode"> 服务器模式 主动上传工作模式</param>
        /// <param name="ip">服务器IP</param>
        /// <param name="port">服务器端口</param>
        /// <returns></returns>
        public int SetReaderServerOrClient(string connID, eWorkMode workMode, string ip, string port)
        {
            int flag = -1;
            try
            {
                string recv = string.Empty;
                string param = "";
                if (workMode == eWorkMode.Server)
                {
                    param = "0|1," + port.Trim();
                }
                else
                {
                    if (StringHelper.IsIP(ip.Trim()))
                    {
                        param = "1|2," + ip.Trim() + "& 3," + port.Trim();
                    }
                    else
                    {
                        param = "1|162," + ip.Trim() + "& 3," + port.Trim();
                    }
                }
                recv = PARAM_SET.SetReaderServerOrClient(connID, param);

                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }

        public string GetReaderServerOrClient(string connID)
        {
            string recv = PARAM_SET.GetReaderServerOrClient(connID);
            string[] ss = recv.Split('|');

            if (ss.Length == 4)
            {
                if (ss[0] == "0")
                {
                    return "Server|" + ss[1];
                }
                else if (ss[0] == "1")
                {
                    return "Client|" + ss[2] + "|" + ss[3];
                }
                return "Error";
            }
            return "Error";
        }

        /// <summary>
        /// 询问固件配置文件的所有参数
        /// </summary>
        /// <param name="connID">连接的ID号</param>
        /// <returns></returns>
        public string GetReaderInformation(string connID)
        {
            return PARAM_SET.GetReaderInformation(connID);
        }

        public string GetReaderBaseBandSoftVersion(string connID, bool needDetail = false)
        {
            // needDetail is forwarded as given and the reply text is returned unchanged.
            return PARAM_SET.GetReaderBaseBandSoftVersion(connID, needDetail);
        }

        public Dictionary<int, List<string>> getDicRf()
        {
            // Returns the live DIC_RF dictionary, which is empty until InitDIC_RF has run.
            return DIC_RF;
        }

        public void InitDIC_RF()
        {
            // A full run creates keys 0 to 13, 14 in all, so this guard makes repeat calls do
            // nothing. If a caller has removed entries through getDicRf so that 12 or fewer keys
            // remain, a rerun appends a second copy of the values to the keys still present,
            // because DIC_RFAddItem appends rather than replaces.
            if (DIC_RF.Count > 12)
                return;
            // Each call gives a start, an end and a step. Index 0 yields '920.625', '920.875' and
            // so on up to '924.375', sixteen strings, because these values and the 0.25 step are
            // exact in float. Indexes 2 and 11 receive two ranges, concatenated in call order.
            DIC_RFAddItem(0, 920.625F, 924.375F, .250F);
            DIC_RFAddItem(1, 840.625F, 844.375F, .250F);
            DIC_RFAddItem(2, 840.625F, 844.375F, .250F);
            DIC_RFAddItem(2, 920.625F, 924.375F, .250F);
            DIC_RFAddItem(3, 902.75F, 927.25F, .500F);
            DIC_RFAddItem(4, 865.700F, 868.0F, .6F);
            DIC_RFAddItem(5, 916.8F, 920.4F, 1.2F);
            DIC_RFAddItem(6, 922.25F, 927.75F, .25F);
            DIC_RFAddItem(7, 923.125F, 925.125F, .25F);
            DIC_RFAddItem(8, 866.600F, 867.40F, .200F);
            DIC_RFAddItem(9, 920.125F, 925F, .25F);
            DIC_RFAddItem(10, 917.3F, 920.3F, 0.6F);
            DIC_RFAddItem(11, 902.75F, 907.25F, .5F);
            DIC_RFAddItem(11, 915.25F, 927.25F, .5F);
            DIC_RFAddItem(12, 919.25F, 922.75F, .5F);
            DIC_RFAddItem(13, 920.75F, 923.25F, .5F);
        }

        private void DIC_RFAddItem(int index, float fStart, float fEnd, float jump)
        {

            List<string> ls = new List<string>();
            // The loop adds jump repeatedly while the value does not exceed fEnd, so jump must be
            // positive or it never ends. Steps such as 0.6 or 1.2 are not exact in float, so
            // whether the end value itself is included depends on rounding.
            while (fStart <= fEnd)
            {
                ls.Add(fStart.ToString("F3"));
                fStart += jump;
            }
            // A new key takes this list as its value; an existing key gets these values appended
            // after what it already holds.
            if (!DIC_RF.ContainsKey(index))
            {
                DIC_RF.Add(index, ls);
            }
            else
            {
                foreach (string item in ls)
                {
                    this.DIC_RF[index].Add(item);
                }
            }
        }

        /// <summary>
        /// 设置固件配置文件的韦根参数
        /// </summary>
        /// <param name="connID">连接的ID号</param>
        /// <param name="wiegandSwitch">韦根开关</param>
        /// <param name="wiegandFormat">韦根格式</param>
        /// <param name="wiegandDetails">韦根输出数据</param>
        /// <returns></returns>
        public int SetReaderWG(string connID, eWiegandSwitch wiegandSwitch, eWiegandFormat wiegandFormat, eWiegandDetails wiegandDetails, int OutputAddress = -1)
        {

            int flag = -1;
            try
            {
                string recv = string.Empty;
                // Sends the three enum integers as 'switch|format|details', plus '|1,address' when
                // OutputAddress is anything other than the default -1. Enums whose integers are 1,
                // 0 and 0, with address 5, give '1|0|0|1,5'.
                string WG = ((int)wiegandSwitch) + "|" + ((int)wiegandFormat) + "|" + ((int)wiegandDetails);
                if (OutputAddress != -1)
                {
                    WG += "|1," + OutputAddress;
                }
                recv = PARAM_SET.SetReaderWG(connID, WG);
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }

        public string GetReaderWG(string connID)
        {
            string recv = PARAM_SET.GetReaderWG(connID);
            // Needs exactly three fields, and each is mapped on its own: '1|2|0' becomes
            // 'Open|Wiegand66|end_of_the_EPC_data'. An unknown code puts 'Error' only in its own
            // slot, while any other field count returns just 'Error'.
            string[] ss = recv.Split('|');
            if (ss.Length == 3)
            {
                string px = string.Empty;

                if (ss[0] == "0")
                {
                    px += "Close|";
                }
                else if (ss[0] == "1")
                {
                    px += "Open|";
                }
                else
                {
                    px += "Error|";
                }
                if (ss[1] == "0")
                {
                    px += "Wiegand26|";
                }
                else if (ss[1] == "1")
                {
                    px += "Wiegand34|";
                }
                else if (ss[1] == "2")
                {
                    px += "Wiegand66|";
                }
                else
                {
                    px += "Error|";
                }
                if (ss[2] == "0")
                {
                    px += "end_of_the_EPC_data";
                }
                else if (ss[2] == "1")
                {
                    px += "end_of_the_TID_data";
                }
                else
                {
                    px += "Error";
                }
                return px;
            }
            return "Error";
        }

        /// <summary>
        /// 询问固件配置文件的GPI状态
        /// </summary>
        /// <param name="connID">连接的ID号</param>
        /// <returns></returns>
        public string GetReaderGPIState(string connID)
        {
            // The reply is '&'-separated 'number,level' pairs, with level 0 becoming 'Low' and 1
            // 'High', so '1,0&2,1' becomes '1,Low&2,High'. Pairs without exactly one comma are
            // skipped. An unknown level ends the method at once with 'Error', and an empty reply
            // gives an empty string.
            string[] recv = PARAM_SET.GetReaderGPIState(connID).Split('&');
            if (recv.Length > 0)
            {
                string res = string.Empty;
                foreach (var item in recv)
                {
                    if (item.Split(',').Length == 2)
                    {
                        if (item.Split(',')[1] == "0")
                        {
                            res += item.Split(',')[0] + ",Low&";
                        }
                        else if (item.Split(',')[1] == "1")
                        {
                            res += item.Split(',')[0] + ",High&";
                        }
                        else
                        {
                            return "Error";
                        }
                    }
                }
                return res.TrimEnd('&');
            }
            return "Error";
        }

        /// <summary>
        /// 设置固件配置文件的GPI具体参数
        /// </summary>
        /// <param name="connID">连接的ID号</param>
        /// <param name="GPINum">GPI 号</param>
        /// <param name="triggerStart">GPI触盘参数</param>
        /// <param name="triggerCode">触发后的执行代码</param>
        /// <param name="triggeerStop">GPI停止盘点参数</param>
        /// <param name="DelayTime">延时时间</param>
        /// <param name="isUpload">该选项设置时内部GPI上报</param>
        /// <returns></returns>
        public int SetReaderGPIParam(string connID, eGPI GPINum, eTriggerStart triggerStart, eTriggerCode triggerCode, eTriggerStop triggeerStop, string DelayTime, bool isUpload)
        {

            int flag = -1;
            try
            {
                string recv = string.Empty;
                string param = string.Empty;
                // Layout is 'gpi|start|code|stop|' followed by optional tagged values. The
                // TrimEnd('|') at the send removes the separator left when nothing follows the
                // stop field.
                param += ((int)GPINum) + "|" + ((int)triggerStart) + "|";
                // Each listed enum case maps to a fixed command string that GetReaderGPIParam
                // compares against when decoding. An unlisted value leaves the code field empty,
                // producing '||' between the start and stop fields.
                switch (triggerCode)
                {
                    case eTriggerCode.SingleAntennaReadEPC:
                        param += "021000020101|";
                        break;
                    case eTriggerCode.SingleAntennaReadEPCandTID:
                        param += "021000050101020006|";
                        break;
                    case eTriggerCode.DoubleAntennaReadEPC:
                        param += "021000020301|";
                        break;
                    case eTriggerCode.DoubleAntennaReadEPCandTID:
                        param += "021000050301020006|";
                        break;
                    case eTriggerCode.FourAntennaReadEPC:
                        param += "021000020F01|";
                        break;
                    case eTriggerCode.FourAntennaReadEPCandTID:
                        param += "021000050F01020006|";
                        break;
                    case eTriggerCode.EightAntennaReadEPC:
                        param += "02100002FF01|";
                        break;
                    case eTriggerCode.EightAntennaReadEPCandTID:
                        param += "02100005FF01020006|";
                        break;
                    case eTriggerCode.TwelveAntennaReadEPC:
                        param += "02100005FF010A000F|";
                        break;
                    case eTriggerCode.TwelveAntennaReadEPCandTID:
                        param += "02100008FF010200060A000F|";
                        break;
                    case eTriggerCode.TwentyFourAntennaReadEPC:
                        param += "02100005FF010AFFFF|";
                        break;
                    case eTriggerCode.TwentyFourAntennaReadEPCandTID:
                        param += "02100008FF010200060AFFFF|";
                        break;
                    default:
                        param += "|";
                        break;
                }
                param += ((int)triggeerStop) + "|";
                // The Delay stop condition carries DelayTime as option '1,'. A stop value of 0
                // adds option '2,', where isUpload true sends '2,0' and false sends '2,1'.
                if (triggeerStop == eTriggerStop.Delay)
                {
                    param += "1," + DelayTime;
                }
                if (((int)triggeerStop) == 0)
                {
                    if (isUpload)
                    {
                        param += "2,0";
                    }
                    else
                    {
                        param += "2,1";
                    }

                }
                recv = PARAM_SET.SetReaderGPIParam(connID, param.TrimEnd('|'));
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// Same layout as the enum overload, but the caller supplies the code text. An empty string
        /// drops the code field entirely, so the stop value becomes the third field. A null code
        /// still appends a separator and leaves an empty field, as the enum overload's unlisted
        /// case does.
        /// </summary>
        public int SetReaderGPIParam(string connID, eGPI GPINum, eTriggerStart triggerStart, string triggerCode, eTriggerStop triggeerStop, string DelayTime, bool isUpload)
        {

            int flag = -1;
            try
            {
                string recv = string.Empty;
                string param = string.Empty;
                param += ((int)GPINum) + "|" + ((int)triggerStart) + "|";
                if (triggerCode != "")
                {
                    param += triggerCode + "|";
                }
                param += ((int)triggeerStop) + "|";
                if (triggeerStop == eTriggerStop.Delay)
                {
                    param += "1," + DelayTime;
                }
                if (((int)triggeerStop) == 0)
                {
                    if (isUpload)
                    {
                        param += "2,0";
                    }
                    else
                    {
                        param += "2,1";
                    }

                }
                recv = PARAM_SET.SetReaderGPIParam(connID, param.TrimEnd('|'));
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }

        public string GetReaderGPIParam(string connID, eGPI GPINum)
        {
            // The reply starts with the trigger-start value, not the GPI number the setter sends
            // first. Five fields carry start, command, stop, a fourth value and an upload flag,
            // and four fields omit the flag. Any other field count returns 'Error'.
            string[] recv = PARAM_SET.GetReaderGPIParam(connID, ((int)GPINum).ToString()).Split('|');
            if (recv.Length == 5)
            {
                string res = string.Empty;
                // Start codes 0 to 5 become level or edge names; anything else adds 'Error|'.
                if (recv[0].Equals("0"))//GPI
                {
                    res += "OFF|";
                }
                else if (recv[0].Equals("1"))
                {
                    res += "Low level|";
                }
                else if (recv[0].Equals("2"))
                {
                    res += "High level|";
                }
                else if (recv[0].Equals("3"))
                {
                    res += "Rising edge|";
                }
                else if (recv[0].Equals("4"))
                {
                    res += "Falling edge|";
                }
                else if (recv[0].Equals("5"))
                {
                    res += "Any edge|";
                }
                else
                {
                    res += "Error|";
                }

                // The command is compared with the fixed strings that the enum overload of
                // SetReaderGPIParam sends. Any other text, such as one sent through the string
                // overload, is reported as 'Custom Read'.
                if (recv[1].Equals("021000020101"))
                {
                    res += "Single Antenna read EPC|";
                }
                else if (recv[1].Equals("021000050101020006"))
                {
                    res += "Single Antenna read EPC and TID|";
                }
                else if (recv[1].Equals("021000020301"))
                {
                    res += "Double Antenna read EPC|";
                }
                else if (recv[1].Equals("021000050301020006"))
                {
                    res += "Double Antenna read EPC and TID|";
                }
                else if (recv[1].Equals("021000020F01"))
                {
                    res += "Four Antenna read EPC|";
                }
                else if (recv[1].Equals("021000050F01020006"))
                {
                    res += "Four Antenna read EPC and TID|";
                }
                else if (recv[1].Equals("02100002FF01"))
                {
                    res += "Eight Antenna read EPC|";
                }
                else if (recv[1].Equals("02100005FF01020006"))
                {
                    res += "Eight Antenna read EPC and TID|";
                }
                else if (recv[1].Equals("02100005FF010A000F"))
                {
                    res += "12 Antenna read EPC|";
                }
                else if (recv[1].Equals("02100008FF010200060A000F"))
                {
                    res += "12 Antenna read EPC and TID|";
                }
                else if (recv[1].Equals("02100005FF010AFFFF"))
                {
                    res += "24 Antenna read EPC|";
                }
                else if (recv[1].Equals("02100008FF010200060AFFFF"))
                {
                    res += "24 Antenna read EPC and TID|";
                }
                else
                {
                    res += "Custom Read|";
                }

                // The stop field uses the start field's names plus '6' for 'Delay'.
                if (recv[2].Equals("0"))//GPI
                {
                    res += "OFF|";
                }
                else if (recv[2].Equals("1"))
                {
                    res += "Low level|";
                }
                else if (recv[2].Equals("2"))
                {
                    res += "High level|";
                }
                else if (recv[2].Equals("3"))
                {
                    res += "Rising edge|";
                }
                else if (recv[2].Equals("4"))
                {
                    res += "Falling edge|";
                }
                else if (recv[2].Equals("5"))
                {
                    res += "Any edge|";
                }
                else if (recv[2].Equals("6"))
                {
                    res += "Delay|";
                }
                else
                {
                    res += "Error|";
                }
                // The fourth field is copied as received. The flag reads '0' as 'ON' and '1' as
                // 'OFF', matching SetReaderGPIParam, where isUpload true sends '2,0'. Any other
                // flag adds nothing, so the result then ends in '|'.
                res += recv[3] + "|";
                if (recv[4].Equals("0"))
                    res += "ON";
                if (recv[4].Equals("1"))
                    res += "OFF";
                return res;
            }
            else if (recv.Length == 4)//v0.922_4
            {
                // Four-field replies use a shorter command table. An unknown start or stop code
                // adds nothing rather than 'Error|', while an unknown command adds 'Error|'. The
                // final trim removes a trailing '|' only when the fourth field is empty.
                string res = string.Empty;
                if (recv[0] == "0")//GPI
                {
                    res += "OFF|";
                }
                else if (recv[0] == "1")
                {
                    res += "Low level|";
                }
                else if (recv[0] == "2")
                {
                    res += "High level|";
                }
                else if (recv[0] == "3")
                {
                    res += "Rising edge|";
                }
                else if (recv[0] == "4")
                {
                    res += "Falling edge|";
                }
                else if (recv[0] == "5")
                {
                    res += "Any edge|";
                }

                if (recv[1] == "021000020101")
                {
                    res += "Single Antenna read EPC|";
                }
                else if (recv[1] == "021000050101020006")
                {
                    res += "Single Antenna read EPC and TID|";
                }
                else if (recv[1] == "021000020301")
                {
                    res += "Double Antenna read EPC|";
                }
                else if (recv[1] == "021000050301020006")
                {
                    res += "Double Antenna read EPC and TID|";
                }
                else if (recv[1] == "021000020701")
                {
                    res += "Four Antenna read EPC|";
                }
                else if (recv[1] == "021000050F01020006")
                {
                    res += "Four Antenna read EPC and EPC|";
                }
                else
                {
                    res += "Error|";
                }

                if (recv[2] == "0")//GPI
                {
                    res += "OFF|";
                }
                else if (recv[2] == "1")
                {
                    res += "Low level|";
                }
                else if (recv[2] == "2")
                {
                    res += "High level|";
                }
                else if (recv[2] == "3")
                {
                    res += "Rising edge|";
                }
                else if (recv[2] == "4")
                {
                    res += "Falling edge|";
                }
                else if (recv[2] == "5")
                {
                    res += "Any edge|";
                }
                else if (recv[2] == "6")
                {
                    res += "Delay|";
                }
                res += recv[3];
                res = res.TrimEnd('|');
                return res;
            }
            return "Error";
        }

        /// <summary>
        /// 设置断点上传
        /// </summary>
        /// <param name="connID">连接的ID号</param>
        /// <param name="Switch">true时开启，false时关闭</param>
        /// <returns></returns>
        public int SetBreakPointUpload(string connID, bool Switch)
        {

            int flag = -1;
            try
            {
                string recv = string.Empty;
                string param = string.Empty;
                // true sends '1' and false sends '0'.
                if (Switch)
                {
                    param = "1";
                }
                else
                {
                    param = "0";
                }
                recv = PARAM_SET.SetBreakPointUpload(connID, param);
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 询问固件配置文件的断点上传设置
        /// </summary>
        /// <param name="connID">连接的ID号</param>
        /// <returns></returns>
        public bool GetBreakPointUpload(string connID)
        {
            string recv = PARAM_SET.GetBreakPointUpload(connID);
            // Only an exact '1' counts as true, so '0' and error replies both give false.
            // GetBreakPointUpload2 below tells these apart as 'Open', 'Close' and 'Error'.
            if (recv == "1")
            {
                return true;
            }
            return false;
        }

        public string GetBreakPointUpload2(string connID)
        {
            string recv = PARAM_SET.GetBreakPointUpload(connID);
            if (recv == "1")
            {
                return "Open";
            }
            else if (recv == "0")
            {
                return "Close";
            }
            else
            {
                return "Error";
            }
        }

        /// <summary>
        /// 询问固件配置文件断点上传的数据
        /// </summary>
        /// <param name="connID">连接的ID号</param>
        /// <returns></returns>
        public string GetBreakPointCacheTag(string connID)
        {
            // Codes 0, 1 and 2 map to 'Success', 'Null' and 'Receive Over'. The reply must match
            // exactly, so a code followed by more fields becomes 'Error'.
            string recv = PARAM_SET.GetBreakPointCacheTag(connID);
            if (recv == "0")
            {
                return "Success";
            }
            else if (recv == "1")
            {
                return "Null";
            }
            else if (recv == "2")
            {
                return "Receive Over";
            }
            else
            {
                return "Error";
            }
        }

        /// <summary>
        /// 清除断点上传中的数据
        /// </summary>
        /// <param name="connID">连接的ID号</param>
        /// <returns></returns>
        public int ClearBreakPointCache(string connID)
        {

            int flag = -1;
            try
            {
                string recv = PARAM_SET.ClearBreakPointCache(connID);
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 设置固件配置文件的自检数据
        /// </summary>
        /// <param name="connID">连接的ID号</param>
        /// <param name="Switch">true时开启，false时关闭</param>
        /// <param name="ip">IP地址</param>
        /// <returns></returns>
        public int SetReaderSelfCheck(string connID, bool Switch, string ip)
        {
            int flag = -1;
            try
            {
                string recv = string.Empty;
                string param = string.Empty;
                // Enabling sends '1|ip' with the IP trimmed, and disabling sends '0' without
                // reading ip. A null ip when enabling throws inside the try and yields -1.
                if (Switch)
                {
                    param = "1|" + ip.Trim();
                }
                else
                {
                    param = "0";
                }
                recv = PARAM_SET.SetReaderSelfCheck(connID, param);
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 读卡器的自检设置
        /// </summary>
        /// <param name="connID">连接的ID号</param>
        /// <returns></returns>
        public string GetReaderSelfCheck(string connID)
        {
            // '0' gives 'Close' and '1' gives 'Open|' plus the second field. A '1' reply with no
            // second field raises IndexOutOfRangeException to the caller, since nothing here
            // catches it.
            string[] recv = PARAM_SET.GetReaderSelfCheck(connID).Split('|');
            if (recv[0] == "0")
            {
                return "Close";
            }
            else if (recv[0] == "1")
            {
                return "Open|" + recv[1];
            }
            else
            {
                return "Error";
            }
        }

        /// <summary>
        /// 获取对应的AEP、超高频阅读器、LLRP各种数据、ERR的日志开关状态
        /// </summary>
        /// <param name="connID"> 连接的ID号 </param>
        /// <returns></returns>
        public string GetLogSwitch(string connID)
        {
            return TEST_OPTION.GetLogSwitch(connID);
        }

        /// <summary>
        /// 设置日志记录开关
        /// </summary>
        /// <param name="connID"> 连接的ID号 </param>
        /// <param name="param">固件参数 XXXX_1_XXX 1:开启 0关闭</param>
        /// <returns> 0:OK </returns>
        public string SetLogSwitch(string connID, string param)
        {
            // A reply starting with '0' becomes '0|OK'; any other reply, including error text, is
            // returned as received.
            string ret = new Test_Option().SetLogSwitch(connID, param);
            if (ret.StartsWith("0"))
            {
                ret = "0|OK";
            }
            return ret;
        }

        public string GetSaveParameter(string connID)
        {
            return TEST_OPTION.GetSaveParameter(connID);
        }

        /// <summary>
        /// 0:OPEN 1:CLOSE
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetSaveParameter(string connID, string param)
        {
            // Applies the same '0' to '0|OK' rewrite as SetLogSwitch, but through the shared
            // TEST_OPTION.
            string ret = TEST_OPTION.SetSaveParameter(connID, param);
            if (ret.StartsWith("0"))
            {
                ret = "0|OK";
            }
            return ret;
        }

        /// <summary>
        /// 询问固件配置文件的常规UDP传输参数
        /// </summary>
        /// <param name="connID">连接的ID号</param>
        /// <returns></returns>
        public string GetUDPParams(string connID)
        {
            return PARAM_SET.GetUDPParams(connID);
        }

        public string SetScanHead(string connID)
        {
            // Sends no parameter beyond the connection ID and returns the reply text unchanged.
            return PARAM_SET.SetScanHead(connID);
        }

        public string GetReaderElectricity(string ConnID)
        {
            return PARAM_SET.GetReaderElectricity(ConnID);
        }

        /// <summary>
        /// 设置蜂鸣器 0:启动成功 1:启动失败 2:读到标签 3:鸣叫频率设置
        /// </summary>
        /// <param name="connID"> 连接的ID 号 </param>
        /// <param name="isOpen"> 启动成功鸣叫 启动失败鸣叫 </param>
        /// <param name="isOftenRing"> 读到标签鸣叫 </param>
        /// <returns></returns>
        public string SetBuzzerControl(string connID, bool isOpen, bool isOftenRing)
        {
            // Two two-digit flags: isOpen true with isOftenRing false sends '0100', and both true
            // send '0101'.
            string param = (isOpen ? "01" : "00") + (isOftenRing ? "01" : "00");
            string ret = PARAM_SET.SetBuzzerControl(connID, param);
            // The test is Contains, not the StartsWith used in SetLogSwitch. A reply with the
            // character '0' anywhere becomes '0|OK', and only replies without any '0' are returned
            // unchanged.
            if (ret.Contains("0"))
            {
                ret = "0|OK";
            }
            return ret;
        }

        /// <summary>
        /// 0:启动成功 1:启动失败 2:读到标签
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SetBuzzerSwitch(string connID, string param)
        {
            // param is sent unchanged, and the reply gets the same Contains('0') rewrite as
            // SetBuzzerControl.
            string ret = PARAM_SET.SetBuzzerSwitch(connID, param);
            if (ret.Contains("0"))
            {
                ret = "0|OK";
            }
            return ret;
        }

        /// <summary>
        /// 0:启动成功 1:启动失败 2:读到标签(该设置暂不可用)
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public int GetBuzzerSwitch(string connID)
        {
            int flag = -1;
            try
            {
                // Only the integer before the first '|' is returned. An empty reply or an
                // exception gives -1, and a non-integer first field gives 0, because GetReturn's
                // int.TryParse writes 0 when it fails.
                string recv = PARAM_SET.GetBuzzerSwitch(connID);
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 配置固件配置文件的常规UDP传输参数
        /// </summary>
        /// <param name="connID">连接的ID号</param>
        /// <param name="param">端口号|ip地址</param>
        /// <returns></returns>
        public string SetUDPParams(string connID, string param)
        {
            string newparam = param;
            string[] ss = newparam.Split('|');
            // Input must be 'port|ip'; any other field count returns 'Params Error' without
            // contacting the reader.
            if (ss.Length != 2) return "Params Error";
            string sport = Convert.ToString(Convert.ToInt32(ss[0]), 16).PadLeft(4, '0');
            param = sport + "|";
            string[] s = ss[1].Split('.');
            foreach (var item in s)
            {
                string sip = Convert.ToString(Convert.ToInt32(item), 16).PadLeft(2, '0');
                param += sip;
            }
            string ret = PARAM_SET.SetUDPParams(connID, param);
            // A reply starting with '0' becomes '0|OK'; any other reply is returned as received.
            if (ret.StartsWith("0"))
            {
                ret = "0|OK";
            }
            return ret;
        }

        /// <summary>
        /// 搜索WiFi列表
        /// </summary>
        /// <param name="ConnID">连接的ID号</param>
        /// <returns></returns>
        public int SearchWIFI(string ConnID)
        {

            int flag = -1;
            try
            {
                // Only starts the scan. Results are then read page by page with RequestWiFiInfo,
                // or collected into a file by RequestWiFiDataToTxt.
                string recv = PARAM_SET.SearchWIFI(ConnID);
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 读取WiFi列表(无线路由器的SSID以及信号强度)
        /// </summary>
        /// <param name="ConnID">连接的ID号</param>
        /// <param name="index">数据包序号</param>
        /// <returns></returns>
        public string RequestWiFiInfo(string ConnID, int index)
        {
            string flag = "";
            try
            {
                // An exception gives an empty string, which RequestWiFiDataToTxt treats as no
                // data.
                flag = PARAM_SET.RequestWiFiInfo(ConnID, index);
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 读取WiFi列表(无线路由器的SSID以及信号强度)并Txt文件
        /// </summary>
        /// <param name="ConnID"></param>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public bool RequestWiFiDataToTxt(string ConnID, string filepath)
        {
            bool flag = false;
            try
            {
                // An existing file at filepath is deleted first, so it is gone even when no data
                // follows.
                if (System.IO.File.Exists(filepath))
                {
                    System.IO.File.Delete(filepath);
                }

                // Calls RequestWiFiInfo on RFIDReader._ReaderConfig rather than on this object.
                // Page 0 must begin with '00000000' before a file is created. An empty reply
                // returns false without a file, and a non-empty reply shorter than eight
                // characters throws into the catch and also returns false.
                string hexString = RFIDReader._ReaderConfig.RequestWiFiInfo(ConnID, 0);
                if (hexString != "" && hexString.Substring(0, 8) == "00000000")
                {

                    System.IO.FileStream fs = new System.IO.FileStream(filepath, System.IO.FileMode.OpenOrCreate);
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);

                    // Pages are requested again from 0, up to 1024 of them, pausing 50 ms before
                    // each request. Each reply is an eight-hex-digit page index followed by
                    // payload, and the payload is appended to the file without separators.
                    for (int i = 0; i < 1024; i++)
                    {
                        System.Threading.Thread.Sleep(50);
                        string sRecv = RFIDReader._ReaderConfig.RequestWiFiInfo(ConnID, i);
                        // A reply containing '|' ends the loop and is not written.
                        if (sRecv.Contains("|"))
                            break;


                        // Convert.ToInt32 with base 16 reads 'FFFFFFFF' as -1, which never equals
                        // i, so that header is exempted from the check. Any other header must
                        // equal the requested page number or the loop stops.
                        int index = Convert.ToInt32(sRecv.Substring(0, 8), 16);
                        if (sRecv.Substring(0, 8) != "FFFFFFFF" && index != i)
                            break;
                        sw.Write(sRecv.Substring(8));
                        sw.Flush();

                        // The 'FFFFFFFF' header marks the last page, whose payload has just been
                        // written. Stopping here, at another break or at the 1024 limit all return
                        // true.
                        if (sRecv.Substring(0, 8) == "FFFFFFFF")
                            break;
                    }


                    sw.Close();
                    fs.Close();
                    flag = true;
                }
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 连接WI-FI
        /// </summary>
        /// <param name="ConnID">连接的ID</param>
        /// <param name="name">WiFi名称</param>
        /// <param name="pwd">WIFI密码</param>
        /// <param name="authType">WiFi链接模式</param>
        /// <param name="encryption">WiFi链接加密方式</param>
        /// <returns>0:Success</returns>
        public int ConnectWIFI(string ConnID, string name, string pwd, int authType, int encryption)
        {
            int flag = -1;
            try
            {
                // Sends 'name|1,pwd&2,auth&3,enc', for example 'Office|1,abc&2,4&3,2'. An empty
                // password sends the name alone and drops the auth and encryption values as well.
                string para = name + "|1," + pwd + "&2," + authType + "&3," + encryption;
                if (pwd == "")
                {
                    para = name;
                }
                string recv = PARAM_SET.ConnectWIFI(ConnID, para);
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 读取连接WiFi后的反馈
        /// </summary>
        /// <param name="ConnID">连接的ID</param>
        /// <returns></returns>
        public string GetWifiConnectInfo(string ConnID)
        {
            string flag = "";
            try
            {
                // Returns the reply text unchanged, or an empty string if the call throws.
                flag = PARAM_SET.GetWifiConnectInfo(ConnID);
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// IP地址设置(通过WIFI通信)
        /// </summary>
        /// <param name="ConnID"> 连接句柄 </param>
        /// <param name="iP"> IP地址 </param>
        /// <param name="mask"> 子网掩码 </param>
        /// <param name="gateway"> 网关 </param>
        /// <param name="dns"> DNS </param>
        /// <returns></returns>
        public int SetReaderWifiIP(string ConnID, string iP, string mask, string gateway, string dns = null)
        {

            int flag = -1;
            try
            {
                if (!string.IsNullOrEmpty(iP)
                    && !string.IsNullOrEmpty(mask)
                    && !string.IsNullOrEmpty(gateway))
                {
                    // Uses the same layout as SetReaderNetworkPortParam, either 'ip|mask|gateway'
                    // or with '|1,dns' appended, but through the WiFi command. Nothing is sent and
                    // -1 is returned unless IP, mask and gateway are all non-empty.
                    string paramStr = iP + "|" + mask + "|" + gateway + "|";
                    if (!string.IsNullOrEmpty(dns))
                    {
                        paramStr += "1," + dns + "&";
                    }

                    paramStr = paramStr.TrimEnd('&');
                    paramStr = paramStr.TrimEnd('|');
                    string recv = PARAM_SET.SetReaderWifiIP(ConnID, paramStr);
                    flag = GetReturn(recv);
                }
            }
            catch
            {
            }
            return flag;
        }

        public string GetReaderWifiIP(string ConnID)
        {
            return PARAM_SET.GetReaderWifiIP(ConnID);
        }

        public int SetWiFiSwitch(string ConnID, bool isOpen)
        {
            int flag = -1;
            try
            {
                // The switch is sent as integer 1 for open and 0 for closed.
                int param = 0;
                if (isOpen)
                {
                    param = 1;
                }
                string recv = PARAM_SET.SetWiFiSwitch(ConnID, param);
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 获取WIFI开关状态
        /// </summary>
        /// <param name="ConnID"></param>
        /// <returns>0:开启  1：关闭</returns>
        public int GetWiFiSwitchState(string ConnID)
        {
            int flag = -1;
            try
            {
                // The state is the integer before the first '|' of the reply as read by GetReturn,
                // so an empty reply or an exception gives -1.
                string recv = PARAM_SET.GetWiFiSwitchState(ConnID);
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }

        public string GetHeartbeatSetting(string connID)
        {
            string flag = "";
            try
            {
                // Any reply starting with '-' collapses to '-1', and so does an exception; other
                // replies pass through unchanged.
                flag = PARAM_SET.GetHeartbeat(connID);
                if (flag.StartsWith("-"))
                {
                    flag = "-1";
                }
            }
            catch (Exception)
            {
                flag = "-1";
            }
            return flag;
        }

        public string SetHeartbeatSetting(string connID, string param)
        {
            string flag = "";
            try
            {
                // Unlike the getter, error replies come back as received; only an exception
                // becomes '-1'.
                flag = PARAM_SET.SetHeartbeat(connID, param);
            }
            catch (Exception)
            {
                flag = "-1";
            }
            return flag;
        }

        public string GetDataOutPutFormat(string connID)
        {
            string flag = "";
            try
            {
                // Applies the same '-' to '-1' rewrite as GetHeartbeatSetting.
                flag = PARAM_SET.GetDataOutputFormat(connID);
                if (flag.StartsWith("-"))
                {
                    flag = "-1";
                }
            }
            catch (Exception)
            {
                flag = "-1";
            }
            return flag;
        }

        public string SetDataOutPutFormat(string connID, string swith, string outPutFormat, string outDataType, string startData, string endData)
        {
            string flag = "";
            try
            {
                string param = "";
                // The fields are 'swith|format|type|start|00|00|end'. Start and end are hex text
                // written as a byte count followed by the bytes, and odd-length text is
                // left-padded with '0', so the count is half the padded length.
                param += swith + "|" + outPutFormat + "|" + outDataType + "|";
                // startData 'ABC' becomes '0ABC' with count 2, giving '00020ABC', endData '0D0A'
                // gives '00020D0A', and an empty string gives '0000'. The count is decimal after a
                // fixed '000', so it fills four characters only below 10: twelve bytes give
                // '00012'. A null string throws and yields '-1'.
                param += "000" + (startData.Length % 2 == 0 ? (startData.Length / 2).ToString() : ((startData.Length + 1) / 2).ToString())
                    + (startData.Length % 2 == 0 ? startData : startData.PadLeft(startData.Length + 1, '0'))
                    + "|00|00|000"
                    + (endData.Length % 2 == 0 ? (endData.Length / 2).ToString() : ((endData.Length + 1) / 2).ToString())
                    + (endData.Length % 2 == 0 ? endData : endData.PadLeft(endData.Length + 1, '0'));

                // The reply is returned as received; only exceptions become '-1'.
                flag = PARAM_SET.SetDataOutputFormat(connID, param);
            }
            catch (Exception)
            {
                flag = "-1";
            }
            return flag;
        }

        /// <summary>
        /// With seven positional string arguments, C# picks the dataAut overload below, because it
        /// needs no default value; eight positional strings bind here. Named arguments select an
        /// overload explicitly.
        /// </summary>
        public string SetDataOutPutFormat(string connID, string swith, string outPutFormat, string outDataType, string startData, string endData, string dataStartByte = "", string dataLen = "")
        {
            string flag = "";
            try
            {

                string param = "";
                param += swith + "|" + outPutFormat + "|" + outDataType + "|";
                param += "000" + (startData.Length % 2 == 0 ? (startData.Length / 2).ToString() : ((startData.Length + 1) / 2).ToString())
                    + (startData.Length % 2 == 0 ? startData : startData.PadLeft(startData.Length + 1, '0'))
                    + "|00|00|000"
                    + (endData.Length % 2 == 0 ? (endData.Length / 2).ToString() : ((endData.Length + 1) / 2).ToString())
                    + (endData.Length % 2 == 0 ? endData : endData.PadLeft(endData.Length + 1, '0'));

                // Adds option '|1,' with dataStartByte as two bytes, reversed from BitConverter
                // order, then dataLen as one byte, all formatted by
                // MyHelper.MyString.ByteToString. On a little-endian machine, '4' and '12' give
                // the bytes 00 04 0C. dataLen must parse as a byte whenever dataStartByte is set,
                // and dataStartByte must fit 0..65535, or '-1' is returned.
                if (!string.IsNullOrEmpty(dataStartByte))
                {
                    string sdataStartByte = "|1,";
                    sdataStartByte += GetHexStringByUInt16(UInt16.Parse(dataStartByte));
                    sdataStartByte += GetHexStringByByte(Byte.Parse(dataLen));
                    param += sdataStartByte;
                }
                flag = PARAM_SET.SetDataOutputFormat(connID, param);
            }
            catch (Exception)
            {
                flag = "-1";
            }
            return flag;
        }

        public string SetDataOutPutFormat(string connID, string swith, string outPutFormat, string outDataType, string startData, string endData, string dataAut = "")
        {
            string flag = "";
            try
            {

                string param = "";
                param += swith + "|" + outPutFormat + "|" + outDataType + "|";
                param += "000" + (startData.Length % 2 == 0 ? (startData.Length / 2).ToString() : ((startData.Length + 1) / 2).ToString())
                    + (startData.Length % 2 == 0 ? startData : startData.PadLeft(startData.Length + 1, '0'))
                    + "|00|00|000"
                    + (endData.Length % 2 == 0 ? (endData.Length / 2).ToString() : ((endData.Length + 1) / 2).ToString())
                    + (endData.Length % 2 == 0 ? endData : endData.PadLeft(endData.Length + 1, '0'));

                // Adds option '|2,' with dataAut encoded like startData, as '000', the byte count
                // and even-length hex, so 'ABCDE' becomes '|2,00030ABCDE'.
                if (!string.IsNullOrEmpty(dataAut))
                {
                    string sDataAut = "|2,";
                    sDataAut += "000" + (dataAut.Length % 2 == 0 ? (dataAut.Length / 2).ToString() : ((dataAut.Length + 1) / 2).ToString());
                    sDataAut += dataAut.Length % 2 == 0 ? dataAut : dataAut.PadLeft(dataAut.Length + 1, '0');
                    param += sDataAut;
                }
                flag = PARAM_SET.SetDataOutputFormat(connID, param);
            }
            catch (Exception)
            {
                flag = "-1";
            }
            return flag;
        }
        /// <summary>
        /// Appends both options, '|1,' before '|2,', each only when its input is non-empty. With
        /// all inputs empty it sends the same text as the six-argument form; nine positional
        /// arguments select this overload.
        /// </summary>
        public string SetDataOutPutFormat(string connID, string swith, string outPutFormat, string outDataType, string startData, string endData, string dataStartByte = "", string dataLen = "", string dataAut = "")
        {
            string flag = "";
            try
            {

                string param = "";
                param += swith + "|" + outPutFormat + "|" + outDataType + "|";
                param += "000" + (startData.Length % 2 == 0 ? (startData.Length / 2).ToString() : ((startData.Length + 1) / 2).ToString())
                    + (startData.Length % 2 == 0 ? startData : startData.PadLeft(startData.Length + 1, '0'))
                    + "|00|00|000"
                    + (endData.Length % 2 == 0 ? (endData.Length / 2).ToString() : ((endData.Length + 1) / 2).ToString())
                    + (endData.Length % 2 == 0 ? endData : endData.PadLeft(endData.Length + 1, '0'));

                if (!string.IsNullOrEmpty(dataStartByte))
                {
                    string sdataStartByte = "|1,";
                    sdataStartByte += GetHexStringByUInt16(UInt16.Parse(dataStartByte));
                    sdataStartByte += GetHexStringByByte(Byte.Parse(dataLen));
                    param += sdataStartByte;
                }
                if (!string.IsNullOrEmpty(dataAut))
                {
                    string sDataAut = "|2,";
                    sDataAut += "000" + (dataAut.Length % 2 == 0 ? (dataAut.Length / 2).ToString() : ((dataAut.Length + 1) / 2).ToString());
                    sDataAut += dataAut.Length % 2 == 0 ? dataAut : dataAut.PadLeft(dataAut.Length + 1, '0');
                    param += sDataAut;
                }
                flag = PARAM_SET.SetDataOutputFormat(connID, param);
            }
            catch (Exception)
            {
                flag = "-1";
            }
            return flag;
        }

        public string GetWhitelistLabelAction(string connID)
        {
            string flag = "";
            try
            {
                flag = PARAM_SET.GetWhitelistLabelAction(connID);
                // Applies the same '-' to '-1' rewrite as GetHeartbeatSetting.
                if (flag.StartsWith("-"))
                {
                    flag = "-1";
                }
            }
            catch (Exception)
            {
                flag = "-1";
            }
            return flag;
        }

        public string SetWhitelistLabelAction(string connID, string param)
        {
            string flag = "";
            try
            {
                // The reply is returned as received; only an exception becomes '-1'.
                flag = PARAM_SET.SetWhitelistLabelAction(connID, param);
            }
            catch (Exception)
            {
                flag = "-1";
            }
            return flag;
        }

        public string LoadWhiteList(string connID, uint dataIndex, byte[] param)
        {
            string flag = "";
            try
            {
                // dataIndex and the bytes go to PARAM_SET as given; an exception becomes '-1'.
                flag = PARAM_SET.LoadWhiteList(connID, dataIndex, param);
            }
            catch (Exception)
            {
                flag = "-1";
            }
            return flag;
        }

        public void ReSetReader(string connID)
        {
            // Returns nothing, so the caller gets no reply or status from this call.
            PARAM_SET.ReSetReader(connID);
        }

        /// <summary>
        /// 获取读卡器温度
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetReaderTemperature(string connID)
        {
            return PARAM_SET.GetReaderTemperature(connID);
        }

        #region HF

        /// <summary>
        /// 获取自定义码
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetCustomCode(string connID)
        {
            return PARAM_SET.GetCustomCode(connID);
        }

        /// <summary>
        /// 设置自定义码
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string SetCustomCode(string connID, string param)
        {
            return PARAM_SET.SetCustomCode(connID, param);
        }

        /// <summary>
        /// 获取读写器SN号
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetSN(string connID)
        {
            // Read through TEST_OPTION.Get_0101_33 rather than PARAM_SET; the reply text is
            // returned unchanged.
            return TEST_OPTION.Get_0101_33(connID);
        }

        #endregion

        #region Self-starting:自启动读卡器

        /// <summary>
        /// 自动启动参数 0:关 1:开
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <param name="param3"></param>
        /// <param name="param4"></param>
        /// <returns></returns>
        public string SetSelfStarting(string connID, string param1, string param2, string param3, string param4)
        {
            // The four parameters go unchanged to SetPowerOnAutoReading, with no checking here.
            return PARAM_SET.SetPowerOnAutoReading(connID, param1, param2, param3, param4);
        }

        /// <summary>
        /// 获取自启动设置参数
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetSelfStarting(string connID)
        {
            return PARAM_SET.GetPowerOnAutoReading(connID);
        }

        #endregion

        #region ReaderConnType : 默认读卡器 USB 、 LAN 、 WAN 、 RS232 ； 0：RS232;1:USB;2:LAN;3:WAN

        /// <summary>
        /// 设置默认读写器类型
        /// </summary>
        /// <param name="type"> 读写器类型 </param>
        public int SetReaderDefaultConnType(string connID, eConnType type)
        {

            int flag = -1;
            try
            {
                // Types outside _RS232.._WAN are not sent and give -1; in range, the enum's
                // integer is sent as text.
                if (type >= eConnType._RS232 &&
                    type <= eConnType._WAN)
                {
                    string recv = PARAM_SET.SetReaderDefaultConnType(connID, ((int)type).ToString());
                    flag = GetReturn(recv);
                }
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 读卡器的默认通讯模式
        /// </summary>
        /// <param name="connID"></param>
        /// <returns>
        /// 0：RS232
        /// 1：USB
        /// 2：LAN
        /// 3：WAN
        /// </returns>
        public eConnType GetReaderDefaultConnType(string connID)
        {
            string recv = PARAM_SET.GetReaderDefaultConnType(connID);
            // A reply starting with '-' and an integer outside _RS232.._WAN both fall back to
            // _RS232. Other non-numeric text throws to the caller.
            if (recv.StartsWith("-"))
                return eConnType._RS232;

            int type = Convert.ToInt32(recv);
            if (type >= (int)eConnType._RS232 && type <= (int)eConnType._WAN)
            {
                return (eConnType)type;
            }
            return eConnType._RS232;
        }

        #endregion

        #region Reader NTP

        public int SetReaderSelfNTP(string connID, bool Switch, string ip = null)
        {
            int flag = -1;
            try
            {
                string recv = string.Empty;
                string param = string.Empty;
                // Enabling sends '1' alone when ip is null or empty, otherwise '1|ip' with the IP
                // trimmed; disabling sends '0' and does not read ip.
                if (Switch)
                {
                    if (string.IsNullOrEmpty(ip))
                    {
                        param = "1";
                    }
                    else
                    {
                        param = "1|" + ip.Trim();
                    }
                }
                else
                {
                    param = "0";
                }
                recv = PARAM_SET.SetReaderNTP(connID, param);
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }

        public string GetReaderNTP(string connID)
        {
            // Decodes like GetReaderSelfCheck: a '1' reply without a second field raises
            // IndexOutOfRangeException to the caller.
            string[] recv = PARAM_SET.GetReaderNTP(connID).Split('|');
            if (recv[0] == "0")
            {
                return "Close";
            }
            else if (recv[0] == "1")
            {
                return "Open|" + recv[1];
            }
            else
            {
                return "Error";
            }
        }

        #endregion

        #region Reader LED
        /// <summary>
        /// 工作状态LED指示灯
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="Switch"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public int SetReaderStateLED(string connID, bool Switch, int time = 0)
        {
            int flag = -1;
            try
            {
                string recv = string.Empty;
                string param = string.Empty;
                // Enabling sends '1|1,time', for example '1|1,200'; disabling sends '0' and
                // ignores time.
                if (Switch)
                {
                    param = "1|1," + time;
                }
                else
                {
                    param = "0";

                }
                recv = PARAM_SET.SetReaderStateLED(connID, param);
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }
        /// <summary>
        /// 工作状态LED指示灯
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="Switch"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public int GetReaderStateLED(string connID,ref bool Switch, ref int time)
        {
            int flag = -1;
            try
            {                
                // Switch is false only for a first field of exactly '0'; any other value,
                // including error text, sets it true. Options after the first '|' are
                // '&'-separated 'key,value' pairs, and only key '1' is read into time. When that
                // key is absent, time keeps the value the caller passed in.
                string[] recvArr = PARAM_SET.GetReaderStateLED(connID).Split('|');
                if (recvArr[0].Equals("0"))
                {
                    Switch = false;
                }
                else {
                    Switch = true;
                }
                if (recvArr.Length > 1)
                {
                    string[] recvParam = recvArr[1].Split('&');
                    foreach (var kv in recvParam)
                    {
                        string[] kvArr = kv.Split(',');
                        switch (kvArr[0])
                        {
                            case "1": //只有一个启用 读到标签则闪灯
                                time = int.Parse(kvArr[1]);
                                break;
                        }
                    }
                }
                // 0 means the reply was parsed. If int.Parse fails the method returns -1, but
                // Switch has already been overwritten by then.
                flag = 0;
            }
            catch
            {
            }
            return flag;
        }
        #endregion

        #region SAM
        /// <summary>
        ///  Xfer PSAM1-APDU
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string Xfer(string connID, string send)
        {
            try
            {
                // Returns the reply text, or null if PARAM_SET throws.
                return PARAM_SET.Xfer(connID, send);
            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        ///  Xfer PSAM1-APDU
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public byte[] Xfer(string connID, byte[] send)
        {
            try
            {
                // The APDU goes out as text made by MyHelper.MyString.ByteToString, and the reply
                // text comes back as bytes through StringToByte. Any exception, including one from
                // converting the reply, gives null.
                string ret = PARAM_SET.Xfer(connID, MyHelper.MyString.ByteToString(send));
                return MyHelper.MyString.StringToByte(ret);

            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        /// 复位PSAM1卡座和卡片并返回卡片complete APDU
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public byte[] PSAMReset(string connID, int index = 0)
        {
            try
            {
                // Expects 'index|data'. Bytes are returned only when the first field equals the
                // requested index as decimal text and a data field follows. A different index, a
                // bare status or an exception gives null, so asking for index 1 and receiving
                // '0|...' returns null.
                string[] ret = PARAM_SET.PSAMReset(connID, index).Split('|');
                if (ret[0].Equals(index.ToString()))
                {
                    if (ret.Length > 1)
                    {
                        return MyHelper.MyString.StringToByte(ret[1]);
                    }
                }

            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        /// 传输APDU 到 PSAM1 并获取 complete APDU
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public byte[] PSAMAPDU(string connID, int index, byte[] apdu)
        {
            try
            {
                // Applies the same index check and null results as PSAMReset; here the apdu is
                // handed to PARAM_SET as bytes rather than text.
                string[] ret = PARAM_SET.PSAMAPDU(connID, index, apdu).Split('|');
                if (ret[0].Equals(index.ToString()))
                {
                    if (ret.Length > 1)
                    {
                        return MyHelper.MyString.StringToByte(ret[1]);
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// 传输APDU 到 PSAM1 并获取 complete APDU
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public byte[] PSAMAPDU(string connID, byte[] apdu)
        {
            // Uses index 0.
            return PSAMAPDU(connID, 0, apdu);

        }
        #endregion

        #region GPI Break Point

        /// <summary>
        /// 设置GPI断点上传
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param">N : N字节数据头（1 ≤ N ≤ 100）</param>
        /// <returns></returns>
        public string SetGPICacheUpload(string connID, string param)
        {
            string flag = PARAM_SET.SetGPICacheUpload(connID, param);
            // Applies the same Contains('0') to '0|OK' rewrite as SetBuzzerControl.
            if (flag.Contains("0"))
            {
                flag = "0|OK";
            }
            return flag;
        }


        /// <summary>
        /// 获取GPI断点上传
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public int GetGPICacheUpload(string connID)
        {
            int flag = -1;
            try
            {
                string recv = PARAM_SET.GetGPICacheUpload(connID);
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }


        /// <summary>
        /// 询问GPI 断点上传中被保存的数据数量（该命令在未进入盘点状态下使用）
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public int GetGPIBreakPointCacheTag(string connID)
        {
            int flag = -1;
            try
            {
                // The count is the integer before the first '|', so a reply of '5' returns 5. An
                // empty reply or an exception gives -1, and non-numeric text gives 0.
                string recv = PARAM_SET.GetGPIBreakPointCacheTag(connID);
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }


        /// <summary>
        /// 清空GPI 断点上传中被保存的数据
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public int ClearGPIBreakPointCache(string connID)
        {
            int flag = -1;
            try
            {
                string recv = PARAM_SET.ClearGPIBreakPointCache(connID);
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }
        #endregion

        #region 工作状态保存
        /// <summary>
        /// 获取读卡器工作状态
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetReaderWorkState(string connID)
        {
            return PARAM_SET.GetReaderWorkState(connID);
        }
        /// <summary>
        /// 获取高频读写器工作状态
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetHFReaderWorkState(string connID)
        {
            return PARAM_SET.GetHFReaderWorkState(connID);
        }
        #endregion

        #region
        /// <summary>
        /// 清空进出记录
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public int ClearInOutUpload(string connID)
        {
            int flag = -1;
            try
            {
                string recv = PARAM_SET.ClearInOutUpload(connID);
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 设置进出记录上传
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param">0：OFF;1:ON</param>
        /// <returns></returns>
        public int SetInOutUpload(string connID, string param)
        {
            int flag = -1;
            try
            {
                // param is sent unchanged and the status comes from GetReturn.
                string recv = PARAM_SET.SetInOutUpload(connID, param);
                flag = GetReturn(recv);
            }
            catch
            {
            }
            return flag;
        }
        #endregion

        /// <summary>
        /// Status parser for the int-returning commands here: '0|OK' gives 0 and '-3|busy' gives
        /// -3. Null or empty input gives -1. A first field that is not an integer gives 0, because
        /// int.TryParse sets its out value to 0 when it fails.
        /// </summary>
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


        /// <summary>
        /// Formats a single byte through MyHelper.MyString.ByteToString; SetDataOutPutFormat uses
        /// it for the data-length byte.
        /// </summary>
        protected string GetHexStringByByte(byte iParam)
        {
            string res = "";
            res = MyHelper.MyString.ByteToString(iParam);
            return res;
        }

        /// <summary>
        /// Reverses BitConverter's byte order before formatting. On a little-endian machine 0x1234
        /// gives the bytes 12 34, most significant first.
        /// </summary>
        protected string GetHexStringByUInt16(UInt16 iParam)
        {
            string res = "";
            res = MyHelper.MyString.ByteToString(GetReverseU16(iParam));
            return res;
        }

        /// <summary>
        /// The 32-bit form of the same reversal: on a little-endian machine, 0x12345678 gives the
        /// bytes 12 34 56 78.
        /// </summary>
        protected string GetHexStringByUInt32(UInt32 iParam)
        {
            string res = "";
            res = MyHelper.MyString.ByteToString(GetReverseU32(iParam));
            return res;
        }

        /// <summary>
        /// BitConverter.GetBytes follows the machine's byte order, so the reversed array is
        /// most-significant-first only on little-endian hardware.
        /// </summary>
        protected Byte[] GetReverseU16(UInt16 data)
        {
            Byte[] readerBytes = new Byte[2];
            readerBytes = BitConverter.GetBytes(data);

            Array.Reverse(readerBytes);
            return readerBytes;
        }

        protected Byte[] GetReverseU32(UInt32 data)
        {
            Byte[] readerBytes = new Byte[4];
            readerBytes = BitConverter.GetBytes(data);

            Array.Reverse(readerBytes);
            return readerBytes;

        }

        /// <summary>
        /// Turns a comma list of antenna numbers 1 to 24 into three bit masks, one per group of
        /// eight. Antenna n in 1..8 sets bit n-1 of ant1, 9..16 set bits of ant2, and 17..24 set
        /// bits of ant3.
        /// </summary>
        protected string antStrToAntInt(string data)
        {
            Int32 ant1 = 0;
            Int32 ant2 = 0;
            Int32 ant3 = 0;
            try
            {
                string[] arr = data.Split(',');
                foreach (var item in arr)
                {
                    switch (int.Parse(item))
                    {

                        case 24:
                            ant3 += 128;
                            break;
                        case 23:
                            ant3 += 64;
                            break;
                        case 22:
                            ant3 += 32;
                            break;
                        case 21:
                            ant3 += 16;
                            break;
                        case 20:
                            ant3 += 8;
                            break;
                        case 19:
                            ant3 += 4;
                            break;
                        case 18:
                            ant3 += 2;
                            break;
                        case 17:
                            ant3 += 1;
                            break;
                        case 16:
                            ant2 += 128;
                            break;
                        case 15:
                            ant2 += 64;
                            break;
                        case 14:
                            ant2 += 32;
                            break;
                        case 13:
                            ant2 += 16;
                            break;
                        case 12:
                            ant2 += 8;
                            break;
                        case 11:
                            ant2 += 4;
                            break;
                        case 10:
                            ant2 += 2;
                            break;
                        case 9:
                            ant2 += 1;
                            break;
                        case 8:
                            ant1 += 128;
                            break;
                        case 7:
                            ant1 += 64;
                            break;
                        case 6:
                            ant1 += 32;
                            break;
                        case 5:
                            ant1 += 16;
                            break;
                        case 4:
                            ant1 += 8;
                            break;
                        case 3:
                            ant1 += 4;
                            break;
                        case 2:
                            ant1 += 2;
                            break;
                        case 1:
                            ant1++;
                            break;


                    }

                }
                // The result is '0|ant3|ant2|ant1|' in decimal with a trailing '|'. '1,3,10,24'
                // gives ant1 1+4=5, ant2 2 and ant3 128, so '0|128|2|5|'. Numbers outside 1..24
                // are ignored, and a repeated number is added twice, so '1,1' gives the same mask
                // as antenna 2.
                string res = "0|";
                res += ant3.ToString() + "|";
                res += ant2.ToString() + "|";
                res += ant1.ToString() + "|";
                return res;
            }
            catch (Exception ex)
            {
                // A non-integer entry, including the empty one produced by an empty string or a
                // trailing comma, lands here. The exception is written to the console and an error
                // string starting with '-1|' is returned.
                Console.WriteLine(ex.ToString());
                return "-1|GPI1天线异常";
            }
        }

        /// <summary>
        /// 重启MR102M型号读卡器
        /// </summary>
        /// <param name="connID">连接的ID号</param>
        public void ReSetMReader(string connID)
        {
            // Forwards to PARAM_SET.ReSetMReader and returns nothing, so no status reaches the
            // caller.
            PARAM_SET.ReSetMReader(connID);
        }

        /// <summary>
        /// 获取MR102M型号读卡器温度
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMReaderTemperature(string connID)
        {
            // Returns the PARAM_SET reply text unchanged.
            return PARAM_SET.GetMReaderTemperature(connID);
        }

        #region MR102M:MSelf-starting:自启动读卡器
        /// <summary>
        /// MR102M自动启动参数 0:关 1:开
        /// </summary>
        /// <param name="connID"></param>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <param name="param3"></param>
        /// <param name="param4"></param>
        /// <returns></returns>
        public string SetMSelfStarting(string connID, string param1, string param2, string param3, string param4)
        {
            // The four parameters go unchanged to SetMPowerOnAutoReading, with no checking here.
            return PARAM_SET.SetMPowerOnAutoReading(connID, param1, param2, param3, param4);
        }
        /// <summary>
        /// MR102M获取自启动设置参数
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMSelfStarting(string connID)
        {
            return PARAM_SET.GetMPowerOnAutoReading(connID);
        }
        #endregion

        /// <summary>
        /// 获取MR102M工作状态
        /// </summary>
        /// <param name="connID"></param>
        /// <returns></returns>
        public string GetMReaderWorkState(string connID)
        {
            // Returns the PARAM_SET reply text unchanged.
            return PARAM_SET.GetMReaderWorkState(connID);
        }
    }
}
