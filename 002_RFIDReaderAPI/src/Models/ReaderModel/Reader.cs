/*
 * Wraps a connection-based RFID reader library in one Reader object that holds a connection id, a
 * local antenna plan, tag filters, extended read areas and a read password. ConnectReader picks a
 * transport from a prefix of the init string and keeps the rest as ConnID, which later calls pass
 * to the config and option helpers. ParamGet and ParamSet dispatch on ReaderEnum, cast the untyped
 * argument to a per-key model and turn the helpers' replies into ReaderResult codes. Inventory and
 * the tag operations build '|' and '&' separated parameter strings from the stored state. The
 * InitReader overload used decides whether Inventory or Read works.
 */
namespace RFIDReaderAPI.Models.ReaderModel
{
    using System;
    using RFIDReaderAPI;
    using RFIDReaderAPI.Interface;
    using RFIDReaderAPI.MyHelper;
    using RFIDReaderAPI.Models.DB;
    using RFIDReaderTool.Helper;
    using System.Net.Sockets;
    using System.Collections.Generic;
    using System.Threading;

    /// <summary>
    /// Serves as the library's callback object when InitReader is called without a log. In that
    /// mode OutPutTags collects tags into tagModelList, and every other callback returns at once.
    /// </summary>
    public class Reader : IAsynchronousMessage
    {
        /// <summary>
        /// An empty string means not connected, because ParamGet and ParamSet check it first and
        /// return RT_NOT_CONNECT_ERR. ConnectReader sets it to the init string without its
        /// transport prefix, and CloseConnect empties it again.
        /// </summary>
        private string ConnID;
        private ReaderConfig readerConfig;
        private RFIDConfig rfidConfig;
        private Param_Option paramOption;
        private RFID_Option rfidOption;

        /// <summary>
        /// True after InitReader(param, log) and false after InitReader(param). Inventory and
        /// InventoryCacheTag need it true, because tags then go to the caller's callback. Read and
        /// ReadCacheTag need it false, because they collect the tags that arrive through this
        /// object's OutPutTags.
        /// </summary>
        private bool initFlag;

        /// <summary>
        /// Passed to RFIDReader.CreateUsbConn only for init strings that start with "USB:". The
        /// constructor sets it to a zero pointer.
        /// </summary>
        public IntPtr usbHandle;

        /// <summary>
        /// Antenna numbers set through ParamSet(RfidAnt) and kept only here. getAntNumParam turns
        /// antennas 1 to 8 into the antenna parameter of inventory, write, lock and destroy, and
        /// GetAddAntParam does the same for antennas 9 to 24.
        /// </summary>
        private ReaderAntPlan readerAnt;
        /// <summary>
        /// Extra memory areas read with each inventory. The bank is the key, so each bank has at
        /// most one area. ParamSet refuses the EPC bank here, and getInventoryParam encodes the
        /// rest.
        /// </summary>
        private Dictionary<ReadBank, ReadExtendedArea> readExtendedAreaList;
        /// <summary>
        /// Match filters for inventory, one per bank because of the key. ParamSet refuses EpcData
        /// and Reserved, and getInventoryParam accepts at most three.
        /// </summary>
        private Dictionary<ReadBank, TagFilter> tagFilterList;
        /// <summary>
        /// Access password held in memory only. getInventoryParam appends it as a "5," item when it
        /// is not empty, and ParamGet(RfidPassWord) hands it back.
        /// </summary>
        private string readPassWord;

        private Dictionary<string, Tag_Model> dic_Rows;

        /// <summary>
        /// Tags delivered through OutPutTags. Read, ReadCacheTag and GetGPOData copy this list out
        /// and then clear it, so each buffered tag is handed out once.
        /// </summary>
        private List<Tag_Model> tagModelList;
        /// <summary>
        /// Number of delivered tags whose IsContinue is 1. ReadCacheTag resets it and polls it to
        /// tell when cached tags have stopped arriving.
        /// </summary>
        private int cacheCount;

        public Reader()
        {
            // An empty ConnID keeps ParamGet and ParamSet returning RT_NOT_CONNECT_ERR until a
            // connection succeeds.
            ConnID = "";
            readerConfig = new ReaderConfig();
            rfidConfig = new RFIDConfig();
            paramOption = new Param_Option();
            rfidOption = new RFID_Option();
            usbHandle = new IntPtr();
            // With an empty antenna plan, getAntNumParam falls back to "1" and GetAddAntParam to
            // "0000". Operations run before any RfidAnt setting therefore still get antenna
            // parameters.
            readerAnt = new ReaderAntPlan(new int[] { });
            readExtendedAreaList = new Dictionary<ReadBank, ReadExtendedArea>();
            tagFilterList = new Dictionary<ReadBank, TagFilter>();

            dic_Rows = new Dictionary<string, Tag_Model>();

            tagModelList = new List<Tag_Model>();
        }

        //- - - - - - - - - - - - - - 算法API接口 - - - - - - - - - - - - - - 
        public bool getInitFlag()
        {
            // Reports which InitReader overload ran last. True means an external callback receives
            // the tags; false means this object collects them.
            return initFlag;
        }

        /// <summary>
        /// Connects with this object as the callback, so tags land in tagModelList. This mode
        /// serves Read and ReadCacheTag and makes Inventory and InventoryCacheTag return
        /// RT_NOT_SUPPORTED_ERR.
        /// </summary>
        public bool InitReader(string param)
        {
            initFlag = false;
            return ConnectReader(param, this);
        }

        /// <summary>
        /// Connects with the caller's callback, which then receives tags directly. This mode serves
        /// Inventory and InventoryCacheTag and makes Read and ReadCacheTag refuse. The flag is set
        /// before the attempt, so it changes even when the connection fails.
        /// </summary>
        public bool InitReader(string param, IAsynchronousMessage log)
        {
            initFlag = true;
            return ConnectReader(param, log);
        }

        /// <summary>
        /// Classifies a library reply by its leading characters: "0" is success, "-2" a timeout,
        /// "-3" an invalid parameter, and anything else a failure, including "-1" or "1". Integer
        /// replies go through ToString first, so -3 becomes "-3" and maps to RT_INVALID_PARA_ERR.
        /// Only the prefix is checked, so "-25" also counts as a timeout.
        /// </summary>
        private ReaderResult GetTranferHandle(string result)
        {
            if (result.StartsWith("0"))
            {
                //操作成功
                return ReaderResult.RT_OK;
            }
            else if (result.StartsWith("-2"))
            {
                return ReaderResult.RT_TIMEOUT_ERR;
            }
            else if (result.StartsWith("-3"))
            {
                return ReaderResult.RT_INVALID_PARA_ERR;
            }
            else
            {
                return ReaderResult.RT_FAILED_ERR;
            }
        }

