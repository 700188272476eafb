using System;
using RFIDReaderAPI.MyConnect;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Models
{
    /// <summary>
    /// 标签数据模型: one tag report, decoded from the DATA of an upload frame.
    ///
    /// Body layout (all multi-byte numbers big-endian, as everywhere in the protocol):
    ///   type 0  6C tag       (0x12/0x00)  LEN U16 | EPC LEN bytes | PC U16 | ANT U8 | params
    ///   type 1  6B tag       (0x12/0x20)  LEN U16 | UID LEN bytes |          ANT U8 | params
    ///   type 2  GB tag       (0x12/0x30)  as type 0 (UII in place of EPC)
    ///   type 3  module tag   (0x1B/0x80)  as type 0
    ///   type 4  module batch (0x1B/0xA0)  as type 0, one frame per tag of the batch
    /// ANT is the antenna number, 1 to 24 (antennas 9-24 are the ones a read asks for with the
    /// extra-antenna option 0A). The 6B UID is reported as EPC.
    /// params: zero or more of PID U8 | LEN U16 | LEN bytes, to the end of DATA. The data that
    /// a read option asks for comes back under the option's own id:
    ///   0x02 TID                          (option 2)
    ///   0x03 user data, 0x04 reserved data, 0x09 EPC-bank data (options 3, 4, 9)
    ///   0x07, 0x08, 0x0C, 0x10, 0x16 sensor and temperature data (same options)
    /// and two ids carry the state of the report:
    ///   0x20 Result, 1 byte: 0 = the requested data was read, else the failure code
    ///   0x21 serial number of a tag from the reader's breakpoint cache: the host acknowledges
    ///        it with Frame_0001_1D(serial number) (IsContinue = 1)
    /// Ids this class does not keep (sensor data) are skipped by their length, as are unknown ids.
    /// Example, EPC 3000 1234, PC 3000, antenna 2, TID E200: 00 04 30 00 12 34 30 00 02 02 00 02 E2 00
    /// </summary>
    public class Tag_Model
    {
        private const byte PID_TID = 0x02;
        private const byte PID_USER = 0x03;
        private const byte PID_RESERVED = 0x04;
        private const byte PID_EPCDATA = 0x09;
        private const byte PID_RESULT = 0x20;
        private const byte PID_SERIALNO = 0x21;

        /// <summary>
        /// 读写器名称（连接ID）
        /// </summary>
        public string ReaderName { get; set; }
        /// <summary>
        /// EPC（6B标签为UID），16进制
        /// </summary>
        public string EPC { get; set; }
        /// <summary>
        /// TID，16进制，未读取时为空
        /// </summary>
        public string TID { get; set; }
        /// <summary>
        /// 用户区数据，16进制，未读取时为空
        /// </summary>
        public string UserData { get; set; }
        /// <summary>
        /// 保留区数据，16进制，未读取时为空
        /// </summary>
        public string ReservedData { get; set; }
        /// <summary>
        /// EPC区数据，16进制，未读取时为空
        /// </summary>
        public string EPCData { get; set; }
        /// <summary>
        /// 读取结果，0成功
        /// </summary>
        public byte Result { get; set; }
        /// <summary>
        /// 1：断点缓存标签，需用流水号应答
        /// </summary>
        public int IsContinue { get; set; }
        /// <summary>
        /// 数据流水号
        /// </summary>
        public byte[] SerialNo { get; set; }
        /// <summary>
        /// 天线号 1-24
        /// </summary>
        public int ANT_NUM { get; set; }
        /// <summary>
        /// 读取次数
        /// </summary>
        public long TotalCount { get; set; }
        public long ANT1_COUNT { get; set; }
        public long ANT2_COUNT { get; set; }
        public long ANT3_COUNT { get; set; }
        public long ANT4_COUNT { get; set; }
        public long ANT5_COUNT { get; set; }
        public long ANT6_COUNT { get; set; }
        public long ANT7_COUNT { get; set; }
        public long ANT8_COUNT { get; set; }
        public long ANT9_COUNT { get; set; }
        public long ANT10_COUNT { get; set; }
        public long ANT11_COUNT { get; set; }
        public long ANT12_COUNT { get; set; }
        public long ANT13_COUNT { get; set; }
        public long ANT14_COUNT { get; set; }
        public long ANT15_COUNT { get; set; }
        public long ANT16_COUNT { get; set; }
        public long ANT17_COUNT { get; set; }
        public long ANT18_COUNT { get; set; }
        public long ANT19_COUNT { get; set; }
        public long ANT20_COUNT { get; set; }
        public long ANT21_COUNT { get; set; }
        public long ANT22_COUNT { get; set; }
        public long ANT23_COUNT { get; set; }
        public long ANT24_COUNT { get; set; }
        /// <summary>
        /// GPI通道门：读取时间
        /// </summary>
        public DateTime GPIReadTime { get; set; }
        /// <summary>
        /// GPI通道门：进出方向
        /// </summary>
        public int GPIInOrOut { get; set; }

        public Tag_Model()
        {
            EPC = "";
            TID = "";
            UserData = "";
            ReservedData = "";
            EPCData = "";
        }

        /// <summary>
        /// A body shorter than its lengths say throws; the connection's parser catches it.
        /// </summary>
        public Tag_Model(byte[] data, int type, BaseConnect conn)
            : this()
        {
            if (conn != null)
            {
                ReaderName = conn.ConnectName;
            }
            int pos = 0;
            int len = Helper_Protocol.ReverseBytesToU16(data, pos);
            pos += 2;
            if (pos + len > data.Length)
            {
                throw new ArgumentException("Tag_Model: EPC length " + len);
            }
            EPC = MyString.ByteToString(data, pos, len);
            pos += len;
            if (type != 1)
            {
                pos += 2;   // PC
            }
            ANT_NUM = data[pos++];
            TotalCount = 1;
            SetAntCount(ANT_NUM);

            while (pos < data.Length)
            {
                byte pid = data[pos];
                len = Helper_Protocol.ReverseBytesToU16(data, pos + 1);
                pos += 3;
                if (pos + len > data.Length)
                {
                    throw new ArgumentException("Tag_Model: parameter " + pid + " length " + len);
                }
                byte[] value = new byte[len];
                Array.Copy(data, pos, value, 0, len);
                pos += len;
                switch (pid)
                {
                    case PID_TID:
                        TID = MyString.ByteToString(value);
                        break;
                    case PID_USER:
                        UserData = MyString.ByteToString(value);
                        break;
                    case PID_RESERVED:
                        ReservedData = MyString.ByteToString(value);
                        break;
                    case PID_EPCDATA:
                        EPCData = MyString.ByteToString(value);
                        break;
                    case PID_RESULT:
                        Result = len > 0 ? value[0] : (byte)0;
                        break;
                    case PID_SERIALNO:
                        SerialNo = value;
                        IsContinue = 1;
                        break;
                }
            }
        }

        private void SetAntCount(int ant)
        {
            switch (ant)
            {
                case 1: ANT1_COUNT = 1; break;
                case 2: ANT2_COUNT = 1; break;
                case 3: ANT3_COUNT = 1; break;
                case 4: ANT4_COUNT = 1; break;
                case 5: ANT5_COUNT = 1; break;
                case 6: ANT6_COUNT = 1; break;
                case 7: ANT7_COUNT = 1; break;
                case 8: ANT8_COUNT = 1; break;
                case 9: ANT9_COUNT = 1; break;
                case 10: ANT10_COUNT = 1; break;
                case 11: ANT11_COUNT = 1; break;
                case 12: ANT12_COUNT = 1; break;
                case 13: ANT13_COUNT = 1; break;
                case 14: ANT14_COUNT = 1; break;
                case 15: ANT15_COUNT = 1; break;
                case 16: ANT16_COUNT = 1; break;
                case 17: ANT17_COUNT = 1; break;
                case 18: ANT18_COUNT = 1; break;
                case 19: ANT19_COUNT = 1; break;
                case 20: ANT20_COUNT = 1; break;
                case 21: ANT21_COUNT = 1; break;
                case 22: ANT22_COUNT = 1; break;
                case 23: ANT23_COUNT = 1; break;
                case 24: ANT24_COUNT = 1; break;
            }
        }
    }
}
