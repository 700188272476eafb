/*
 * Holds a reader's network and identity settings as strings and converts them to and from a text
 * record of the form "^KEY:VALUE,KEY:VALUE$". The string constructor strips the markers, splits on
 * commas and assigns each recognised key to its field. ToString writes the non-empty fields back
 * in a fixed order. MAC addresses are kept with colons inside the object and written with dashes,
 * so parsing the output of ToString restores them. Every field starts as "" and stays so when its
 * key is absent.
 */
using System;

namespace RFIDReaderAPI.Models
{
    /// <summary>
    ///     设备信息数据模型
    /// </summary>
    public class Device_Model
    {
        #region 全局变量

        /// <summary>
        ///     本设备终端MAC
        /// </summary>
        public string TerminalMAC
        {
            get { return _TerminalMAC; }
            set { _TerminalMAC = value; }
        }

        private string _TerminalMAC = "";

        /// <summary>
        ///     设备MAC
        /// </summary>
        public string MAC
        {
            get { return _MAC; }
            set { _MAC = value; }
        }

        private string _MAC = "";

        /// <summary>
        ///     设备IP
        /// </summary>
        public string IP
        {
            get { return _IP; }
            set { _IP = value; }
        }

        private string _IP = "";

        /// <summary>
        ///     设备端口号
        /// </summary>
        public string ServerPort
        {
            get { return _ServerPort; }
            set { _ServerPort = value; }
        }

        private string _ServerPort = "";

        /// <summary>
        ///     远程服务器(上位机)IP
        /// </summary>
        public string RemoteIP
        {
            get { return _RemoteIP; }
            set { _RemoteIP = value; }
        }

        private string _RemoteIP = "";

        /// <summary>
        ///     远程服务器(上位机)端口
        /// </summary>
        public string RemotePort
        {
            get { return _RemotePort; }
            set { _RemotePort = value; }
        }

        private string _RemotePort = "";

        /// <summary>
        ///     工作模式 1.SERVER(服务器端) 2.CLIENT(客户端)
        /// </summary>
        public string WorkingMode
        {
            get { return _WorkingMode; }
            set { _WorkingMode = value; }
        }

        private string _WorkingMode = "";

        /// <summary>
        ///     链接状态
        /// </summary>
        public string ConnectState
        {
            get { return _ConnectState; }
            set { _ConnectState = value; }
        }

        private string _ConnectState = "";

        /// <summary>
        ///     终端类型
        /// </summary>
        public string DeviceType
        {
            get { return _DeviceType; }
            set { _DeviceType = value; }
        }

        private string _DeviceType = "";

        /// <summary>
        ///     LAN口DHCP：1.开启 ，0.关闭
        /// </summary>
        public string DHCP
        {
            get { return _DHCP; }
            set { _DHCP = value; }
        }

        private string _DHCP = "";

        /// <summary>
        ///     掩码
        /// </summary>
        public string Mask
        {
            get { return _Mask; }
            set { _Mask = value; }
        }

        private string _Mask = "";

        /// <summary>
        ///     网关
        /// </summary>
        public string Gateway
        {
            get { return _Gateway; }
            set { _Gateway = value; }
        }

        private string _Gateway = "";

        /// <summary>
        ///     通讯方式
        /// </summary>
        public string CommType
        {
            get { return _CommType; }
            set { _CommType = value; }
        }

        private string _CommType = "";

        /// <summary>
        ///     重启模式
        /// </summary>
        public string Reboot
        {
            get { return _Reboot; }
            set { _Reboot = value; }
        }

        private string _Reboot = "";

        /// <summary>
        ///     终端IPv6 IP
        /// </summary>
        public string IPV6
        {
            get { return _IPV6; }
            set { _IPV6 = value; }
        }

        private string _IPV6 = "";

        /// <summary>
        ///     终端IPv6网关
        /// </summary>
        public string IPV6Gateway
        {
            get { return _IPV6Gateway; }
            set { _IPV6Gateway = value; }
        }

        private string _IPV6Gateway = "";
        #endregion

        public Device_Model()
        {
        }

