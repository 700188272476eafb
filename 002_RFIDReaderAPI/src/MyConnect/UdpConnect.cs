/*
 * Exchanges reader network settings over UDP. RdrInfoUpload builds a "^...$" text record from
 * several reader queries made through a shared Param_Option. It then starts at most one background
 * thread, which multicasts the latest record every three seconds and rebuilds it from the most
 * recently uploaded connection id. The RdrInfoSetting overloads go the other way: one hands device
 * models to DeviceSearch or sends their text form to a setting group, and another parses a
 * "^KEY:VALUE,...$" string and applies the values to a connected reader through Param_Option
 * setters. All state is static, so every instance shares the record, the connection id and the
 * thread flag.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Windows.Forms;
using System.Management;
using System.Threading;
using RFIDReaderAPI.Models;

namespace RFIDReaderAPI.MyConnect
{
    public class UdpConnect
    {

        private static int Port = 62345;
        /// <summary>
        /// Destinations: the reader-information group of SendThread, and the IPv4 and IPv6 groups
        /// of RdrInfoSetting.
        /// </summary>
        public static string InfoGroupIP = "230.1.1.116";
        public static string SettingGroupIP = "230.1.1.117";
        public static string SettingGroupIPv6 = "ff02::117";
        /// <summary>
        /// Latest encoded record; it is replaced by RdrInfoUpload and by each SendThread pass, and
        /// SendThread reads it for the next send.
        /// </summary>
        private static byte[] RdrData;
        /// <summary>
        /// Connection id whose settings SendThread queries when it rebuilds the record; a later
        /// RdrInfoUpload call switches it.
        /// </summary>
        private static string CurrentConnID;
        private static Param_Option PARAM_SET = new Param_Option();
        /// <summary>
        /// Stays 0 until the first RdrInfoUpload call, then becomes 1; it is set atomically so that
        /// concurrent callers cannot start two senders.
        /// </summary>
        private static int SendThreadStarted = 0;

        public UdpConnect()
        {

        }

        /// <summary>
        /// Sets the connection id and builds the first record before the thread starts, so
        /// SendThread has a buffer to send on its first pass.
        /// </summary>
        public void RdrInfoUpload(string ConnID)
        {
            CurrentConnID = ConnID;
            // Each getter issues its own reader query, so one record costs eight queries, four of
            // them to GetReaderServerOrClient; as written here and in SendThread, some separators
            // are the full-width '，' rather than ','.
            string RdrInfo = "^RFID_READER_INFORMATION:" 
                             + GetRdrName(ConnID) + ",IP:" 
                             + GetRdrIP(ConnID)
                             + "，MAC:" + GetRdrMAC(ConnID)
                             + "，PORT:" + GetPort(ConnID)
                             + "，HOST_SERVER_IP:" + GetHostServerIP(ConnID)
                             + "，HOST_SERVER_PORT:" + GetHostServerPort(ConnID)
                             + "，MODE:" + GetMode(ConnID)
                             + ",NET_STATE:" + GetNetState(ConnID) + "$";

            // Encoding.Default is the platform's default encoding, so the bytes produced for the
            // full-width separators depend on the machine.
            RdrData = Encoding.Default.GetBytes(RdrInfo);
            // Exchange returns the old value, so only the caller that sees 0 starts the thread;
            // later calls only refresh the id and the record.
            if (Interlocked.Exchange(ref SendThreadStarted, 1) == 0)
            {
                var thread = new Thread(SendThread) { IsBackground = true };
                thread.Start();
            }
        }

        /// <summary>
        /// The loop has no exit and runs on a background thread, so it keeps sending until the
        /// process ends.
        /// </summary>
        private static void SendThread()
        {
            int remotePort = 9091; //默认值，可以写配置文件
            string remoteIP = InfoGroupIP;
            // Fixed local port 5566: a second sending thread in the same process would fail to
            // bind, so RdrInfoUpload starts only one.
            UdpClient udpClient = new UdpClient(5566); //指定固定端口向服务端发送信息
            if ((IPAddress.Parse(remoteIP).GetAddressBytes()[0] & 0xF0) == 0xE0) udpClient.JoinMulticastGroup(IPAddress.Parse(remoteIP));
            IPEndPoint ipEndPoint = new IPEndPoint(IPAddress.Parse(remoteIP), remotePort);

            while (true)
            {
                // Sends the record built on the previous pass and then builds the next one, so a
                // change on the reader is sent one cycle (about 3 s) later.
                udpClient.Send(RdrData, RdrData.Length, ipEndPoint);
                string RdrInfo = "^RFID_READER_INFORMATION:" + GetRdrName(CurrentConnID) + ",IP:" + GetRdrIP(CurrentConnID) + "，MAC:" + GetRdrMAC(CurrentConnID) + "，PORT:" + GetPort(CurrentConnID) + "，HOST_SERVER_IP:" + GetHostServerIP(CurrentConnID) + "，HOST_SERVER_PORT:" + GetHostServerPort(CurrentConnID) + "，MODE:" + GetMode(CurrentConnID) + ",NET_STATE:" + GetNetState(CurrentConnID) + "$";
                RdrData = Encoding.Default.GetBytes(RdrInfo);
                Thread.Sleep(1000 * 3);
            }
        }
        /// <summary>
        /// Takes the middle field of a three-field '|' reply up to its first '_', so "x|NAME_V1|y"
        /// yields "NAME"; any other field count gives "Error".
        /// </summary>
        private static string GetRdrName(string ConnID)
        {
            string result = string.Empty;
            string AsciiInfo = PARAM_SET.GetReaderInformation(ConnID);
            string[] strArr = AsciiInfo.Split('|');
            if (strArr.Length == 3)
            {
                result = strArr[1].Split('_')[0];
            }
            else
            {
                result = "Error";
            }
            return result;
        }
        /// <summary>
        /// Returns the first field of a three-field '|' network reply, or "Error" for any other
        /// field count.
        /// </summary>
        private static string GetRdrIP(string ConnID)
        {
            string result = string.Empty;
            string AsciiInfo = PARAM_SET.GetReaderNetworkPortParam(ConnID);
            string[] strArr = AsciiInfo.Split('|');
            if (strArr.Length == 3)
            {
                result = strArr[0];
            }
            else
            {
                result = "Error";
            }
            return result;
        }
        private static string GetRdrMAC(string ConnID)
        {
            return PARAM_SET.GetReaderMacParam(ConnID);
        }
        /// <summary>
        /// GetPort, GetHostServerIP, GetHostServerPort and GetMode each parse a four-field '|'
        /// reply from GetReaderServerOrClient, using fields 1, 2, 3 and 0 respectively; any other
        /// field count yields "Error".
        /// </summary>
        private static string GetPort(string ConnID)
        {
            string result = string.Empty;
            string AsciiInfo = PARAM_SET.GetReaderServerOrClient(ConnID);
            string[] strArr = AsciiInfo.Split('|');
            if (strArr.Length == 4)
            {
                result = strArr[1]; 
            }
            else
            {
                result = "Error";
            }
            return result;
        }
        private static string GetHostServerIP(string ConnID)
        {
            string result = string.Empty;
            string AsciiInfo = PARAM_SET.GetReaderServerOrClient(ConnID);
            string[] strArr = AsciiInfo.Split('|');
            if (strArr.Length == 4)
            {
                result = strArr[2];
            }
            else
            {
                result = "Error";
            }
            return result;
        }
        private static string GetHostServerPort(string ConnID)
        {
            string result = string.Empty;
            string AsciiInfo = PARAM_SET.GetReaderServerOrClient(ConnID);
            string[] strArr = AsciiInfo.Split('|');
            if (strArr.Length == 4)
            {
                result = strArr[3];
            }
            else
            {
                result = "Error";
            }
            return result;
        }
        private static string GetMode(string ConnID)
        {
            string result = string.Empty;
            string AsciiInfo = PARAM_SET.GetReaderServerOrClient(ConnID);
            string[] strArr = AsciiInfo.Split('|');
            if (strArr.Length == 4)
            {
                // Field 0 equal to "0" means Server; any other value, including an empty one,
                // means Client.
                if (strArr[0].Equals("0"))
                {
                    result = "Server";
                }
                else
                {
                    result = "Client";
                }
            }
            else
            {
                result = "Error";
            }
            return result;
        }
        /// <summary>
        /// Reports ACTIVE only when the reader-information query returns exactly three '|' fields,
        /// the same check GetRdrName uses; the socket itself is not examined.
        /// </summary>
        private static string GetNetState(string ConnID)
        {
            string result = string.Empty;
            string AsciiInfo = PARAM_SET.GetReaderInformation(ConnID);
            string[] strArr = AsciiInfo.Split('|');
            if (strArr.Length == 3)
            {
                result = "ACTIVE";
            }
            else
            {
                result = "INACTIVE";
            }
            return result;
        }

        private static void RdrInfoSettingCH9120(Device_Model model, string ip, string tIP)
        {
            DeviceSearch.ConfigCH9120Device(model, ip);
        }

        private static void RdrInfoSettingDRALETEC1007(Device_Model model, string ip, string tIP)
        {
            DeviceSearch.ConfigDRALETEC1007Device(model, ip);
        }
        /// <summary>
        /// Chooses the path by the suffix of model.CommType: names ending in "CH9120" or
        /// "DRALETEC1007" go to DeviceSearch, and any other model is sent as the text of
        /// model.ToString().
        /// </summary>
        public static void RdrInfoSetting(Device_Model model, string ip, string tIP)
        {
            if (model.CommType.EndsWith("CH9120"))
            {
                RdrInfoSettingCH9120(model, ip, tIP);
                return;
            }
            else if (model.CommType.EndsWith("DRALETEC1007"))
            {
                RdrInfoSettingDRALETEC1007(model, ip, tIP);
                return;
            }
            String Str = model.ToString();

            UdpClient udpClient;
            IPEndPoint ipEndPoint;
            int remotePort = 9092; //默认值，可以写配置文件
            // Port 0 lets the OS pick the local port; binding to ip selects the local interface,
            // and that address's family selects the IPv6 or the IPv4 setting group.
            IPEndPoint local = new IPEndPoint(IPAddress.Parse(ip), 0);
            if (local.AddressFamily == AddressFamily.InterNetworkV6)
            {
                udpClient = new UdpClient(local);
                ipEndPoint = new IPEndPoint(IPAddress.Parse(SettingGroupIPv6), remotePort);

            }
            else
            {
                udpClient = new UdpClient(local);
                ipEndPoint = new IPEndPoint(IPAddress.Parse(SettingGroupIP), remotePort);
            }

            // The whole text goes out as one datagram, and no reply is read.
            byte[] send_buffer = Encoding.Default.GetBytes(Str); //组合需要发送的数据
            udpClient.Send(send_buffer, send_buffer.Length, ipEndPoint);
            Thread.Sleep(100);
            udpClient.Close();
        }

        /// <summary>
        /// Parses ReaderInfo into a Device_Model and then dispatches it exactly as the model
        /// overload does.
        /// </summary>
        public static void RdrInfoSetting(string ReaderInfo, string ip, string tIP)
        {
            Device_Model model = new Device_Model(ReaderInfo);
            RdrInfoSetting(model, ip, tIP);
        }

        /// <summary>
        /// Returns the MAC of the last IP-enabled adapter that WMI enumerates, or null if no
        /// adapter is IP-enabled.
        /// </summary>
        private static string getLocalMac()
        {
            string MacAddress = null;
            ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mos.Get();
            foreach (ManagementObject mo in moc)
            {
                if (mo["IPEnabled"].ToString() == "True")
                {
                    MacAddress = mo["MacAddress"].ToString();
                }
            }
            return MacAddress;
        }

        /// <summary>
        /// A reply of "0" maps to OFF; any other reply, including an error text, maps to ON.
        /// </summary>
        private static string GetDHCPState(string ConnID)
        {
            string result = string.Empty;
            string AsciiInfo = PARAM_SET.GetDHCP(ConnID);
            if (AsciiInfo.Equals("0"))
            {
                result = "OFF";
            }
            else
            {
                result = "ON";
            }
            return result;
        }

        public static void RdrInfoSetting(string ConnID, string param)
        {
            // Counts failed setter calls; a setter counts as successful only when it returns
            // exactly "0|OK".
            int cnt = 0;
            string DHCP_SW = string.Empty;
            string MAC = string.Empty;//只有软件能配
            string IP = string.Empty;
            string Port = string.Empty;//只有软件能配
            string HOST_SERVER_IP = string.Empty;
            string HOST_SERVER_PORT = string.Empty;
            string MODE = string.Empty;

            // Removes every leading '^' and every trailing '$' before the entries are split on
            // ','.
            string strTmpStr = param.TrimStart('^');
            string strTmpStr1 = strTmpStr.TrimEnd('$');
            string[] strArr = strTmpStr1.Split(',');
            foreach (string str in strArr)
            {
                // Splitting at most once keeps any further ':' inside the value, so an IPv6
                // address stays intact.
                string[] strTmp = str.Split(new char[] { ':' }, 2);
                if (strTmp[0] == "DHCP_SW")
                {
                    // Any DHCP_SW value other than "ON" turns DHCP off.
                    if (strTmp[1] == "ON")
                    {
                        DHCP_SW = "1";
                    }
                    else
                    {
                        DHCP_SW = "0";
                    }
                }
                if (strTmp[0] == "IP")
                {
                    IP = strTmp[1];
                }
                if (strTmp[0] == "MAC")
                {
                    MAC = strTmp[1];
                }
                if (strTmp[0] == "Port")
                {
                    Port = strTmp[1];
                }
                if (strTmp[0] == "HOST_SERVER_IP")
                {
                    HOST_SERVER_IP = strTmp[1];
                }
                if (strTmp[0] == "HOST_SERVER_PORT")
                {
                    HOST_SERVER_PORT = strTmp[1];
                }
                if (strTmp[0] == "MODE")
                {
                    // Only "SERVER" selects server mode, and every other value selects client
                    // mode; MODE only records this choice for the branch below.
                    if (strTmp[1] == "SERVER")
                    {
                        MODE = "0|";
                    }
                    else
                    {
                        MODE = "1|";
                    }
                }
            }
            // The steps run in this order: DHCP, MAC, mode and then IP, so the reader's address is
            // changed last.
            if (DHCP_SW != string.Empty)
            {
                string result = PARAM_SET.SetDHCP(ConnID, DHCP_SW);
                if (result != "0|OK")
                {
                    cnt++;
                }
            }
            if (MAC != string.Empty)
            {
                string result = PARAM_SET.SetReaderMacParam(ConnID, MAC);
                if (result != "0|OK")
                {
                    cnt++;
                }
            }

            if (MODE != string.Empty)
            {
                if (MODE == "0|")
                {
                    // Server mode sends "0|1," followed by Port; with no Port entry the text is
                    // "0|1,".
                    string result = PARAM_SET.SetReaderServerOrClient(ConnID, "0|1," + Port);
                    if (result != "0|OK")
                    {
                        cnt++;
                    }
                }
                else
                {
                    string strTmp = "1|" + "2," + HOST_SERVER_IP + "&" + "3," + HOST_SERVER_PORT;
                    string strTmp1 = strTmp.TrimEnd('|');
                    string result = PARAM_SET.SetReaderServerOrClient(ConnID, strTmp1);
                    if (result != "0|OK")
                    {
                        cnt++;
                    }
                }
            }
            if (IP != string.Empty)
            {
                string result = string.Empty;
                // Reads the current three-field network parameter and replaces only its first
                // field, so "A|B|C" with IP "N" becomes "N|B|C"; a reply with any other field
                // count is counted as a failure and nothing is set.
                string AsciiInfo = PARAM_SET.GetReaderNetworkPortParam(ConnID);
                string[] str = AsciiInfo.Split('|');
                if (str.Length == 3)
                {
                    result = IP + "|" + str[1] + "|" + str[2];
                    string sttmp = PARAM_SET.SetReaderNetworkPortParam(ConnID, result);
                    if (sttmp != "0|OK")
                    {
                        cnt++;
                    }
                }
                else
                {
                    cnt++;
                }
            }
            // The message box appears only when every attempted step succeeded, which includes the
            // case where param held no recognised keys; failures show nothing.
            if (cnt == 0)
            {
                MessageBox.Show("0|OK");
            }
        }


    }
}