        //- - - - - - - - - - - - - - 读写器常用参数设置 - - - - - - - - - - - - - - 
        public ReaderResult ParamGet(ReaderEnum key, object val)
        {
            // Reads one setting, chosen by key, into the caller's object val; the type of val
            // depends on the key (ResultData for plain strings, otherwise a dedicated model).
            // Nothing is read until a connection exists. Each case casts val, so a wrong type, or
            // an exception from any helper or parse, ends in the catch and returns RT_SYSTEM_ERR.
            if (string.IsNullOrEmpty(ConnID))
            {
                return ReaderResult.RT_NOT_CONNECT_ERR;
            }
            ReaderResult res = ReaderResult.RT_FAILED_ERR;
            try
            {
                switch (key)
                {
                    #region 读写器参数
                    case ReaderEnum.ReaderInformation:
                        {
                            var ce = (ResultData)val;
                            var restr = paramOption.GetReaderInformation(ConnID);
                            ce.Data = restr;
                            res = ReaderResult.RT_OK;
                        }
                        break;
                    case ReaderEnum.ReaderBaseBandSoftVersion:
                        {
                            var ce = (ResultData)val;
                            var restr = paramOption.GetReaderBaseBandSoftVersion(ConnID, false);
                            ce.Data = restr;
                            res = ReaderResult.RT_OK;
                        }
                        break;
                    case ReaderEnum.ReaderAntennaStandingWaveRatio:
                        {
                            var ce = (ResultData)val;
                            // Here ResultData works in both directions. On entry, Data holds the
                            // antenna number, which is converted with Convert.ToInt16 and mapped
                            // through GeteAntennaNo. On return, Data is replaced with the standing
                            // wave ratio string.
                            int ant = Convert.ToInt16(ce.Data);
                            var antenna = RFIDReader._Tag6C.GeteAntennaNo(ant.ToString());
                            var restr = rfidConfig.GetAntennaStandingWaveRatio(ConnID, (int)antenna);
                            ce.Data = restr;
                            res = ReaderResult.RT_OK;
                        }

                        break;
                    case ReaderEnum.ReaderTemperature:
                        {
                            var ce = (ResultData)val;
                            var restr = rfidConfig.GetRFIDTemperature(ConnID);
                            ce.Data = restr;
                            res = ReaderResult.RT_OK;
                        }
                        break;
                    case ReaderEnum.ReaderSN:
                        {
                            var ce = (ResultData)val;
                            var restr = readerConfig.GetSN(ConnID);
                            ce.Data = restr;
                            res = ReaderResult.RT_OK;
                        }

                        break;
                    case ReaderEnum.ReaderProperty:
                        {
                            var ce = (ResultData)val;
                            var restr = rfidConfig.GetReaderProperty(ConnID);
                            ce.Data = restr;
                            res = ReaderResult.RT_OK;
                        }
                        break;
                    #endregion
                    #region 通信配置参数
                    case ReaderEnum.ReaderSerialPortParam:
                        {
                            var ce = (ResultData)val;
                            var restr = readerConfig.GetReaderSerialPortParam(ConnID);
                            // Maps the baud enum back to its decimal text. A value outside the
                            // five listed rates leaves ce.Data unchanged and reports
                            // RT_FAILED_ERR.
                            switch (restr)
                            {
                                case eBaudrate._9600bps:
                                    ce.Data = "9600";                                    
                                    res = ReaderResult.RT_OK;
                                    break;
                                case eBaudrate._115200bps:
                                    ce.Data = "115200";
                                    res = ReaderResult.RT_OK;
                                    break;
                                case eBaudrate._19200bps:
                                    ce.Data = "19200";
                                    res = ReaderResult.RT_OK;
                                    break;
                                case eBaudrate._230400bps:
                                    ce.Data = "230400";
                                    res = ReaderResult.RT_OK;
                                    break;
                                case eBaudrate._460800bps:
                                    ce.Data = "460800";
                                    res = ReaderResult.RT_OK;
                                    break;
                                default:
                                    res = ReaderResult.RT_FAILED_ERR;
                                    break;
                            }
                        }
                        break;
                    case ReaderEnum.Reader485Param:
                        {
                            var ce = (ResultData)val;
                            var restr = paramOption.GetReader485(ConnID);
                            ce.Data = restr;
                            res = ReaderResult.RT_OK;
                        }
                        break;
                    case ReaderEnum.ReaderNetwork:
                        {
                            // Fills the network model from three reads. DHCP counts as on when the
                            // DHCP reply starts with "1", and the MAC reply is copied as given.
                            // The address fields and the final result come from
                            // ReaderNetWork.getReaderNetWork parsing the network port reply.
                            var ce = (ReaderNetWork)val;
                            var DHCP = false;
                            if (paramOption.GetDHCP(ConnID).StartsWith("1"))
                            {
                                DHCP = true;
                            }
                            ce.DhcpSwitch = DHCP;

                            var MAC = readerConfig.GetReaderMacParam(ConnID);

                            ce.Mac = MAC;
                            var restr = readerConfig.GetReaderNetworkPortParam(ConnID);
                            res = ce.getReaderNetWork(restr);
                        }
                        break;
                    #endregion

                    case ReaderEnum.ReaderTime:
                        {
                            var ce = (ReaderTime)val;
                            var UTC = readerConfig.GetReaderUTC(ConnID);
                            ce.UTC = UTC;
                            var restr = paramOption.GetReaderNTP(ConnID);
                            // When NTP is on, the reply is "1|server" and field 1 becomes IP. Any
                            // other reply is shown as NTP off with a null IP, and the case still
                            // reports RT_OK.
                            if (restr.StartsWith("1"))
                            {
                                ce.NTP_Switch = true;
                                ce.IP = restr.Split('|')[1];
                            }
                            else
                            {
                                ce.NTP_Switch = false;
                                ce.IP = null;
                            }
                            res = ReaderResult.RT_OK;
                        }
                        break;
                    case ReaderEnum.ReaderServerOrClient:
                        {
                            var ce = (ReaderServerOrClient)val;
                            // The model is cleared first, so a failed or unrecognised reply leaves
                            // no values from an earlier call.
                            ce.clear();
                            var restr = readerConfig.GetReaderServerOrClient(ConnID);
                            if (restr.StartsWith("Error"))
                            {
                                res = ReaderResult.RT_FAILED_ERR;
                            }
                            else
                            {
                                // A reply "Server|port" fills only Port, and "Client|ip|port"
                                // fills Ip and Port. A reply that is neither of these and does not
                                // start with "Error" still returns RT_OK, with the model left
                                // cleared.
                                if (restr.StartsWith("Server"))
                                {
                                    ce.WorkMode = eWorkMode.Server;
                                    ce.Port = restr.Split('|')[1];
                                }
                                else if (restr.StartsWith("Client"))
                                {
                                    ce.WorkMode = eWorkMode.Client;
                                    ce.Ip = restr.Split('|')[1];
                                    ce.Port = restr.Split('|')[2];
                                }
                                res = ReaderResult.RT_OK;
                            }
                        }
                        break;
                    #region //应用参数
                    case ReaderEnum.ReaderBreakPointUpload:
                        {
                            var ce = (ResultData)val;
                            var restr = paramOption.GetBreakPointUpload(ConnID);
                            ce.Data = restr;
                            res = ReaderResult.RT_OK;
                        }
                        break;
                    case ReaderEnum.ReaderBuzzerSwitch:
                        {
                            var ce = (Buzzer)val;
                            var restr = paramOption.GetBuzzerSwitch(ConnID);
                            // Only the exact replies "1" and "0" are accepted. Any other text
                            // gives RT_FAILED_ERR.
                            if (restr == "1")
                            {
                                ce.BuzzerType = true;
                                res = ReaderResult.RT_OK;
                            }
                            else if (restr == "0")
                            {
                                ce.BuzzerType = false;
                                res = ReaderResult.RT_OK;
                            }
                            else
                            {
                                res = ReaderResult.RT_FAILED_ERR;
                            }
                        }
                        break;
                    case ReaderEnum.ReaderStateLED:
                        {
                            var ce = (ReaderLED)val;
                            var restr = paramOption.GetReaderStateLED(ConnID);
                            // A reply starting with "1" must carry the on-time after its first
                            // comma, so "1,5" sets LEDTime to 5. Without a comma the split index
                            // throws, and the call ends as RT_SYSTEM_ERR. Replies starting with
                            // neither digit give RT_INVALID_PARA_ERR.
                            if (restr.StartsWith("0"))
                            {
                                ce.LEDState = false;
                                res = ReaderResult.RT_OK;
                            }
                            else if (restr.StartsWith("1"))
                            {
                                ce.LEDState = true;
                                ce.LEDTime = Convert.ToInt16(restr.Split(',')[1]);
                                res = ReaderResult.RT_OK;
                            }
                            else
                            {
                                res = ReaderResult.RT_INVALID_PARA_ERR;
                            }
                        }
                        break;
                    case ReaderEnum.ReaderDataOutPutFormat:
                        {
                            var ce = (ReaderDataOutPut)val;
                            var restr = readerConfig.GetDataOutPutFormat(ConnID);
                            // The reply needs at least seven '|' separated fields: switch, format,
                            // data type, start data at index 3 and end data at index 6. An eighth
                            // field is optional. Fewer than seven fields counts as a failure.
                            var arr = restr.Split('|');
                            if (arr.Length < 7)
                            {
                                res = ReaderResult.RT_FAILED_ERR;
                            }
                            else
                            {
                                ce.Swith = arr[0];
                                ce.OutPutFormat = arr[1];
                                ce.OutDataType = arr[2];
                                // Field 3 holds a length in its first 4 hex digits and the data from
                                // index 4; the start data is taken only when that length is above
                                // zero.
                                var s = Convert.ToInt16(arr[3].Substring(0, 4), 16);
                                if (s > 0)
                                {
                                    ce.StartData = arr[3].Substring(4);
                                }
                                // Field 6 has the same layout as field 3: a length of four hex
                                // digits, then the end data.
                                var e = Convert.ToInt16(arr[6].Substring(0, 4), 16);
                                if (e > 0)
                                {
                                    ce.EndData = arr[6].Substring(4);
                                }
                                // Only an eighth field carries the data offset and length, and
                                // both are taken from the text after its first comma.
                                if (arr.Length == 8)
                                {
                                    var buff = arr[7].Split(',')[1];
                                    // Field 7 holds the offset in 4 hex digits and the length in 2,
                                    // given back in decimal as SetDataOutPutFormat takes them; for
                                    // example a length "10" becomes 16.
                                    var len = Convert.ToByte(buff.Substring(4, 2), 16);
                                    var start = Convert.ToUInt16(buff.Substring(0, 4), 16);
                                    ce.DataStartByte = start.ToString();
                                    ce.DataLen = len.ToString();
                                }
                                res = ReaderResult.RT_OK;
                            }
                        }
                        break;
                    case ReaderEnum.ReaderCustomCode:
                        {
                            var ce = (ResultData)val;
                            var restr = readerConfig.GetCustomCode(ConnID);
                            ce.Data = restr;
                            res = ReaderResult.RT_OK;
                        }
                        break;
                    #endregion
                    case ReaderEnum.RfidAnt:
                        {
                            // Returns the locally stored antenna plan without asking the reader.
                            // It therefore shows what ParamSet last stored, or an empty list.
                            var ce = (ReaderAntPlan)val;
                            ce.AntennaList = readerAnt.AntennaList;
                            res = ReaderResult.RT_OK;
                        }
                        break;
                    case ReaderEnum.RfidAntPower:
                        {
                            var ce = (ReaderAntPower)val;
                            // Fills both forms of the power setting: AntPowers from GetReaderANT2
                            // and the per-antenna dictionary from GetANTPowerParam.
                            ce.AntPowers = rfidConfig.GetReaderANT2(ConnID);
                            ce.DicPower = rfidConfig.GetANTPowerParam(ConnID, "");
                            res = ReaderResult.RT_OK;
                        }
                        break;
                    case ReaderEnum.RfidRF:
                        {
                            var ce = (ReaderRF_Model)val;
                            // getRF queries the work frequency and the region and decodes both
                            // replies into a fresh model, whose fields are then copied into the
                            // caller's object.
                            var model = getRF();
                            ce.RfType = model.RfType;
                            ce.ReaderRF = model.ReaderRF;
                            ce.ReaderWorkFrequency = model.ReaderWorkFrequency;
                            res = ReaderResult.RT_OK;
                        }
                        break;
                    case ReaderEnum.RfidEpcBaseBandParam:
                        {
                            var ce = (ResultData)val;
                            var restr = rfidConfig.GetEPCBaseBandParam(ConnID);
                            ce.Data = restr;
                            res = ReaderResult.RT_OK;
                        }
                        break;
                    case ReaderEnum.RfidEpcBaseExpandBandParam:
                        {
                            var ce = (ResultData)val;
                            var restr = rfidConfig.GetEPCBaseExpandBandParam(ConnID);
                            ce.Data = restr;
                            res = ReaderResult.RT_OK;
                        }
                        break;
                    case ReaderEnum.RfidTagUpdateParam:
                        {
                            var ce = (ReaderTagUpdate)val;
                            var restr = rfidConfig.GetTagUpdateParam(ConnID);
                            // A reply starting with '-' is an error code. Otherwise it has the
                            // form "repeatTime|rssi", so "10|0" gives RepeatTimeFilter 10 and
                            // RssiFilter 0.
                            if (restr.StartsWith("-"))
                            {
                                res = ReaderResult.RT_FAILED_ERR;
                            }
                            else
                            {
                                var arr = restr.Split('|');
                                ce.RepeatTimeFilter = Convert.ToInt16(arr[0]);
                                ce.RssiFilter = Convert.ToInt16(arr[1]);
                                res = ReaderResult.RT_OK;
                            }
                        }
                        break;
                    case ReaderEnum.RfidAutoSleepParam:
                        {
                            var ce = (ReaderAutoSleep)val;
                            ce.clear();
                            var restr = rfidConfig.GetReaderAutoSleepParam(ConnID);
                            if (restr.StartsWith("Error"))
                            {
                                res = ReaderResult.RT_FAILED_ERR;
                            }
                            else
                            {
                                // "Close" turns auto sleep off. "Open|time" turns it on and parses
                                // the time, so "Open|30" gives Time 30. Other replies that do not
                                // start with "Error" keep the cleared model and return RT_OK.
                                if (restr.StartsWith("Close"))
                                {
                                    ce.AutoSwitch = false;
                                }
                                else if (restr.StartsWith("Open"))
                                {
                                    ce.AutoSwitch = true;
                                    restr = restr.Split('|')[1];
                                    ce.Time = Convert.ToInt16(restr);
                                }
                                res = ReaderResult.RT_OK;
                            }
                        }
                        break;
                    case ReaderEnum.RfidReadExtended:
                        {
                            var ce = (List<ReadExtendedArea>)val;
                            // The caller's list is emptied and refilled from the stored areas, so
                            // it holds exactly what ParamSet last stored.
                            ce.Clear();
                            foreach (var item in readExtendedAreaList.Values)
                            {
                                ce.Add(item);
                            }
                            res = ReaderResult.RT_OK;
                        }
                        break;
                    case ReaderEnum.RfidReadTagFilter:
                        {
                            var ce = (List<TagFilter>)val;
                            ce.Clear();
                            foreach (var item in tagFilterList.Values)
                            {
                                ce.Add(item);
                            }
                            res = ReaderResult.RT_OK;
                        }
                        break;
                    case ReaderEnum.RfidPassWord:
                        {
                            var ce = (ResultData)val;
                            // Returns the stored password, which stays null until
                            // ParamSet(RfidPassWord) succeeds.
                            ce.Data = readPassWord;
                            res = ReaderResult.RT_OK;
                        }
                        break;
                    default:
                        val = null;
                        res = ReaderResult.RT_NOT_SUPPORTED_ERR;
                        break;
                }
            }
            catch (Exception ex)
            {
                val = null;
                res = ReaderResult.RT_SYSTEM_ERR;
            }
            return res;
        }

