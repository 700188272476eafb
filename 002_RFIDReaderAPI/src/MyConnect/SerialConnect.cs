/*
 * Opens a serial port from a "port:baud[:parity:databits:stopbits]" string and runs a background
 * thread that copies incoming bytes into BaseConnect's shared receive buffer, where StartProcess
 * parses frames. The constructor only builds and configures the port. OpenConnect opens it and
 * starts the receive, process and callback work. CloseConnect clears IsStartReceive, and the
 * receive loop notices this within one read timeout. Writes go straight to the port from the
 * caller's thread.
 */
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Protocol;

using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

namespace RFIDReaderAPI.MyConnect
{
    /// <summary>
    /// Serial link to one reader (CreateSerialConn), or to one RS-485 address when Is485 is set
    /// (Create485Conn): then every frame carries the address byte, and BaseConnect's parser drops
    /// frames from other addresses. The port is any name SerialPort opens: "COM1", or a device path
    /// such as "/dev/ttyUSB0" or "/dev/pts/3" under Mono (MySerialPort opens a pseudo-terminal too).
    /// </summary>
    public class SerialConnect : BaseConnect
    {
        /// <summary>
        /// Typed as MySerialPort so that IsOpen, Open, Read, Write and Close resolve to its hiding
        /// members, including the raw-tty path.
        /// </summary>
        private MySerialPort _COM;
        /// <summary>
        /// In seconds; Init multiplies it by 1000, giving a 20000 ms write timeout.
        /// </summary>
        private int _SendTimeOut = 20;
        /// <summary>
        /// Read timeout in ms, so the receive loop sees IsStartReceive go false after a close.
        /// </summary>
        private int _RcvTimeOut = 200;

        /// <summary>
        /// portParam is "port:baud" or "port:baud:parity:databits:stopbits".
        /// </summary>
        public SerialConnect(string portParam = "COM1:115200")
        {
            ConnectName = portParam;
            ConnectType = EnumConnectType.SERIAL;
            // ConnectName keeps the caller's string, and the suffix is added only for parsing.
            // "COM3:9600" becomes "COM3:9600:n:8:1". "COM3:9600:e:8:1" becomes
            // "COM3:9600:e:8:1:n:8:1", and since Init reads only fields 0 to 4, parity e is used.
            if (!portParam.EndsWith(":n:8:1"))
            {
                portParam += ":n:8:1";
            }
            Init(portParam);
        }

        /// <summary>
        /// Keys are lowercase and Init lowercases the field. A letter not listed throws
        /// KeyNotFoundException, which surfaces as the Init exception.
        /// </summary>
        private static Dictionary<string, Parity> DIC_Parity = new Dictionary<string, Parity>() {
            { "e", Parity.Even },
            { "m", Parity.Mark},
            { "n", Parity.None},
            { "o", Parity.Odd},
            { "s", Parity.Space} };

        private void Init(string portParam)
        {
            try
            {
                _COM = new MySerialPort();
                string[] portParam_Array = portParam.Split(':');
                _COM.WriteTimeout = _SendTimeOut * 1000;
                _COM.ReadTimeout = _RcvTimeOut;
                _COM.PortName = portParam_Array[0];
                _COM.BaudRate = int.Parse(portParam_Array[1]);
                _COM.Parity = DIC_Parity[portParam_Array[2].ToLower()];
                _COM.DataBits = int.Parse(portParam_Array[3]);
                // "1" gives One and anything else gives OnePointFive. The next line then turns "2"
                // into Two, so "3" ends up as OnePointFive.
                _COM.StopBits = portParam_Array[4].Equals("1") ? StopBits.One : StopBits.OnePointFive;
                _COM.StopBits = portParam_Array[4].Equals("2") ? StopBits.Two : _COM.StopBits;
            }
            catch (Exception e)
            {
                // Any parse or lookup failure escapes the constructor as this single exception.
                throw new Exception("SerialConnect-Init() Exception:" + e.Message);
            }
        }

