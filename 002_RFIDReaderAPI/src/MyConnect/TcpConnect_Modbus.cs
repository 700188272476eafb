/*
 * Connects to a reader over TCP after a ping check and wraps the socket in a Modbus IP master
 * whose read and write events log traffic. OpenConnect connects, builds the Modbus master, sets
 * timeouts and starts StartReceive. Here StartReceive is a watchdog that pings every 3 seconds and
 * then either reconnects in place or closes and unregisters the connection. Frames go out through
 * sConn under sendLock. Closing clears IsReConnect and IsStartReceive, which ends the watchdog,
 * the reconnect loop and the base class threads.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Modbus;
using Modbus.Device;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Models;
using System.Net.NetworkInformation;
using RFIDReaderAPI.Protocol;
using Modbus.Message;
using Modbus.Utility;

namespace RFIDReaderAPI.MyConnect
{
    public class TcpConnect_Modbus : BaseConnect
    {
        /// <summary>
        /// Shared by all instances: the static Modbus handlers look up RFIDReader.DIC_CONNECT with
        /// it, and each constructor call replaces it.
        /// </summary>
        private static string bckey = "";
        public TcpConnect_Modbus() { }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="param">  192.168.1.1:9001:1</param>
        public TcpConnect_Modbus(string param = "192.168.1.1:9001:1")
            : this()
        {
            try
            {
                bckey = param;
                this.ConnectName = param;
                this.ConnectType = 2;
                // Fields are split on ':'; the second is parsed as the IP address and the third as
                // the port, and any parse failure is rethrown with the TCP Connect prefix.
                string[] ipInfo = param.Split(':');
                tcpClient = new TcpClient();
                ip = IPAddress.Parse(ipInfo[1]);
                port = int.Parse(ipInfo[2]);
            }
            catch (Exception e)
            {
                throw new Exception("TCP Connect exception ！" + e.Message + e.StackTrace);
            }
        }
        public TcpClient tcpClient;
        public Socket sConn;
        IPAddress ip;
        int port = -1;
        public object sendLock = new object();
        public object stateLock = new object();
        /// <summary>
        /// TcpClient.Connected reflects the last socket operation rather than a live check; the
        /// watchdog relies on ping instead.
        /// </summary>
        public override bool IsConnected()
        {
            return tcpClient.Connected;
        }
        /// <summary>
        /// 连接机器
        /// </summary>
        public override bool OpenConnect()
        {
            try
            {
                //检查Ping检查
                if (CheckServerPort(ip))
                {
                    // Reached only after the ping succeeds; an unreachable host goes to the throw
                    // below, and the method logs and returns false.
                    tcpClient.Connect(ip, port);

                    // The Modbus master and timeouts are set before the watchdog starts;
                    // StartReConnect repeats the same steps for each new client.
                    this.SetModbusTcp();
                    this.SetTimeOut();
                    //启动接收
                    this.StartReceive();

                    return true;
                }

                throw new Exception("no ping！");
            }
            catch (Exception e)
            {
                WriteDebugMsg("open TCP Exception：" + e.Message + e.StackTrace);
            }
            return false;
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public override void CloseConnect()
        {
            try
            {
                // The ring buffer is disposed whether or not tcpClient exists, but the flags that
                // stop the watchdog, the reconnect loop and the base threads are cleared only when
                // it does.
                receiveBufferManager.Dispose();
                if (tcpClient != null)
                {
                    this.IsReConnect = false;
                    this.IsStartReceive = false;
                    tcpClient.Close();
                }
            }
            catch (Exception ex)
            {
                WriteDebugMsg("TcpConnect_Modbus-CloseConnect() Exception:" + ex.Message);
            }
            // Dispose then pulses the base class waits so those threads see IsStartReceive false.
            Dispose();
        }
        /// <summary>
        /// Set Modbus By TCPClient
        /// </summary>
        public void SetModbusTcp()
        {
            try
            {
                // A new master wraps the current tcpClient; reads and writes time out after 1000
                // ms with no retries, and each completed transfer is logged by the static
                // handlers. Errors are swallowed, leaving _modbusTcp as it was.
                _modbusTcp = ModbusIpMaster.CreateIp(tcpClient);
                _modbusTcp.Transport.ReadTimeout = 1000;
                _modbusTcp.Transport.WriteTimeout = 1000;
                _modbusTcp.Transport.Retries = 0;//don't have to do retries
                _modbusTcp.Transport.ModbusTransportWriteCompleted += new EventHandler<ModbusTransportEventArgs>(SendMessage);
                _modbusTcp.Transport.ModbusTransportReadCompleted += new EventHandler<ModbusTransportEventArgs>(ReceiveMessage);
            }
            catch
            {
            }
        }
        public void SetTimeOut()
        {
            try
            {
                // Socket send and receive timeouts of 5000 ms; failures here are ignored.
                this.tcpClient.SendTimeout = 5000;
                this.tcpClient.ReceiveTimeout = 5000;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 新方式接收数据
        /// </summary>
        public override void StartReceive()
        {
            new Thread(delegate(object o)
            {
                // Watchdog loop: pings every 3 seconds while IsStartReceive is true and reads no
                // data itself.
                while (this.IsStartReceive)
                {
                    try
                    {
                        //检查在线  确保稳定性
                        if (!CheckServerPort(ip))
                        {
                            // With IsReConnect set, StartReConnect blocks until success or
                            // shutdown, and continue pings again without the 3 s sleep. Otherwise
                            // the connection is closed, removed through RFIDReader.CloseConn and
                            // reported by PortClosing, and the thread ends.
                            this.WriteDebugMsg("Exception:" + ip + " Disconnected");
                            if (this.IsReConnect)
                            {
                                //重连
                                this.StartReConnect();
                                continue;
                            }
                            else
                            {
                                this.CloseConnect();
                                RFIDReader.CloseConn(this.ConnectName);
                                if (log!=null)
                                {
                                    this.log.PortClosing(this.ConnectName);
                                }
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        //重连
                        this.WriteDebugMsg("Exception:" + ex.Message);
                        // An exception, such as one from Ping.Send, is handled the same way as a
                        // failed ping.
                        if (this.IsReConnect)
                        {
                            //重连
                            this.StartReConnect();
                            continue;
                        }
                        else
                        {
                            this.CloseConnect();
                            RFIDReader.CloseConn(this.ConnectName);
                            if (log != null)
                            {
                                this.log.PortClosing(this.ConnectName);
                            }
                            break;
                        }
                    }
                    Thread.Sleep(3000);
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 发送单条数据
        /// </summary>
        /// <param name="frame"></param>
        /// <returns></returns>
        public override bool SendSingleFrame(BaseFrame frame)
        {
            try
            {
                // Nothing is sent while sConn is null, and the method returns false.
                if (sConn != null)
                {
                    byte[] send = frame.GetFreamData(false);
                    lock (sendLock)
                    {
                        try
                        {
                            // Clearing the response slot before sending keeps an earlier reply
                            // from being matched by the WaitResponse that follows this command.
                            this.LastProcessFrame = null;
                            sConn.Send(send);
                        }
                        catch (Exception ex)
                        {
                            // A failed Send is only logged and true is still returned below; false
                            // comes only from a null sConn or a failure before the lock.
                            this.WriteDebugMsg("Send Error: " + ex.Message);
                        }
                    }
                    WriteDebugMsg("Send：" + MyHelper.MyString.ByteToString(send));
                    return true;
                }
            }
            catch (Exception e)
            {
                WriteDebugMsg("Send Exception" + e.Message);
            }
            return false;
        }
        private static void SendMessage(object sender, ModbusTransportEventArgs e)
        {
            // The connection is found by bckey, so logging goes to the instance registered under
            // the last key set; an unregistered key makes the indexer throw.
            var _RFIDConn = RFIDReader.DIC_CONNECT[bckey];
            string sendStr = MyHelper.MyString.ByteToString(e.Message);
            _RFIDConn.WriteDebugMsg("Send：" + sendStr);
        }
        private static void ReceiveMessage(object sender, ModbusTransportEventArgs e)
        {
            var _RFIDConn = RFIDReader.DIC_CONNECT[bckey];
            string receiveStr = MyHelper.MyString.ByteToString(e.Message);
            _RFIDConn.WriteDebugMsg("Receive：" + receiveStr);
        }
        /// <summary>
        /// 重连逻辑
        /// </summary>
        public void StartReConnect()
        {
            int reConnectCnt = 1;
            // Tries until connected or until CloseConnect clears either flag, pausing 255 ms
            // before each try. Each try closes the old client and creates a new TcpClient, since a
            // closed TcpClient cannot connect again.
            while (this.IsReConnect && this.IsStartReceive)
            {
                Thread.Sleep(255);
                this.WriteDebugMsg("Reconnecting...");
                try
                {
                    //重新获取连接
                    if (tcpClient != null)
                    {
                        tcpClient.Close();
                    }
                    tcpClient = new TcpClient();
                    try
                    {
                        tcpClient.Connect(ip, port);
                        // On success the Modbus master and timeouts are rebuilt for the new client
                        // and log is told through PortConnecting. reConnectCnt grows only when
                        // Connect returns without connecting; a thrown Connect logs a timeout
                        // instead.
                        if (tcpClient.Connected)
                        {
                            SetModbusTcp();
                            this.SetTimeOut();
                            this.WriteDebugMsg("Reconnect success!!");
                            if (this.log != null)
                            {
                                this.log.WriteLog("Reconnect:" + this.ConnectName);
                                this.log.PortConnecting(this.ConnectName);
                            }
                            break;
                        }
                        else
                        {
                            this.WriteDebugMsg(reConnectCnt + " Reconnect failure！");
                            reConnectCnt++;
                        }
                    }
                    catch
                    {
                        this.WriteDebugMsg("TcpClient timeout!!");
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// ping 检查
        /// </summary>
        /// <param name="ipStr"></param>
        /// <returns></returns>
        public bool CheckServerPort(System.Net.IPAddress ipStr)
        {
            // Checks reachability with one ICMP echo of 8 ASCII bytes, DontFragment set and an 800
            // ms timeout; no TCP port is probed. Returns true only for IPStatus.Success, and
            // exceptions from Ping.Send reach the caller.
            bool psend = false;
            //检查路径
            System.Net.NetworkInformation.Ping pingSend = new System.Net.NetworkInformation.Ping();
            PingOptions pOptions = new PingOptions();
            pOptions.DontFragment = true;
            string data = "ffffffff";
            byte[] bufferData = System.Text.Encoding.ASCII.GetBytes(data);
            int varTimeOut = 800;
            PingReply pingReceive = pingSend.Send(ipStr, varTimeOut, bufferData, pOptions);
            if (pingReceive.Status == IPStatus.Success)
            {
                psend = true;
            }
            else
            {
                psend = false;
            }
            return psend;
        }
    }
}