        /// <summary>
        /// Applies one setting, chosen by key, from the caller's object val; the type of val
        /// depends on the key. Keys 0 to 5, Other and unknown values have no case here and return
        /// RT_NOT_SUPPORTED_ERR. Device replies are turned into ReaderResult by GetTranferHandle.
        /// RfidAnt, RfidReadExtended, RfidReadTagFilter and RfidPassWord only update local state,
        /// which later inventory and tag operations use. For most keys a wrong type, a null model
        /// or a parse error is caught and returns RT_SYSTEM_ERR.
        /// </summary>
        public ReaderResult ParamSet(ReaderEnum key, object val)
        {
            if (string.IsNullOrEmpty(ConnID))
            {
                return ReaderResult.RT_NOT_CONNECT_ERR;
            }
            try
            {
                String param;
                int res;
                switch (key)
                {
                    #region 通信配置参数
                    case ReaderEnum.ReaderSerialPortParam:
                        {
                            var ce = (ResultData)val;
                            // Only the five listed rates are accepted. Any other number returns
                            // RT_FAILED_ERR before the reader is touched, and non-numeric text
                            // throws and gives RT_SYSTEM_ERR.
                            var option = Convert.ToInt32(ce.Data);
                            eBaudrate Baudrate = eBaudrate._9600bps;
                            switch (option)
                            {
                                case 9600:
                                    Baudrate = eBaudrate._9600bps;
                                    break;
                                case 115200:
                                    Baudrate = eBaudrate._115200bps;
                                    break;
                                case 19200:
                                    Baudrate = eBaudrate._19200bps;
                                    break;
                                case 230400:
                                    Baudrate = eBaudrate._230400bps;
                                    break;
                                case 460800:
                                    Baudrate = eBaudrate._460800bps;
                                    break;
                                default:
                                    return ReaderResult.RT_FAILED_ERR;
                            }
                            res = readerConfig.SetReaderSerialPortParam(ConnID, Baudrate);
                            param = res.ToString();
                            return GetTranferHandle(param);
                        }
                    case ReaderEnum.Reader485Param:
                        {
                            var ce = (ResultData)val;
                            res = readerConfig.SetReader485(ConnID, ce.Data);
                            param = res.ToString();
                            return GetTranferHandle(param);
                        }
                    case ReaderEnum.ReaderNetwork:
                        {

                            var ce = (ReaderNetWork)val;
                            // The MAC is written first, and only when one is given. A failure
                            // there ends the call before DHCP or the addresses change.
                            if (!string.IsNullOrEmpty(ce.Mac))
                            {
                                res = readerConfig.SetReaderMacParam(ConnID, ce.Mac);
                                var result = GetTranferHandle(res.ToString());
                                if (result != ReaderResult.RT_OK)
                                {
                                    return result;
                                }
                            }
                            readerConfig.SetDHCP(ConnID, ce.DhcpSwitch);
                            // With DHCP on, no static addresses are sent and the case returns
                            // RT_OK. With DHCP off, the address, mask and gateway must all pass
                            // StringHelper.IsIP before getReaderNetWorkParam builds the string
                            // sent to the reader.
                            if (!ce.DhcpSwitch)
                            {
                                if (StringHelper.IsIP(ce.Ipv4Address)
                                    && StringHelper.IsIP(ce.Ipv4Mask)
                                    && StringHelper.IsIP(ce.Ipv4GateWay))
                                {
                                    param = ce.getReaderNetWorkParam();
                                    param = paramOption.SetReaderNetworkPortParam(ConnID, param);
                                    return GetTranferHandle(param);
                                }
                                else
                                {
                                    return ReaderResult.RT_INVALID_PARA_ERR;
                                }
                            }
                        }
                        return ReaderResult.RT_OK;
                    case ReaderEnum.ReaderTime:
                        {
                            var ce = (ReaderTime)val;
                            // UTC is optional. When it is given, any nonzero reply becomes
                            // RT_INVALID_PARA_ERR rather than going through GetTranferHandle, and
                            // NTP is then left untouched.
                            if (!string.IsNullOrEmpty(ce.UTC))
                            {
                                res = readerConfig.SetReaderUTC(ConnID, ce.UTC);
                                if (res != 0)
                                {
                                    return ReaderResult.RT_INVALID_PARA_ERR;
                                }
                            }
                            // NTP is sent as "1|server" to enable it or "0" to disable it, the
                            // same form ParamGet parses back.
                            if (ce.NTP_Switch)
                            {
                                param = paramOption.SetReaderNTP(ConnID, "1|" + ce.IP);
                            }
                            else
                            {
                                param = paramOption.SetReaderNTP(ConnID, "0");
                            }
                            return GetTranferHandle(param);
                        }
                    case ReaderEnum.ReaderServerOrClient:
                        {
                            var ce = (ReaderServerOrClient)val;
                            // Both modes send WorkMode, Ip and Port in one call. Any other
                            // WorkMode value is rejected before anything is sent.
                            switch (ce.WorkMode)
                            {
                                case eWorkMode.Server:
                                    res = readerConfig.SetReaderServerOrClient(ConnID, ce.WorkMode, ce.Ip, ce.Port);
                                    break;
                                case eWorkMode.Client:
                                    res = readerConfig.SetReaderServerOrClient(ConnID, ce.WorkMode, ce.Ip, ce.Port);
                                    break;
                                default:
                                    return ReaderResult.RT_INVALID_PARA_ERR;
                            }
                            return GetTranferHandle(res.ToString());
                        }

                    #endregion

                    #region //应用参数
                    case ReaderEnum.ReaderBreakPointUpload:
                        {
                            var ce = (ResultData)val;
                            // Only "1" and "0" are accepted, the same text ParamGet returns for
                            // this key.
                            if (ce.Data == "1")
                            {
                                res = readerConfig.SetBreakPointUpload(ConnID, true);
                            }
                            else if (ce.Data == "0")
                            {
                                res = readerConfig.SetBreakPointUpload(ConnID, false);
                            }
                            else
                            {
                                return ReaderResult.RT_INVALID_PARA_ERR;
                            }
                            return GetTranferHandle(res.ToString());
                        }
                    case ReaderEnum.ReaderBuzzerSwitch:
                        {
                            var ce = (Buzzer)val;
                            // When enabling, a failed switch reply stops the call with
                            // RT_INVALID_PARA_ERR. When disabling, the outcome comes from the
                            // control call that follows.
                            if (ce.BuzzerType)
                            {
                                param = paramOption.SetBuzzerSwitch(ConnID, "1");
                                if (GetTranferHandle(param) != 0)
                                {
                                    return ReaderResult.RT_INVALID_PARA_ERR;
                                }
                            }
                            else
                            {
                                param = paramOption.SetBuzzerSwitch(ConnID, "0");
                            }

                            var buff = "";
                            var deviceSwitch = ce.BuzzerSwitch;
                            var workSwitch = ce.BuzzerControl;

                            // The control string is two two-digit flags: device switch first, then
                            // work switch. For example, BuzzerSwitch true and BuzzerControl false
                            // give "0100".
                            buff += deviceSwitch ? "01" : "00";
                            buff += workSwitch ? "01" : "00";
                            param = paramOption.SetBuzzerControl(ConnID, buff);
                            return GetTranferHandle(param);
                        }
                    case ReaderEnum.ReaderStateLED:
                        {
                            var ce = (ReaderLED)val;
                            if (ce.LEDState)
                            {
                                // Turning the LED on sends "1|1," followed by the time, so LEDTime
                                // 5 gives "1|1,5". Turning it off sends "0".
                                param = paramOption.SetReaderStateLED(ConnID, "1|1," + ce.LEDTime.ToString());
                            }
                            else
                            {
                                param = paramOption.SetReaderStateLED(ConnID, "0");
                            }
                            return GetTranferHandle(param);
                        }
                    case ReaderEnum.ReaderDataOutPutFormat:
                        {
                            var ce = (ReaderDataOutPut)val;
                            // The shorter overload is used when no data start byte is given, so
                            // DataLen is sent only together with DataStartByte.
                            if (string.IsNullOrEmpty(ce.DataStartByte))
                            {
                                param = readerConfig.SetDataOutPutFormat(ConnID, ce.Swith, ce.OutPutFormat, ce.OutDataType, ce.StartData, ce.EndData);
                            }
                            else
                            {
                                param = readerConfig.SetDataOutPutFormat(ConnID, ce.Swith, ce.OutPutFormat, ce.OutDataType, ce.StartData, ce.EndData, ce.DataStartByte, ce.DataLen);
                            }
                            return GetTranferHandle(param);
                        }
                    case ReaderEnum.ReaderCustomCode:
                        {
                            var ce = (ResultData)val;
                            param = readerConfig.SetCustomCode(ConnID, ce.Data);
                            return GetTranferHandle(param);
                        }
                    #endregion

                    case ReaderEnum.RfidAnt:
                        {
                            var ce = (ReaderAntPlan)val;
                            // Stored locally only. Nothing is sent until an inventory or tag
                            // operation builds its antenna parameters from it.
                            readerAnt.AntennaList = ce.AntennaList;
                            return ReaderResult.RT_OK;
                        }
                    case ReaderEnum.RfidAntPower:
                        {
                            var ce = (ReaderAntPower)val;
                            // -1 marks that neither power form was supplied; if DicPower and
                            // AntPowers are both empty, it survives and gives RT_INVALID_PARA_ERR.
                            // The dictionary is applied before the antenna mask, and a nonzero
                            // reply from either call ends the case.
                            res = -1;
                            if (ce.DicPower != null && ce.DicPower.Count != 0)
                            {
                                res = rfidConfig.SetANTPowerParam(ConnID, ce.DicPower);
                                if (res != 0)
                                {
                                    return GetTranferHandle(res.ToString());
                                }
                            }
                            if (!string.IsNullOrEmpty(ce.AntPowers))
                            {
                                // AntPowers is a comma list of antenna numbers that getAntNum
                                // turns into a bit mask, so "1,2,4" becomes 1 + 2 + 8 = 11.
                                var param_u2 = getAntNum(ce.AntPowers);
                                res = rfidConfig.SetReaderANT(ConnID, param_u2);
                                if (res != 0)
                                {
                                    return GetTranferHandle(res.ToString());
                                }
                            }
                            if (res == -1)
                            {
                                return ReaderResult.RT_INVALID_PARA_ERR;
                            }
                            return ReaderResult.RT_OK;
                        }
                    case ReaderEnum.RfidRF:
                        {
                            var ce = (ReaderRF_Model)val;
                            param = "-1";
                            // ReaderRF is sent as its numeric enum value. A failure here ends the
                            // case before the work frequency is changed.
                            var rf = Convert.ToInt32(ce.ReaderRF).ToString();
                            param = rfidOption.SetReaderRF(ConnID, rf);
                            if (GetTranferHandle(param) != 0)
                            {
                                return GetTranferHandle(param);
                            }
                            if (ce.ReaderWorkFrequency != null)
                            {
                                // RfType true sends "1" with no list. RfType false sends "0|"
                                // followed by the comma-joined frequencies, so ["3", "7"] becomes
                                // "0|3,7". A null ReaderWorkFrequency leaves the frequency setting
                                // untouched.
                                if (ce.RfType)
                                {
                                    param = rfidOption.SetReaderWorkFrequency(ConnID, "1");
                                    if (GetTranferHandle(param) != 0)
                                    {
                                        return GetTranferHandle(param);
                                    }
                                }
                                else
                                {
                                    var strval = "0|";
                                    foreach (string item in ce.ReaderWorkFrequency)
                                    {
                                        strval += item;
                                        strval += ",";
                                    }
                                    strval = strval.TrimEnd(',');
                                    param = rfidOption.SetReaderWorkFrequency(ConnID, strval);
                                    if (GetTranferHandle(param) != 0)
                                    {
                                        return GetTranferHandle(param);
                                    }
                                }
                            }
                            if (param.StartsWith("-1"))
                            {
                                return ReaderResult.RT_INVALID_PARA_ERR;
                            }
                            return ReaderResult.RT_OK;
                        }
                    case ReaderEnum.RfidEpcBaseBandParam:
                        {
                            var ce = (ResultData)val;
                            // The data must be exactly four '|' separated integers, for example
                            // "1|2|3|4", which are passed in that order. Any other count is
                            // rejected before sending, and non-numeric parts throw into
                            // RT_SYSTEM_ERR.
                            var param_u1 = ce.Data.Split('|');
                            if (param_u1.Length != 4)
                            {
                                return ReaderResult.RT_INVALID_PARA_ERR;
                            }
                            res = rfidConfig.SetEPCBaseBandParam(ConnID, Convert.ToInt32(param_u1[0]), Convert.ToInt32(param_u1[1]), Convert.ToInt32(param_u1[2]), Convert.ToInt32(param_u1[3]));
                            if (res != 0)
                            {
                                return GetTranferHandle(res.ToString());
                            }
                            return ReaderResult.RT_OK;
                        }
                    case ReaderEnum.RfidEpcBaseExpandBandParam:
                        {
                            var ce = (ResultData)val;
                            param = rfidOption.SetEPCBaseExpandBandParam(ConnID, ce.Data);
                            return GetTranferHandle(param);
                        }
                    case ReaderEnum.RfidTagUpdateParam:
                        {
                            var ce = (ReaderTagUpdate)val;
                            res = rfidConfig.SetTagUpdateParam(ConnID, ce.RepeatTimeFilter, ce.RssiFilter);
                            if (res != 0)
                            {
                                return GetTranferHandle(res.ToString());
                            }
                            return ReaderResult.RT_OK;
                        }
                    case ReaderEnum.RfidAutoSleepParam:
                        {
                            var ce = (ReaderAutoSleep)val;
                            if (ce.AutoSwitch)
                            {
                                res = rfidConfig.SetReaderAutoSleepParam(ConnID, ce.AutoSwitch, ce.Time.ToString());
                            }
                            else
                            {
                                res = rfidConfig.SetReaderAutoSleepParam(ConnID, ce.AutoSwitch, "");
                            }
                            if (res != 0)
                            {
                                return GetTranferHandle(res.ToString());
                            }
                            return ReaderResult.RT_OK;
                        }
                    case ReaderEnum.RfidReadExtended:
                        {
                            // The stored areas are cleared before validation, so null or an empty
                            // list removes all extended reads. An EPC area stops the loop with
                            // RT_INVALID_PARA_ERR, and the areas added before it stay stored. Two
                            // items with the same bank make Dictionary.Add throw, which ends as
                            // RT_SYSTEM_ERR.
                            var ce = (List<ReadExtendedArea>)val;
                            readExtendedAreaList.Clear();
                            if (ce == null || ce.Count == 0)
                            {
                                return ReaderResult.RT_OK;
                            }
                            foreach (var item in ce)
                            {
                                if (item.Bank == ReadBank.EPC)
                                {
                                    return ReaderResult.RT_INVALID_PARA_ERR;
                                }
                                readExtendedAreaList.Add(item.Bank, item);
                            }
                            return ReaderResult.RT_OK;
                        }
                    case ReaderEnum.RfidReadTagFilter:
                        {
                            // Cleared first, so null or an empty list removes all filters. EpcData
                            // and Reserved are refused, and items added before the refused one
                            // stay stored. A repeated bank throws in Dictionary.Add and ends as
                            // RT_SYSTEM_ERR. With one filter per bank and two banks refused, at
                            // most three filters can be stored.
                            var ce = (List<TagFilter>)val;
                            tagFilterList.Clear();
                            if (ce == null || ce.Count == 0)
                            {
                                return ReaderResult.RT_OK;
                            }
                            foreach (var item in ce)
                            {
                                if (item.Bank == ReadBank.EpcData || item.Bank == ReadBank.Reserved)
                                {
                                    return ReaderResult.RT_INVALID_PARA_ERR;
                                }
                                tagFilterList.Add(item.Bank, item);
                            }
                            return ReaderResult.RT_OK;
                        }
                    case ReaderEnum.RfidPassWord:
                        {
                            var ce = (ResultData)val;
                            // An empty password is refused. Once set, the stored password can be
                            // replaced through this key but not cleared.
                            if (string.IsNullOrEmpty(ce.Data))
                            {
                                return ReaderResult.RT_INVALID_PARA_ERR;
                            }
                            readPassWord = ce.Data;
                            return ReaderResult.RT_OK;
                        }
                    default:
                        val = null;
                        return ReaderResult.RT_NOT_SUPPORTED_ERR;
                }
            }
            catch (Exception ex)
            {
                val = null;
                return ReaderResult.RT_SYSTEM_ERR;
            }
        }

