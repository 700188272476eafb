/*
 * Opens and configures a serial port through kernel32 calls instead of System.IO.Ports. The
 * constructor parses "PORT:baud:parity:data:stop" into public fields. Open creates a device handle
 * and applies timeouts and a DCB built from those fields, and Write, Read, ClearPortData and Close
 * then work synchronously on that handle. OpenConnect calls Open before starting the background
 * loops, and CloseConnect closes the handle; SendSingleFrame always returns false and StartReceive
 * does nothing here.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RFIDReaderAPI.Protocol;
namespace RFIDReaderAPI.MyConnect
{
    public class SerialConnect_WINAPI : BaseConnect
    {
        /// <summary>
        /// Field order matches the Win32 COMMTIMEOUTS layout of five 32-bit values, which the
        /// by-ref calls below depend on.
        /// </summary>
        private struct COMMTIMEOUTS
        {
            public Int32 ReadIntervalTimeout;
            public Int32 ReadTotalTimeoutMultiplier;
            public Int32 ReadTotalTimeoutConstant;
            public Int32 WriteTotalTimeoutMultiplier;
            public Int32 WriteTotalTimeoutConstant;
        }
        /// <summary>
        /// Each flag field here is a full int placed after the native fields, so only flags carries
        /// the native bit-field packing that the comments describe.
        /// </summary>
        public struct DCB
        {
            public int DCBlength;
            public int BaudRate;
            public uint flags;
            public UInt16 wReserved; //要求为0
            public UInt16 XonLim; //输入缓冲区中可用于接受XON字符的最小字节数
            public UInt16 XoffLim;    //输入缓冲区中可用于接受的最小未占用字节数
            public Byte ByteSize; //端口当前使用的数据位数，范围为[5，8]
            public Byte Parity; //端口当前使用的奇偶模式
            public Byte StopBits;//端口当前使用的终止位数
            public char XonChar; //传输和接受XON字符
            public char XoffChar;    //传输和接受XOFF字符

            //以下的属性参数主要用来表示接受错误和接收数据事件发生时被替代的字节
            public char ErrorChar;//用来替代错误的字节
            public char EofChar;  //用来替代数据的字节
            public char EvtChar;  //要发送的事件字节
            public UInt16 wReserved1; //未使用，要求为0
            public int fBinary; //: 1;
            public int fParity; //: 1;
            public int fOutxCtsFlow; //: 1;
            public int fOutxDsrFlow; //: 1;
            public int fDtrControl; //: 2;
            public int fDsrSensitivity; //: 1;
            public int fTXContinueOnXoff; //: 1;
            public int fOutX; //: 1;
            public int fInX; //: 1;
            public int fErrorChar; //: 1;
            public int fNull; //: 1;
            public int fRtsControl; //: 2;
            public int fAbortOnError; //: 1;
            public int fDummy2; //: 17;
        }
        [DllImport("kernel32.dll")]
        private static extern int CreateFile(string lpFileName,
                UInt32 dwDesiredAccess,
                int dwShareMode,
                int lpSecurityAttributes,
                int dwCreationDisposition,
                int dwFlagsAndAttributes,
                int hTemplateFile);

        [DllImport("kernel32.dll")]
        private static extern bool GetCommState(int hFile, ref DCB lpDCB);

        //设置BaudRate=波特率,ByteSize=数据位,Parity=校验位,StopBits=停止位
        [DllImport("kernel32.dll")]
        private static extern bool BuildCommDCB(string lpDef, ref DCB lpDCB);
        [DllImport("kernel32.dll")]
        private static extern bool SetCommState(int hFile, ref DCB lpDCB);

        [DllImport("kernel32.dll")]
        private static extern bool GetCommTimeouts(int hFile, ref COMMTIMEOUTS lpCommTimeouts);

        [DllImport("kernel32.dll")]
        private static extern bool SetCommTimeouts(int hFile, ref COMMTIMEOUTS lpCommTimeouts);

        /// <summary>
        /// Passed zeroed to ReadFile and WriteFile. Because Open creates the handle without the
        /// overlapped flag, those calls complete synchronously.
        /// </summary>
        struct OVERLAPPED
        {
            public int Internal;
            public int InternalHigh;
            public int Offset;
            public int OffsetHigh;
            public int hEvent;
        }

        [DllImport("kernel32.dll")]
        private static extern bool ReadFile(int hFile, byte[] lpBuffer, int nNumberOfBytesToRead, ref int lpNumberOfBytesRead
                , ref OVERLAPPED lpOverlapped);   //此处第二个参数bytes[]不能用string代替

        [DllImport("kernel32.dll")]
        private static extern bool WriteFile(int hFile, byte[] lpBuffer, int nNumberOfBytesToWrite, ref int lpNumberOfBytesWritten, ref OVERLAPPED lpOverlapped
            );

        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        static extern bool FlushFileBuffers(int hFile);

        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        static extern bool PurgeComm(int hFile, uint dwFlags);

        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(int hObject);

        [DllImport("kernel32.dll")]
        private static extern UInt32 GetLastError();


        /// <summary>
        /// 构造函数
        /// </summary>

        public SerialConnect_WINAPI()
        {

        }


        /// <summary>
        /// Applies the same defaulting as the 485 connection, so "COM3:9600" gets ":n:8:1" appended
        /// before Init parses it. The parameterless constructor skips Init, so PortNum and the
        /// other fields must be set before Open.
        /// </summary>
        public SerialConnect_WINAPI(string portParam = "COM1:115200")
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
        /// COM12：端口号, 9600：波特率, "N": 校验, 8: 数据位, 1：停止位
        ///E: 偶校验; O：奇校验; M：Mark校验; S：Space校验
        ///9600, 8, n, 1，  9600:波特率, 8: 数据位, N: 校验, 1：停止位
        /// </summary>
        /// <param name="portParam"></param>
        private void Init(string portParam = "COM1:115200:n:8:1")
        {
            try
            {
                // All five fields are required. A missing field, an unknown parity letter or an
                // unparsable number throws and is rewrapped with its message only.
                string[] portParam_Array = portParam.Split(':');

                // Parity letters are case-sensitive here.
                Dictionary<string, byte> dic_Parity = new Dictionary<string, byte>() { { "n", 0 }, { "o", 1 }, { "e", 2 }, { "m", 3 }, { "s", 4 } };

                PortNum = portParam_Array[0];
                BaudRate = Int32.Parse(portParam_Array[1]);
                // Codes 0 to 4 are the Win32 values for none, odd, even, mark and space parity,
                // which Open copies into the DCB.
                Parity = dic_Parity[portParam_Array[2]];
                ByteSize = Byte.Parse(portParam_Array[3]);
                // StopBits holds the DCB code: one stop bit is 0, other parsed numbers are copied as is.
                StopBits = Byte.Parse(portParam_Array[4]) == 1 ? (Byte)0 : Byte.Parse(portParam_Array[4]);

            }
            catch (Exception e)
            {
                throw new Exception("SerialConnect_WINAPI-Init()发现异常:" + e.Message);
            }
        }

        public string PortNum;      //当前链接的端口

        public Int32 BaudRate;      // 当前连接的波特率

        public Byte ByteSize;       // 一组传输的位个数

        public Byte Parity;     //奇偶校验方式

        public Byte StopBits;       // 停止位

        /// <summary>
        /// Stays 0 unless the caller sets it; Open copies it into ReadTotalTimeoutConstant.
        /// </summary>
        public Int32 ReadTimeout;       //读操作的 超时时间

        /// <summary>
        /// Set by Open only after SetCommState succeeds, and cleared by Close; IsConnected reports
        /// it.
        /// </summary>
        public bool Opened = false;     // 标志 是否 已经 打开 端口

        public override bool IsConnected()
        {
            return Opened;
        }

        /// <summary>
        /// -1 means no handle. Write, Read, ClearPortData and Close check for it before use.
        /// </summary>
        private int hComm = -1;     // 通讯端口设备的句柄

        private const UInt32 GENERIC_READ = 0x80000000;

        private const UInt32 GENERIC_WRITE = 0x40000000;

        private const int OPEN_EXISTING = 3;

        private const int INVALID_HANDLE_VALUE = -1;




        /// <summary>
        /// 打开持续性活动串口
        /// </summary>
        /// <returns>打开成功与否:成功true，失败false</returns>
        public override bool OpenConnect()
        {
            try
            {
                if (!Open()) return false;
                StartReceive();
                StartProcess();
                ProcessCallBack();
                WriteDebugMsg("打开串口成功！");
                return true;
            }
            catch (Exception e)
            {
                WriteDebugMsg("SerialConnect_WINAPI-OpenPort()发现异常:" + e.Message);
            }
            return false;

        }

        public override void CloseConnect()
        {
            receiveBufferManager.Dispose();
            Close();
            this.Dispose();
        }
        /// <summary>
        /// 打开通讯端口
        /// </summary>
        /// <returns>成功返回true</returns>
        public bool Open()
        {
            // Both structs are filled from the driver by GetCommTimeouts and GetCommState, so any
            // field not set below keeps the driver's value. The device path gets the \\.\ prefix
            // that Win32 needs for ports such as COM10. Share mode 0 opens the port exclusively,
            // and flags 0 make every read and write synchronous.
            DCB p_DCB = new DCB();
            COMMTIMEOUTS p_TimeOuts = new COMMTIMEOUTS();

            // 尝试打开通讯端口
            hComm = CreateFile("\\\\.\\" + this.PortNum, GENERIC_READ | GENERIC_WRITE, 0,
                 0, OPEN_EXISTING, 0, 0);

            // 打开失败，退出
            if (hComm == INVALID_HANDLE_VALUE) return false;

            // 设置 通讯超时参数
            GetCommTimeouts(hComm, ref p_TimeOuts);
            // The read timeout is a flat ReadTimeout with no per-byte part. Both write values are
            // 0, which in Win32 means writes have no total timeout.
            p_TimeOuts.ReadTotalTimeoutConstant = ReadTimeout;
            p_TimeOuts.ReadTotalTimeoutMultiplier = 0;
            p_TimeOuts.WriteTotalTimeoutMultiplier = 0;
            p_TimeOuts.WriteTotalTimeoutConstant = 0;
            SetCommTimeouts(hComm, ref p_TimeOuts);//带超时参数

            GetCommState(hComm, ref p_DCB);
            p_DCB.fOutxCtsFlow = 524800;
            p_DCB.BaudRate = BaudRate;
            // flags is rebuilt from zero, so every flow-control and error bit read by GetCommState
            // is cleared. Only fBinary, and fParity when parity is used, end up set.
            p_DCB.flags = 0;
            p_DCB.flags |= 0x0001;//fbinary设置为true时必须给flags赋值0x01按照MSDN说明必须如此。

            // Any parity code other than none also turns on parity checking, bit 0x0002 of flags.
            if (Parity > 0)
            {
                p_DCB.flags |= 0x0002;
            }
            p_DCB.Parity = this.Parity;
            p_DCB.ByteSize = this.ByteSize;
            p_DCB.StopBits = this.StopBits;
            p_DCB.fOutxCtsFlow = 524800;
            // 应用参数设置
            if (!SetCommState(hComm, ref p_DCB)) return false;

            //打开端口，并将状态设置为true;
            this.Opened = true;
            return true;
        }
        /// <summary>
        /// 写串口信息
        /// </summary>
        /// <param name="WriteBytes">写入信息</param>
        /// <returns>写入长度</returns>
        public int Write(byte[] WriteBytes)
        {
            // Returns the count WriteFile reports, or 0 when no handle is open.
            if (hComm != -1)
            {
                OVERLAPPED n_OverLapped = new OVERLAPPED();
                int n_BytesWritten = 0;//成功写入的数据数量

                // 写数据给通讯端口
                WriteFile(hComm, WriteBytes, WriteBytes.Length, ref n_BytesWritten, ref n_OverLapped);//写数据

                return n_BytesWritten;
            }
            return 0;
        }

        /// <summary>
        /// 读串口信息方式 
        /// </summary>
        /// <param name="NumBytes">长度</param>
        /// <returns>读取返回数据</returns>
        public byte[] Read(int NumBytes)
        {
            byte[] bRes = new byte[NumBytes];
            if (hComm != -1)//串口文件有开启。
            {
                // 跟写类似，执行从端口读取数据的同步操作
                OVERLAPPED n_OverLapped = new OVERLAPPED();
                int n_BytesRead = 0;
                ReadFile(hComm, bRes, NumBytes, ref n_BytesRead, ref n_OverLapped);

                //返回实际读取的长度
                byte[] newRes = new byte[n_BytesRead];
                // The result is trimmed to the bytes actually read, so an empty array means
                // nothing arrived before the read returned.
                Array.Copy(bRes, newRes, n_BytesRead);
                return newRes;
            }
            return new byte[0];
        }
        /// <summary>
        /// 清除串口缓冲区
        /// </summary>
        /// <returns></returns>
        public bool ClearPortData()
        {
            if (hComm != -1)//通讯串口已经开启。
            {
                // 0x0008 and 0x0004 are PURGE_RXCLEAR and PURGE_TXCLEAR. Both driver buffers are
                // emptied without aborting pending operations.
                return PurgeComm(hComm, 0x0008 | 0x0004);
            }
            return false;
        }

        //关闭当前的串口,通过 关闭串口文件handle
        public bool Close()
        {
            // Closes the handle and marks the port closed. Returns false only when no handle was
            // ever created.
            if (hComm != -1)
            {
                CloseHandle(hComm);
                Opened = false;
                return true;
            }
            return false;
        }

        public override bool SendSingleFrame(BaseFrame frame)
        {
            return false;
        }

        public override void StartReceive()
        {
          
        }
    }
}
