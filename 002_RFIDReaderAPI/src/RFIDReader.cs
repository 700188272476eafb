/*
 * Keeps one process-wide table of open reader connections, keyed by the string the caller passed
 * in, and offers static methods to open serial, TCP, RS-485, USB HID and Modbus links, check them,
 * close them and send raw commands through them. Each Create method locks DIC_CONNECT and refuses
 * a key that is already present or a table that is full. It then opens the link and registers it
 * only after OpenConnect succeeds. Closing goes through CloseConn, which closes the link and then
 * removes its entry. A TCP listener and a device search object are kept in static fields, and a
 * language choice is pushed to both Base_Option and BaseFrame.
 */
namespace RFIDReaderAPI
{
    using RFIDReaderAPI.Interface;
    using RFIDReaderAPI.MyConnect;
    using RFIDReaderAPI.MyHelper;
    using RFIDReaderAPI.Protocol;
    using System;
    using System.Collections.Generic;

    public class RFIDReader
    {
        /// <summary>
        /// Set by OpenTcpServer and cleared by CloseTcpServer; GetServerStartUp reports false while
        /// it is null.
        /// </summary>
        public static Listener LISTENER = null;
        /// <summary>
        /// When true, CloseTcpServer also closes every registered connection whose ConnectType is
        /// 3.
        /// </summary>
        public static bool ISCLOSE_LISTENER_CHILD_CONNECT = true;
        public static uint RECONNECT_SPACE = 3000;
        /// <summary>
        /// Registry of opened links, guarded by locking on itself. RS-485 entries are keyed by the
        /// full "address:field:field" string, so one shared serial link can sit under several keys.
        /// </summary>
        public static Dictionary<string, BaseConnect> DIC_CONNECT = new Dictionary<string, BaseConnect>();
        /// <summary>
        /// Upper bound on DIC_CONNECT entries, checked by every Create method before it opens
        /// anything.
        /// </summary>
        public static int MAX_CONNCET_COUNT = 200;
        public static bool IsAST010Temp = false;    // 判断温度传感器读卡器用
        public static int FDWTagParam = 0;
        public static bool IsEPCData = false;
        public static bool IsLTUTemp = false;

        public static bool IsKLWled = false;
        private Param_Option PARAM_SET = new Param_Option();
        private RFID_Option RFID_OPTION = new RFID_Option();    // 射频设置模块

        public static ReaderConfig _ReaderConfig = new ReaderConfig();
        public static RFIDConfig _RFIDConfig = new RFIDConfig();
        public static Tag_6C _Tag6C = new Tag_6C();
        public static Tag_6B _Tag6B = new Tag_6B();
        public static Tag_GB _TagGB = new Tag_GB();
        public static Tag_ISO _TagISO = new Tag_ISO();

        public static DeviceSearch _DeviceSearch = null;

        public RFIDReader()
        {
        }

        /// <summary>
        /// Keeps a single DeviceSearch. A later call swaps in the new callback and starts the same
        /// object again. Returns true unless construction or Start throws.
        /// </summary>
        public static bool StartSearchDevice(ISearchDevice msg)
        {
            bool flag = false;
            try
            {
                if (_DeviceSearch == null)
                {
                    _DeviceSearch = new DeviceSearch(msg);
                    _DeviceSearch.Start();
                }
                else
                {
                    _DeviceSearch.iMsg = msg;
                    _DeviceSearch.Start();
                }
                flag = true;
            }
            catch (Exception)
            {
            }
            return flag;
        }

