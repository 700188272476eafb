/*
 * Opens an RFID reader connection over a serial port and attaches a Modbus RTU master to the same
 * port. The constructor adds default framing to the port string, and Init parses it as
 * "name:baud:parity:databits:stopbits" into a MySerialPort. OpenConnect opens the port, raises DTR
 * and RTS, then builds the Modbus master, whose send and receive events log through the connection
 * stored in RFIDReader.DIC_CONNECT under the static key. StartReceive runs a background loop,
 * while IsStartReceive is true, that moves incoming bytes into the shared receive buffer manager
 * under LockReceiveBuffer. CloseConnect clears that flag and releases the port.
 */
using Modbus;
using Modbus.Device;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using RFIDReaderAPI;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Protocol;

namespace RFIDReaderAPI.MyConnect
{
    public class SerialConnect_Modbus:BaseConnect
    {
        private MySerialPort _COM;
        /// <summary>
        /// Keyed by the lowercased third field of the port string. An unknown letter throws in
        /// Init, and Init rewraps the error as a plain Exception.
        /// </summary>
        private static Dictionary<string, Parity> DIC_Parity = new Dictionary<string, Parity>()
        {
            {"e",Parity.Even },
            {"m",Parity.Mark },
            {"n",Parity.None },
            {"o",Parity.Odd },
            {"s",Parity.Space },
        };

        public SerialPort getSerialPort()
        {
            return _COM;
        }

        private static int _BuffLen = 1024;
        private int _SendTimeOut = 200;
        /// <summary>
        /// -1 is SerialPort.InfiniteTimeout, so a read waits until data arrives.
        /// </summary>
        private int _RcvTimeOut = -1;

        private byte[] _RcvBuff = new byte[_BuffLen];

        /// <summary>
        /// Static, so every instance shares it and the most recently constructed one sets it. The
        /// static Modbus event handlers use it to find the connection that logs their messages.
        /// </summary>
        private static string bckey = "";

        #region building
        public SerialConnect_Modbus(string portParam = "COM1:115200", string _485Param = "1:COM1:115200")
        {
            bckey = _485Param;
            ConnectName = portParam;
            ConnectType = 1;

            // ConnectName keeps the string as given. For example, "COM3:9600" becomes
            // "COM3:9600:n:8:1". "COM3:9600:e:8:1" becomes "COM3:9600:e:8:1:n:8:1", but Init reads
            // only the first five fields, so even parity still applies.
            if (!portParam.EndsWith(":n:8:1"))
            {
                portParam += ":n:8:1";
            }

            Init(portParam);
        }
        private void Init(string portParam = "COM1:115200:n:8:1")
        {
            try
            {
                _COM = new MySerialPort();

                // Fewer than five fields cause an index exception, which the catch below rewraps.
                string[] sparam = portParam.Split(':');

                _COM.ReadTimeout = _RcvTimeOut;

                _COM.PortName = sparam[0];
                _COM.BaudRate = int.Parse(sparam[1]);
                _COM.Parity = DIC_Parity[sparam[2].ToLower()];
                _COM.DataBits = int.Parse(sparam[3]);
                // "1" gives One and "2" gives Two; any other value gives OnePointFive.
                _COM.StopBits = sparam[4].Equals("1") ? StopBits.One : StopBits.OnePointFive;
                _COM.StopBits = sparam[4].Equals("2") ? StopBits.Two : _COM.StopBits;
            }
            catch (Exception ex)
            {
                // Only the message of the inner exception survives, not its type or stack.
                throw new Exception("SerialConnect_Modbus-Init() Exception:" + ex.Message);
            }
        }
        #endregion
        #region 重写的方法
        public override bool IsConnected()
        {
            return _COM.IsOpen;
        }
        /// <summary>
        /// 以指定串口名打开端口
        /// </summary>
        /// <returns></returns>
        public override bool OpenConnect()
        {
            try
            {
                // DTR and RTS are set only after Open succeeds. Any failure here, including in
                // Open itself, is logged and returns false.
                _COM.Open();
                _COM.DtrEnable = true;
                _COM.RtsEnable = true;

                SetModbusCOM();

                WriteDebugMsg("Open Serial Success！");
                return true;
            }
            catch (Exception ex)
            {
                WriteDebugMsg("MySerialPort-OpenPort() Exception:" + ex.Message);
            }
            return false;
        }
        /// <summary>
        /// 关闭打开的串口
        /// </summary>
        /// <returns></returns>
        public override void CloseConnect()
        {
            WriteDebugMsg("closing...");

            try
            {
                // The buffer manager is disposed before IsStartReceive is cleared. The port is
                // closed and disposed only if it is still open.
                receiveBufferManager.Dispose();

                IsStartReceive = false;

                if (_COM != null && _COM.IsOpen)
                {
                    _COM.Close();
                    _COM.Dispose();
                }
            }
            catch (Exception ex)
            {
                WriteDebugMsg("MySerialPort-ClosePort() Exception:" + ex.Message);
            }

            Dispose();
        }

