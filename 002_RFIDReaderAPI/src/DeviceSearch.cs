/*
 * Finds serial-to-network modules of two kinds on the local networks and rewrites their network
 * settings over UDP. The static query methods broadcast a search frame from one chosen local
 * address. They gather replies until a receive times out, cut the buffer into fixed-size frames
 * and turn each acknowledged reply into a Device_Model. The static config methods read a module's
 * current configuration, overlay the non-empty fields of a Device_Model and broadcast the result
 * back; the marshalled structs fix the byte layout of every frame, converted through
 * Helper_Struct. An instance started with Start runs three thread-pool loops (a multicast listener
 * and one poller per module kind), which share the IsStartOrStop flag with Stop and report through
 * the ISearchDevice callback under a lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

using RFIDReaderAPI.Interface;
using RFIDReaderAPI.Models;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI
{
    /// <summary>
    /// Search CH9120 and DRALETEC1007 devices.
    /// </summary>
    public class DeviceSearch
    {
        /// <summary>
        /// Frame for both requests and replies on the CH9120 path. With Pack = 1 it marshals to 16
        /// + 1 + 6 + 6 + 1 + 255 = 285 bytes, equal to CH9120_FRAME_LENGTH, which is why replies
        /// are cut into 285-byte pieces and a reply of any other length is rejected. Every byte[]
        /// field must hold an array of its SizeConst length before StructToBytes is called; the
        /// request builders below fill all four.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct NET_COMM
        {
            //Flag
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] flag;
            //CMD
            public byte cmd;
            //ID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] id;
            //Mac
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] cfg_mac;
            //Len
            public byte len;
            //Data
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = CH9120_DATA_LENGTH)]
            public byte[] data;
        };

        #region 常量定义
        /// <summary>
        /// Size of NET_COMM.data. The serialized _NET_DEVICE_CONFIG (204 bytes) fits inside it, and
        /// len, a single byte, can describe at most this many bytes.
        /// </summary>
        private const int CH9120_DATA_LENGTH = 255;
        //protocol frame length
        private const int CH9120_FRAME_LENGTH = 285;

        /// <summary>
        /// Written as the first 16 bytes of every CH9120 request. Replies are matched only on cmd
        /// and are not compared against this flag.
        /// </summary>
        private static byte[] CH9120_FLAG = new byte[16] { 0x43, 0x48, 0x39, 0x31, 0x32, 0x30, 0x5F, 0x43, 0x46, 0x47, 0x5F, 0x46, 0x4C, 0x41, 0x47, 0x00 };

        //命令定义
        private const int CH9120_CMD_SET = 0x01;
        /// <summary>
        /// Read request. ConfigCH9120Device addresses it by putting the target's MAC in id, while
        /// QueryCH9120Device reuses the id and cfg_mac taken from the search reply.
        /// </summary>
        private const int CH9120_CMD_GET = 0x02;
        private const int CH9120_CMD_RESET = 0x03;
        /// <summary>
        /// Broadcast with zeroed id, cfg_mac and data, so it names no single module.
        /// </summary>
        private const int CH9120_CMD_SEARCH = 0x04;

        //命令应答
        private const int CH9120_ACK_SET = 0x81;
        /// <summary>
        /// Each acknowledgement is its command with bit 0x80 set, for example 0x02 | 0x80 = 0x82.
        /// Replies are compared after masking cmd with 0xff.
        /// </summary>
        private const int CH9120_ACK_GET = 0x82;
        private const int CH9120_ACK_RESEST = 0x83;
        private const int CH9120_ACK_SEARCH = 0x84;

        //Init Mac
        private static byte[] CH9120_INIT_MAC = new byte[6] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        /// <summary>
        /// Destination port of every CH9120 broadcast request, paired with BroadcastIP.
        /// </summary>
        private static int _CH9120_GroupPort = 50000;
        /// <summary>
        /// Destination of the CH9120 and DRALETEC1007 requests, the limited broadcast by default.
        /// </summary>
        public static IPAddress BroadcastIP = IPAddress.Broadcast;
        /// <summary>
        /// Local port that QueryCH9120Device and ConfigCH9120Device both bind on the caller's
        /// address, so the two cannot hold it on the same address at once. ConfigCH9120Device
        /// retries its bind when it fails.
        /// </summary>
        private static int _CH9120_LocalPort = 60000;        //com port default 60000

        //DRALETEC_1007
        private const int DRALETEC1007_DATA_LENGTH = 167;
        /// <summary>
        /// 2 flag bytes + 1 command byte + 167 data bytes = 170. The 167 is exactly the marshalled
        /// size of DRALETEC1007_CONFIG, so a whole configuration fits in one frame.
        /// </summary>
        private const int DRALETEC1007_FRAME_LENGTH = 170;


        /// <summary>
        /// Value of cmd in a reply. QueryDRALETEC1007Device and ConfigDRALETEC1007Device keep only
        /// frames carrying it.
        /// </summary>
        private const int DRALETEC1007_CMD_ACK = 0x01;
        /// <summary>
        /// A set frame carries a whole DRALETEC1007_CONFIG in data. No acknowledgement is read
        /// after it is sent.
        /// </summary>
        private const int DRALETEC1007_CMD_SET = 0x02;
        private const int DRALETEC1007_CMD_RESET = 0x03;
        /// <summary>
        /// The search command and the set command use the same frame layout. A reply is recognised
        /// only by cmd == DRALETEC1007_CMD_ACK.
        /// </summary>
        private const int DRALETEC1007_CMD_SEARCH = 0x00;
        /// <summary>
        /// First two bytes of every DRALETEC1007 request. Replies are not checked against them.
        /// </summary>
        private static byte[] DRALETEC1007_FLAG = new byte[2] { 0x5A, 0x4C };
        private static byte[] DRALETEC1007_INIT_MAC = new byte[6] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// Destination port of DRALETEC1007 broadcasts, paired with BroadcastIP.
        /// </summary>
        private static int _DRALETEC1007_GroupPort = 1092;
        /// <summary>
        /// Local bind port for the DRALETEC1007 path. It differs from _CH9120_LocalPort, so the two
        /// pollers started by Start can query the same adapter at the same time without a bind
        /// conflict.
        /// </summary>
        private static int _DRALETEC1007_LocalPort = 60001;


        #endregion

        #region 结构体
        /// <summary>
        /// 设备信息，保存在ROM中，在Windows平台下可通过组播获取信息
        /// union
        /// {
        ///     注意：设备名地址不能改变
        ///     CONFIG_STATE szDeviceName[10]         : 网络设备名，字符串，以'\0'结束
        ///     char currentUpLine
        ///     char cPad[10]
        /// }union;
        /// currentUpLin: uart1的上报行数，缺省为0
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DRALETEC1007_CONFIG
        {
            /// <summary>
            /// 设备IP地址
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] bDevIP;
            /// <summary>
            /// 子网掩码
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] bDevIPMask;
            /// <summary>
            /// 网关IP
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] bDevGWIP;
            /// <summary>
            /// 目的IP地址
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] bDesIP;
            /// <summary>
            /// 设备网络端口
            /// </summary>
            public UInt16 wLocalPort;
            /// <summary>
            /// 远端目标设备的端口
            /// </summary>
            public UInt16 wDestPort;
            /// <summary>
            /// 0：TCP server
            /// 1：TCP client
            /// 2：UDP server
            /// 3：UDP client
            /// </summary>
            public byte bWorkMode;
            /// <summary>
            /// Keeps bDevMAC at offset 31 of the marshalled config: four 4-byte addresses, two
            /// ports and bWorkMode take bytes 0 to 20, and this pad takes 21 to 30. Resizing it
            /// shifts every later field and breaks the 167-byte match with
            /// DRALETEC1007_DATA_LENGTH.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] bPad;
            /// <summary>
            /// 设备MAC地址
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] bDevMAC;
            /// <summary>
            /// 配置波特率
            /// 0：9600
            /// 1：19200
            /// 2：38400
            /// 3：57600
            /// 4：115200
            /// 5：230400
            /// 6：460800
            /// 7：960800
            /// </summary>
            public byte bBaudRateIndex;
            /// <summary>
            /// 接口模块的网络名称
            /// 注,UartRedesignment中还有szDeviceName用来做网站的登录标志
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] szDeviceName;
            /// <summary>
            /// 配置串口属性：0:None 1:Odd 2:Even
            /// </summary>
            public byte bParity;
            /// <summary>
            /// 串口字符超时，单位1ms范围0到255
            /// </summary>
            public byte bGapTime;
            /// <summary>
            /// 串口字符累计长度，单位为byte，范围1到1024bytes
            /// </summary>
            public UInt16 wPktlength;
            /// <summary>
            /// 是否启用结尾字符，0不启用
            /// </summary>
            public byte bFEndEn;
            /// <summary>
            /// 结尾字符，字符串，字符以,号分割，如54,45,65等范围0到255
            /// </summary>
            public byte bFEndByte;
            /// <summary>
            /// 是否启用开头字符，0不启用
            /// </summary>
            public byte bFStartEn;
            /// <summary>
            /// 开头字符，字符的范围从0.。255
            /// </summary>
            public byte bFStartByte;
            /// <summary>
            /// DHCP启用标志，=1 开启。= 0开户
            /// </summary>
            public byte bDhcpEnable;
            /// <summary>
            /// 保留 flow ctrl
            /// bit[7:4] =rts threshold，表示多少个字符后自动关闭rts, rts = 0
            /// bit[3:0] =cts wff 表示有多少字空间可用的时候，打开CTS，CTS = 1
            /// </summary>
            public byte bFlowCtrl;
            /// <summary>
            /// 保留，目的端模式
            /// </summary>
            public byte bDestMode;
            /// <summary>
            /// 保留，不改
            /// </summary>
            public byte bDataSize;
            /// <summary>
            /// 保留，不改
            /// </summary>
            public byte bAppPro;
            /// <summary>
            /// 保留，不改
            /// </summary>
            public byte bStatus;
            /// <summary>
            /// 保留，DNS
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] bDNSServerIP;
            /// <summary>
            ///保留，域名，以\0结束
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] szDestString;
            /// <summary>
            ///保留，设备主动连接，如果链接不成功，则重连时间间隔
            /// </summary>
            public byte bReconnTime;
            /// <summary>
            /// 保留，TCP keeplive时间
            /// </summary>
            public byte bKeepAlive;
            /// <summary>
            /// 保留，WEB端口
            /// </summary>
            public UInt16 wWebPort;
            /// <summary>
            /// 保留，UDP文件头位置
            /// </summary>
            public byte bUDPFPos;
            /// <summary>
            /// 保留，UDP文件头编码
            /// </summary>
            public byte bUDPFCode;
            /// <summary>
            /// 保留，UDP文件头掩码
            /// </summary>
            public byte bUDPFMask;
            /// <summary>
            /// 软件版本
            /// </summary>
            public byte bVer;
            /// <summary>
            /// 保留，照明器改的模式设定，==01的时候，接口设置IO管脚功能，如RST，SET等
            /// </summary>
            public byte bFuncSel;
            /// <summary>
            /// 组播地址
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] bGroupIP;
            /// <summary>
            /// 保留，
            /// </summary>
            public byte bIOSet;
            /// <summary>
            /// 保留，
            /// </summary>
            public byte bFuncEn;
            /// <summary>
            /// 保留
            /// </summary>
            public byte bSMParam;
            /// <summary>
            /// 保留
            /// </summary>
            public byte bFuncSel2;
            /// <summary>
            /// 保留
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] bResever;
            /// <summary>
            /// 用户自定义参数
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 52)]
            public byte[] bUserParam;
        }

        /// <summary>
        /// DRALETEC1007 frame. Pack = 1, so the size is 2 + 1 + 167 = 170 bytes, matching
        /// DRALETEC1007_FRAME_LENGTH.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct DRALETEC1007_PACKAGE
        {
            /// <summary>
            /// Flag
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] flag;
            /// <summary>
            /// CMD
            /// </summary>
            public byte cmd;
            /// <summary>
            /// data
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DRALETEC1007_DATA_LENGTH)]
            public byte[] data;
        };

        /// <summary>
        /// Hardware part of the CH9120 configuration, 74 bytes when packed. Only bDevMAC, bDevIP,
        /// bDevGWIP, bDevIPMask and bDhcpEnable are read or changed here. The remaining fields pass
        /// unchanged from the GET reply into the SET frame.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct _DEVICEHW_CONFIG
        {
            public byte bDevType;
            public byte bAuxDevType;
            public byte bIndex;
            public byte bDevHardwareVer;
            public byte bDevSoftwareVer;
            /// <summary>
            /// Like every SizeConst in these structs, this width fixes the offsets of all following
            /// fields, so it has to match the module's layout byte for byte.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public byte[] szModulename;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] bDevMAC;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] bDevIP;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] bDevGWIP;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] bDevIPMask;
            public byte bDhcpEnable;
            public UInt16 wWebPort;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] szUsername;
            public byte bPassWordEn;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] szPassWord;
            public byte bUpdateFlag;
            public byte bComcfgEn;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] breserved;
        }

        /// <summary>
        /// Settings of one serial port, 65 bytes when packed. Only PortCfg1's wNetPort, bDesIP,
        /// wDesPort and bNetMode are used here, mapped to ServerPort, RemoteIP, RemotePort and
        /// WorkingMode.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct _DEVICEPORT_CONFIG
        {
            public byte bIndex;
            public byte bPortEn;
            /// <summary>
            /// Read as SERVER when 0 and as CLIENT for any other value. Writing stores 1 for CLIENT
            /// and 0 for any other non-empty WorkingMode.
            /// </summary>
            public byte bNetMode;
            public byte bRandSportFlag;
            /// <summary>
            /// Stored in host (little-endian) order when marshalled. The CH9120 path reads and
            /// writes this field without swapping bytes, unlike the DRALETEC1007 ports.
            /// </summary>
            public UInt16 wNetPort;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] bDesIP;
            /// <summary>
            /// Like wNetPort, read and written as the marshalled value with no byte swap.
            /// </summary>
            public UInt16 wDesPort;
            public UInt32 dBaudRate;
            public byte bDataSize;
            public byte bStopBits;
            public byte bParity;
            public byte bPHYChangeHandle;
            public UInt32 dRxPktlength;
            public UInt32 dRxPktTimeout;
            public byte bReConnectCnt;
            public byte bResetCtrl;
            public byte bDNSFlag;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public byte[] szDomainname;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] bDNSHostIP;
            public UInt16 wDNSHostPort;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] breserved;
        }

        /// <summary>
        /// Full configuration carried in NET_COMM.data: 74 + 65 + 65 = 204 bytes, so
        /// ConfigCH9120Device sets len to 204. The field order HWCfg, PortCfg0, PortCfg1 is the
        /// order on the wire.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct _NET_DEVICE_CONFIG
        {
            public _DEVICEHW_CONFIG HWCfg;
            /// <summary>
            /// Deserialized and sent back exactly as received. Nothing in this class reads or edits
            /// it.
            /// </summary>
            public _DEVICEPORT_CONFIG PortCfg0;
            public _DEVICEPORT_CONFIG PortCfg1;
        }
        #endregion

        /// <summary>
        /// Searches from one local address. It binds ip on _CH9120_LocalPort, broadcasts a search
        /// and collects replies, then sends a GET to each module that answered and builds a
        /// Device_Model from that module's configuration. Whenever an exception ends the work, it
        /// returns the models gathered so far. If ip does not parse or the bind fails, the list is
        /// empty.
        /// </summary>
        public static List<Device_Model> QueryCH9120Device(string ip)
        {
            UdpClient udpc = null;
            List<Device_Model> rlist = new List<Device_Model>();
            try
            {
                // Binding a specific local address makes the search send and receive on that
                // address. A parse or bind failure goes to the outer catch.
                udpc = new UdpClient(new IPEndPoint(IPAddress.Parse(ip), _CH9120_LocalPort));
                // At 200 ms, the collect loop ends at the first Receive that waits this long with
                // no datagram, so a search lasts about 200 ms past the last reply. The same limit
                // applies to each per-module GET reply.
                udpc.Client.ReceiveTimeout = 200;
                // Despite its name, this is the broadcast target: BroadcastIP on the group port,
                // used for every request this method sends.
                IPEndPoint empty = new IPEndPoint(BroadcastIP, _CH9120_GroupPort);
                // Overwritten by each Receive with the sender's endpoint. Its initial value does
                // not filter what is received.
                IPEndPoint localEnd = new IPEndPoint(IPAddress.Any, _CH9120_LocalPort);

                NET_COMM comm = new NET_COMM();
                comm.flag = CH9120_FLAG;
                comm.cmd = CH9120_CMD_SEARCH;
                comm.len = 0x00;
                // Each array field gets an array of its SizeConst length, so StructToBytes yields
                // a full 285-byte frame.
                comm.data = new byte[CH9120_DATA_LENGTH];
                comm.id = new byte[6];
                comm.cfg_mac = new byte[6];

                byte[] bytes = Helper_Struct.StructToBytes(comm);
                udpc.Send(bytes, bytes.Length, empty);

                // Room for 100 frames of 285 bytes.
                byte[] rdata = new byte[28500];
                int getLen = 0;
                try
                {
                    // Stops once less than one frame of room is left. After 99 full frames getLen
                    // is 28215, which equals 28500 - 285, so the loop exits. Otherwise it ends
                    // when Receive throws on timeout, caught below, leaving getLen as the byte
                    // count gathered.
                    while (getLen < (rdata.Length - CH9120_FRAME_LENGTH))
                    {
                        byte[] tmp = udpc.Receive(ref localEnd);
                        int sLen = tmp.Length;
                        // Clips a datagram that would overrun the buffer; the excess bytes are
                        // dropped.
                        if ((getLen + sLen) > rdata.Length)
                        {
                            sLen = rdata.Length - getLen;
                        }
                        Array.Copy(tmp, 0, rdata, getLen, sLen);
                        getLen += sLen;
                    }
                }
                catch
                {
                    //continue
                }

                // Datagrams are stored back to back and cut at multiples of 285, so the split
                // lines up only while each datagram is exactly one frame. A trailing partial frame
                // of getLen % 285 bytes is ignored.
                for (int i = 0; i < (getLen / CH9120_FRAME_LENGTH); i++)
                {
                    byte[] data = new byte[CH9120_FRAME_LENGTH];
                    Array.Copy(rdata, i * CH9120_FRAME_LENGTH, data, 0, CH9120_FRAME_LENGTH);

                    NET_COMM comm1 = (NET_COMM)Helper_Struct.BytesToStruct(data, comm.GetType());
                    if ((comm1.cmd & 0xff) == CH9120_ACK_SEARCH)
                    {
                        // The name spans data bytes 4 up to len. With len below 4 the count is
                        // negative, GetString throws, and the outer catch ends the whole query
                        // with the models found so far.
                        string devicename = Encoding.ASCII.GetString(comm1.data, 4, comm1.len - 4);
                        // Names beginning with this literal prefix are reported as --.
                        if (devicename.StartsWith("CH9120"))
                        {
                            devicename = "--";
                        }
                        // The search reply is turned into the GET request in place. It keeps its
                        // id and cfg_mac, so the request names the module that answered.
                        comm1.cmd = CH9120_CMD_GET;
                        comm1.len = 0x00;
                        bytes = Helper_Struct.StructToBytes(comm1);
                        udpc.Send(bytes, bytes.Length, empty);
                        // This Receive has no local catch. A 200 ms timeout here throws to the
                        // outer catch and skips every later frame in the buffer.
                        data = udpc.Receive(ref localEnd);
                        // A datagram of another length, such as a late search reply from a
                        // different module, is skipped, and the module is left out of the result.
                        if ((data == null) || (data.Length != CH9120_FRAME_LENGTH))
                        {
                            continue;
                        }
                        comm1 = (NET_COMM)Helper_Struct.BytesToStruct(data, comm.GetType());
                        if ((comm1.cmd & 0xff) == CH9120_ACK_GET)
                        {
                            _NET_DEVICE_CONFIG config = new _NET_DEVICE_CONFIG();
                            // Only the first 204 of the 255 data bytes are mapped; len in the
                            // reply is not checked.
                            config = (_NET_DEVICE_CONFIG)Helper_Struct.BytesToStruct(comm1.data, config.GetType());
                            string str2 = "";
                            // Each MAC byte is formatted by MyString.ByteToString and followed by
                            // -, and the trailing - is trimmed afterwards.
                            foreach (byte temp in config.HWCfg.bDevMAC)
                            {
                                str2 = str2 + MyString.ByteToString(temp) + "-";
                            }
                            str2 = str2.TrimEnd(new char[] { '-' });

                            Device_Model model = new Device_Model();
                            model.DeviceType = devicename;
                            model.DHCP = (config.HWCfg.bDhcpEnable == 0) ? "OFF" : "ON";
                            // Each 4-byte array becomes an IPv4 address in array order, so bytes
                            // {a, b, c, d} print as a.b.c.d.
                            model.IP = (new IPAddress(config.HWCfg.bDevIP)).ToString();
                            model.Mask = (new IPAddress(config.HWCfg.bDevIPMask)).ToString();
                            model.Gateway = (new IPAddress(config.HWCfg.bDevGWIP)).ToString();
                            model.MAC = str2;
                            // Ports come from PortCfg1 only and are printed as marshalled, without
                            // the byte swap the DRALETEC1007 path applies.
                            model.ServerPort = config.PortCfg1.wNetPort.ToString();
                            model.RemoteIP = (new IPAddress(config.PortCfg1.bDesIP)).ToString();
                            model.RemotePort = config.PortCfg1.wDesPort.ToString();
                            model.WorkingMode = (config.PortCfg1.bNetMode == 0) ? "SERVER" : "CLIENT";
                            model.ConnectState = "--";
                            model.CommType = "CH9120";
                            rlist.Add(model);
                        }
                    }
                }

                // Closed and nulled on success so the finally block does not close it a second
                // time.
                udpc.Close();
                udpc = null;
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs when an exception skipped the normal close, releasing the bound port for
                // the next caller.
                if (udpc != null)
                {
                    udpc.Close();
                }
            }
            return rlist;
        }


        /// <summary>
        /// 配置CH9120 设备参数
        /// </summary>
        /// <param name="model"></param>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static bool ConfigCH9120Device(Device_Model model, string ip)
        {
            // Returns false before any network work when TerminalMAC is empty or does not convert
            // to exactly 6 bytes. Colons are removed first, so a colon-separated MAC is accepted.
            UdpClient udpc = null;
            if (string.IsNullOrEmpty(model.TerminalMAC))
            {
                return false;
            }
            byte[] mac = MyString.StringToByte(model.TerminalMAC.Replace(":", ""));
            if ((mac == null) || (mac.Length != 6))
            {
                return false;
            }

            try
            {
                int i = 0;
                // Tries the bind up to 10 times, sleeping 150 ms after each failure, so it gives
                // up after roughly 1.5 s. The bind fails, for example, while the Start poller's
                // QueryCH9120Device holds the same port on that address.
                for (i = 0; i < 10; i++)
                {
                    try
                    {
                        udpc = new UdpClient(new IPEndPoint(IPAddress.Parse(ip), _CH9120_LocalPort));
                    }
                    catch
                    {
                    }
                    if (udpc != null)
                    {
                        break;
                    }
                    Thread.Sleep(150);
                }
                if (udpc == null)
                {
                    return false;
                }

                // A longer 800 ms limit for the single GET reply. A timeout throws to the catch
                // below, and the method returns false.
                udpc.Client.ReceiveTimeout = 800;

                IPEndPoint empty = new IPEndPoint(BroadcastIP, _CH9120_GroupPort);
                IPEndPoint localEnd = new IPEndPoint(IPAddress.Any, _CH9120_LocalPort);

                NET_COMM comm = new NET_COMM();
                comm.flag = CH9120_FLAG;
                comm.cmd = CH9120_CMD_GET;
                comm.len = 0x00;
                comm.data = new byte[CH9120_DATA_LENGTH];
                // Putting the target's MAC in id addresses the broadcast GET to one module.
                comm.id = mac;
                comm.cfg_mac = new byte[6]; ;

                byte[] bytes = Helper_Struct.StructToBytes(comm);
                udpc.Send(bytes, bytes.Length, empty);

                byte[] data = udpc.Receive(ref localEnd);

                // The first datagram received is taken, whichever module sent it. If it is not a
                // full 285-byte frame or its cmd is not ACK_GET, the call returns false.
                if ((data == null) || (data.Length != CH9120_FRAME_LENGTH))
                {
                    return false;
                }
                comm = (NET_COMM)Helper_Struct.BytesToStruct(data, comm.GetType());
                if ((comm.cmd & 0xff) != CH9120_ACK_GET)
                {
                    return false;
                }
                _NET_DEVICE_CONFIG config = new _NET_DEVICE_CONFIG();
                config = (_NET_DEVICE_CONFIG)Helper_Struct.BytesToStruct(comm.data, config.GetType());

                // The received frame becomes the SET frame, keeping the flag and id from the
                // reply.
                comm.cmd = CH9120_CMD_SET;

                // Only non-empty fields of model are applied; empty ones keep the module's current
                // value.
                if (!string.IsNullOrEmpty(model.IP))
                {
                    // A dotted value must split into exactly four parts, or the call returns
                    // false. Each part is parsed with Convert.ToInt32 and masked to a byte, so 300
                    // is stored as 300 & 0xff = 44 and -1 as 255. A non-numeric part throws, the
                    // catch returns false, and nothing is sent.
                    string[] blanks = model.IP.Split(new char[] { '.' });
                    if (blanks.Length != 4)
                    {
                        return false;
                    }
                    config.HWCfg.bDevIP[0] = (byte)(Convert.ToInt32(blanks[0]) & 0xff);
                    config.HWCfg.bDevIP[1] = (byte)(Convert.ToInt32(blanks[1]) & 0xff);
                    config.HWCfg.bDevIP[2] = (byte)(Convert.ToInt32(blanks[2]) & 0xff);
                    config.HWCfg.bDevIP[3] = (byte)(Convert.ToInt32(blanks[3]) & 0xff);
                }
                if (!string.IsNullOrEmpty(model.Mask))
                {
                    string[] blanks = model.Mask.Split(new char[] { '.' });
                    if (blanks.Length != 4)
                    {
                        return false;
                    }
                    config.HWCfg.bDevIPMask[0] = (byte)(Convert.ToInt32(blanks[0]) & 0xff);
                    config.HWCfg.bDevIPMask[1] = (byte)(Convert.ToInt32(blanks[1]) & 0xff);
                    config.HWCfg.bDevIPMask[2] = (byte)(Convert.ToInt32(blanks[2]) & 0xff);
                    config.HWCfg.bDevIPMask[3] = (byte)(Convert.ToInt32(blanks[3]) & 0xff);
                }
                if (!string.IsNullOrEmpty(model.Gateway))
                {
                    string[] blanks = model.Gateway.Split(new char[] { '.' });
                    if (blanks.Length != 4)
                    {
                        return false;
                    }
                    config.HWCfg.bDevGWIP[0] = (byte)(Convert.ToInt32(blanks[0]) & 0xff);
                    config.HWCfg.bDevGWIP[1] = (byte)(Convert.ToInt32(blanks[1]) & 0xff);
                    config.HWCfg.bDevGWIP[2] = (byte)(Convert.ToInt32(blanks[2]) & 0xff);
                    config.HWCfg.bDevGWIP[3] = (byte)(Convert.ToInt32(blanks[3]) & 0xff);
                }
                // A non-empty MAC makes the call return false before anything is sent, so callers
                // leave MAC empty and identify the module by TerminalMAC.
                if (!string.IsNullOrEmpty(model.MAC))
                {
                    return false;
                }
                if (!string.IsNullOrEmpty(model.ServerPort))
                {
                    // Masked to 16 bits, so 70000 becomes 70000 & 0xffff = 4464, and stored
                    // without a byte swap.
                    config.PortCfg1.wNetPort = (UInt16)(Convert.ToInt32(model.ServerPort) & 0xffff);
                }
                if (!string.IsNullOrEmpty(model.RemoteIP))
                {
                    string[] blanks = model.RemoteIP.Split(new char[] { '.' });
                    if (blanks.Length != 4)
                    {
                        return false;
                    }
                    config.PortCfg1.bDesIP[0] = (byte)(Convert.ToInt32(blanks[0]) & 0xff);
                    config.PortCfg1.bDesIP[1] = (byte)(Convert.ToInt32(blanks[1]) & 0xff);
                    config.PortCfg1.bDesIP[2] = (byte)(Convert.ToInt32(blanks[2]) & 0xff);
                    config.PortCfg1.bDesIP[3] = (byte)(Convert.ToInt32(blanks[3]) & 0xff);
                }
                if (!string.IsNullOrEmpty(model.RemotePort))
                {
                    config.PortCfg1.wDesPort = (UInt16)(Convert.ToInt32(model.RemotePort) & 0xffff);
                }
                if (!string.IsNullOrEmpty(model.WorkingMode))
                {
                    // Only the exact, case-sensitive text CLIENT selects 1; any other non-empty
                    // text selects 0.
                    config.PortCfg1.bNetMode = (Byte)(model.WorkingMode.Equals("CLIENT") ? 1 : 0);
                }
                if (!string.IsNullOrEmpty(model.DHCP))
                {
                    // Only the exact text ON enables DHCP; any other non-empty text disables it.
                    config.HWCfg.bDhcpEnable = (Byte)(model.DHCP.Equals("ON") ? 1 : 0);
                }

                // The 204 serialized bytes overwrite the start of data, and len is set to 204.
                // Data bytes past that keep whatever the GET reply held.
                byte[] mByte = Helper_Struct.StructToBytes(config);
                comm.len = (byte)(mByte.Length & 0xff);
                Array.Copy(mByte, comm.data, mByte.Length);
                bytes = Helper_Struct.StructToBytes(comm);
                // Sent once and no reply is read, so a true result means only that the SET frame
                // left this host, not that the module accepted it.
                udpc.Send(bytes, bytes.Length, empty);

                udpc.Close();
                udpc = null;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (udpc != null)
                {
                    udpc.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the display MAC from the stored bytes instead of printing bDevMAC directly. The
        /// first three bytes are fixed. Byte 3 keeps its low nibble and gets 0x10 set, so 0xAB
        /// becomes 0x1B. Byte 5 is ((byte1 - 0x60) &amp; 0xFC) + byte5, so with byte1 = 0x64 and
        /// byte5 = 0x02 it becomes 4 + 2 = 6. ConfigDRALETEC1007Device matches modules by this
        /// value, so any change here changes which module is configured.
        /// </summary>
        public static string getMac(DRALETEC1007_CONFIG model, string split)
        {
            // A null separator is treated as empty, so the Substring below removes nothing.
            if (split == null)
            {
                split = "";
            }
            byte[] mac = new byte[6];
            byte[] macs = model.bDevMAC;
            mac[0] = 0x04;
            mac[1] = 0xEE;
            mac[2] = 0xE8;

            mac[3] = (byte)((macs[3] & 0x0F) | 0x10);
            mac[4] = macs[4];
            // The sum is computed as an int and cast to byte, so it wraps: byte1 = 0x64 and byte5
            // = 0xFE give 4 + 254 = 258, stored as 2. When byte1 is below 0x60 the difference is
            // negative and the mask keeps its low bits, for example 0x10 - 0x60 = -80 and -80 &
            // 0xfc = 0xB0.
            mac[5] = (byte)(((macs[1] - 0x60) & 0xfc) + macs[5]);

            string ret = MyString.ByteToString(mac, split);

            // Cuts the last split.Length characters from the helper's text: one character when
            // split is -, none when it is empty.
            return ret.Substring(0, ret.Length - split.Length);
        }

        /// <summary>
        /// DRALETEC1007 counterpart of QueryCH9120Device. The search reply already contains the
        /// full configuration, so no second request per module is needed.
        /// </summary>
        public static List<Device_Model> QueryDRALETEC1007Device(string ip)
        {
            UdpClient udpc = null;
            List<Device_Model> rlist = new List<Device_Model>();
            try
            {
                // Binds _DRALETEC1007_LocalPort on ip, so it does not compete with the CH9120
                // query for a port. A parse or bind failure ends in the empty list.
                udpc = new UdpClient(new IPEndPoint(IPAddress.Parse(ip), _DRALETEC1007_LocalPort));
                // The collect loop below ends at the first Receive that waits 200 ms with no
                // datagram.
                udpc.Client.ReceiveTimeout = 200;
                IPEndPoint empty = new IPEndPoint(BroadcastIP, _DRALETEC1007_GroupPort);
                IPEndPoint localEnd = new IPEndPoint(IPAddress.Any, _DRALETEC1007_LocalPort);

                DRALETEC1007_PACKAGE comm = new DRALETEC1007_PACKAGE();
                comm.flag = DRALETEC1007_FLAG;
                comm.cmd = DRALETEC1007_CMD_SEARCH;
                comm.data = new byte[DRALETEC1007_DATA_LENGTH];

                byte[] bytes = Helper_Struct.StructToBytes(comm);
                udpc.Send(bytes, bytes.Length, empty);

                // Room for 100 frames of 170 bytes. As in the CH9120 loop, collecting stops after
                // 99 full frames or at the first timeout.
                byte[] rdata = new byte[DRALETEC1007_FRAME_LENGTH * 100];
                int getLen = 0;
                try
                {
                    while (getLen < (rdata.Length - DRALETEC1007_FRAME_LENGTH))
                    {
                        byte[] tmp = udpc.Receive(ref localEnd);
                        int sLen = tmp.Length;
                        if ((getLen + sLen) > rdata.Length)
                        {
                            sLen = rdata.Length - getLen;
                        }
                        Array.Copy(tmp, 0, rdata, getLen, sLen);
                        getLen += sLen;
                    }
                }
                catch
                {
                    //continue
                }

                // Frames are cut at multiples of 170, and a trailing partial frame is ignored.
                for (int i = 0; i < (getLen / DRALETEC1007_FRAME_LENGTH); i++)
                {
                    byte[] data = new byte[DRALETEC1007_FRAME_LENGTH];
                    Array.Copy(rdata, i * DRALETEC1007_FRAME_LENGTH, data, 0, DRALETEC1007_FRAME_LENGTH);

                    DRALETEC1007_PACKAGE comm1 = (DRALETEC1007_PACKAGE)Helper_Struct.BytesToStruct(data, comm.GetType());
                    if ((comm1.cmd & 0xff) == DRALETEC1007_CMD_ACK)
                    {
                        DRALETEC1007_CONFIG config = new DRALETEC1007_CONFIG();
                        // data holds exactly 167 bytes, the full marshalled size of
                        // DRALETEC1007_CONFIG, so the whole configuration is decoded from the
                        // search reply.
                        config = (DRALETEC1007_CONFIG)Helper_Struct.BytesToStruct(comm1.data, config.GetType());
                        int j = 0;
                        j = 0;
                        // Finds the first zero byte. If none of the 10 bytes is zero, j ends at 10
                        // and the whole field is used.
                        for (; j < config.szDeviceName.Length; j++)
                        {
                            if (config.szDeviceName[j] == 0x00)
                            {
                                break;
                            }
                        }
                        // Length j stops before the terminating byte when one was found within the
                        // 10-byte name.
                        string devicename = Encoding.ASCII.GetString(config.szDeviceName, 0, j);
                        // Names beginning with this literal prefix are reported as --.
                        if (devicename.StartsWith("ZLDEV"))
                        {
                            devicename = "--";
                        }
                        // MAC is the derived form from getMac with - separators, not the raw
                        // bDevMAC bytes.
                        string mac = getMac(config, "-");

                        Device_Model model = new Device_Model();
                        model.DeviceType = devicename;
                        model.DHCP = (config.bDhcpEnable == 0) ? "OFF" : "ON";
                        model.IP = (new IPAddress(config.bDevIP)).ToString();
                        model.Mask = (new IPAddress(config.bDevIPMask)).ToString();
                        model.Gateway = (new IPAddress(config.bDevGWIP)).ToString();
                        model.MAC = mac;
                        // Ports pass through Helper_Endian.SwapUInt16 here and again when written
                        // in ConfigDRALETEC1007Device. A value read and written back unchanged
                        // therefore keeps its stored bytes.
                        model.ServerPort = Helper_Endian.SwapUInt16(config.wLocalPort).ToString();

                        j = 0;
                        // RemoteIP is read from the 30-byte szDestString text up to its first zero
                        // byte, not from bDesIP, and then trimmed of surrounding white space.
                        for (; j < config.szDestString.Length; j++)
                        {
                            if (config.szDestString[j] == 0x00)
                            {
                                break;
                            }
                        }

                        model.RemoteIP = Encoding.ASCII.GetString(config.szDestString, 0, j).Trim();

                        model.RemotePort = Helper_Endian.SwapUInt16(config.wDestPort).ToString();
                        // 0 shows as SERVER; every other mode value, including the UDP modes
                        // listed on bWorkMode, shows as CLIENT.
                        model.WorkingMode = (config.bWorkMode == 0) ? "SERVER" : "CLIENT";
                        model.ConnectState = "--";
                        model.CommType = "DRALETEC1007";
                        rlist.Add(model);
                    }
                }

                // Closed and nulled on success so the finally block does not close it again.
                udpc.Close();
                udpc = null;
            }
            catch (Exception)
            {
            }
            finally
            {
                if (udpc != null)
                {
                    udpc.Close();
                }
            }
            return rlist;
        }


        /// <summary>
        /// 配置YOXO1007 设备参数
        /// </summary>
        /// <param name="model"></param>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static bool ConfigDRALETEC1007Device(Device_Model model, string ip)
        {
            // Same TerminalMAC checks as ConfigCH9120Device: an empty value or one that does not
            // convert to 6 bytes returns false at once.
            UdpClient udpc = null;
            if (string.IsNullOrEmpty(model.TerminalMAC))
            {
                return false;
            }
            byte[] mac = MyString.StringToByte(model.TerminalMAC.Replace(":", ""));
            if ((mac == null) || (mac.Length != 6))
            {
                return false;
            }
            // Form compared with getMac(tmp, "") below: colons removed and upper-cased, so a
            // lower-case TerminalMAC still matches an upper-case derived MAC.
            string smac = model.TerminalMAC.Replace(":", "").ToUpper();

            try
            {
                int i = 0;
                // Same bind retry as ConfigCH9120Device, on the DRALETEC1007 local port: up to 10
                // tries with 150 ms pauses.
                for (i = 0; i < 10; i++)
                {
                    try
                    {
                        udpc = new UdpClient(new IPEndPoint(IPAddress.Parse(ip), _DRALETEC1007_LocalPort));
                    }
                    catch
                    {
                    }
                    if (udpc != null)
                    {
                        break;
                    }
                    Thread.Sleep(150);
                }
                if (udpc == null)
                {
                    return false;
                }

                // This 800 ms limit also governs the search collection below, which therefore
                // lasts at least 800 ms.
                udpc.Client.ReceiveTimeout = 800;

                IPEndPoint empty = new IPEndPoint(BroadcastIP, _DRALETEC1007_GroupPort);
                IPEndPoint localEnd = new IPEndPoint(IPAddress.Any, _DRALETEC1007_LocalPort);

                DRALETEC1007_PACKAGE comm = new DRALETEC1007_PACKAGE();
                comm.flag = DRALETEC1007_FLAG;
                // Configuration starts with a full search rather than a directed read. Every reply
                // is collected, and the target is picked by its derived MAC.
                comm.cmd = DRALETEC1007_CMD_SEARCH;
                comm.data = new byte[DRALETEC1007_DATA_LENGTH];

                byte[] bytes = Helper_Struct.StructToBytes(comm);
                udpc.Send(bytes, bytes.Length, empty);

                // Same collection as QueryDRALETEC1007Device: up to 99 full frames, ending at the
                // first receive timeout.
                byte[] rdata = new byte[DRALETEC1007_FRAME_LENGTH * 100];
                int getLen = 0;
                try
                {
                    while (getLen < (rdata.Length - DRALETEC1007_FRAME_LENGTH))
                    {
                        byte[] tmp = udpc.Receive(ref localEnd);
                        int sLen = tmp.Length;
                        if ((getLen + sLen) > rdata.Length)
                        {
                            sLen = rdata.Length - getLen;
                        }
                        Array.Copy(tmp, 0, rdata, getLen, sLen);
                        getLen += sLen;
                    }
                }
                catch
                {
                    //continue
                }

                DRALETEC1007_CONFIG config = new DRALETEC1007_CONFIG();
                bool Found = false;

                // Reuses i from the bind loop as the frame index.
                for (i = 0; i < (getLen / DRALETEC1007_FRAME_LENGTH); i++)
                {
                    byte[] data = new byte[DRALETEC1007_FRAME_LENGTH];
                    Array.Copy(rdata, i * DRALETEC1007_FRAME_LENGTH, data, 0, DRALETEC1007_FRAME_LENGTH);

                    DRALETEC1007_PACKAGE comm1 = (DRALETEC1007_PACKAGE)Helper_Struct.BytesToStruct(data, comm.GetType());
                    if ((comm1.cmd & 0xff) == DRALETEC1007_CMD_ACK)
                    {
                        DRALETEC1007_CONFIG tmp = new DRALETEC1007_CONFIG();
                        tmp = (DRALETEC1007_CONFIG)Helper_Struct.BytesToStruct(comm1.data, tmp.GetType());
                        int j = 0;
                        j = 0;
                        for (; j < tmp.szDeviceName.Length; j++)
                        {
                            if (tmp.szDeviceName[j] == 0x00)
                            {
                                break;
                            }
                        }
                        string devicename = Encoding.ASCII.GetString(tmp.szDeviceName, 0, j);
                        if (devicename.StartsWith("ZLDEV"))
                        {
                            devicename = "--";
                        }
                        // A module matches when getMac with no separator equals smac. The first
                        // match wins and later replies are ignored. getMac fixes the first three
                        // bytes, so a TerminalMAC whose text does not begin with those fixed bytes
                        // cannot match.
                        string mac2 = getMac(tmp, "");
                        if (smac.Equals(mac2))
                        {
                            //匹配
                            config = tmp;
                            Found = true;
                            break;
                        }
                    }
                }

                // With no matching reply, including when nothing answered, the call returns false
                // before anything is sent.
                if (!Found)
                {
                    return false;
                }

                if (!string.IsNullOrEmpty(model.IP))
                {
                    string[] blanks = model.IP.Split(new char[] { '.' });
                    if (blanks.Length != 4)
                    {
                        return false;
                    }
                    // IP, mask and gateway use the same four-part parsing and byte masking as
                    // ConfigCH9120Device.
                    config.bDevIP[0] = (byte)(Convert.ToInt32(blanks[0]) & 0xff);
                    config.bDevIP[1] = (byte)(Convert.ToInt32(blanks[1]) & 0xff);
                    config.bDevIP[2] = (byte)(Convert.ToInt32(blanks[2]) & 0xff);
                    config.bDevIP[3] = (byte)(Convert.ToInt32(blanks[3]) & 0xff);
                }
                if (!string.IsNullOrEmpty(model.Mask))
                {
                    string[] blanks = model.Mask.Split(new char[] { '.' });
                    if (blanks.Length != 4)
                    {
                        return false;
                    }
                    config.bDevIPMask[0] = (byte)(Convert.ToInt32(blanks[0]) & 0xff);
                    config.bDevIPMask[1] = (byte)(Convert.ToInt32(blanks[1]) & 0xff);
                    config.bDevIPMask[2] = (byte)(Convert.ToInt32(blanks[2]) & 0xff);
                    config.bDevIPMask[3] = (byte)(Convert.ToInt32(blanks[3]) & 0xff);
                }
                if (!string.IsNullOrEmpty(model.Gateway))
                {
                    string[] blanks = model.Gateway.Split(new char[] { '.' });
                    if (blanks.Length != 4)
                    {
                        return false;
                    }
                    config.bDevGWIP[0] = (byte)(Convert.ToInt32(blanks[0]) & 0xff);
                    config.bDevGWIP[1] = (byte)(Convert.ToInt32(blanks[1]) & 0xff);
                    config.bDevGWIP[2] = (byte)(Convert.ToInt32(blanks[2]) & 0xff);
                    config.bDevGWIP[3] = (byte)(Convert.ToInt32(blanks[3]) & 0xff);
                }
                if (!string.IsNullOrEmpty(model.MAC))
                {
                    return false;
                }
                if (!string.IsNullOrEmpty(model.ServerPort))
                {
                    // Masked to 16 bits and then swapped, mirroring the swap on the read path in
                    // QueryDRALETEC1007Device.
                    config.wLocalPort = Helper_Endian.SwapUInt16((UInt16)(Convert.ToInt32(model.ServerPort) & 0xffff));
                }
                if (!string.IsNullOrEmpty(model.RemoteIP))
                {
                    string[] blanks = model.RemoteIP.Split(new char[] { '.' });
                    if (blanks.Length != 4)
                    {
                        return false;
                    }
                    config.bDesIP[0] = (byte)(Convert.ToInt32(blanks[0]) & 0xff);
                    config.bDesIP[1] = (byte)(Convert.ToInt32(blanks[1]) & 0xff);
                    config.bDesIP[2] = (byte)(Convert.ToInt32(blanks[2]) & 0xff);
                    config.bDesIP[3] = (byte)(Convert.ToInt32(blanks[3]) & 0xff);

                    // RemoteIP is stored twice: as four bytes in bDesIP and as ASCII text in a
                    // fresh, zero-filled szDestString, which is what QueryDRALETEC1007Device reads
                    // back. Text shorter than 30 bytes keeps a zero terminator. Text longer than
                    // 30 bytes makes Array.Copy throw, and the call returns false.
                    config.szDestString = new byte[30];
                    byte[] ra = Encoding.ASCII.GetBytes(model.RemoteIP);
                    Array.Copy(ra, config.szDestString, ra.Length);
                }
                if (!string.IsNullOrEmpty(model.RemotePort))
                {
                    config.wDestPort = Helper_Endian.SwapUInt16((UInt16)(Convert.ToInt32(model.RemotePort) & 0xffff));
                }
                if (!string.IsNullOrEmpty(model.WorkingMode))
                {
                    // Stores 1 for CLIENT and 0 otherwise, so UDP modes 2 and 3 cannot be set
                    // through this method.
                    config.bWorkMode = (Byte)(model.WorkingMode.Equals("CLIENT") ? 1 : 0);
                }
                if (!string.IsNullOrEmpty(model.DHCP))
                {
                    config.bDhcpEnable = (Byte)(model.DHCP.Equals("ON") ? 1 : 0);
                }

                // A new frame is built with the set command. The whole 167-byte configuration,
                // including fields not carried in Device_Model, is sent back as received from the
                // matched module, apart from the applied edits.
                DRALETEC1007_PACKAGE sendbase = new DRALETEC1007_PACKAGE();
                sendbase.flag = DRALETEC1007_FLAG;
                sendbase.cmd = DRALETEC1007_CMD_SET;
                sendbase.data = new byte[DRALETEC1007_DATA_LENGTH];

                byte[] mByte = Helper_Struct.StructToBytes(config);

                Array.Copy(mByte, sendbase.data, mByte.Length);

                bytes = Helper_Struct.StructToBytes(sendbase);

                // Broadcast with no reply read, so a true result means only that the frame was
                // sent.
                udpc.Send(bytes, bytes.Length, empty);

                udpc.Close();
                udpc = null;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (udpc != null)
                {
                    udpc.Close();
                }
            }
            return true;
        }




        #region 同时查找所有CH9120和YOXO1007串口服务器设备
        /// <summary>
        /// 群播地址
        /// </summary>
        private string _GroupIP = "230.1.1.116";
        /// <summary>
        /// IPv6 group used for every IPv6 join. The three-argument constructor changes only the
        /// IPv4 group and the port, and both sockets use that port.
        /// </summary>
        private string _GroupIPv6 = "ff02::116";
        /// <summary>
        /// 群播端口
        /// </summary>
        private int _GroupPort = 9091;


        /// <summary>
        /// UDP查找设备消息回调接口
        /// </summary>
        public ISearchDevice iMsg;

        /// <summary>
        /// Run flag shared by the three Start loops. Start sets it and Stop clears it, and each
        /// loop tests it before each pass, so a loop finishes its current receive or query before
        /// exiting.
        /// </summary>
        private bool IsStartOrStop = false;

        /// <summary>
        /// 构造方法
        /// </summary>
        public DeviceSearch()
        {

        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="iSearchDevice"></param>
        public DeviceSearch(ISearchDevice iSearchDevice)
        {
            // May be null; WriteDebug and WriteDeviceInfo then drop their messages.
            iMsg = iSearchDevice;
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="iSearchDevice"></param>
        /// <param name="groupIP"></param>
        /// <param name="groupPort"></param>
        public DeviceSearch(ISearchDevice iSearchDevice, string groupIP, int groupPort)
            : this(iSearchDevice)
        {
            _GroupIP = groupIP;
            _GroupPort = groupPort;
        }

        /// <summary>
        /// 开始搜索设备
        /// </summary>
        public void Start()
        {
            // While IsStartOrStop is set, Start only logs and returns without queuing more loops.
            if (IsStartOrStop)
            {
                WriteDebug("UDP Over.");
                return;
            }
            else
            {
                IsStartOrStop = true;
            }
            //启动一个组播接收
            ThreadPool.QueueUserWorkItem(delegate (object oo)
            {
                // c listens on IPv4 and c6 on IPv6. bnew forces both to be rebuilt and rejoined,
                // and cnum counts receive passes since the last rebuild.
                UdpClient c = null;
                UdpClient c6 = null;
                bool bnew = true;
                IPEndPoint remoteEnd = null, remoteEnd6 = null;
                int cnum = 0;
                while (IsStartOrStop)
                {
                    try
                    {
                        if (bnew)
                        {
                            if (c != null)
                            {
                                c.Close();
                                c = null;
                            }
                            if (c6 != null)
                            {
                                c6.Close();
                                c6 = null;
                            }

                            // With no local addresses it waits 100 ms and tries again without
                            // creating sockets.
                            IPAddress[] ipList1 = GetAllIPAndIPv6();
                            if ((ipList1 == null) || (ipList1.Length == 0))
                            {
                                Thread.Sleep(100);
                                continue;
                            }

                            //GroupIP here.
                            c = new UdpClient(_GroupPort);
                            // Both sockets bind _GroupPort on their family's any-address. The 2 s
                            // limit bounds each Receive, so the loop can recheck IsStartOrStop and
                            // rebuild on schedule.
                            c.Client.ReceiveTimeout = 2000;

                            //GroupIPv6 here
                            c6 = new UdpClient(_GroupPort, AddressFamily.InterNetworkV6);
                            c6.Client.ReceiveTimeout = 2000;

                            for (int i = 0; i < ipList1.Length; i++)
                            {
                                try
                                {
                                    if (ipList1[i].AddressFamily == AddressFamily.InterNetworkV6)
                                    {
                                        // The option is built from the group address alone, so the
                                        // join uses that option's InterfaceIndex rather than the
                                        // adapter in ipList1[i]. The join is repeated once per
                                        // local IPv6 address.
                                        IPv6MulticastOption multicastOption = new IPv6MulticastOption(System.Net.IPAddress.Parse(_GroupIPv6));
                                        IPAddress IPAddress = multicastOption.Group;
                                        long IfIndex = multicastOption.InterfaceIndex;
                                        c6.JoinMulticastGroup((int)IfIndex, IPAddress);
                                    }
                                    else
                                    {
                                        // Joins the IPv4 group on each local IPv4 address, so
                                        // group messages arriving on any of those adapters reach
                                        // c.
                                        c.JoinMulticastGroup(IPAddress.Parse(_GroupIP), ipList1[i]);
                                    }
                                    // Reached only when the join succeeded. A failed join skips
                                    // this log and moves on to the next address.
                                    WriteDebug("Join adapter " + ipList1[i] + "...");
                                }
                                catch
                                {
                                }
                            }
                            // Overwritten by each Receive with the sender's endpoint; the initial
                            // group endpoint does not filter.
                            remoteEnd = new IPEndPoint(IPAddress.Parse(_GroupIP), _GroupPort);
                            remoteEnd6 = new IPEndPoint(IPAddress.Parse(_GroupIPv6), _GroupPort);

                            cnum = 0;
                        }

                        WriteDebug("Recvice..");
                        byte[] rdata;
                        try
                        {
                            // A message is decoded as ASCII and handed to WriteDeviceInfo, which
                            // parses it into a Device_Model. A timeout is swallowed, and the IPv6
                            // socket is polled next.
                            rdata = c.Receive(ref remoteEnd);
                            if (rdata != null)
                            {
                                string ss = Encoding.ASCII.GetString(rdata);
                                WriteDebug(ss);
                                WriteDeviceInfo(ss);
                            }
                            else
                            {
                                WriteDebug("Read Len: -1.");
                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            rdata = c6.Receive(ref remoteEnd6);
                            if (rdata != null)
                            {
                                string ss = Encoding.ASCII.GetString(rdata);
                                WriteDebug(ss);
                                WriteDeviceInfo(ss);
                            }
                            else
                            {
                                WriteDebug("Read Len: -1.");
                            }
                        }
                        catch
                        {
                        }

                        bnew = false;
                        // After 5 passes the sockets are rebuilt. Each pass waits up to 2 s on
                        // each socket, so on a quiet network the rebuild comes about every 20 s
                        // and picks up adapters added since the last join.
                        if ((++cnum) >= 5)
                        {
                            bnew = true;
                        }
                    }
                    catch (TimeoutException)
                    {

                    }
                    catch (Exception ex)
                    {
                        // Any other failure, such as a bind error on _GroupPort, logs the
                        // exception and discards both sockets so the next pass rebuilds them.
                        WriteDebug("found error :" + ex.ToString());
                        bnew = true;
                        if (c != null)
                        {
                            c.Close();
                        }
                        c = null;
                        if (c6 != null)
                        {
                            c6.Close();
                        }
                        c6 = null;
                    }
                }
                // Releases the sockets once the flag has been cleared.
                if (c != null)
                {
                    c.Close();
                }
                if (c6 != null)
                {
                    c6.Close();
                }
            });

            //启动一个搜索CH9120串口服务器
            ThreadPool.QueueUserWorkItem(delegate (object oo)
            {
                // Index of the next local IPv4 address to query; one address is searched per pass.
                int tcount = 0;
                while (IsStartOrStop)
                {
                    try
                    {
                        IPAddress[] ipList = GetAllIP();
                        if ((ipList == null) || (ipList.Length == 0))
                        {
                            Thread.Sleep(100);
                            continue;
                        }
                        // After the last address it pauses 2 s and restarts at the first, so with
                        // addresses A and B the order is A, B, pause, A, B. The list is fetched on
                        // every pass, so if it shrinks to tcount or below the index also restarts
                        // at 0.
                        if (tcount >= ipList.Length)
                        {
                            Thread.Sleep(2000);
                            tcount = 0;
                        }
                        WriteDebug("Next Network adapter " + ipList[tcount] + "...");
                        // Each module found is turned into text with ToString and sent through
                        // WriteDeviceInfo, the same path that parses multicast messages.
                        List<Device_Model> m = QueryCH9120Device(ipList[tcount].ToString());
                        foreach (Device_Model modela in m)
                        {
                            string ss = modela.ToString();
                            WriteDebug(ss);
                            WriteDeviceInfo(ss);
                        }
                    }
                    catch (Exception)
                    {

                    }

                    // Advances even after an exception, so one failing address does not stall the
                    // rotation.
                    tcount++;
                }
            });

            //启动一个搜索YOXO1007串口服务器
            ThreadPool.QueueUserWorkItem(delegate (object oo)
            {
                // Same rotation as the CH9120 poller, querying DRALETEC1007 modules on their own
                // local port, so both pollers can work on the same address together.
                int tcount = 0;
                while (IsStartOrStop)
                {
                    try
                    {
                        IPAddress[] ipList = GetAllIP();
                        if ((ipList == null) || (ipList.Length == 0))
                        {
                            Thread.Sleep(100);
                            continue;
                        }
                        if (tcount >= ipList.Length)
                        {
                            Thread.Sleep(2000);
                            tcount = 0;
                        }
                        WriteDebug("Next Network adapter " + ipList[tcount] + "...");
                        List<Device_Model> m = QueryDRALETEC1007Device(ipList[tcount].ToString());
                        foreach (Device_Model modela in m)
                        {
                            string ss = modela.ToString();
                            WriteDebug(ss);
                            WriteDeviceInfo(ss);
                        }
                    }
                    catch (Exception)
                    {

                    }

                    tcount++;
                }
            });
        }

        /// <summary>
        /// 停止搜索设备
        /// </summary>
        public void Stop()
        {
            // Only clears the flag. Sockets close as each loop notices it, which can take several
            // seconds while a receive or query is still waiting.
            IsStartOrStop = false;
        }

        /// <summary>
        /// 信息写入到接口
        /// </summary>
        /// <param name="msg"></param>
        private void WriteDebug(string msg)
        {
            // Locks on the instance, so calls from the three loops reach the callback one at a
            // time. WriteDeviceInfo takes the same lock.
            lock (this)
            {
                if (iMsg != null)
                {
                    iMsg.DebugMsg(msg);
                }
            }
        }

        /// <summary>
        /// 写入设备信息
        /// </summary>
        /// <param name="msg"></param>
        private void WriteDeviceInfo(string msg)
        {
            lock (this)
            {
                if (iMsg != null)
                {
                    // A new Device_Model is built from the text on every call, so the callback
                    // never receives a shared object.
                    iMsg.DeviceInfo(new Device_Model(msg));
                }
            }
        }

        /// <summary>
        /// 获得所有IP地址
        /// </summary>
        /// <returns></returns>
        public IPAddress[] GetAllIP()
        {
            // Keeps every address that is not IPv6. The two pollers query each address in this
            // list.
            List<IPAddress> ipSearch = new List<IPAddress>();

            IPAddress[] ipList = GetLocalIP();
            for (int i = 0; i < ipList.Length; i++)
            {
                if (ipList[i].AddressFamily == AddressFamily.InterNetworkV6)
                {
                    continue;
                }
                ipSearch.Add(ipList[i]);
            }
            return ipSearch.ToArray();
        }

        /// <summary>
        /// 获得所有IPv6地址
        /// </summary>
        /// <returns></returns>
        public IPAddress[] GetAllIPv6()
        {
            // Inverse filter of GetAllIP: only IPv6 addresses are kept.
            List<IPAddress> ipSearch = new List<IPAddress>();

            IPAddress[] ipList = GetLocalIP();
            for (int i = 0; i < ipList.Length; i++)
            {

                if (ipList[i].AddressFamily != AddressFamily.InterNetworkV6)
                {
                    continue;
                }
                ipSearch.Add(ipList[i]);
            }
            return ipSearch.ToArray();
        }

        /// <summary>
        /// 获得所有IP地址
        /// </summary>
        /// <returns></returns>
        public IPAddress[] GetAllIPAndIPv6()
        {
            // Copies every local address, IPv4 and IPv6; the multicast listener uses this list to
            // choose which group to join on each adapter.
            List<IPAddress> ipSearch = new List<IPAddress>();

            IPAddress[] ipList = GetLocalIP();
            for (int i = 0; i < ipList.Length; i++)
            {
                ipSearch.Add(ipList[i]);
            }
            return ipSearch.ToArray();
        }

        /// <summary>
        /// 获得本机的所有IP地址
        /// </summary>
        /// <returns></returns>
        public IPAddress[] GetLocalIP()
        {
            // Addresses come from resolving the machine's own host name, so the list is whatever
            // the resolver returns for it. A resolution failure throws to the caller.
            string hostName = Dns.GetHostName();
            IPHostEntry ipEntry = Dns.GetHostEntry(hostName);
            return ipEntry.AddressList;
        }
        #endregion
    }
}