        public override bool IsConnected()
        {
            return _COM.IsOpen;
        }

        public override bool OpenConnect()
        {
            try
            {
                // If Open throws, no threads are started and the method returns false after
                // logging.
                _COM.Open();
                StartReceive();
                StartProcess();
                ProcessCallBack();
                WriteDebugMsg("Open Serial Success！");
                return true;
            }
            catch (Exception e)
            {
                WriteDebugMsg("SerialConnect-OpenConnect() Exception:" + e.Message);
            }
            return false;
        }

        public override void CloseConnect()
        {
            try
            {
                // The receive loop may still be inside Read. Closing the port makes that Read
                // throw, and because IsStartReceive is already false the error goes unlogged.
                receiveBufferManager.Dispose();
                this.IsReConnect = false;
                this.IsStartReceive = false;
                if (_COM != null && _COM.IsOpen)
                {
                    _COM.Close();
                    _COM.Dispose();
                }
            }
            catch (Exception e)
            {
                WriteDebugMsg("SerialConnect-CloseConnect() Exception:" + e.Message);
            }
            Dispose();
        }

        /// <summary>
        /// In 485 mode CW_13 is set and the address byte _485Mac goes after the MID.
        /// </summary>
        public override bool SendSingleFrame(BaseFrame frame)
        {
            try
            {
                if (IsConnected())
                {
                    byte[] frame_byteArray;
                    if (this.Is485)
                    {
                        // Every frame on a 485 link is stamped with this link's address before it
                        // is encoded.
                        frame.CW.CW_13 = "1";
                        frame.Serial_Mac = _485Mac;
                        frame_byteArray = frame.GetFreamData(true);
                    }
                    else
                    {
                        frame_byteArray = frame.GetFreamData(false);
                    }
                    LastProcessFrame = null;
                    _COM.Write(frame_byteArray, 0, frame_byteArray.Length);
                    WriteDebugMsg("Send：" + MyString.ByteToString(frame_byteArray));
                    return true;
                }
            }
            catch (Exception e)
            {
                WriteDebugMsg("Send Exception：" + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Copies bytes from the port into receiveBufferManager for BaseConnect.StartProcess.
        /// </summary>
        public override void StartReceive()
        {
            new Thread((o) =>
            {
                int len;
                while (IsStartReceive)
                {
                    try
                    {
                        // Read blocks up to _RcvTimeOut ms. The TimeoutException it raises when
                        // idle is swallowed, so the loop can recheck IsStartReceive.
                        len = _COM.Read(receiveBuffer, 0, receiveBuffer.Length);
                        if (len > 0)
                        {
                            lock (LockReceiveBuffer)
                            {
                                // Back-pressure: while the new bytes would push the buffer past
                                // MAX_BUFFER_LEN, Wait releases the lock so the processing thread
                                // can drain it. The 1 s timeout forces a recheck.
                                while ((len + receiveBufferManager.DataCount) > MAX_BUFFER_LEN)
                                {
                                    Monitor.Wait(LockReceiveBuffer, 1000);
                                }
                                receiveBufferManager.WriteBuffer(receiveBuffer, 0, len);
                                // Wakes the processing thread that waits for new data.
                                Monitor.PulseAll(LockReceiveBuffer);
                            }
                        }
                        // A short read, under half of receiveBuffer, means the line is quiet, so a
                        // 5 ms pause lets more bytes gather before the next Read.
                        if (len < receiveBuffer.Length / 2)
                        {
                            Thread.Sleep(5);
                        }
                    }
                    catch (TimeoutException)
                    {
                    }
                    catch (Exception e)
                    {
                        // Once the link is closing, errors are expected and dropped. Otherwise the
                        // loop logs and backs off 100 ms rather than spinning on a failing port.
                        if (IsStartReceive)
                        {
                            WriteDebugMsg("SerialConnect-Receive Exception:" + e.Message);
                            Thread.Sleep(100);
                        }
                    }
                }
            }) { IsBackground = true }.Start();
        }
    }
}