        /// <summary>
        /// Chooses the transport from the prefix "Serial:", "485:", "TCP:" or "USB:", strips it,
        /// and passes the rest to the matching RFIDReader factory with the given callback. On
        /// success that remainder becomes ConnID and is passed to every later helper call. A string
        /// with no known prefix, or any exception, returns false and leaves ConnID as it was.
        /// </summary>
        private bool ConnectReader(string param, IAsynchronousMessage log)
        {
            var res = false;
            try
            {
                if (param.StartsWith("Serial:"))
                {
                    param = param.Substring("Serial:".Length);
                    res = RFIDReader.CreateSerialConn(param, log, null);
                }
                else if (param.StartsWith("485:"))
                {
                    param = param.Substring("485:".Length);
                    res = RFIDReader.Create485Conn(param, log, null);
                }
                else if (param.StartsWith("TCP:"))
                {
                    param = param.Substring("TCP:".Length);
                    res = RFIDReader.CreateTcpConn(param, log, null);
                }
                else if (param.StartsWith("USB:"))
                {
                    param = param.Substring("USB:".Length);
                    res = RFIDReader.CreateUsbConn(param, usbHandle, log, null);
                }
                if (res)
                {
                    ConnID = param;
                }
                return res;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Closes the connection named by ConnID and empties it. Later ParamGet and ParamSet calls
        /// return RT_NOT_CONNECT_ERR until a new InitReader succeeds.
        /// </summary>
        public void CloseConnect()
        {
            RFIDReader.CloseConn(ConnID);
            ConnID = "";
        }

        /// <summary>
        /// Static, so it needs no connection. It returns the USB HID device list reported by the
        /// library.
        /// </summary>
        public static List<string> GetUsbHidDeviceList()
        {
            return RFIDReader.GetUsbHidDeviceList();
        }

        /// <summary>
        /// Sends a reset over the current connection and returns nothing to the caller.
        /// </summary>
        public void ReSetReader()
        {
            readerConfig.ReSetReader(ConnID);
        }

        //出厂恢复SetReaderRestoreFactory
        public int SetReaderRestoreFactory()
        {
            // Collapses the library's reply to 0 for success and -1 for any nonzero code.
            var res = readerConfig.SetReaderRestoreFactory(ConnID);
            if (res != 0)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// 盘点，开始实时输出数据
        /// 结果通过OutPutTags()方法实时输出
        /// </summary>
        /// <returns></returns>
        public ReaderResult Inventory()
        {
            // Starts continuous reading for the caller's callback and returns at once; it requires
            // the two-argument InitReader. Any running operation is stopped first. GetEPC then
            // starts with the string from getInventoryParam, and its reply is mapped by
            // GetTranferHandle. More than three stored filters return RT_NOT_FILTER_ERR before
            // anything is sent.
            if (!initFlag)
            {
                return ReaderResult.RT_NOT_SUPPORTED_ERR;
            }
            var resultData = new ResultData();
            var res = getInventoryParam(resultData);
            if (res != ReaderResult.RT_OK)
            {
                return res;
            }
            try
            {
                Stop();
                var param = rfidOption.GetEPC(ConnID, resultData.Data);
                return GetTranferHandle(param);
            }
            catch (Exception e)
            {
                return ReaderResult.RT_SYSTEM_ERR;
            }
        }

        /// <summary>
        /// 阻塞读取数据
        /// </summary>
        /// <param name="milliseconds">读取时间（毫秒数）</param>
        /// <param name="val">List<Tag_Model></param>
        /// <returns></returns>
        public ReaderResult Read(int milliseconds, object val)
        {
            // Blocking read for the one-argument InitReader mode. It stops any running operation,
            // empties the buffer and starts GetEPC. It then sleeps for the given milliseconds
            // while OutPutTags fills tagModelList, stops again and copies the buffer into val,
            // which must be a List<Tag_Model>. A start reply not beginning with "0" returns at
            // once without sleeping. Read(500, list) returns after about half a second.
            if (initFlag)
            {
                return ReaderResult.RT_NOT_SUPPORTED_ERR;
            }
            var resultData = new ResultData();
            var res = getInventoryParam(resultData);
            if (res != ReaderResult.RT_OK)
            {
                return res;
            }
            try
            {
                Stop();
                // Clearing before the start drops tags left from earlier calls, so only this
                // read's tags are returned.
                tagModelList.Clear();
                var param = rfidOption.GetEPC(ConnID, resultData.Data);
                if (!param.StartsWith("0"))
                {
                    return GetTranferHandle(param);
                }
                Thread.Sleep(milliseconds);
                Stop();
                var list = (List<Tag_Model>)val;
                list.Clear();
                list.AddRange(tagModelList);
                tagModelList.Clear();
            }
            catch (Exception ex)
            {
                return ReaderResult.RT_SYSTEM_ERR;
            }
            return ReaderResult.RT_OK;
        }

        /// <summary>
        /// Returns 0 when the library's stop reply is 0, and -1 otherwise. Inventory, Read and
        /// ReadCacheTag call it first and go on whatever it returns.
        /// </summary>
        public int Stop()
        {
            var res = rfidConfig.Stop(ConnID);
            if (res != 0)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// 写标签操作
        /// </summary>
        /// <param name="setFilter">要写入的内容，设置EPC区域</param>
        /// <param name="matchFilter">匹配条件</param>
        /// <param name="passWord"></param>
        /// <returns></returns>
        public ReaderResult WriteTag(TagFilter setFilter, TagFilter matchFilter, string passWord)
        {
            // Builds "antenna mask|bank code|start|data|options" and sends it with WriteEPC. Bank
            // codes are 0 Reserved, 1 EPC, 2 TID and 3 UserData. EpcData is refused, and Reserved
            // data must be exactly eight characters after trimming. TagStart is written in decimal
            // padded to four digits, so 2 becomes "0002". A reply not starting with "0" gives
            // RT_FAILED_ERR, and a null setFilter or Data ends as RT_SYSTEM_ERR.
            try
            {
                var param = "";
                param += getAntNumParam() + "|";
                switch (setFilter.Bank)
                {
                    case ReadBank.Reserved:
                        if (setFilter.Data.Trim().Length != 8)
                        {
                            return ReaderResult.RT_INVALID_PARA_ERR;
                        }
                        param += "0|";
                        break;
                    case ReadBank.EPC:
                        param += "1|";
                        break;
                    case ReadBank.TID:
                        param += "2|";
                        break;
                    case ReadBank.UserData:
                        param += "3|";
                        break;
                    case ReadBank.EpcData:
                        return ReaderResult.RT_INVALID_PARA_ERR;
                }
                param += setFilter.TagStart.ToString().PadLeft(4, '0') + "|";
                var buff = setFilter.Data;
                // Odd-length data gets a trailing "0", so "ABC" is sent as "ABC0" and the data
                // always has an even length.
                if (buff.Length % 2 != 0)
                {
                    buff += "0";
                }
                param += buff + "|";
                // The options follow the data: the match filter, then a "2," password item when a
                // password is given, then a "4," item for antennas 9 to 24, each ending in '&'.
                // The trailing '&' is trimmed and then the trailing '|', so with no options the
                // string ends with the data.
                var filter = GetFilterParam(matchFilter);
                param += filter;
                if (!string.IsNullOrEmpty(passWord))
                {
                    param += "2," + passWord.Trim() + "&";
                }
                var ant = GetAddAntParam();
                var para = "4";
                if (ant != "0000")
                {
                    param += para + "," + ant + "&";
                }
                param = param.TrimEnd('&');
                param = param.TrimEnd('|');
                var result = rfidOption.WriteEPC(ConnID, param);
                if (!result.StartsWith("0"))
                {
                    return ReaderResult.RT_FAILED_ERR;
                }
            }
            catch (Exception)
            {
                return ReaderResult.RT_SYSTEM_ERR;
            }
            return ReaderResult.RT_OK;
        }

        /// <summary>
        /// 锁标签操作
        /// </summary>
        /// <param name="lockArea">区域码</param>
        /// <param name="eLockType">锁类型</param>
        /// <param name="filter">锁定对象的匹配过滤域,按Imp312协议方式赋值</param>
        /// <param name="passWord"></param>
        /// <returns></returns>
        public ReaderResult LockTag(eLockArea lockArea, eLockType eLockType, TagFilter filter, string passWord)
        {
            // Uses the same layout as WriteTag, but sends the lock area and lock type as their
            // numeric enum values in place of bank, start and data. The extra antenna item is
            // tagged "3," instead of "4,". A reply not starting with "0" gives RT_FAILED_ERR.
            try
            {
                var param = "";
                param += getAntNumParam() + "|";
                param += Convert.ToInt32(lockArea) + "|";
                param += Convert.ToInt32(eLockType) + "|";
                var filterParam = GetFilterParam(filter);
                param += filterParam;
                if (!string.IsNullOrEmpty(passWord))
                {
                    param += "2," + passWord.Trim() + "&";
                }
                var ant = GetAddAntParam();
                var para = "3";
                if (ant != "0000")
                {
                    param += para + "," + ant + "&";
                }
                param = param.TrimEnd('&');
                param = param.TrimEnd('|');
                var result = rfidOption.LockEPC(ConnID, param);
                if (!result.StartsWith("0"))
                {
                    return ReaderResult.RT_FAILED_ERR;
                }
            }
            catch (Exception)
            {
                return ReaderResult.RT_SYSTEM_ERR;
            }
            return ReaderResult.RT_OK;
        }

        /// <summary>
        /// 删除标签操作
        /// </summary>
        /// <param name="filter">要删除的标签的匹配过滤域,按Imp312协议方式赋值</param>
        /// <param name="passWord"></param>
        /// <returns></returns>
        public ReaderResult DestroyTag(TagFilter filter, string passWord)
        {
            // Sends "antenna mask|password|filter" to DestroyEPC, with the password in the second
            // field as given; a null password becomes an empty field. Antennas 9 to 24 are added
            // as a "3," item. The trailing '&' and '|' are trimmed, so with no password, filter or
            // extra antennas "1||" becomes "1".
            try
            {
                var param = "";
                param += getAntNumParam() + "|";
                param += passWord + "|";
                var filterParam = GetFilterParam(filter);
                param += filterParam;
                var ant = GetAddAntParam();
                var para = "3";
                if (ant != "0000")
                {
                    param += para + "," + ant + "&";
                }
                param = param.TrimEnd('&');
                param = param.TrimEnd('|');
                var result = rfidOption.DestroyEPC(ConnID, param);
                if (!result.StartsWith("0"))
                {
                    return ReaderResult.RT_FAILED_ERR;
                }
            }
            catch (Exception)
            {
                return ReaderResult.RT_SYSTEM_ERR;
            }
            return ReaderResult.RT_OK;
        }

        /// <summary>
        /// Hands over every tag buffered so far and empties the buffer, so a second call returns
        /// only tags that arrived in between.
        /// </summary>
        public List<Tag_Model> GetGPOData()
        {
            var myList = new List<Tag_Model>();
            myList.AddRange(tagModelList);
            tagModelList.Clear();
            return myList;
        }

        public int SetGPI(eGPI GPINum, eTriggerStart triggerStart, eTriggerCode triggerCode, eTriggerStop triggeerStop, string DelayTime, bool isUpload)
        {
            return readerConfig.SetReaderGPIParam(ConnID, GPINum, triggerStart, triggerCode, triggeerStop, DelayTime, isUpload);
        }

        public string GetGPI(eGPI GPINum)
        {
            // The GPI enum is sent as its numeric value in text, and the reply string is returned
            // unparsed.
            var num = Convert.ToInt32(GPINum);
            return paramOption.GetReaderGPIParam(ConnID, num.ToString());
        }

        public string GetGPIState()
        {
            return readerConfig.GetReaderGPIState(ConnID);
        }

        //num1|num2|num3|num4（最低位为GPO1，最高位为GPO4，0=OUTPUT_CLR, 1=OUTPUT_SET, 2=INPUT_OUTPUT_INDEPENDENCE, 3=INPUT_OUTPUT_BOND）
        public int SetGPOState(Dictionary<eGPO, eGPOState> dicState)
        {
            // Passes the whole map to the reader in one call and returns the library's code
            // unchanged.
            return readerConfig.SetReaderGPOState(ConnID, dicState);
        }


        /// <summary>
        /// 读取缓存区记录
        /// </summary>
        /// <returns></returns>
        public ReaderResult InventoryCacheTag()
        {
            // Asks the reader to send its break-point cache through the external callback. It
            // requires the two-argument InitReader and returns RT_OK whatever the request replies.
            if (!initFlag)
            {
                return ReaderResult.RT_NOT_SUPPORTED_ERR;
            }
            var param = paramOption.GetBreakPointCacheTag(ConnID);
            return ReaderResult.RT_OK;
        }

        /// <summary>
        /// 阻塞方式读取缓存区数据
        /// </summary>
        /// <param name="val">List<Tag_Model></param>
        /// <returns></returns>
        public ReaderResult ReadCacheTag(object val)//阻塞读取数据
        {
            // Blocking cache read for the one-argument InitReader mode. After stopping and
            // clearing, it requests the cache and checks cacheCount once a second, finishing at
            // the first second in which the count did not grow; the buffered tags are then copied
            // into val. Counts of 40, 75 and 75 at the three checks end it after about three
            // seconds. No tags in the first second end it after one.
            if (initFlag)
            {
                return ReaderResult.RT_NOT_SUPPORTED_ERR;
            }

            try
            {
                Stop();
                tagModelList.Clear();
                cacheCount = 0;
                int tag_num = 0;
                paramOption.GetBreakPointCacheTag(ConnID);
                while (true)
                {
                    Thread.Sleep(1000);
                    // Only tags whose IsContinue is 1 raise cacheCount. Other tags arriving
                    // meanwhile are still copied out, but they do not extend the wait.
                    if (tag_num == cacheCount)
                    {
                        break;
                    }
                    tag_num = cacheCount;
                }
                var list = (List<Tag_Model>)val;
                list.Clear();
                list.AddRange(tagModelList);
                tagModelList.Clear();
                return ReaderResult.RT_OK;
            }
            catch (Exception ex)
            {
                return ReaderResult.RT_FAILED_ERR;
            }
        }

        /// <summary>
        /// Clears the reader's break-point cache and returns the library's code unchanged.
        /// </summary>
        public int ClearBreakPointCache()
        {
            return readerConfig.ClearBreakPointCache(ConnID);
        }

        #region 反向同步接口

        /// <summary>
        /// These callbacks are required by IAsynchronousMessage. Apart from OutPutTags, they do
        /// nothing in this class.
        /// </summary>
        public void GPIControlMsg(GPI_Model gpi_model)
        {
            return;
        }

        public void OutPutTags(Tag_Model tag)//推送标签数据
        {
            // Tags that are null or carry a nonzero Result are dropped before they are counted or
            // buffered.
            if (tag == null || tag.Result != 0)
            {
                return;
            }
            // Only this flag decides whether the tag counts toward ReadCacheTag's completion
            // check. Every accepted tag is buffered either way.
            if (tag.IsContinue == 1)
            {
                cacheCount++;
            }
            tagModelList.Add(tag);
        }

        public void OutPutTagsOver()
        {
            return;
        }

        public void PortClosing(string connID)
        {
            return;
        }

        public void PortConnecting(string connID)
        {
            return;
        }

        private void TCPPortConnectting(string newConnID)
        {
            return;
        }

        public void WriteDebugMsg(string msg)
        {
            return;
        }

        public void WriteLog(string msg)//写日志
        {
            return;
        }

        public void EventUpload(CallBackEnum type, object param)
        {
            return;
        }

        public void CameraMsg(Camera_Model camera_model)
        {
            return;
        }
        #endregion

        /// <summary>
        /// Turns a comma list of antenna numbers 1 to 24 into a bit mask in which antenna n adds 2
        /// to the power n-1. So "1,3" gives 1 + 4 = 5, and "24" gives 8388608. Numbers outside 1 to
        /// 24 add nothing, a repeated number is added again ("1,1" gives 2), and any part that is
        /// not an integer makes the result -1.
        /// </summary>
        private long getAntNum(string param)
        {
            long u2;
            try
            {
                var arr = param.Split(',');
                long num = 0;
                foreach (var item in arr)
                {
                    switch (Convert.ToInt32(item))
                    {
                        case 1:
                            num += 1;
                            break;
                        case 2:
                            num += 2;
                            break;
                        case 3:
                            num += 4;
                            break;
                        case 4:
                            num += 8;
                            break;
                        case 5:
                            num += 16;
                            break;
                        case 6:
                            num += 32;
                            break;
                        case 7:
                            num += 64;
                            break;
                        case 8:
                            num += 128;
                            break;
                        case 9:
                            num += 256;
                            break;
                        case 10:
                            num += 512;
                            break;
                        case 11:
                            num += 1024;
                            break;
                        case 12:
                            num += 2048;
                            break;
                        case 13:
                            num += 4096;
                            break;
                        case 14:
                            num += 8192;
                            break;
                        case 15:
                            num += 16384;
                            break;
                        case 16:
                            num += 32768;
                            break;
                        case 17:
                            num += 65536;
                            break;
                        case 18:
                            num += 131072;
                            break;
                        case 19:
                            num += 262144;
                            break;
                        case 20:
                            num += 524288;
                            break;
                        case 21:
                            num += 1048576;
                            break;
                        case 22:
                            num += 2097152;
                            break;
                        case 23:
                            num += 4194304;
                            break;
                        case 24:
                            num += 8388608;
                            break;

                    }

                }
                u2 = num;
            }
            catch (Exception ex)
            {
                u2 = -1;
            }
            return u2;
        }

        /// <summary>
        /// Reads the work frequency reply "type|f1,f2,..." and the region reply, which is a number.
        /// Type "0" sets RfType false and anything else true. The part after '|' is split on commas
        /// into ReaderWorkFrequency, and GetRF decodes the region. For example, "0|3,7" with "4"
        /// gives RfType false, frequencies ["3","7"] and ETSI_866_to_868MHz.
        /// </summary>
        private ReaderRF_Model getRF()
        {
            var model = new ReaderRF_Model();
            var param_u2 = rfidOption.GetReaderWorkFrequency(ConnID);  //u2
            var param_byte = rfidOption.GetReaderRF(ConnID); //byte

            readerConfig.InitDIC_RF();
            string frep_str = "";
            var arr = param_u2.Split('|');
            string[] arrFrep = null;
            if (arr.Length == 2)
            {
                if (arr[0] == "0")
                {
                    model.RfType = false;
                }
                else
                {
                    model.RfType = true;
                }
                arrFrep = arr[1].Split(',');
            }
            var rf_val = Convert.ToInt32(param_byte);
            var region = GetRF(rf_val);
            model.ReaderRF = region;
            readerConfig.getDicRf();

            var valrf = new List<string>();
            foreach (var item in arrFrep)
            {
                valrf.Add(item);
            }
            frep_str = frep_str.TrimEnd(',');
            model.ReaderWorkFrequency = valrf;
            return model;
        }

        /// <summary>
        /// Sums the eAntennaNo values of antennas 1 to 8 in the stored plan and returns the sum in
        /// decimal; higher numbers are left to GetAddAntParam. An empty plan gives "1". A plan
        /// holding only antennas above 8 gives "0".
        /// </summary>
        private string getAntNumParam()
        {
            if (readerAnt == null || readerAnt.AntennaList.Length == 0)
            {
                return "1";
            }
            var num = 0;
            foreach (int item in readerAnt.AntennaList)
            {
                switch (item)
                {
                    case 1:
                        num += Convert.ToInt32(eAntennaNo._1);
                        break;
                    case 2:
                        num += Convert.ToInt32(eAntennaNo._2);
                        break;
                    case 3:
                        num += Convert.ToInt32(eAntennaNo._3);
                        break;
                    case 4:
                        num += Convert.ToInt32(eAntennaNo._4);
                        break;
                    case 5:
                        num += Convert.ToInt32(eAntennaNo._5);
                        break;
                    case 6:
                        num += Convert.ToInt32(eAntennaNo._6);
                        break;
                    case 7:
                        num += Convert.ToInt32(eAntennaNo._7);
                        break;
                    case 8:
                        num += Convert.ToInt32(eAntennaNo._8);
                        break;
                }

            }
            return num.ToString();
        }

        /// <summary>
        /// Sums the eAntennaNo values of antennas 9 to 24, divides the sum by 256 using integer
        /// division, and formats the quotient as four uppercase hex digits, so a sum of 768 gives
        /// "0003". "0000" means no antenna in that range, and callers then add no extra antenna
        /// item.
        /// </summary>
        private string GetAddAntParam()
        {
            if (readerAnt == null || readerAnt.AntennaList.Length == 0)
            {
                return "0000";
            }
            var num = 0;
            foreach (int item in readerAnt.AntennaList)
            {
                switch (item)
                {
                    case 9:
                        num += Convert.ToInt32(eAntennaNo._9);
                        break;
                    case 10:
                        num += Convert.ToInt32(eAntennaNo._10);
                        break;
                    case 11:
                        num += Convert.ToInt32(eAntennaNo._11);
                        break;
                    case 12:
                        num += Convert.ToInt32(eAntennaNo._12);
                        break;
                    case 13:
                        num += Convert.ToInt32(eAntennaNo._13);
                        break;
                    case 14:
                        num += Convert.ToInt32(eAntennaNo._14);
                        break;
                    case 15:
                        num += Convert.ToInt32(eAntennaNo._15);
                        break;
                    case 16:
                        num += Convert.ToInt32(eAntennaNo._16);
                        break;
                    case 17:
                        num += Convert.ToInt32(eAntennaNo._17);
                        break;
                    case 18:
                        num += Convert.ToInt32(eAntennaNo._18);
                        break;
                    case 19:
                        num += Convert.ToInt32(eAntennaNo._19);
                        break;
                    case 20:
                        num += Convert.ToInt32(eAntennaNo._20);
                        break;
                    case 21:
                        num += Convert.ToInt32(eAntennaNo._21);
                        break;
                    case 22:
                        num += Convert.ToInt32(eAntennaNo._22);
                        break;
                    case 23:
                        num += Convert.ToInt32(eAntennaNo._23);
                        break;
                    case 24:
                        num += Convert.ToInt32(eAntennaNo._24);
                        break;
                }
            }
            num /= 256;
            if (num != 0)
            {
                return string.Format("{0:X}", num).PadLeft(4, '0');
            }
            return "0000";
        }

        //获取16进制编码2位(short类型)
        private string GetHexstringByUInt16(Int16 iParam)
        {
            // Formats a 16-bit value with MyString.ByteToString after GetReverseU16 reverses its
            // byte order. getInventoryParam uses it for filter and read-area start positions.
            string sParam = "";

            sParam = RFIDReaderAPI.MyHelper.MyString.ByteToString(GetReverseU16(iParam));
            return sParam;
        }

        //获取16进制编码2位(short类型)
        private byte[] GetReverseU16(Int16 data)
        {
            // Returns the bytes from MyString.IntToBytes in reverse order.
            byte[] returnByte = new byte[2];
            returnByte = MyString.IntToBytes(data);
            Array.Reverse(returnByte);
            return returnByte;
        }

        //获取16进制编码4位(int类型)
        protected string GetHexstringByUInt32(int iParam)
        {
            // Does the same as GetHexstringByUInt16, but for a 32-bit int passed through
            // GetReverseU32.
            string sParam = "";
            sParam = RFIDReaderAPI.MyHelper.MyString.ByteToString(GetReverseU32(iParam));
            return sParam;
        }

        //获取16进制编码4位(int类型)
        protected byte[] GetReverseU32(int data)
        {
            // Returns the bytes from MyString.IntToBytes for a 32-bit value, in reverse order.
            byte[] returnByte = new byte[4];
            returnByte = MyString.IntToBytes(data);
            Array.Reverse(returnByte);
            return returnByte;
        }

        /// <summary>
        /// Formats a single byte with MyString.ByteToString. Used for read-area lengths.
        /// </summary>
        private string GetHexstringByByte(byte iParam)
        {
            string sParam = "";

            sParam = RFIDReaderAPI.MyHelper.MyString.ByteToString(iParam);
            return sParam;
        }


        /// <summary>
        /// 获取射频频率范围
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public eRF_Range GetRF(int num)
        {
            // Maps the reader's region codes 0 to 13 to eRF_Range. Any other code, negative or
            // above 13, falls back to the same range as code 0.
            if (num == 0)
                return eRF_Range.GB_920_to_925MHz;//920~925
            if (num == 1)
                return eRF_Range.GB_840_to_845MHz;//840~845
            if (num == 2)
                return eRF_Range.GB_920_to_925MHz_and_GB_840_to_845MHz;//920~925&840~845
            if (num == 3)
                return eRF_Range.FCC_902_to_928MHz;//902~928
            if (num == 4)
                return eRF_Range.ETSI_866_to_868MHz;//866~868
            if (num == 5)
                return eRF_Range.JP_916_to_921MHz;//916~921
            if (num == 6)
                return eRF_Range.TW_922_to_927MHz;//922~927
            if (num == 7)
                return eRF_Range.ID_923_to_925MHz;//923~925
            if (num == 8)
                return eRF_Range.RUS_866_to_867MHz;//8 = 866~867
            if (num == 9)
                return eRF_Range.GBT_920_to_925MHz;//920~925   1+2
            if (num == 10)
                return eRF_Range.Korea_917_1_to_923_3MHz;//917_1~923_3
            if (num == 11)
                return eRF_Range.BRA_902_to_907MHz_and_BRA_915_to928MHz;//("902~907&915~928
            if (num == 12)
                return eRF_Range.MY_919_to_923MHz;//919~923
            if (num == 13)
                return eRF_Range.LKA_920_to_924MHz;//920~924

            return eRF_Range.GB_920_to_925MHz;
        }

        /// <summary>
        /// Encodes one match filter for write, lock and destroy as "1," + a two-digit bank code (01
        /// EPC, 02 TID, 03 UserData) + TagStart in decimal padded to four digits +
        /// MyString.ByteToString of Data.Length * 4 + Data + '&amp;'. A null filter, or a Reserved
        /// or EpcData bank, gives an empty string, meaning no filter. Data.Length is read before
        /// the empty check, so Data must not be null. Four characters of data give the byte 16.
        /// </summary>
        private string GetFilterParam(TagFilter filter)
        {
            var param = "";
            if (filter != null)
            {
                switch (filter.Bank)
                {
                    case ReadBank.Reserved:
                        return "";
                    case ReadBank.EPC:
                        param += "1,";
                        param += "1".PadLeft(2, '0');
                        param += filter.TagStart.ToString().PadLeft(4, '0');
                        param += RFIDReaderAPI.MyHelper.MyString.ByteToString((byte)(filter.Data.Length * 4));
                        param += string.IsNullOrEmpty(filter.Data) ? "" : filter.Data;
                        param += "&";
                        break;
                    case ReadBank.TID:
                        param += "1,";
                        param += "2".PadLeft(2, '0');
                        param += filter.TagStart.ToString().PadLeft(4, '0');
                        param += RFIDReaderAPI.MyHelper.MyString.ByteToString((byte)(filter.Data.Length * 4));
                        param += string.IsNullOrEmpty(filter.Data) ? "" : filter.Data;
                        param += "&";
                        break;
                    case ReadBank.UserData:
                        param += "1,";
                        param += "3".PadLeft(2, '0');
                        param += filter.TagStart.ToString().PadLeft(4, '0');
                        param += RFIDReaderAPI.MyHelper.MyString.ByteToString((byte)(filter.Data.Length * 4));
                        param += string.IsNullOrEmpty(filter.Data) ? "" : filter.Data;
                        param += "&";
                        break;
                    case ReadBank.EpcData://禁止此项过滤
                        return "";
                }
            }
            return param;
        }

        /// <summary>
        /// Builds the GetEPC parameter: the antenna mask, then "|1|", then '&amp;'-terminated items
        /// for filters, extended reads, the password and antennas 9 to 24. The trailing '&amp;' and
        /// '|' are trimmed. With no stored state the result is "1|1". The string goes into
        /// resultData.Data. More than three filters give RT_NOT_FILTER_ERR, and any exception gives
        /// RT_FAILED_ERR.
        /// </summary>
        private ReaderResult getInventoryParam(ResultData resultData)
        {
            try
            {
                var param = "";
                param += getAntNumParam();
                param += "|1|";
                // Checked before encoding, because the loop below has prefixes for only three
                // filters.
                if (tagFilterList != null && tagFilterList.Count > 3)
                {
                    return ReaderResult.RT_NOT_FILTER_ERR;
                }
                var param_filter = "";
                var num = 0;
                //过滤域
                foreach (var item in tagFilterList.Values)
                {
                    // The first filter is tagged "1,", the second "13," and the third "14,". After
                    // the tag come the bank byte (1 EPC, 2 TID, 3 UserData), TagStart as a
                    // byte-reversed 16-bit hex value, the byte Data.Length * 4, and the trimmed
                    // data.
                    num++;
                    switch (num)
                    {
                        case 1:
                            param_filter += "1,";
                            break;
                        case 2:
                            param_filter += "13,";
                            break;
                        case 3:
                            param_filter += "14,";
                            break;
                    }
                    switch (item.Bank)
                    {
                        case ReadBank.EPC://EPC区
                            param_filter += RFIDReaderAPI.MyHelper.MyString.ByteToString((byte)1);
                            break;
                        case ReadBank.TID://TID区
                            param_filter += RFIDReaderAPI.MyHelper.MyString.ByteToString((byte)2);
                            break;
                        case ReadBank.UserData://UserData区
                            param_filter += RFIDReaderAPI.MyHelper.MyString.ByteToString((byte)3);
                            break;
                    }
                    param_filter += GetHexstringByUInt16((Int16)item.TagStart);
                    param_filter += RFIDReaderAPI.MyHelper.MyString.ByteToString((byte)(item.Data.Length * 4));
                    param_filter += item.Data.Trim();
                    param_filter += "&";
                }
                param += param_filter;
                var param_ext = "";
                // Extended read items are tagged 2 for TID, 3 for UserData, 4 for Reserved and 9
                // for EpcData. TID writes ReadStart as a single byte, and the other banks write it
                // as a 16-bit value; each is followed by ReadLen as one byte. The casts cut off
                // larger values, so a ReadLen of 300 is sent as 44.
                foreach (var item in readExtendedAreaList.Values)
                {
                    switch (item.Bank)
                    {
                        case ReadBank.TID://TID区
                            param_ext += "2,";
                            param_ext += RFIDReaderAPI.MyHelper.MyString.ByteToString((byte)Convert.ToInt32(item.ReadStart));
                            param_ext += GetHexstringByByte((byte)item.ReadLen);
                            param_ext += "&";
                            break;
                        case ReadBank.UserData://UserData区
                            param_ext += "3,";
                            param_ext += GetHexstringByUInt16((Int16)item.ReadStart);
                            param_ext += GetHexstringByByte((byte)item.ReadLen);
                            param_ext += "&";
                            break;
                        case ReadBank.Reserved://Reserved区
                            param_ext += "4,";
                            param_ext += GetHexstringByUInt16((Int16)item.ReadStart);
                            param_ext += GetHexstringByByte((byte)item.ReadLen);
                            param_ext += "&";
                            break;
                        case ReadBank.EpcData:
                            param_ext += "9,";
                            param_ext += GetHexstringByUInt16((Int16)item.ReadStart);
                            param_ext += GetHexstringByByte((byte)item.ReadLen);
                            param_ext += "&";
                            break;
                    }
                }
                param += param_ext;
                if (!string.IsNullOrEmpty(readPassWord))
                {
                    // The stored read password is sent as item 5. Antennas 9 to 24 follow as item
                    // 10, in GetAddAntParam's four-hex-digit form.
                    param += "5," + readPassWord.Trim() + "&";
                }
                var ant = GetAddAntParam();
                var para = "10";
                if (ant != "0000")
                {
                    param += para + "," + ant + "&";
                }
                // Trimming '&' and then '|' removes the last item separator, or, when there are no
                // items, the '|' after the fixed "1".
                param = param.TrimEnd('&');
                param = param.TrimEnd('|');
                resultData.Data = param;
                return ReaderResult.RT_OK;
            }
            catch (Exception ex)
            {
                return ReaderResult.RT_FAILED_ERR;
            }
        }
        /// <summary>
        /// Returns a fixed Chinese message for each ReaderResult member, and a separate fallback
        /// message for any value outside the enum's members.
        /// </summary>
        public String GetDetailError(ReaderResult rr)
        {
            switch (rr)
            {
                case ReaderResult.RT_OK:
                    return "操作成功";
                case ReaderResult.RT_FAILED_ERR:
                    return "操作失败";
                case ReaderResult.RT_SYSTEM_ERR:
                    return "系统错误";

                case ReaderResult.RT_NOT_SUPPORTED_ERR:
                    return "不支持的操作";
                case ReaderResult.RT_INVALID_PARA_ERR:
                    return "参数错误";

                case ReaderResult.RT_TIMEOUT_ERR:
                    return "读写器响应超时";
                case ReaderResult.RT_NOT_CONNECT_ERR:
                    return "读写器未连接";
                case ReaderResult.RT_NOT_FILTER_ERR:
                    return "过滤器错误";

            }
            return "无对应错误编码";
        }

        /// <summary>
        /// RT_OK is 0, which lets ParamSet compare GetTranferHandle results against 0 directly.
        /// GetTranferHandle itself produces only RT_OK, RT_FAILED_ERR, RT_TIMEOUT_ERR and
        /// RT_INVALID_PARA_ERR.
        /// </summary>
        public enum ReaderResult
        {
            RT_OK = 0,//操作成功
            RT_FAILED_ERR = 1,//操作失败
            RT_SYSTEM_ERR = 2,//系统错误
            RT_NOT_SUPPORTED_ERR = 3,//不支持的操作
            RT_INVALID_PARA_ERR = 4,//参数错误
            RT_TIMEOUT_ERR = 5,//读写器响应超时
            RT_NOT_CONNECT_ERR = 6,//读写器未连接
            RT_NOT_FILTER_ERR = 7,//过滤器错误
        }

        /// <summary>
        /// Keys below 100 address reader settings, and keys from 100 up address RFID settings. Keys
        /// 0 to 5 are read-only, because ParamSet has no case for them. Other has no case in either
        /// method, so once connected it gives RT_NOT_SUPPORTED_ERR.
        /// </summary>
        public enum ReaderEnum
        {
            //- - - - - - - - - - - - - - 读写器常用参数设置 - - - - - - - - - - - - - - 
            ReaderInformation = 0,
            ReaderBaseBandSoftVersion = 1,
            ReaderAntennaStandingWaveRatio = 2,
            ReaderTemperature = 3,
            ReaderSN = 4,
            ReaderProperty = 5,
            ReaderSerialPortParam = 10,
            Reader485Param = 11,
            ReaderNetwork = 12,
            ReaderTime = 13,
            ReaderServerOrClient = 14,
            ReaderBreakPointUpload = 15,
            ReaderBuzzerSwitch = 16,
            ReaderStateLED = 17,
            ReaderDataOutPutFormat = 18,
            ReaderCustomCode = 19,
            RfidAnt = 100,
            RfidAntPower = 101,
            RfidRF = 102,
            RfidEpcBaseBandParam = 103,
            RfidEpcBaseExpandBandParam = 104,
            RfidTagUpdateParam = 105,
            RfidAutoSleepParam = 106,
            RfidReadExtended = 107,
            RfidReadTagFilter = 108,
            RfidPassWord = 109,

            Other = 999,
        }

        /// <summary>
        /// The bank limits which operations accept an entry. Tag filters refuse EpcData and
        /// Reserved, extended reads refuse EPC, WriteTag refuses EpcData, and GetFilterParam treats
        /// Reserved and EpcData as no filter.
        /// </summary>
        public enum ReadBank
        {
            EPC = 0,
            TID = 1,
            UserData = 2,
            Reserved = 3,
            EpcData = 4,
        }
    }
}