        /// <summary>
        /// Input that does not both start with '^' and end with '$' is ignored, leaving every field
        /// ""; a null string throws at the StartsWith call.
        /// </summary>
        public Device_Model(string param)
        {
            //00DE0D001905#HOST_BEAT_GAP:5s#RECONNECTED_GAP:30S00DE0D001905$
            //OCF25D4C2AA6#HOST_SERVER_IP:127.0.0.1#HOST_SERVER_PORT:122#MODE:CLIENT#NET_STATE:OFF#
            //^RFID_READER_INFORMATION:RJ45-C32-P2,IP:192.168.0.119,MASK:255.255.255.0,GATEWAY:192.168.0.1,
            //MAC:48:A5:E7:0D:A0:36,PORT:4001,HOST_SERVER_IP:192.168.0.100,HOST_SERVER_PORT:4001,MODE:CLIENT,NET_STATE:OFF$
            //^RFID_READER_INFORMATION:RJ45-C32-P2,IP:192.168.0.248,MASK:255.255.255.0,GATEWAY:192.168.0.1,
            //MAC:DC:4F:22:35:E9:D9,PORT:4001,HOST_SERVER_IP:0.0.0.0,HOST_SERVER_PORT:0,MODE:SERVER,NET_STATE:ON$

            if (param.StartsWith("^") && param.EndsWith("$"))
            {
                var value = param.TrimStart('^');
                param = value.TrimEnd('$');
                //解析指令返回值
                var listKey = param.Split(',');
                // Each comma-separated item is one key and value, so a value can never contain a
                // comma.
                foreach (var item in listKey)
                {
                    // Splitting into at most two parts keeps colons inside the value:
                    // "MAC:48:A5:E7:0D:A0:36" yields key "MAC" and value "48:A5:E7:0D:A0:36". Trim
                    // removes spaces only around the whole item, not around the colon.
                    var subKey = item.Trim().Split(new[] { ':' }, 2);

                    // Items without a colon are skipped, unknown keys fall through the switch, and
                    // a key seen twice keeps its last value. Keys match in any case because of
                    // ToUpper, while values keep their case.
                    if (subKey.Length == 2)
                        switch (subKey[0].ToUpper())
                        {
                            //本设备终端MAC:XXXXX
                            case "TERMINAL_MAC":
                                TerminalMAC = subKey[1];
                                break;
                            //终端型号： identity: RJ45-C28-P2
                            case "RFID_READER_INFORMATION":
                                // After the leading marker is removed, a record's first item such
                                // as "RFID_READER_INFORMATION:RJ45-C32-P2" gives DeviceType
                                // "RJ45-C32-P2".
                                DeviceType = subKey[1];
                                break;
                            //IP: 192.168.0.133
                            case "IP":
                                IP = subKey[1];
                                break;
                            //子网掩码：255.255.255.0
                            case "MASK":
                                Mask = subKey[1];
                                break;
                            //网关：192.168.0.1
                            case "GATEWAY":
                                Gateway = subKey[1];
                                break;
                            //MAC:FE:3E:D2:E6:A2:8D
                            case "MAC":
                                // Dashes become colons, so a MAC written by ToString as
                                // "DC-4F-22-35-E9-D9" parses back to "DC:4F:22:35:E9:D9".
                                MAC = subKey[1].Replace("-", ":");
                                break;
                            //设备端口号：4001
                            case "PORT":
                                // Only the exact key "PORT" lands here; "HOST_SERVER_PORT" is a
                                // separate case because the whole text before the first colon is
                                // compared.
                                ServerPort = subKey[1];
                                break;
                            //远程服务器IP: 192.168.0.100
                            case "HOST_SERVER_IP":
                                RemoteIP = subKey[1];
                                break;
                            //远程服务器端口：4001
                            case "HOST_SERVER_PORT":
                                RemotePort = subKey[1];
                                break;
                            //工作模式: CLIENT
                            case "MODE":
                                WorkingMode = subKey[1];
                                break;
                            //连接状态:OFF
                            case "NET_STATE":
                                ConnectState = subKey[1];
                                break;
                            //DHCP开关  RJ45关闭（默认开启）
                            case "DHCP_SW":
                                DHCP = subKey[1];
                                break;
                            //终端类型，目前只有RJ45，WiFi和RJ45+WiFi三种
                            case "COMM_TYPE":
                                CommType = subKey[1];
                                break;
                            //重启模式
                            case "REBOOT":
                                Reboot = subKey[1];
                                break;
                            //IPv6 IP
                            case "IPV6":
                                //转换C#支持格式形如XXXX:XXXX%1
                                IPV6 = subKey[1].Replace("/", "%").ToLower();
                                break;
                            //IPv6网关
                            case "IPV6GATEWAY":
                                // The gateway is only lowercased; unlike IPV6, no '/' is
                                // rewritten.
                                IPV6Gateway = subKey[1].ToLower();
                                break;
                        }
                }
            }
        }

        public override string ToString()
        {
            // Fields are appended in a fixed order that differs from the property order, each
            // followed by a comma, and empty fields are left out.
            var strDevice = "^";
            if (!string.IsNullOrEmpty(_TerminalMAC))
                strDevice += "TERMINAL_MAC:" + _TerminalMAC + ",";

            if (!string.IsNullOrEmpty(_DeviceType))
                strDevice += "RFID_READER_INFORMATION:" + _DeviceType + ",";

            if (!string.IsNullOrEmpty(_IP))
                strDevice += "IP:" + _IP + ",";

            if (!string.IsNullOrEmpty(_Mask))
                strDevice += "MASK:" + _Mask + ",";

            if (!string.IsNullOrEmpty(_Gateway))
                strDevice += "GATEWAY:" + _Gateway + ",";

            // Stored colons become dashes here, matching what the constructor turns back into
            // colons.
            if (!string.IsNullOrEmpty(_MAC))
                strDevice += "MAC:" + _MAC.Replace(":", "-") + ",";

            if (!string.IsNullOrEmpty(_ServerPort))
                strDevice += "PORT:" + _ServerPort + ",";

            if (!string.IsNullOrEmpty(_RemoteIP))
                strDevice += "HOST_SERVER_IP:" + _RemoteIP + ",";

            if (!string.IsNullOrEmpty(_RemotePort))
                strDevice += "HOST_SERVER_PORT:" + _RemotePort + ",";

            if (!string.IsNullOrEmpty(_WorkingMode))
                strDevice += "MODE:" + _WorkingMode + ",";

            if (!string.IsNullOrEmpty(_ConnectState))
                strDevice += "NET_STATE:" + _ConnectState + ",";

            if (!string.IsNullOrEmpty(_DHCP))
                strDevice += "DHCP_SW:" + _DHCP + ",";

            if (!string.IsNullOrEmpty(_CommType))
                strDevice += "COMM_TYPE:" + _CommType + ",";

            if (!string.IsNullOrEmpty(_Reboot))
                strDevice += "REBOOT:" + _Reboot + ",";

            // IPV6 is written in its stored form, already lowercased and with '%' in place of '/',
            // so parsing it again gives the same value.
            if (!string.IsNullOrEmpty(_IPV6))
                strDevice += "IPV6:" + _IPV6 + ",";

            if (!string.IsNullOrEmpty(_IPV6Gateway))
                strDevice += "IPV6GATEWAY:" + _IPV6Gateway + ",";

            strDevice = strDevice.TrimEnd(',') + "$";

            return strDevice;
        }
    }
}