        /// <summary>
        /// 发送一帧数据
        /// </summary>
        /// <param name="frame">待发送的一帧数据</param>
        /// <returns>发送结果</returns>
        public override bool SendSingleFrame(BaseFrame frame)
        {
            try
            {
                if (_COM.IsOpen)
                {
                    byte[] frame_byte = null;
                    if (Is485)
                    {
                        // In 485 mode the frame object itself is changed: a control-word bit and
                        // the 485 address are set before it is serialized with the true flag.
                        frame.CW.CW_13 = "1";
                        frame.Serial_Mac = _485Mac;

                        frame_byte = frame.GetFreamData(true);
                    }
                    else
                    {
                        frame_byte = frame.GetFreamData(false);
                    }

                    LastProcessFrame = null;
                    _COM.Write(frame_byte, 0, frame_byte.Length);
                    WriteDebugMsg($"Send：{MyString.ByteToString(frame_byte)}");
                    return true;
                }
            }
            catch (Exception ex)
            {
                WriteDebugMsg($"packet Exception：{ex.Message}");
            }
            return false;
        }
        /// <summary>
        /// 启动数据的接收，使用后台线程工作
        /// </summary>
        public override void StartReceive()
        {
            new Thread(o =>
            {
                int receiveCount;
                while (IsStartReceive)
                {
                    try
                    {
                        // The value returned by Read replaces the count with the number of bytes
                        // actually read.
                        receiveCount = _COM.BytesToRead;

                        if (receiveCount > 0)
                        {
                            if (receiveCount > receiveBuffer.Length)
                            {
                                receiveCount = receiveBuffer.Length;
                            }
                            receiveCount = _COM.Read(receiveBuffer, 0, receiveBuffer.Length);
                        }

                        if (receiveCount > 0)
                        {
                            lock (LockReceiveBuffer)
                            {
                                // Backpressure: while the new bytes would push the manager past
                                // MAX_BUFFER_LEN, the thread waits in rounds of up to one second.
                                // Each wait releases the lock, so another thread holding it can
                                // drain data and pulse.
                                while (receiveCount + receiveBufferManager.DataCount > MAX_BUFFER_LEN)
                                {
                                    Monitor.Wait(LockReceiveBuffer, 1000);
                                }
                                receiveBufferManager.WriteBuffer(receiveBuffer, 0, receiveCount);
                                // Wakes every thread waiting on the lock, so those reading the
                                // buffer see the new data.
                                Monitor.PulseAll(LockReceiveBuffer);
                            }
                        }

                        //====manage interval====
                        if (receiveCount < receiveBuffer.Length / 2)
                        {
                            // The thread pauses only when the read filled less than half the
                            // buffer. A quiet line then doesn't spin, while bursts are drained
                            // without delay.
                            Thread.Sleep(5);
                        }
                    }
                    catch (TimeoutException)
                    {
                        // A read timeout just restarts the loop. The loop ends only when
                        // IsStartReceive turns false.
                        continue;
                    }
                    catch (Exception)
                    {
                        WriteDebugMsg("...");
                        continue;
                    }
                }
            }) { IsBackground = true }.Start();
        }
        #endregion
        /// <summary>
        /// 设置modbus协议处理通讯串口
        /// </summary>
        public void SetModbusCOM()
        {
            try
            {
                // The RTU master shares the already-open port with the raw frame path. It uses
                // one-second timeouts and no retries. Its write and read events only log the
                // bytes.
                this._modbusSlave = ModbusSerialMaster.CreateRtu(this._COM);
                this._modbusSlave.Transport.ReadTimeout = 1000;
                this._modbusSlave.Transport.WriteTimeout = 1000;
                this._modbusSlave.Transport.Retries = 0;//don't have to do retries
                this._modbusSlave.Transport.ModbusTransportWriteCompleted += new EventHandler<ModbusTransportEventArgs>(SendMessage);//处理发送消息事件
                this._modbusSlave.Transport.ModbusTransportReadCompleted += new EventHandler<ModbusTransportEventArgs>(ReceiveMessage);//处理数据接收完毕事件
            }
            catch {  }
        }
        private static void SendMessage(object sender, ModbusTransportEventArgs e)
        {
            // Throws if no connection is registered under bckey. Because bckey is static, messages
            // from any instance are logged through the last-constructed one's entry.
            BaseConnect tConnect = RFIDReader.DIC_CONNECT[bckey];
            string msg = MyHelper.MyString.ByteToString(e.Message);
            tConnect.WriteDebugMsg("Send：" + msg);
        }
        private static void ReceiveMessage(object sender, ModbusTransportEventArgs e)
        {
            BaseConnect tConnect = RFIDReader.DIC_CONNECT[bckey];
            string msg = MyHelper.MyString.ByteToString(e.Message);
            tConnect.WriteDebugMsg("Receive：" + msg);
        }
    }
}
