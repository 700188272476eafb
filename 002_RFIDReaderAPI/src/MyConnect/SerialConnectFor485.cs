/*
 * Runs a reader link over one serial port that can carry several RS-485 devices, each told apart
 * by a one-byte address. OpenConnect starts three background threads. StartReceive copies port
 * bytes into the shared receive buffer. StartProcess cuts that buffer into 0xAA-headed frames,
 * then either queues command replies or passes uploads to ProcessUploadMsg, and ProcessCallBack
 * drains the callback queue into CallBack. Replies reach WaitResponse through LastProcessFrame,
 * which SendSingleFrame clears before each write, and the current target address lives in _485Mac
 * under _485MacLock.
 */
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Models;
using RFIDReaderAPI.Protocol;

using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace RFIDReaderAPI.MyConnect
{
    /// <summary>
    /// Device-specific output goes through the logs and bCodes tables, keyed by the address byte.
    /// In 485 mode, only addresses listed in _485MacList are treated as live.
    /// </summary>
    public class SerialConnectFor485 : BaseConnect
    {
        /// <summary>
        /// Static so that the instance field initializer of _RcvBuff can use it as the array size.
        /// </summary>
        private static int _BuffLen = 1024;
        private MySerialPort _COM;
        /// <summary>
        /// Init multiplies it by 1000, giving a WriteTimeout of 20000.
        /// </summary>
        private int _SendTimeOut = 20;
        private int _RcvTimeOut = 20;
        private byte[] _RcvBuff = new byte[_BuffLen];
        /// <summary>
        /// Held while _485Mac is set and then used, so another thread cannot replace the address
        /// chosen for one send or upload before that frame is built.
        /// </summary>
        private object _485MacLock = new object();

        /// <summary>
        /// Appends the default framing unless the text already ends with it, so "COM3:9600" becomes
        /// "COM3:9600:n:8:1". A string like "COM3:9600:e:8:1" gets the suffix as well, but Init
        /// reads only the first five fields, so even parity is kept. ConnectName keeps the text as
        /// given, and ProcessUploadMsg later swaps its first field for a device address.
        /// </summary>
        public SerialConnectFor485(string portParam = "COM1:115200")
        {
            ConnectName = portParam;
            ConnectType = 1;

            if (!portParam.EndsWith(":n:8:1"))
            {
                portParam += ":n:8:1";
            }
            Init(portParam);
        }

        /// <summary>
        /// Keys are lower case and Init lowers the parity letter before the lookup, so "E" and "e"
        /// both give Parity.Even. An unknown letter throws KeyNotFoundException, which Init
        /// rewraps.
        /// </summary>
        private static Dictionary<string, Parity> DIC_Parity = new Dictionary<string, Parity>() {
            { "e", Parity.Even },
            { "m", Parity.Mark},
            { "n", Parity.None}, 
            { "o", Parity.Odd},
            { "s", Parity.Space} };
        /// <summary>
        /// Fields are taken by position: port name, baud rate, parity letter, data bits, stop bits.
        /// A missing field or an unparsable number throws, and the catch rethrows it as a plain
        /// Exception that keeps only the message.
        /// </summary>
        private void Init(string portParam = "COM1:115200:n:8:1")
        {
            try
            {
                _COM = new MySerialPort();
                string[] portParam_Array = portParam.Split(':');
               
                _COM.WriteTimeout = _SendTimeOut * 1000;

                _COM.PortName = portParam_Array[0];

                _COM.BaudRate = int.Parse(portParam_Array[1]);
                _COM.Parity = DIC_Parity[portParam_Array[2].ToLower()];

                _COM.DataBits = int.Parse(portParam_Array[3]);

                // "1" gives One and "2" gives Two (set by the next line). Any other text falls
                // through to OnePointFive.
                _COM.StopBits = portParam_Array[4].Equals("1") ? StopBits.One : StopBits.OnePointFive;
                _COM.StopBits = portParam_Array[4].Equals("2") ? StopBits.Two : _COM.StopBits;

            }
            catch (Exception e)
            {
                throw new Exception("SerialConnect-Init() Exception:" + e.Message);
            }
        }

        /// <summary>
        /// Reflects only the port's open state, not whether the worker threads are running.
        /// </summary>
        public override bool IsConnected()
        {
            return _COM.IsOpen;
        }
        /// <summary>
        /// Opens the port first, then starts the receive, frame and callback threads. A failure at
        /// any step is logged and returned as false rather than thrown.
        /// </summary>
        public override bool OpenConnect()
        {
            try
            {
                _COM.Open();
                
                StartReceive();
                StartProcess();
                ProcessCallBack();
                WriteDebugMsg("Open Serial Success！");
                
                return true;
            }
            catch (Exception e)
            {
                WriteDebugMsg("MySerialPort-OpenPort() Exception:" + e.Message);
            }
            return false;
        }

        //485协议的连接关闭大串口.
        public void CloseConnect(string connId)
        {
            WriteDebugMsg("closing...");
            try
            {
                //根据匹配的485 连接进行关闭。
                if (_485MacList.Count > 1)
                {
                    // While more than one address is registered, only this device leaves the list
                    // and the port stays open for the others. The address is the first ':' field
                    // of connId, so "3:115200" removes 3; a non-numeric field throws into the
                    // catch below.
                    string[] tmpArray = connId.Split(':');
                    Byte tmpMac = Byte.Parse(tmpArray[0]);
                    _485MacList.Remove(tmpMac);
                }
                else
                {
                    // For the last address, the shared receive state is disposed and the port
                    // closed. Clearing IsStartReceive lets the receive, frame and callback loops
                    // end at their next check.
                    receiveBufferManager.Dispose();
                    this.IsStartReceive = false;
                    if (_COM != null && _COM.IsOpen)
                    {
                        _COM.Close();
                        _COM.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                WriteDebugMsg("MySerialPort-ClosePort() Exception:" + e.Message);
            }
            this.Dispose();
        }
        /// <summary>
        /// Does nothing; this class closes through CloseConnect(string), which needs the device
        /// address.
        /// </summary>
        public override void CloseConnect() { }
        public override bool SendSingleFrame(BaseFrame frame)
        {
            try
            {
                if (_COM.IsOpen)
                {
                    byte[] frame_byteArray = null;
                    // In 485 mode, control bit 13 is set to "1" and Serial_Mac is taken from
                    // _485Mac. That targets the device last chosen by SendSingleFrame(frame,
                    // connID) or ProcessUploadMsg.
                    if (this.Is485)
                    {
                        frame.CW.CW_13 = "1";
                        frame.Serial_Mac = _485Mac;
                        frame_byteArray = frame.GetFreamData(true);
                    }
                    else
                    {
                        frame_byteArray = frame.GetFreamData(false);
                    }
                    // Clearing the last reply before writing keeps WaitResponse from matching a
                    // reply that arrived for an earlier command.
                    LastProcessFrame = null;
                    _COM.Write(frame_byteArray, 0, frame_byteArray.Length);
                    WriteDebugMsg(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff") + "Send：" + frame_byteArray.ByteToString());
                    return true;
                }
            }
            catch (Exception e)
            {
                WriteDebugMsg("packet Exception：" + e.Message);
            }
            // Also reached when the port is closed, in which case nothing is logged.
            return false;
        }

        /// <summary>
        /// 向连接ID中的485地址发送: the address is the first ':' field of connID.
        /// </summary>
        public override bool SendSingleFrame(BaseFrame frame, string connID)
        {
            // Setting the address and sending under one lock stops another thread from retargeting
            // _485Mac between the two steps. For example, connID "5:115200" sends to device 5.
            lock (_485MacLock)
            {
                _485Mac = byte.Parse(connID.Split(':')[0]);
                return SendSingleFrame(frame);
            }
        }

        public override void StartReceive()
        {
            new Thread((o) =>
            {
                int len;
                while (IsStartReceive)
                {
                    try
                    {
                        // Errors from the read land in the catch, which logs them and sleeps 100
                        // ms before the next try.
                        len = _COM.Read(receiveBuffer, 0, receiveBuffer.Length);
                        if (len > 0)
                        {
                            lock (LockReceiveBuffer)//获取锁
                            {
                                // While the new bytes would overflow MAX_BUFFER_LEN, the thread
                                // waits. Waiting releases LockReceiveBuffer so the frame thread
                                // can drain the buffer, and the 1000 timeout rechecks even without
                                // a pulse. The bytes stay in receiveBuffer meanwhile.
                                while ((len + receiveBufferManager.DataCount) > MAX_BUFFER_LEN)
                                {
                                    Monitor.Wait(LockReceiveBuffer, 1000);
                                }
                                receiveBufferManager.WriteBuffer(receiveBuffer, 0, len);
                                // Wakes the frame thread waiting for more bytes.
                                Monitor.PulseAll(LockReceiveBuffer);//通知线程
                            }
                        }

                        // A read under half the buffer suggests the line is quiet, so a 5 ms pause
                        // lets more bytes gather before the next read.
                        if (len < receiveBuffer.Length / 2)
                        {
                            Thread.Sleep(5);
                        }
                    }
                    catch (Exception e)
                    {
                        this.WriteDebugMsg("SerialConnectFor485-Receive Exception:" + e.Message);
                        Thread.Sleep(100);
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public void StartProcess()
        {
            // The loop runs once, so exactly one frame thread exists and frames are handled in
            // arrival order.
            for (int i = 0; i < 1; i++)
            {
                new Thread((o) =>
                {
                    while (IsStartReceive)
                    {
                        lock (LockReceiveBuffer)//获取锁
                        {
                            try
                            {
                                UInt16 datalen = 0;//帧数据区的长度
                                byte[] fream = null;//完整的一帧数据
                                if (receiveBufferManager.DataCount > 7)//缓存区内数据超过7
                                {
                                    // Any first byte other than 0xAA is dropped one at a time
                                    // until the buffer starts with a header. This resyncs after
                                    // noise or a discarded frame.
                                    if (receiveBufferManager[0] == 0xAA)//帧头
                                    {
                                        //缓存区前面的数据，最少也有7个字节
                                        //先读取帧头,长6个字节(RFTC_0D协议帧时多出的1码流水线识别byte)
                                        int headLen = 5;
                                      
                                        if (Is485)
                                        {
                                            headLen = 6;
                                        }
                                        byte[] frameHead = new byte[headLen];//帧头
                                        // ReadBuffer copies without removing, since the full frame
                                        // is read again from offset 0 below. Only Clear drops
                                        // bytes.
                                        receiveBufferManager.ReadBuffer(frameHead, 0, frameHead.Length);

                                        // The data length is in the last two header bytes: offset
                                        // 3 normally, offset 4 in 485 mode.
                                        datalen = Helper_Protocol.ReverseBytesToU16(frameHead, headLen - 2);//本帧数据区的长度

                                        // A length over 1024 means this 0xAA was not a real
                                        // header, so one byte is dropped and the search resumes.
                                        if (datalen < 0 || datalen > 1024)//长度大于1024
                                        {
                                            receiveBufferManager.Clear(1);
                                            this.WriteDebugMsg("data length error！");
                                            continue;
                                        }

                                        // The frame is data plus header plus two trailing bytes.
                                        // In 485 mode, a data length of 10 gives 10 + 6 + 2 = 18.
                                        int frameLen = datalen + headLen + 2;//整帧的长度 

                                        // An incomplete frame stays buffered, and Wait releases
                                        // the lock until the receive thread pulses after adding
                                        // bytes.
                                        if (receiveBufferManager.DataCount < frameLen)
                                        {
                                            Monitor.Wait(LockReceiveBuffer);
                                            continue;
                                        }
                                        fream = new byte[frameLen];
                                        receiveBufferManager.ReadBuffer(fream, 0, frameLen);
                                        receiveBufferManager.Clear(frameLen);
                                        // Space was freed, so a receive thread waiting on a full
                                        // buffer can continue.
                                        Monitor.Pulse(LockReceiveBuffer);

                                        if (fream != null)
                                        {
                                            BaseFrame bf = new BaseFrame(fream);
                                            if (bf.CheckCRC())
                                            {
                                                //判断启用了485,只接收正确的管道数据TagInfo.
                                                if (Is485 == true)
                                                {
                                                    // In 485 mode, frames from addresses not in
                                                    // _485MacList are dropped, so a device removed by
                                                    // CloseConnect no longer produces events.
                                                    bool effectiveData = false;
                                                    foreach (byte macCode in _485MacList)
                                                    {
                                                        if (bf.Serial_Mac == macCode)
                                                        {
                                                            effectiveData = true;
                                                            break;
                                                        }
                                                    }
                                                    if (effectiveData == false)
                                                    {
                                                        continue;
                                                    }
                                                }
                                                 
                                                //返回帧
                                                if (bf.CW.CW_12.Equals("0"))
                                                {
                                                    WriteDebugMsg(DateTime.Now.ToString("yyyyMMdd HH:mm:ss:fff") + "  Receive：" + bf.GetFreamData(Is485).ByteToString());
                                                    // Command replies go through the callback queue, so
                                                    // that CallBack can hand them to WaitResponse via
                                                    // LastProcessFrame.
                                                    AddCallBack(CallBackEnum.CommandRec, bf);
                                                }
                                                //主动上传帧，读卡，心跳等
                                                else
                                                {

                                                    WriteDebugMsg("Receive：" + bf.GetFreamData(Is485).ByteToString());
                                                    // Uploads are handled on this thread while
                                                    // LockReceiveBuffer is held, so the receive thread
                                                    // cannot store new bytes until ProcessUploadMsg
                                                    // returns.
                                                    ProcessUploadMsg(bf);
                                                }

                                            }
                                            else
                                            {                                                
                                                // The frame is already out of the buffer, so this
                                                // throw only reaches the catch below, which logs it.
                                                throw new Exception("CRC error！" + fream.ByteToString());
                                            }
                                        }

                                    }                                     
                                    else
                                    {                                                                   
                                        receiveBufferManager.Clear(1);
                                    }
                                }
                                else
                                {                                   
                                    // Ends the thread once receiving has stopped; otherwise it
                                    // waits for the receive thread's pulse.
                                    if (!IsStartReceive)//没有接收数据了
                                    {
                                        break;
                                    }
                                    Monitor.Wait(LockReceiveBuffer);//等待,(解锁-等待-锁定)
                                }
                            }
                            catch (Exception e)
                            {                                
                                // Catches CRC errors and anything ProcessUploadMsg throws, such as
                                // an address missing from logs, so the loop keeps running.
                                this.WriteDebugMsg("Exception！" + e.Message + e.StackTrace);
                            }

                        }
                    }
                }) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// 处理485上传的帧信息，标签/GPI等
        /// </summary>
        /// <param name="bf"></param>
        public void ProcessUploadMsg(BaseFrame bf)
        {
            //这里的this串口连接加485锁，针对485是一组的，一次只能处理其中一个。
            lock (_485MacLock)
            {
                // Any frame sent while handling this upload, such as an acknowledgement or a
                // heartbeat reply, goes back to the device that sent it.
                _485Mac = bf.Serial_Mac;
                // The first ':' field of ConnectName is replaced by the address. "COM1:115200"
                // from device 3 becomes "3:115200", and CallBack later parses 3 back out of a
                // tag's ReaderName.
                ConnectName = _485Mac + ConnectName.Substring(ConnectName.IndexOf(':'));

                // Uploads are told apart by CW_MID together with CW_8_11. Any combination not
                // listed here is ignored.
                if (bf.CW.CW_MID == 0 && bf.CW.CW_8_11.Equals("0010"))//6c tag
                {
                    ProcessCount++;
                    Tag_Model tag = new Tag_Model(bf.Data, 0, this);
                    // With RFIDReader.IsLTUTemp set, a 6C tag whose Result is not 0 is dropped and
                    // its count taken back.
                    if (tag.Result != 0 && RFIDReader.IsLTUTemp)
                    {
                        ProcessCount--;
                        return;
                    }


                    // An IsContinue of 1 asks for an acknowledgement carrying the tag's SerialNo,
                    // sent to the same address.
                    if (tag.IsContinue == 1)
                    {
                        Frame_0001_1D frame_0001_s = new Frame_0001_1D(tag.SerialNo);
                        SendSingleFrame(frame_0001_s);
                    }
                    tag.ReaderName = this.ConnectName;

                    // 6C tags go through the callback queue, while the 6B and mixed branches below
                    // call logs directly on this thread.
                    this.AddCallBack(CallBackEnum.Tag, tag);
                }
                else if (bf.CW.CW_MID == 32 && bf.CW.CW_8_11.Equals("0010"))//6b tag
                {
                    ProcessCount++;
                    Tag_Model tag = new Tag_Model(bf.Data, 1, this);
                    if (tag.IsContinue == 1)
                    {
                        Frame_0001_1D frame_0001_s = new Frame_0001_1D(tag.SerialNo);
                        SendSingleFrame(frame_0001_s);
                    }
                    tag.ReaderName = this.ConnectName;
                    logs[bf.Serial_Mac].OutPutTags(tag);
                }
                else if (bf.CW.CW_MID == 48 && bf.CW.CW_8_11.Equals("0010"))// 6c6b tag
                {
                    ProcessCount++;
                    Tag_Model tag = new Tag_Model(bf.Data, 2, this);
                    if (tag.IsContinue == 1)
                    {
                        Frame_0001_1D frame_0001_s = new Frame_0001_1D(tag.SerialNo);
                        SendSingleFrame(frame_0001_s);
                    }

                    tag.ReaderName = this.ConnectName;
                    
                    logs[bf.Serial_Mac].OutPutTags(tag);
                }
                else if (bf.CW.CW_MID == 1 && bf.CW.CW_8_11.Equals("0010"))//6c 盘存一轮扫完
                {
                    // This and the next two branches mark the end of an inventory round. The
                    // address is queued so CallBack can wake the _6B_6CLock waiter and notify that
                    // device's log.
                    this.AddCallBack(CallBackEnum.TagOver, bf.Serial_Mac);
                }
                else if (bf.CW.CW_MID == 33 && bf.CW.CW_8_11.Equals("0010"))//6b 盘存一轮扫完
                {
                    this.AddCallBack(CallBackEnum.TagOver, bf.Serial_Mac);
                }
                else if (bf.CW.CW_MID == 49 && bf.CW.CW_8_11.Equals("0010"))//6c6b 盘存一轮扫完
                {
                    this.AddCallBack(CallBackEnum.TagOver, bf.Serial_Mac);
                }
                else if (bf.CW.CW_MID == 18 && bf.CW.CW_8_11.Equals("0001"))
                {//心跳              
                    byte[] dl = new byte[4];
                    // The four bytes are reversed before ToInt32, so on a little-endian host they
                    // are read most significant first: 00 00 00 05 gives 5.
                    Array.Copy(bf.Data, 0, dl, 0, 4);
                    Array.Reverse(dl);
                    int beatValue = BitConverter.ToInt32(dl, 0);

                    // The decoded value is echoed back to the same device in a Frame_0001_12.
                    BaseFrame rp = new Frame_0001_12(beatValue);
                    this.WriteDebugMsg("Rcv Heartbeats：" + bf.Data.ByteToString());
                    this.SendSingleFrame(rp);
                    this.WriteDebugMsg("Send Heartbeats...");
                }
                else if (bf.CW.CW_MID == 0 && bf.CW.CW_8_11.Equals("0001"))//GPI
                {
                    byte[] gpi = new byte[8];
                    // GPI state is the eight data bytes from offset 2. The last GPI_Model argument
                    // is 0 here and 1 in the end branch below.
                    Array.Copy(bf.Data, 2, gpi, 0, gpi.Length);
                    GPI_Model gpiModel = new GPI_Model(0, ConnectName, bf.Data, gpi, 0);
                    this.WriteDebugMsg(bf.Data[0] + "-GPI Start");
                    logs[bf.Serial_Mac].GPIControlMsg(gpiModel);
                }
                else if (bf.CW.CW_MID == 1 && bf.CW.CW_8_11.Equals("0001"))//GPI
                {
                    byte[] gpi = new byte[8];
                    Array.Copy(bf.Data, 2, gpi, 0, gpi.Length);
                    GPI_Model gpiModel = new GPI_Model(0, ConnectName, bf.Data, gpi, 1);
                    this.WriteDebugMsg(bf.Data[0] + "-GPI End");
                    logs[bf.Serial_Mac].GPIControlMsg(gpiModel);
                }
                else if (bf.CW.CW_MID == 0 && bf.CW.CW_8_11.Equals("0111"))//GPO
                {
                    byte[] gpo = new byte[8];
                    // GPO bytes start at offset 3, and only this branch checks that logs has the
                    // address before using it.
                    Array.Copy(bf.Data, 3, gpo, 0, gpo.Length);
                    GPI_Model gpiModel = new GPI_Model(1, ConnectName, bf.Data, gpo, 0);
                    if (logs.ContainsKey(bf.Serial_Mac))
                    {
                        logs[bf.Serial_Mac].GPIControlMsg(gpiModel);
                    }
                }
                else if (bf.CW.CW_MID == 84 && bf.CW.CW_8_11.Equals("0001"))//BarCode
                {
                    string barcode = GetReturnStr(bf.Data);
                    // A missing bCodes entry for the address throws into the frame thread's catch.
                    bCodes[bf.Serial_Mac].OutPutBarCode(barcode);
                }
            }
        }

        private string GetReturnStr(byte[] Data)
        {
            string resStr = "";
            if (Data.Length > 3)
            {
                // Skips the first four data bytes and writes the rest as two-digit lowercase hex,
                // so {x, x, x, x, 0x1A, 0x05} gives "1a05". Data of four bytes or fewer gives an
                // empty string.
                for (int i = 4; i < Data.Length; i++)
                {
                    resStr += Convert.ToString(Data[i], 16).PadLeft(2, '0');
                }
            }
            return resStr;
        }

        #region 回调处理
        /// <summary>
        /// 加入回调队列
        /// </summary>
        /// <param name="type"></param>
        /// <param name="param"></param>
        public void AddCallBack(CallBackEnum type, Object param)
        {
            CallBackModel cbm = new CallBackModel();
            cbm.CallBackType = type;
            cbm.CallBackParam = param;

            // Enqueueing and pulsing under the same lock as the consumer's check-then-wait means
            // the wakeup cannot slip between them.
            lock (CallBackQueueLock)
            {
                CallBackQueue.Enqueue(cbm);
                Monitor.Pulse(CallBackQueueLock);
            }
        }

        /// <summary>
        /// 回调: a tag goes to the caller of the address in its name, a round's end to that of
        /// its address. It takes no _485MacLock: it runs under CallBackQueueLock, which
        /// ProcessUploadMsg asks for while it holds _485MacLock.
        /// </summary>
        /// <param name="callBack"></param>
        public void CallBack(CallBackModel callBack)
        {      
            if (callBack.CallBackType == CallBackEnum.Tag)
            {
                Tag_Model tag = callBack.CallBackParam as Tag_Model;
                if (tag != null)
                {

                    // The address comes from the first field of ReaderName, which ProcessUploadMsg
                    // set from ConnectName.
                    logs[byte.Parse(tag.ReaderName.Split(':')[0])].OutPutTags(tag);
                }

            }
            else if (callBack.CallBackType == CallBackEnum.TagOver)
            {
                // Wakes one thread waiting on _6B_6CLock for the end of a round, before the log is
                // told.
                lock (_6B_6CLock)
                {
                    Monitor.Pulse(_6B_6CLock);
                }
               
                // The parameter is a boxed byte address, so it must be unboxed as byte.
                logs[(byte)callBack.CallBackParam].OutPutTagsOver();

            }
            else if (callBack.CallBackType == CallBackEnum.CommandRec)
            {
                BaseFrame bf = callBack.CallBackParam as BaseFrame;
                if (bf != null)
                {
                    // Stores the reply and wakes a WaitResponse caller blocked on
                    // LastProcessFrameLock. A newer reply overwrites one not yet taken.
                    lock (LastProcessFrameLock)
                    {
                        this.LastProcessFrame = bf;
                        Monitor.Pulse(LastProcessFrameLock);
                    }
                }
            }

        }

        /// <summary>
        /// 回调队列处理线程
        /// </summary>
        public void ProcessCallBack()
        {
            new Thread((o) =>
            {
                while (IsStartReceive)//回调队列一直开启
                {
                    lock (CallBackQueueLock)
                    {
                        try
                        {
                            CallBackModel cbm = null;
                            // Locking the same object again only re-enters the monitor this thread
                            // already holds.
                            lock (CallBackQueueLock)
                            {
                                if (CallBackQueue.Count > 0)
                                {
                                    cbm = CallBackQueue.Dequeue() as CallBackModel;
                                }
                                else
                                {
                                    // Wait gives up the monitor entirely, including the outer
                                    // hold, until AddCallBack pulses.
                                    Monitor.Wait(CallBackQueueLock);
                                    continue;
                                }
                            }
                            if (cbm != null)
                            {
                                this.CallBack(cbm);//回调
                            }
                        }
                        catch (Exception e)
                        {
                            this.WriteDebugMsg("process queue exception：" + e.Message);
                        }
                    }
                }

            }) { IsBackground = true }.Start();
        }
        #endregion

        #region IReaderCommand成员

        /// <summary>
        /// 等待回复
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T WaitResponse<T>() where T : BaseFrame, new()
        {
            // The expected command is read from the type name. For a type named Frame_0001_12, the
            // fields after the underscores give "0001" and the byte StringToByte makes of "12". If
            // parsing fails, the defaults "" and 0xFF stay.
            string cw_8_11 = "";//TRF6900指令ID
            Byte cW_mid = 0xFF;//TRF6900子指令ID

            string tName = typeof(T).ToString();
            try
            {
                string[] tnList = tName.Split('_');
                cw_8_11 = tnList[1];
                cW_mid = tnList[2].StringToByte()[0];
            }
            catch { }

            T frame = new T();

            BaseFrame tmp = null;

            lock (LastProcessFrameLock)
            {
                // A reply already stored is taken at once if it matches and discarded if it does
                // not; in either case there is no wait.
                if (LastProcessFrame != null)//如果已经收到回复信号
                {
                    if ((cw_8_11.Equals(LastProcessFrame.CW.CW_8_11)) && (cW_mid == LastProcessFrame.CW.CW_MID))
                    {
                        tmp = LastProcessFrame;
                        LastProcessFrame = null;
                    }
                    else
                    {
                        LastProcessFrame = null;
                    }
                }
                else
                {
                    // Up to three waits of TimeOutV each. A timeout leaves LastProcessFrame null
                    // and ends the wait. A non-matching reply is discarded and waiting resumes, so
                    // unrelated replies can use up the three tries.
                    for (int i = 0; i < 3; i++)
                    {
                        Monitor.Wait(LastProcessFrameLock, BaseConnect.TimeOutV);

                        if (LastProcessFrame == null)//防止异常
                        {
                            break;
                        }

                        if ((cw_8_11.Equals(LastProcessFrame.CW.CW_8_11)) && (cW_mid == LastProcessFrame.CW.CW_MID))
                        {//为指定类型
                            tmp = LastProcessFrame;
                            LastProcessFrame = null;
                            break;
                        }
                        else
                        {
                            LastProcessFrame = null;
                        }
                    }
                }
            }

            // The reply's parsed fields are copied into a fresh T; null means no matching reply
            // arrived.
            if (tmp != null)
            {
                frame.CW = tmp.CW;
                frame.Serial_Mac = tmp.Serial_Mac;
                frame.Data_Len = tmp.Data_Len;
                frame.Data = tmp.Data;
                frame.CRC = tmp.CRC;
            }
            else
            {
                return null;
            }
            return frame;
        }
        #endregion

    }
}