        /// <summary>
        /// Does nothing if no search was ever started; exceptions from Stop are swallowed.
        /// </summary>
        public static void StopSearchDevice()
        {
            try
            {
                if (_DeviceSearch != null)
                {
                    _DeviceSearch.Stop();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens a serial link and registers it under serialParam.
        /// </summary>
        public static bool CreateSerialConn(string serialParam, IAsynchronousMessage log, IAsynBarCodeMessage code = null)
        {
            lock (DIC_CONNECT)
            {
                // Refused when any existing key contains serialParam as a substring. For example,
                // with "5:COM3:115200" registered, "COM3:115200" is rejected, so a port already
                // used by an RS-485 link cannot also be opened plainly.
                if (!CheckCOMAddress(serialParam))
                {
                    return false;
                }
                if (!DIC_CONNECT.ContainsKey(serialParam) && (DIC_CONNECT.Count < MAX_CONNCET_COUNT))
                {
                    BaseConnect connect = new SerialConnect(serialParam) {
                        log = log
                    };
                    if (code != null)
                    {
                        connect.bCode = code;
                    }
                    // Only a link whose OpenConnect returned true reaches the table; a failed open
                    // leaves the table untouched.
                    if (connect.OpenConnect())
                    {
                        try
                        {
                            DIC_CONNECT.Add(serialParam, connect);
                        }
                        catch
                        {
                            connect.CloseConnect();
                        }
                        return true;
                    }
                    return false;
                }
                // Written both when serialParam is already a key and when the table is full.
                log.WriteDebugMsg("Exceeds the upper limit！");
            }
            return false;
        }

        /// <summary>
        /// Unlike the serial variant, there is no substring check here, only an exact-key check. A
        /// duplicate key or a full table returns false without logging.
        /// </summary>
        public static bool CreateTcpConn(string tcpParam, IAsynchronousMessage log, IAsynBarCodeMessage code = null)
        {
            lock (DIC_CONNECT)
            {
                if (!DIC_CONNECT.ContainsKey(tcpParam) && (DIC_CONNECT.Count < MAX_CONNCET_COUNT))
                {
                    BaseConnect connect = new TcpConnect(tcpParam) {
                        log = log
                    };
                    if (code != null)
                    {
                        connect.bCode = code;
                    }
                    if (connect.OpenConnect())
                    {
                        try
                        {
                            DIC_CONNECT.Add(tcpParam, connect);
                        }
                        catch
                        {
                            connect.CloseConnect();
                        }
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Expects "address:a:b". Field 0 is parsed as the bus address byte, and fields 1 and 2
        /// rejoined with ':' form the port string that SerialConnect opens. For example,
        /// "5:COM3:115200" gives address 5 and port "COM3:115200". Too few fields or an address
        /// outside 0–255 throws, and the catch returns false.
        /// </summary>
        public static bool Create485Conn(string _485Param, IAsynchronousMessage log, IAsynBarCodeMessage code = null)
        {
            lock (DIC_CONNECT)
            {
                string[] strArray;
                string key;
                bool flag = false;
                try
                {
                    strArray = _485Param.Split(new char[] { ':' });
                    key = strArray[1] + ':' + strArray[2];
                    // Any key already containing the port string blocks this call, so this method
                    // allows only one address per port. Several addresses on one port go through
                    // Create485sConn.
                    flag = CheckCOMAddress(key);
                    if (!flag)
                    {
                        return flag;
                    }
                    if (!DIC_CONNECT.ContainsKey(_485Param) && (DIC_CONNECT.Count < MAX_CONNCET_COUNT))
                    {
                        // The link opens on the port string, but it is registered and named under
                        // the full _485Param.
                        BaseConnect connect = new SerialConnect(key) {
                            Is485 = true,
                            _485Mac = byte.Parse(strArray[0]),
                            log = log,
                            ConnectName = _485Param
                        };
                        if (code != null)
                        {
                            connect.bCode = code;
                        }
                        if (connect.OpenConnect())
                        {
                            try
                            {
                                DIC_CONNECT.Add(_485Param, connect);
                            }
                            catch
                            {
                                connect.CloseConnect();
                            }
                            return true;
                        }
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
                return flag;
            }
        }

        /// <summary>
        /// Lets several bus addresses share one serial port. The first address on a port creates
        /// and opens a SerialConnectFor485; later addresses are added to that same object and
        /// registered under their own keys. Parsing failures and exceptions from the map inserts
        /// return false.
        /// </summary>
        public static bool Create485sConn(string _485Param, IAsynchronousMessage log, IAsynBarCodeMessage code = null)
        {
            bool flag = false;
            lock (DIC_CONNECT)
            {
                string[] strArray;
                string key;

                try
                {
                    strArray = _485Param.Split(new char[] { ':' });
                    key = strArray[1] + ':' + strArray[2];
                    BaseConnect comm = null;
                    // Looks only at keys that contain the port string without being equal to it,
                    // so a plain CreateSerialConn link keyed by the bare port is not found here.
                    // If the match is a SerialConnect, the method falls through and returns false.
                    comm = CheckHas485Conn(key);
                    if (!(comm is SerialConnect))
                    {
                        if (!DIC_CONNECT.ContainsKey(_485Param) && (DIC_CONNECT.Count < MAX_CONNCET_COUNT))
                        {
                            if (comm == null)
                            {
                                // First address on this port. The address, its log and its barcode
                                // callback are stored in per-address collections keyed by the
                                // address, so replies can be routed per address.
                                BaseConnect connect = new SerialConnectFor485(key) {
                                    Is485 = true,
                                    _485Mac = byte.Parse(strArray[0])
                                };
                                connect._485MacList.Add(connect._485Mac);
                                connect.logs.Add(connect._485Mac, log);
                                connect.ConnectName = _485Param;
                                if (code != null)
                                {
                                    connect.bCodes.Add(connect._485Mac, code);
                                    connect.bCode = code;
                                }
                                if (connect.OpenConnect())
                                {
                                    try
                                    {
                                        DIC_CONNECT.Add(_485Param, connect);
                                    }
                                    catch
                                    {
                                        connect.CloseConnect();
                                    }
                                    return true;
                                }
                                return false;
                            }
                            // The port is already open, so no OpenConnect runs. The existing
                            // object gains the new address, log and callback. Its _485Mac,
                            // ConnectName and bCode now describe the newest address.
                            BaseConnect conn485 = comm;
                            conn485.Is485 = true;
                            byte mac = byte.Parse(strArray[0]);
                            conn485._485Mac = mac;
                            conn485._485MacList.Add(mac);
                            conn485.logs.Add(mac, log);
                            conn485.ConnectName = _485Param;
                            if (code != null)
                            {
                                conn485.bCodes.Add(mac, code);
                                conn485.bCode = code;
                            }
                            try
                            {
                                DIC_CONNECT.Add(_485Param, conn485);
                            }
                            catch
                            {
                                conn485.CloseConnect();
                            }
                            return true;
                        }
                    }
                }
                catch
                {
                    return false;
                }
            }
            // flag is never set to true, so every path that reaches here (SerialConnect found,
            // duplicate key, full table) returns false.
            return flag;
        }

        /// <summary>
        /// Returns true when no key contains comAddress as a substring. Callers already hold the
        /// DIC_CONNECT lock.
        /// </summary>
        private static bool CheckCOMAddress(string comAddress)
        {
            foreach (string k in DIC_CONNECT.Keys)
            {
                if (k.Contains(comAddress))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the first matching SerialConnect at once. Otherwise it returns the first match
        /// in key enumeration order, or null when nothing matches.
        /// </summary>
        private static BaseConnect CheckHas485Conn(string comAddress)
        {
            BaseConnect hasExist485 = null;
            foreach (string k in DIC_CONNECT.Keys)
            {
                if (k.Contains(comAddress) && (k.Equals(comAddress) == false))
                {
                    if (DIC_CONNECT[k] is SerialConnect)
                    {
                        hasExist485 = DIC_CONNECT[k];
                        return hasExist485;
                    }
                    if (hasExist485 == null)
                    {
                        hasExist485 = DIC_CONNECT[k];
                    }
                }
            }
            return hasExist485;
        }

        /// <summary>
        /// Lists device paths from the generic HID enumerator first, then from the CH9329
        /// enumerator.
        /// </summary>
        public static List<string> GetUsbHidDeviceList()
        {
            List<string> l = new List<string>();
            UsbHidConnect c = new UsbHidConnect();
            var ls = c.GetDeviceList();
            l.AddRange(ls);

            CH9329HidConnect ch = new CH9329HidConnect();
            var ch9329 = ch.GetDeviceList();
            l.AddRange(ch9329);

            return l;
        }

        /// <summary>
        /// The vendor/product match is a case-sensitive substring test on usbParam. A path that
        /// does not match gets the generic UsbHidConnect.
        /// </summary>
        public static bool CreateUsbConn(string usbParam, IntPtr Handle, IAsynchronousMessage log, IAsynBarCodeMessage code = null)
        {
            lock (DIC_CONNECT)
            {
                if (!DIC_CONNECT.ContainsKey(usbParam) && (DIC_CONNECT.Count < MAX_CONNCET_COUNT))
                {
                    BaseConnect connect = null;

                    if(usbParam.Contains("vid_1a86&pid_e429"))
                    {
                        connect = new CH9329HidConnect(usbParam, Handle);
                    }
                    else
                    {
                        connect = new UsbHidConnect(usbParam, Handle);
                    }
                    connect.log = log;
                    if (code != null)
                    {
                        connect.bCode = code;
                    }
                    if (connect.OpenConnect())
                    {
                        try
                        {
                            DIC_CONNECT.Add(usbParam, connect);
                        }
                        catch
                        {
                            connect.CloseConnect();
                        }
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Probes up to three times for the baseband software version, stopping on a reply that
        /// starts with "V" (success) or "-2". If that fails, it probes up to three more times for
        /// reader information under the same rules. A "-2" in the first loop still lets the second
        /// loop run.
        /// </summary>
        public static bool CheckConnect(string ConnectID)
        {
            bool flag = false;
            Param_Option option = new Param_Option();
            string str = "";
            for (int i = 0; i < 3; i++)
            {
                str = option.GetReaderBaseBandSoftVersion(ConnectID, false);
                if (str.StartsWith("V"))
                {
                    flag = true;
                    break;
                }
                if (str.StartsWith("-2"))
                {
                    break;
                }
            }
            if (!flag)
            {
                for (int i = 0; i < 3; i++)
                {
                    str = option.GetReaderInformation(ConnectID);
                    if (str.StartsWith("V"))
                    {
                        flag = true;
                        break;
                    }
                    if (str.StartsWith("-2"))
                    {
                        flag = false;
                        break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// A shared RS-485 link is closed with the key, so it can drop just that address. Every
        /// other link is closed outright. The key is removed after the close call returns;
        /// exceptions are swallowed.
        /// </summary>
        public static void CloseConn(string ConnectID)
        {
            lock (DIC_CONNECT)
            {
                try
                {
                    if (DIC_CONNECT.ContainsKey(ConnectID))
                    {
                        if (DIC_CONNECT[ConnectID] is SerialConnectFor485)
                        {
                            SerialConnectFor485 connect = (SerialConnectFor485) DIC_CONNECT[ConnectID];
                            connect.CloseConnect(ConnectID);
                        }
                        else
                        {
                            DIC_CONNECT[ConnectID].CloseConnect();
                        }
                        DIC_CONNECT.Remove(ConnectID);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Walks a copy of the keys because CloseConn removes entries. Each CloseConn takes the
        /// lock itself.
        /// </summary>
        public static void CloseAllConnect()
        {
            try
            {
                foreach (string str in new List<string>(DIC_CONNECT.Keys))
                {
                    CloseConn(str);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true when the Listener is built and Start returns without throwing; any
        /// exception gives false.
        /// </summary>
        public static bool OpenTcpServer(string serverIP, string serverPort, IAsynchronousMessage log)
        {
            bool flag = false;
            try
            {
                LISTENER = new Listener(serverIP, serverPort, log);
                LISTENER.Start();
                flag = true;
            }
            catch
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Stops the listener first, then, if enabled, closes the type-3 connections. It works over
        /// a copied key list because CloseConn edits the table.
        /// </summary>
        public static void CloseTcpServer()
        {
            if (LISTENER != null)
            {
                LISTENER.Close();
                LISTENER = null;
            }
            if (ISCLOSE_LISTENER_CHILD_CONNECT)
            {
                foreach (string str in new List<string>(DIC_CONNECT.Keys))
                {
                    if (DIC_CONNECT[str].ConnectType == 3)
                    {
                        CloseConn(str);
                    }
                }
            }
        }

        public static bool GetServerStartUp()
        {
            if (LISTENER == null)
            {
                return false;
            }
            return LISTENER.isLisStartOrStop;
        }

        public static string SendCustomCommand(string connID, string param)
        {
            return Base_Option.SendCustomCommand(connID, param);
        }

        /// <summary>
        /// Builds a frame from 0xAA, the bytes from MyString.StringToByte(param), and a CRC16_8005
        /// over those param bytes only (the 0xAA is excluded). It sends the frame and waits up to
        /// 1500 ms for the matching reply. An unknown connID, a missing reply or any other
        /// exception returns "".
        /// </summary>
        public static string SendCustomCommand2(string connID, string param)
        {
            string str = "";
            try
            {
                List<byte> list = new List<byte>();
                list.Add(0xaa);
                byte[] c = MyString.StringToByte(param);
                list.AddRange(c);
                byte[] crc16 = Helper_Protocol.CRC16_8005(c, c.Length);
                list.AddRange(crc16);
                BaseFrame frmBase = new BaseFrame(list.ToArray());
                if (frmBase != null)
                {
                    DIC_CONNECT[connID].SendSingleFrame(frmBase, connID);
                }
                // The reply is matched on CW_8_11, "_", and CW_MID in uppercase hex; for example,
                // CW_MID 26 gives "1A".
                string key = frmBase.CW.CW_8_11 + "_" + Convert.ToString(frmBase.CW.CW_MID, 0x10).ToUpper();
                BaseFrame oldFrame = DIC_CONNECT[connID].WaitResponse(key, 1500);
                str = oldFrame.GetReturnData();
            }
            catch (Exception)
            {
                str = "";
            }
            return str;
        }

        public static string ChangeHub(string connID, string param)
        {
            return new RFID_Option().ChangeHub(connID, param);
        }

        /// <summary>
        /// The same numeric enum value goes to Base_Option and BaseFrame. GetAPILanguageType reads
        /// it back from BaseFrame: 0 is Chinese, 1 is English, anything else is "Error".
        /// </summary>
        public static void SetAPILanguageType(eAPILanguage APILanguage)
        {
            Base_Option.ChangeLanguage((int) APILanguage);
            BaseFrame.LanguageType = (int) APILanguage;
        }

        public static string GetAPILanguageType()
        {
            if (BaseFrame.LanguageType == 0)
            {
                return "Chinese";
            }
            if (BaseFrame.LanguageType == 1)
            {
                return "English";
            }
            return "Error";
        }

        /// <summary>
        /// Sets how long a command on a shared RS-485 bus (Create485sConn) waits for its reply, for
        /// all such buses, and always reports success.
        /// </summary>
        public static string SetTimeOut(int time)
        {
            BaseConnect.TimeOutV = time;
            return "0|OK";
        }

        #region Modbus TCP

        /// <summary>
        /// Same flow as CreateTcpConn with a Modbus TCP link. It also records the key in param for
        /// the Modbus trace handlers.
        /// </summary>
        public static bool CreateMTcpConn(string tcpParam, IAsynchronousMessage log, IAsynBarCodeMessage code = null)
        {
            lock (DIC_CONNECT)
            {
                if (!DIC_CONNECT.ContainsKey(tcpParam) && (DIC_CONNECT.Count < MAX_CONNCET_COUNT))
                {
                    BaseConnect connect = new TcpConnect_Modbus(tcpParam) {
                        log = log
                    };
                    if (code != null)
                    {
                        connect.bCode = code;
                    }
                    if (connect.OpenConnect())
                    {
                        try
                        {
                            // param is overwritten on each successful Modbus open, so the trace
                            // handlers always write to the most recently created Modbus
                            // connection.
                            param = tcpParam;
                            DIC_CONNECT.Add(tcpParam, connect);
                        }
                        catch
                        {
                            connect.CloseConnect();
                        }
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Same parsing and port substring check as Create485Conn. SerialConnect_Modbus receives
        /// both the port string and the full parameter.
        /// </summary>
        public static bool CreateM485Conn(string _485Param, IAsynchronousMessage log, IAsynBarCodeMessage code = null)
        {
            lock (DIC_CONNECT)
            {
                string[] strArray;
                string key;
                bool flag = false;
                try
                {
                    strArray = _485Param.Split(new char[] { ':' });
                    key = strArray[1] + ':' + strArray[2];
                    flag = CheckCOMAddress(key);
                    if (!flag)
                    {
                        return flag;
                    }
                    if (!DIC_CONNECT.ContainsKey(_485Param) && (DIC_CONNECT.Count < MAX_CONNCET_COUNT))
                    {
                        BaseConnect connect = new SerialConnect_Modbus(key, _485Param) {
                            Is485 = true,
                            _485Mac = byte.Parse(strArray[0]),
                            log = log,
                            ConnectName = _485Param
                        };
                        if (code != null)
                        {
                            connect.bCode = code;
                        }
                        if (connect.OpenConnect())
                        {
                            try
                            {
                                param = _485Param;
                                DIC_CONNECT.Add(_485Param, connect);
                            }
                            catch
                            {
                                connect.CloseConnect();
                            }
                            return true;
                        }
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
                return flag;
            }
        }

        /// <summary>
        /// Key of the last Modbus connection opened; SendMessage and ReceiveMessage look it up in
        /// DIC_CONNECT.
        /// </summary>
        static string param = "";
        /// <summary>
        /// Converts the outgoing Modbus bytes with MyString.ByteToString and writes them as a
        /// "Send" debug line on the connection under param.
        /// </summary>
        private static void SendMessage(object sender, Modbus.ModbusTransportEventArgs e)
        {
            BaseConnect bc = DIC_CONNECT[param];
            string str = MyHelper.MyString.ByteToString(e.Message);
            bc.WriteDebugMsg("Send：" + str);
        }

        /// <summary>
        /// Same as SendMessage, but for incoming bytes, tagged "Receive".
        /// </summary>
        private static void ReceiveMessage(object sender, Modbus.ModbusTransportEventArgs e)
        {
            BaseConnect bc = DIC_CONNECT[param];
            string str = MyHelper.MyString.ByteToString(e.Message);
            bc.WriteDebugMsg("Receive：" + str);
        }

        /// <summary>
        /// Mirrors CheckConnect using the Modbus queries. Here a reply containing "|" ends a loop
        /// early, instead of a reply starting with "-2".
        /// </summary>
        public static bool MCheckConnect(string ConnectID)
        {
            bool flag = false;
            Param_Option option = new Param_Option();
            string str = "";
            for (int i = 0; i < 3; i++)
            {
                str = option.GetMReaderBaseBandSoftVersion(ConnectID);
                if (str.StartsWith("V"))
                {
                    flag = true;
                    break;
                }
                if (str.Contains("|"))
                {
                    break;
                }
            }
            if (!flag)
            {
                for (int i = 0; i < 3; i++)
                {
                    str = option.GetMReaderInformation(ConnectID);
                    if (str.StartsWith("V"))
                    {
                        flag = true;
                        break;
                    }
                    if (str.Contains("|"))
                    {
                        flag = false;
                        break;
                    }
                }
            }
            return flag;
        }
        #endregion
    }
}
