using System;
using System.Threading;
using System.Net;
using System.Net.Sockets;

using System.Runtime.InteropServices;
using RFIDReaderAPI.Protocol;
using RFIDReaderAPI.MyHelper;


namespace RFIDReaderAPI.MyConnect
{
    public class TcpConnect : BaseConnect
    {
        #region Attributes
        public Socket sConn;          //客户端socket
        public IPAddress ip;          //客户端ip
        public int port = -1;         //端口
        public object sendLock = new object(); //lock参数，发送socket时进行锁定
        public object stateLock = new object();
        #endregion
        public TcpConnect() : base() { }
        public TcpConnect(string param = "192.168.1.1:9001")
            : this()
        {
            try
            {
                this.ConnectName = param;
                this.ConnectType = EnumConnectType.TCPCLIENT;
                string[] str1 = param.Split(':');
                if (str1.Length > 2) //IPV6
                {
                    this.sConn = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
                    string ipstr = "";
                    for (int i = 0; i < str1.Length - 1; i++)
                    {
                        ipstr = ipstr + str1[i] + ":";
                    }
                    ipstr = ipstr.Substring(0, ipstr.Length - 1);
                    this.ip = IPAddress.Parse(ipstr);
                    this.port = Convert.ToInt32(str1[str1.Length - 1]);
                }
                else
                {
                    this.sConn = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    this.ip = IPAddress.Parse(str1[0]);
                    this.port = Convert.ToInt32(str1[1]);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("TCP Connect exception ！" + ex.Message + ex.StackTrace);
            }
        }

        public override bool IsConnected()
        {
            return this.sConn.Connected;
        }
        public override bool OpenConnect()
        {
#if DEBUG
            Console.WriteLine("Try OpenConnect");
#endif
            try
            {
                if (CheckServerPort(ip))
                {
                    sConn.Connect(ip, port);
                    SetIOControl();
                    StartReceive();
                    StartProcess();
                    ProcessCallBack();
                    return true;
                }
                else
                {
                    throw new Exception("no ping！");
                }
            }
            catch (Exception ex)
            {
                this.WriteDebugMsg("open TCP Exception：" + ex.Message + ex.StackTrace);
            }
            return false;
        }

        public override void CloseConnect()
        {
#if DEBUG
            Console.WriteLine("Try CloseConnect");
#endif
            try
            {
                receiveBufferManager.Dispose();

                if (sConn != null)
                {
                    this.IsReConnect = false;
                    this.IsStartReceive = false;
                    this.sConn.Close();
                }
            }
            catch (Exception ex)
            {
                this.WriteDebugMsg("TcpConnect-CloseConnect() Exception:" + ex.Message);
            }
            Dispose();
        }

        public override bool SendSingleFrame(BaseFrame frame)
        {
            try
            {
                if (sConn != null)
                {
                    byte[] sarray = frame.GetFreamData(false);

                    {
                        lock (sendLock)
                        {
                            try
                            {
                                LastProcessFrame = null;
                                sConn.Send(sarray);
                            }
                            catch (Exception ex)
                            {
#if DEBUG
                                Console.WriteLine("Send Error: " + ex.Message);
#endif
                                WriteDebugMsg("Send Error: " + ex.Message);
                            }
                        }
                        this.WriteDebugMsg("Send：" + MyString.ByteToString(sarray));
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
#if DEBUG
                Console.WriteLine("Send Exception" + ex.Message);
#endif
                WriteDebugMsg("Send Exception" + ex.Message);
            }
            return false;
        }
        public override void StartReceive()
        {
            new Thread((o) =>
            {
                SocketError errorCode;
                while (IsStartReceive)
                {
                    errorCode = SocketError.SocketError;
                    try
                    {
                        int receiveCount;
                        receiveCount = sConn.Receive(receiveBuffer, 0, receiveBuffer.Length, SocketFlags.None, out errorCode);
                        if (receiveCount <= 0)
                        {
                            throw new Exception("disconnected");
                        }
                        if (receiveCount > 0)
                        {
                            lock (LockReceiveBuffer)
                            {
                                while (receiveCount + receiveBufferManager.DataCount > MAX_BUFFER_LEN)
                                {
                                    Monitor.Wait(LockReceiveBuffer, 1000);
                                }

                                receiveBufferManager.WriteBuffer(receiveBuffer, 0, receiveCount);
                                Monitor.PulseAll(LockReceiveBuffer);
                            }
                            if (receiveCount < receiveBuffer.Length / 2)
                                Thread.Sleep(5);
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteDebugMsg("Exception:" + ex.Message);
                        if (IsReConnect)
                        {
                            StartReConnect(new object());
                            continue;
                        }
                        else
                        {
                            this.CloseConnect();
                            RFIDReader.CloseConn(this.ConnectName);
                            if (log != null) log.PortClosing(this.ConnectName);
                        }
                        break;
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public void StartReConnect(object o)
        {
            int nReconnTime = 1;
            while (IsReConnect && IsStartReceive)
            {
                Thread.Sleep(3000); //等待3秒后开始重连
                WriteDebugMsg("Reconnecting...");
                try
                {
                    if (sConn != null)
                    {
                        sConn.Close();
                    }
                    sConn = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                    try
                    {
                        sConn.Connect(ip, port);
                        SetIOControl();
                        WriteDebugMsg("Reconnect success!!");
                        if (log != null)
                        {
                            log.WriteLog("Reconnect:" + this.ConnectName);
                            log.PortConnecting(this.ConnectName);
                        }
                        break;
                    }
                    catch
                    {

                    }
                    WriteDebugMsg(nReconnTime + " Reconnect failure！");
                    nReconnTime++;
                }
                catch { }
            }
        }

        public void SetIOControl()
        {
            try
            {
                uint dummy = 0;
                byte[] inOptionValues = new byte[System.Runtime.InteropServices.Marshal.SizeOf(dummy) * 3];
                BitConverter.GetBytes((uint)1).CopyTo(inOptionValues, 0);//是否开启 Keep-Alive
                BitConverter.GetBytes((uint)3000).CopyTo(inOptionValues, System.Runtime.InteropServices.Marshal.SizeOf(dummy));//多长时间没活动，开始发Keep-Alive包
                BitConverter.GetBytes(RFIDReader.RECONNECT_SPACE).CopyTo(inOptionValues, System.Runtime.InteropServices.Marshal.SizeOf(dummy) * 2);//发Keep-Alive包的时间间隔
                sConn.IOControl(IOControlCode.KeepAliveValues, inOptionValues, null);
            }
            catch { }
        }

        public bool CheckServerPort(IPAddress ipStr)
        {
            bool b = false;
            System.Net.NetworkInformation.Ping myPing = new System.Net.NetworkInformation.Ping();//创建 ping 实例
            System.Net.NetworkInformation.PingOptions options = new System.Net.NetworkInformation.PingOptions();
            options.DontFragment = true;
            //存放发送数据
            string data = "ffffffff";
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(data);
            int timeout = 800;
            System.Net.NetworkInformation.PingReply reply = myPing.Send(ipStr, timeout, buffer, options);

            if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
            {
                b = true;
            }
            else
            {
                b = false;
            }
            return b;
        }
    }
}
