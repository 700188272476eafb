/*
 * Cuts the reader's byte stream into protocol frames and routes them either to a waiting command
 * or to user callbacks. Bytes in receiveBufferManager are parsed by the StartProcess thread, which
 * sleeps on LockReceiveBuffer until pulsed. That thread finds frames starting with 0xAA and checks
 * their CRC. It then queues command responses or decodes reader uploads in ProcessUploadMsg.
 * Queued items pass through CallBackQueue to the single ProcessCallBack thread, which hands tags
 * and events to log and puts command responses in the one-slot LastProcessFrame, where
 * WaitResponse picks them up. Both loops run only after StartProcess and ProcessCallBack are
 * called, and only while IsStartReceive is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using RFIDReaderAPI.MyHelper;
using System.Reflection;
using RFIDReaderAPI.Models;
using System.IO.Ports;
using RFIDReaderAPI.Protocol;
using Modbus.Device;
using Modbus.Message;
using RFIDReaderAPI.Interface;

namespace RFIDReaderAPI.MyConnect
{
    /// <summary>
    /// Base for reader links: subclasses supply the transport through the abstract members, while
    /// framing, dispatch and response matching here are shared.
    /// </summary>
    public abstract class BaseConnect : IDisposable
    {
        /// <summary>
        /// Writes through log with the connection name in front; does nothing while log is null, so
        /// every debug line is optional.
        /// </summary>
        public void WriteDebugMsg(string msg)
        {
            if (this.log != null)
            {
                this.log.WriteDebugMsg("Reader：" + this.ConnectName + "--" + msg);
            }
        }
        public static int TimeOutV = 3000;
        /// <summary>
        /// Default total wait for WaitResponse, split into three waits of 500 ms each.
        /// </summary>
        public const int DEFAULT_TIMOUT = 1500;
        /// <summary>
        /// Capacity of the receive ring buffer, 1 MiB.
        /// </summary>
        public const int MAX_BUFFER_LEN = 1024 * 1024;
        /// <summary>
        /// StartProcess starts this many parser threads; with one, frames are parsed strictly in
        /// arrival order.
        /// </summary>
        public const int PROCESS_THREAD_COUNT = 1;
        /// <summary>
        /// Counts tag upload frames handled by ProcessUploadMsg; ClearTagData resets it to zero.
        /// </summary>
        public long ProcessCount;
        /// <summary>
        /// One-slot mailbox for the latest command response: CallBack overwrites it and
        /// WaitResponse takes or discards it, both under LastProcessFrameLock.
        /// </summary>
        public BaseFrame LastProcessFrame = null;
        public ActiveUploadMessageCallback amc;
        /// <summary>
        /// Receives tags, GPI, camera, event and debug output; every use here checks it for null
        /// first.
        /// </summary>
        public IAsynchronousMessage log;
        /// <summary>
        /// Receives barcode scans decoded by GetReturnStr; skipped when null.
        /// </summary>
        public IAsynBarCodeMessage bCode;
        public bool IsStartRead;
        /// <summary>
        /// Receive Buffer
        ///         不进行锁定，会产生多线程冲突使得协议帧有误
        /// </summary>
        public MyHelper.RingBufferManager receiveBufferManager = new MyHelper.RingBufferManager(MAX_BUFFER_LEN);
        /// <summary>
        /// 命令回调队列
        /// </summary>
        public Queue<object> CallBackQueue = new Queue<object>();
        /// <summary>
        /// 回调队列锁
        /// </summary>
        public object CallBackQueueLock = new object();
        /// <summary>
        /// 缓冲区锁
        /// </summary>
        public object LockReceiveBuffer = new object();
        /// <summary>
        /// 接收字节数组临时区
        /// </summary>
        public byte[] receiveBuffer = new byte[1024];
        /// <summary>
        /// 最后处理到的命令帧Lock
        /// </summary>
        public object LastProcessFrameLock = new object();
        /// <summary>
        /// 是否开始接收
        /// </summary>
        private bool _IsStartReceive = true;
        /// <summary>
        /// 重连线程开关
        /// </summary>
        private bool _IsReConnect = true;
        /// <summary>
        /// 输出log回调(s)
        /// </summary>
        public Dictionary<byte, IAsynchronousMessage> logs = new Dictionary<byte, IAsynchronousMessage>();
        public Dictionary<byte, IAsynBarCodeMessage> bCodes = new Dictionary<byte, IAsynBarCodeMessage>();
        /// <summary>
        /// 接口范围
        /// </summary>
        public List<byte> _485MacList = new List<byte>();
        /// <summary>
        /// 当前读到的标识 每次询查结束会重置
        /// </summary>
        public Dictionary<string, Tag_Model> dic_NowTags = new Dictionary<string, Tag_Model>();
        /// <summary>
        /// 6b,6c同时跑型号是否停止指令
        /// </summary>
        public bool Is6B_6C_Start = true;
        /// <summary>
        /// Lock
        /// </summary>
        public object _6B_6CLock = new object();
        /// <summary>
        /// The latest 6B/6C polling run; an older run ends when it is replaced.
        /// </summary>
        public volatile object _6B_6CRun;
        /// <summary>
        /// Transport contract for subclasses; TcpConnect_Modbus.OpenConnect also starts its
        /// StartReceive watchdog.
        /// </summary>
        public abstract bool IsConnected();
        public abstract bool OpenConnect();
        public abstract void CloseConnect();
        public abstract bool SendSingleFrame(BaseFrame frame);
        /// <summary>
        /// 向连接ID发送: a shared RS-485 bus sends to connID's address; other links send as SendSingleFrame(frame).
        /// </summary>
        public virtual bool SendSingleFrame(BaseFrame frame, string connID)
        {
            return SendSingleFrame(frame);
        }
        /// <summary>
        /// Starts the subclass's receive-side thread; in TcpConnect_Modbus it is a link watchdog
        /// that reads no data.
        /// </summary>
        public abstract void StartReceive();
        /// <summary>
        /// 连接的读头SN
        /// </summary>
        private string _ReaderSN = "";
        public string ReaderSN
        {
            get { return _ReaderSN; }
            set { _ReaderSN = value; }
        }
        /// <summary>
        /// 连接名称
        /// </summary>
        private string _ConnectName = "";
        public string ConnectName
        {
            get { return _ConnectName; }
            set { _ConnectName = value; }
        }
        /// <summary>
        /// 连接类型
        /// </summary>
        private int _ConnectType = -1;
        public int ConnectType
        {
            get { return _ConnectType; }
            set { _ConnectType = value; }
        }
        /// <summary>
        /// 是否开始接收数据
        /// </summary>
        public bool IsStartReceive
        {
            get { return _IsStartReceive; }
            set { _IsStartReceive = value; }
        }
        /// <summary>
        /// 是否重连
        /// </summary>
        public bool IsReConnect
        {
            get { return _IsReConnect; }
            set { _IsReConnect = value; }
        }
        /// <summary>
        /// 是否使用网络字节序
        /// </summary>
        private bool _NetByteOrder = true;
        public bool NetByteOrder
        {
            get { return _NetByteOrder; }
            set { _NetByteOrder = value; }
        }

        /// <summary>
        /// 是否是485连接
        /// </summary>
        private bool _Is485 = false;
        /// <summary>
        /// 485编号
        /// </summary>
        private byte __485Mac;
        /// <summary>
        /// Modbus Slave
        /// </summary>
        public ModbusSerialMaster _modbusSlave;
        /// <summary>
        /// Modbus TCP master, rebuilt by TcpConnect_Modbus.SetModbusTcp after each connect or
        /// reconnect.
        /// </summary>
        public ModbusIpMaster _modbusTcp;

        /// <summary>
        /// Set for RS-485 links: the parser then expects one extra address byte in each header and
        /// filters frames by _485Mac.
        /// </summary>
        public bool Is485
        {
            get { return _Is485; }
            set { _Is485 = value; }
        }
        public byte _485Mac
        {
            get { return __485Mac; }
            set { __485Mac = value; }
        }

        #region 泛型
        /// <summary>
        /// 程序内部临时传递参数用
        /// </summary>
        private object _Tag = null;
        /// <summary>
        /// 程序内部临时传递参数用
        /// </summary>
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
        #endregion

        #region 接收\处理数据及推送
        /// <summary>
        /// 处理包裹命令线程
        /// </summary>
        public void StartProcess()
        {
            // Starts PROCESS_THREAD_COUNT background parser threads; as background threads they do
            // not keep the process alive.
            for (int i = 0; i < PROCESS_THREAD_COUNT; i++)
            {
                new Thread(delegate(object o)
                {
                    // Each pass holds LockReceiveBuffer while it inspects and removes one frame;
                    // Monitor.Wait releases the lock so other threads can fill the buffer
                    // meanwhile.
                    while (this.IsStartReceive)
                    {
                        lock (LockReceiveBuffer)
                        {
                            ushort len = 0;
                            try
                            {
                                byte[] buffer = null;
                                // At least 7 buffered bytes are needed before a header is
                                // examined.
                                if (receiveBufferManager.DataCount < 7)   //基本包裹最短 7个字节
                                {
                                    // When stopping and short of data the thread exits here;
                                    // otherwise it waits with no timeout until some code pulses
                                    // LockReceiveBuffer, as Dispose does.
                                    if (this.IsStartReceive == false) { return; }
                                    Monitor.Wait(this.LockReceiveBuffer);
                                    continue;
                                }
                                //AA 02 00 01 00 02 42 
                                //Set The Receiver Frequency Region Command        
                                //AA FF 00 40 00 2C A9 
                                //Response
                                //检查协议正确性
                                if (receiveBufferManager[0] != (byte)0xaa)
                                {
                                    //包头不正确 重新确定包头
                                    receiveBufferManager.Clear(1);
                                    // Dropping one byte and retrying slides through noise until a
                                    // 0xAA byte is at the front.
                                    continue;
                                }
                                // The header block is 5 bytes, or 6 on RS-485 where an address
                                // byte is added; its last two bytes hold the payload length, read
                                // by ReverseBytesToU16 at offset minLen - 2.
                                int minLen = 5; //AA  XX  00  00 00 00
                                if (this._Is485) { minLen++; } //COM[0] 485 串口号
                                byte[] readbuff = new byte[minLen];
                                // ReadBuffer copies from the front; bytes leave the buffer only
                                // through Clear, so a partial frame stays in place until it is
                                // complete.
                                receiveBufferManager.ReadBuffer(readbuff, 0, readbuff.Length);
                                len = MyHelper.Helper_Protocol.ReverseBytesToU16(readbuff, minLen - 2);
                                // Lengths over 1024 are taken as a false header: one byte is
                                // dropped and the search for 0xAA resumes.
                                if (len < 0 || len > 1024) //最大指令/数据包长度
                                {
                                    receiveBufferManager.Clear(1);
                                    this.WriteDebugMsg("data length error！");
                                    continue;
                                }
                                // Whole frame = header + payload + 2 trailing bytes; e.g. len 2
                                // gives 2 + 5 + 2 = 9 bytes, or 10 on RS-485.
                                int allCount = (len + minLen + 2);
                                if (receiveBufferManager.DataCount < allCount)
                                {
                                    // The partial frame stays buffered; after more bytes arrive
                                    // the header is parsed again from the start.
                                    Monitor.Wait(this.LockReceiveBuffer);
                                    continue;
                                }
                                buffer = new byte[allCount];
                                receiveBufferManager.ReadBuffer(buffer, 0, allCount);
                                // Only now are the frame's bytes removed; the pulse wakes one
                                // other thread waiting on LockReceiveBuffer, if there is one.
                                receiveBufferManager.Clear(allCount);   //清除缓冲区，轮询下一条命令
                                Monitor.Pulse(this.LockReceiveBuffer);
                                if (buffer != null)
                                {
                                    BaseFrame bf = new BaseFrame(buffer);
                                    // A frame that fails CheckCRC has already been removed; the
                                    // exception thrown below is only logged by the catch, so that
                                    // frame is lost.
                                    if (bf.CheckCRC())
                                    {
                                        //是RS485从机地址时 过滤不符的
                                        if ((this._Is485) && (bf.Serial_Mac != _485Mac && (_485Mac != 0xff)))
                                        {
                                            continue;
                                        }
                                        this.WriteDebugMsg("Receive：" + MyHelper.MyString.ByteToString(bf.GetFreamData(_Is485)) + "");
                                        // A CW_12 of "0" marks a command response, which goes
                                        // through the callback queue into LastProcessFrame; any
                                        // other frame is a reader upload.
                                        if (bf.CW.CW_12.Equals("0"))
                                        {
                                            //命令帧
                                            this.AddCallBack(CallBackEnum.CommandRec, bf);
                                        }
                                        else
                                        {
                                            // ProcessUploadMsg runs on this thread while
                                            // LockReceiveBuffer is held, so its direct log calls
                                            // and acknowledgement sends delay parsing of the next
                                            // frame.
                                            this.ProcessUploadMsg(bf);
                                        }
                                    }
                                    else
                                    {
                                        //没通过CRC校验
                                        throw new Exception("CRC error！" + MyHelper.MyString.ByteToString(buffer));
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any failure in one pass, CRC errors included, is logged and the
                                // loop goes on.
                                this.WriteDebugMsg("Exception！" + ex.Message + ex.StackTrace);
                            }
                        }
                    }
                }) { IsBackground = true }.Start();
            }
        }
        /// <summary>
        /// Waits for the response whose control word matches frame type T, whose full name is split
        /// on '_': for Frame_0001_1D, field 1 gives "0001" for CW_8_11 and field 2 goes through
        /// StringToByte for CW_MID. If the name has too few parts, the defaults "" and 255 are
        /// kept. Returns a new T carrying the matched frame's fields, or null on no match.
        /// </summary>
        public T WaitResponse<T>(int timout = DEFAULT_TIMOUT)
            where T : BaseFrame, new()
        {
            string cw8_11 = "";
            byte cw_mid = 255;
            string fullname = typeof(T).ToString();
            try
            {
                var typeName = fullname.Split('_');
                cw8_11 = typeName[1];
                cw_mid = MyHelper.MyString.StringToByte(typeName[2])[0];
            }
            catch
            { }
            T bf = new T();
            BaseFrame _temp = null;
            //检查接收队列   该部分重要的地方是从旧数据里把对应的帧找出来返回
            lock (this.LastProcessFrameLock)
            {
                // A response already in the slot is checked without waiting; on a mismatch it is
                // discarded and the method returns null at once.
                if (this.LastProcessFrame != null)
                {
                    if (cw8_11.Equals(this.LastProcessFrame.CW.CW_8_11) && cw_mid == this.LastProcessFrame.CW.CW_MID)
                    {
                        _temp = this.LastProcessFrame;
                        this.LastProcessFrame = null; //使用完毕后销毁
                    }
                    else
                    {
                        this.LastProcessFrame = null; //使用完毕后销毁
                    }
                }
                else
                {
                    //等待LastProcessFrame 线程唤醒
                    for (int i = 0; i < 3; i++)
                    {
                        // Up to three waits of timout / 3, e.g. 500 ms each for 1500. Each pulse
                        // or timeout uses one try, and a mismatched frame is dropped before the
                        // next wait.
                        Monitor.Wait(this.LastProcessFrameLock, timout / 3);
                        if (this.LastProcessFrame != null)
                        {
                            if (cw8_11.Equals(this.LastProcessFrame.CW.CW_8_11) && cw_mid == this.LastProcessFrame.CW.CW_MID)
                            {
                                _temp = this.LastProcessFrame;
                                this.LastProcessFrame = null; //使用完毕后销毁
                                break;
                            }
                            else
                            {
                                this.LastProcessFrame = null; //使用完毕后销毁
                            }
                        }
                    }
                }
            }

            if (_temp != null)
            {
                // Fields are copied into a fresh T so the caller gets T's type, while the values
                // come from the plain BaseFrame the parser built.
                bf.CW = _temp.CW;
                bf.Serial_Mac = _temp.Serial_Mac;
                bf.Data_Len = _temp.Data_Len;
                bf.Data = _temp.Data;
                bf.CRC = _temp.CRC;
            }
            else
            {
                return null;
            }
            return bf;
        }
        /// <summary>
        /// 等待返回命令/数据帧
        /// </summary>
        /// <returns></returns>
        public BaseFrame WaitResponse(string commandID,int timout = DEFAULT_TIMOUT)
        {
            var frame_Send = (BaseFrame)Assembly.GetExecutingAssembly().CreateInstance("RFIDReaderAPI.Protocol.Frame_" + commandID);
            string cw8_11 = "";
            byte cw_mid = 255;
            // commandID is the type-name suffix: "0001_1D" splits into "0001" for CW_8_11 and "1D"
            // for CW_MID through StringToByte. Matching and waiting then follow WaitResponse<T>,
            // but a plain BaseFrame is returned.
            string fullname = commandID.ToString();
            try
            {
                var typeName = fullname.Split('_');
                cw8_11 = typeName[0];
                cw_mid = MyHelper.MyString.StringToByte(typeName[1])[0];
            }
            catch
            { }
            BaseFrame bf = new BaseFrame();
            BaseFrame _temp = null;
            //检查接收队列   该部分重要的地方是从旧数据里把对应的帧找出来返回
            lock (this.LastProcessFrameLock)
            {
                if (this.LastProcessFrame != null)
                {
                    if (cw8_11.Equals(this.LastProcessFrame.CW.CW_8_11) && cw_mid == this.LastProcessFrame.CW.CW_MID)
                    {
                        _temp = this.LastProcessFrame;
                        this.LastProcessFrame = null; //使用完毕后销毁
                    }
                    else
                    {
                        this.LastProcessFrame = null; //使用完毕后销毁
                    }
                }
                else
                {
                    for (int i = 0; i < 3; i++)
                    {
                        //等待LastProcessFrame 线程唤醒
                        Monitor.Wait(this.LastProcessFrameLock, timout / 3);
                        if (this.LastProcessFrame != null)
                        {
                            if ( cw8_11.Equals(this.LastProcessFrame.CW.CW_8_11) && cw_mid == this.LastProcessFrame.CW.CW_MID)
                            {
                                _temp = this.LastProcessFrame;
                                this.LastProcessFrame = null; //使用完毕后销毁
                                break;
                            }
                            else
                            {
                                this.LastProcessFrame = null; //使用完毕后销毁
                            }
                        }
                    }
                }
            }

            if (_temp != null)
            {
                bf.CW = _temp.CW;
                bf.Serial_Mac = _temp.Serial_Mac;
                bf.Data_Len = _temp.Data_Len;
                bf.Data = _temp.Data;
                bf.CRC = _temp.CRC;
            }
            else
            {
                return null;
            }
            return bf;
        }
        /// <summary>
        /// 通过缓冲区的完整协议帧数据，解释出来并传递信息
        /// </summary>
        /// <param name="bf"></param>
        public void ProcessUploadMsg(BaseFrame bf)
        {
            // Uploads are told apart by CW_8_11 and CW_MID. MIDs 0, 32 and 48 under "0010", and
            // 128 and 160 under "1011", carry one tag each, decoded as Tag_Model kinds 0 to 4. The
            // MID one higher (1, 33, 49, 129, 161) ends that read. Frames matching no branch are
            // ignored.
            if (bf.CW.CW_MID == 0 && bf.CW.CW_8_11.Equals("0010"))
            {
                //多标签访问指令回复帧(实时标签上传)
                ProcessCount++;
                Tag_Model tag = new Tag_Model(bf.Data, 0, this);
                // An IsContinue of 1 asks for an acknowledgement, sent back as Frame_0001_1D with
                // the tag's SerialNo.
                if (tag.IsContinue == 1)
                {
                    Frame_0001_1D bf_Sub = new Frame_0001_1D(tag.SerialNo);
                    this.SendSingleFrame(bf_Sub);
                }
                // With RFIDReader.IsLTUTemp set, a tag whose Result is nonzero is dropped and its
                // count undone.
                if (tag.Result != 0 && (RFIDReader.IsLTUTemp))
                {
                    ProcessCount--;
                    return;
                }
                tag.ReaderName = ConnectName;
                // Only this tag kind goes through the callback queue; the other kinds call
                // log.OutPutTags directly on the parser thread.
                this.AddCallBack(CallBackEnum.Tag, tag);
            }
            else if (bf.CW.CW_MID == 32 && bf.CW.CW_8_11.Equals("0010"))
            {
                //多标签访问指令回复帧(实时标签上传)
                ProcessCount++;
                Tag_Model tag = new Tag_Model(bf.Data, 1, this);
                if (tag.IsContinue == 1)
                {
                    Frame_0001_1D bf_Sub = new Frame_0001_1D(tag.SerialNo);
                    this.SendSingleFrame(bf_Sub);
                }
                tag.ReaderName = ConnectName;
                if (log != null) { log.OutPutTags(tag); }
            }
            else if (bf.CW.CW_MID == 48 && bf.CW.CW_8_11.Equals("0010"))
            {
                //多标签访问指令回复帧(实时标签上传)
                ProcessCount++;
                Tag_Model tag = new Tag_Model(bf.Data, 2, this);
                if (tag.IsContinue == 1)
                {
                    Frame_0001_1D bf_Sub = new Frame_0001_1D(tag.SerialNo);
                    this.SendSingleFrame(bf_Sub);
                }
                tag.ReaderName = ConnectName;
                if (log != null) { log.OutPutTags(tag); }
            }
            else if (bf.CW.CW_MID == 128 && bf.CW.CW_8_11.Equals("1011"))
            {
                //多标签访问指令回复帧(实时标签上传)
                ProcessCount++;
                Tag_Model tag = new Tag_Model(bf.Data, 3, this);
                tag.ReaderName = ConnectName;
                if (log != null) { log.OutPutTags(tag); }
            }
            else if (bf.CW.CW_MID == 160 && bf.CW.CW_8_11.Equals("1011"))
            {
                //多标签访问指令回复帧(实时标签上传)
                ProcessCount++;
                Tag_Model tag = new Tag_Model(bf.Data, 4, this);
                tag.ReaderName = ConnectName;
                if (log != null) { log.OutPutTags(tag); }
            }
            else if (bf.CW.CW_MID == 1 && bf.CW.CW_8_11.Equals("0010"))
            {
                // Each end-of-read frame queues TagOver, which CallBack turns into a pulse on
                // _6B_6CLock followed by OutPutTagsOver.
                this.AddCallBack(CallBackEnum.TagOver, new object());
            }
            else if (bf.CW.CW_MID == 33 && bf.CW.CW_8_11.Equals("0010"))
            {
                this.AddCallBack(CallBackEnum.TagOver, new object());
            }
            else if (bf.CW.CW_MID == 49 && bf.CW.CW_8_11.Equals("0010"))
            {
                this.AddCallBack(CallBackEnum.TagOver, new object());
            }
            else if (bf.CW.CW_MID == 129 && bf.CW.CW_8_11.Equals("1011"))
            {
                this.AddCallBack(CallBackEnum.TagOver, new object());
            }
            else if (bf.CW.CW_MID == 161 && bf.CW.CW_8_11.Equals("1011"))
            {
                this.AddCallBack(CallBackEnum.TagOver, new object());
            }
            else if (bf.CW.CW_MID == 0x12 && bf.CW.CW_8_11.Equals("0001"))
            {
                //心跳帧
                //AA 0020 00 12 00000000 07 53 
                var temp = new byte[4];
                // The first four data bytes are big-endian; reversing them before
                // BitConverter.ToInt32 gives the count on a little-endian host, e.g. 00 00 00 07
                // becomes 7. That count is echoed back in Frame_0001_12.
                Array.Copy(bf.Data, 0, temp, 0, 4);
                Array.Reverse(temp);
                int reRNum = BitConverter.ToInt32(temp, 0);//心跳帧成功计数
                BaseFrame bf_resp = new Frame_0001_12(reRNum);
                this.WriteDebugMsg("Rcv Heartbeats：" + MyHelper.MyString.ByteToString(bf.Data));
                this.SendSingleFrame(bf_resp);
                this.WriteDebugMsg("Send Heartbeats...");
            }
            else if (bf.CW.CW_MID == 0 && bf.CW.CW_8_11.Equals("0001"))
            {
                //GPIO START
                byte[] ec = new byte[8];
                // GPI start and end frames pass eight bytes from data offset 2 to GPI_Model; a
                // non-null ResponseNo is acknowledged with Frame_0001_6F.
                Array.Copy(bf.Data, 2, ec, 0, ec.Length);
                var gpi_m = new GPI_Model(0, ConnectName, bf.Data, ec, 0);
                this.WriteDebugMsg(bf.Data[0] + "-GPI Start: index=" + gpi_m.GpiIndex + " state=" + gpi_m.GpiState);
                if (this.log != null)
                {
                    this.log.GPIControlMsg(gpi_m);
                }
                if (gpi_m.ResponseNo != null)
                {
                    BaseFrame body_End = new Frame_0001_6F(gpi_m.ResponseNo);
                    this.SendSingleFrame(body_End);
                }
            }
            else if (bf.CW.CW_MID == 1 && bf.CW.CW_8_11.Equals("0001"))
            {
                ////GPIO END
                byte[] ee = new byte[8];
                Array.Copy(bf.Data, 2, ee, 0, ee.Length);
                var gpi_m = new GPI_Model(0, ConnectName, bf.Data, ee, 1);
                this.WriteDebugMsg(bf.Data[0] + "-GPI End: index=" + gpi_m.GpiIndex + " state=" + gpi_m.GpiState);
                if (this.log != null)
                {
                    this.log.GPIControlMsg(gpi_m);
                }
                if (gpi_m.ResponseNo != null)
                {
                    BaseFrame body_End = new Frame_0001_6F(gpi_m.ResponseNo);
                    this.SendSingleFrame(body_End);
                }
            }
            else if (bf.CW.CW_MID == 0 && bf.CW.CW_8_11.Equals("0111"))
            {
                ////GPIO TRI
                byte[] ed = new byte[8];
                // Trigger frames take their eight bytes from offset 3 and send no acknowledgement.
                Array.Copy(bf.Data, 3, ed, 0, ed.Length);
                var gpi_m = new GPI_Model(1, ConnectName, bf.Data, ed, 0);
                if (this.log != null)
                {
                    this.log.GPIControlMsg(gpi_m);
                }
            }
            else if (bf.CW.CW_MID == 0x54 && bf.CW.CW_8_11.Equals("0001"))
            {
                //扫描条码返回指令帧          
                string outStr = GetReturnStr(bf.Data);
                if (this.bCode != null)
                {
                    this.bCode.OutPutBarCode(outStr);
                }
            }
            else if(bf.CW.CW_MID == 0x51 && bf.CW.CW_8_11.Equals("0010"))  //Antenna-port-Protect event
            {
                var data_Index =(int)bf.Data[0];
                this.WriteDebugMsg(bf.Data[0] + "-Ant Protected: index=" + data_Index);
                // EventAntProtect has no case of its own in CallBack, so it reaches
                // log.EventUpload with the port index as parameter.
                this.AddCallBack(CallBackEnum.EventAntProtect, data_Index);
            }
            else if (bf.CW.CW_MID == 0x76 && bf.CW.CW_8_11.Equals("0001"))
            {
                //相机抓拍返回指令帧
                Camera_Model cam = new Camera_Model(this.ConnectName, bf.Data);
                if (this.log != null)
                {
                    this.log.CameraMsg(cam);
                }
            }
        }
        /// <summary>
        /// 字符串转换
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetReturnStr(byte[] Data)
        {
            string outStr = "";
            //Data.Length = 4(从2）+ 实际参数长度
            if (Data.Length > 3)
            {
                // Hex-encodes data bytes from index 4 on, two lowercase digits each: Data 00 00 00
                // 02 0A FF gives "0aff". Four bytes or fewer give an empty string.
                for (int i = 4; i < Data.Length; i++)
                {
                    outStr += System.Convert.ToString(Data[i], 16).PadLeft(2, '0');
                }
            }
            return outStr;
        }

        #region 每次询查的数据

        /// <summary>
        /// 添加当前读到的标签,该标签是此次询查读到的总标签。
        /// </summary>
        /// <param name="tag_6C"></param>
        public void AddTags(Tag_Model tag_6C)
        {
            // The key joins EPC and TID, so the same EPC with a different TID is kept as a
            // separate tag; for a repeated key the first tag stays.
            var key = tag_6C.EPC + "|" + tag_6C.TID;
            if (!dic_NowTags.ContainsKey(key))
            {
                dic_NowTags.Add(key, tag_6C);
            }
        }
        /// <summary>
        /// 清空标签数据 一次询查的数据
        /// </summary>
        public void ClearTagData()
        {
            // Clears the current read's tags and resets ProcessCount together under the
            // dictionary's lock.
            lock (dic_NowTags)//加锁
            {
                dic_NowTags.Clear();
                this.ProcessCount = 0;
            }
        }
        #endregion

        #region CallBack
        /// <summary>
        /// 增加结果回调
        /// </summary>
        /// <param name="type"></param>
        /// <param name="param"></param>
        public void AddCallBack(CallBackEnum type, object param)
        {
            // Wraps the item and enqueues it under CallBackQueueLock; the pulse wakes the
            // ProcessCallBack thread if it is waiting on an empty queue.
            CallBackModel cbModel = new CallBackModel();
            cbModel.CallBackType = type;
            cbModel.CallBackParam = param;
            lock (CallBackQueueLock)
            {
                CallBackQueue.Enqueue(cbModel);
                Monitor.Pulse(CallBackQueueLock);
            }
        }
        /// <summary>
        /// 结果回调
        /// </summary>
        /// <param name="callBack"></param>
        public void CallBack(CallBackModel callBack)
        {
            switch (callBack.CallBackType)
            {
                case CallBackEnum.Tag:
                    Tag_Model tm = callBack.CallBackParam as Tag_Model;
                    if (tm != null && this.log != null)
                    {
                        this.log.OutPutTags(tm);
                    }
                    break;
                case CallBackEnum.TagOver:
                    // The pulse wakes one thread waiting on _6B_6CLock for the end of a read; with
                    // no waiter, the pulse has no effect.
                    lock (this._6B_6CLock)
                    {
                        Monitor.Pulse(this._6B_6CLock);
                    }
                    if (this.log != null)
                    {
                        this.log.OutPutTagsOver();
                    }
                    break;
                case CallBackEnum.CommandRec:
                    BaseFrame bf = callBack.CallBackParam as BaseFrame;
                    if (bf != null)
                    {
                        lock (LastProcessFrameLock)
                        {
                            // A new response replaces any not yet taken, so only the latest
                            // command response can be matched; the pulse wakes a waiting
                            // WaitResponse.
                            LastProcessFrame = bf;                       
                            Monitor.Pulse(LastProcessFrameLock);
                        }
                    }
                    break;
                // Any type without its own case is passed with its parameter to log.EventUpload.
                default: //如果未定义上传类型
                    if (this.log != null)
                    {
                        this.log.EventUpload(callBack.CallBackType, callBack.CallBackParam);
                    }
                    break;
            }
        }
        public void ProcessCallBack()
        {
            // Single consumer thread: items are handled one at a time in queue order, so a slow
            // user callback delays later tags and command responses too.
            new Thread(delegate(object o)
            {
                while (this.IsStartReceive)
                {
                    // The queue lock is released before CallBack runs, so AddCallBack on the
                    // parser thread does not wait for the user callback to return.
                    {
                        try
                        {
                            CallBackModel cbm = null;
                            lock (CallBackQueueLock)
                            {
                                if (CallBackQueue.Count > 0)
                                {
                                    cbm = CallBackQueue.Dequeue() as CallBackModel;
                                }
                                else
                                {
                                    // Monitor.Wait releases
                                    // CallBackQueueLock. The continue then checks IsStartReceive
                                    // again after waking.
                                    Monitor.Wait(this.CallBackQueueLock);
                                    continue;
                                }
                            }
                            if (cbm != null)
                            {
                                this.CallBack(cbm);
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception from a callback is logged and the loop moves on to the
                            // next item.
                            WriteDebugMsg("process queue exception：" + ex.Message);
                        }
                    }
                }
            }) { IsBackground = true }.Start();
        }
        #endregion
        #endregion

        public void Dispose()
        {
            // Wakes one thread waiting on each lock so it rechecks IsStartReceive; the loops exit
            // only if that flag is already false, as CloseConnect sets it. The 100 ms sleep gives
            // them time to leave.
            lock (this.CallBackQueueLock)
            {
                Monitor.Pulse(this.CallBackQueueLock);
            }
            lock (this.LockReceiveBuffer)
            {
                Monitor.Pulse(this.LockReceiveBuffer);
            }
            Thread.Sleep(100);
        }
    }

}
