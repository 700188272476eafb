/*
 * Builds and parses two kinds of byte frames for the reader. The first is a custom frame: the 0xAA
 * head, a 2-byte control word, an optional connection byte, a big-endian data length, the data and
 * a 2-byte CRC. The second is a Modbus request or response frame. Subclasses set CW, Data and
 * Data_Len in their constructors, and GetFreamData(bool) then serializes those fields and stores
 * the CRC input and the CRC. The byte[] constructor does the reverse, and CheckCRC compares the
 * stored CRC with one recomputed from the stored bytes. GetReturnData is the virtual hook that
 * subclasses override to turn Data into text, and the protected helpers convert integers to and
 * from high-byte-first arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Resources;
using Modbus.Utility;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 用户层协议，基类：BaseFrame
    /// </summary>
    public class BaseFrame
    {
        #region 通用帧头字节 MID及数据解析
        /// <summary>
        /// 用户层协议，第1个字节总是AA
        /// </summary>
        public const byte _Head = 0xAA;
        /// <summary>
        /// 语言类型。0=中文、1=英文、2=Polish
        /// </summary>
        public static int LanguageType = 1;

        /// <summary>
        /// Parsed from bytes 1–2 by the byte[] constructor and written right after the head by
        /// GetFreamData(bool). A subclass must assign it before GetFreamData, because that method
        /// calls CW.GetBytes() without a null check.
        /// </summary>
        private ControlWord _CW;
        /// <summary>
        /// 控制字，用于填充第2和第3个字节
        /// 第2个字节保留，目前总是0x00
        /// 第3个字节，MID，用于区分报文ID
        /// </summary>
        public ControlWord CW
        {
            get { return _CW; }
            set { _CW = value; }
        }
        /// <summary>
        /// Goes on the wire only when CW_13 is "1" while parsing, or when GetFreamData is called
        /// with _Is585 true. Otherwise it stays 0 and is skipped.
        /// </summary>
        private byte _Serial_Mac;
        /// <summary>
        /// 连接标识，扩展用
        /// </summary>
        public byte Serial_Mac
        {
            get { return _Serial_Mac; }
            set { _Serial_Mac = value; }
        }
        /// <summary>
        /// GetFreamData writes this value as given and does not derive it from Data, so
        /// constructors set it to Data.Length. When parsing, it is read from the frame and decides
        /// how many Data bytes are copied.
        /// </summary>
        private UInt16 _Data_Len;
        /// <summary>
        /// 数据长度，用于填充2个字节（先高字节，再低字节）
        /// </summary>
        public UInt16 Data_Len
        {
            get { return _Data_Len; }
            set { _Data_Len = value; }
        }
        private byte[] _Data;
        /// <summary>
        /// 数据，用于填充DATA LEN字节数的数据
        /// </summary>
        public byte[] Data
        {
            get { return _Data; }
            set { _Data = value; }
        }
        /// <summary>
        /// Holds the two CRC bytes, either taken from the frame when parsing or computed by
        /// GetFreamData(bool).
        /// </summary>
        private byte[] _CRC;
        /// <summary>
        /// CRC效验，填充2个字节（先高字节，再低字节）
        /// </summary>
        public byte[] CRC
        {
            get { return _CRC; }
            set { _CRC = value; }
        }
        /// <summary>
        /// Holds the bytes covered by the CRC: everything after the 0xAA head, up to but not
        /// including the two CRC bytes. It is set by the byte[] constructor and by
        /// GetFreamData(bool), and CheckCRC needs one of them to have run.
        /// </summary>
        private byte[] _CRCData;
        /// <summary>
        /// Set only by the byte[] constructor or the setter; GetFreamData returns a new array
        /// without storing it here.
        /// </summary>
        private byte[] _FreamData;
        /// <summary>
        /// 整帧数据
        /// </summary>
        public byte[] FreamData
        {
            get { return _FreamData; }
            set { _FreamData = value; }
        }
        /// <summary>
        /// 检查CRC是否正确
        /// </summary>
        /// <returns></returns>
        public bool CheckCRC()
        {
            // Returns false when nothing has been parsed or built yet. Otherwise it recomputes the
            // CRC of _CRCData with the helper and compares the result with the two stored bytes.
            if (_CRCData != null && _CRC != null)
            {
                byte[] realCRC = MyHelper.Helper_Protocol.CRC16_8005(_CRCData, _CRCData.Length);
                if (MyHelper.Helper_Protocol.EqualsByteArray(realCRC, _CRC))
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// 错误码字典<字节码,说明>，仅适用通用帧头
        /// </summary>
        public static Dictionary<byte, string> ERROR_DICTIONARY = new Dictionary<byte, string>
        {
            {0x00,"Class Code Error"},
            {0x01,"Error Code1"},
            {0x02,"Error Code2"},
            {0x03,"Error Code3"},
            {0x04,"Error Code4"},
            {0x05,"Error Code5"},
            {0x06,"Error Code6"},
            {0x07,"Error Code7"},
            {0x08,"undefind"},
        };

        /// <summary>
        /// Runs once, before any use of BaseFrame. Because the class has an explicit static
        /// constructor, it runs before any read or write of LanguageType, so the check here always
        /// sees the initial value 1.
        /// </summary>
        static BaseFrame()
        {
            if (LanguageType == 1)
            {
                for (int i = 1; i < ERROR_DICTIONARY.Keys.Count; i++)
                {
                    try
                    {
                        RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("BaseFrame_" + i);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public BaseFrame()
        {

        }

        /// <summary>
        /// Does nothing with param, so every field keeps its default.
        /// </summary>
        public BaseFrame(string param)
        {

        }
        /// <summary>
        /// 构造函数，获取控制字、数据长度、数据部分和CRC效验部分数据
        /// </summary>
        /// <param name="data"></param>
        public BaseFrame(byte[] data)
        {
            // Expected layout: [0] head (not checked), [1..2] control word, an optional connection
            // byte, a 2-byte big-endian length, Data_Len data bytes, then 2 CRC bytes. Any
            // failure, such as a null array or a length larger than the bytes present, is rethrown
            // as a plain Exception with a fixed message. The CRC is not checked here.
            try
            {
                _FreamData = data;
                //截取出CRC部分的数据
                _CRCData = new byte[data.Length - 3];
                // Copies Length-3 bytes starting at index 1, which is everything except the head
                // and the trailing two CRC bytes. For example, the 9-byte frame AA c0 c1 00 02 d0
                // d1 r0 r1 gives the 6 bytes c0..d1. The size comes from the total length, not
                // from the length field.
                Array.Copy(data, 1, _CRCData, 0, _CRCData.Length);

                //1、解析控制字
                byte[] byte_cw = new byte[2];
                Int32 index = 1;
                Array.Copy(data, index, byte_cw, 0, 2); index += 2;
                // Byte 1 becomes the flag bit strings and byte 2 becomes the MID.
                _CW = new ControlWord(byte_cw);

                //2、连接标识
                if (_CW.CW_13 == "1")
                {
                    // The connection byte is present only when bit 5 of byte 1 is set, and it
                    // moves every later field one position along.
                    _Serial_Mac = data[index]; index++;
                }

                //3、数据长度
                byte[] byte_data_len = new byte[2];
                Array.Copy(data, index, byte_data_len, 0, 2);
                // Reverses the big-endian wire bytes so that BitConverter on a little-endian host
                // reads them correctly; 00 02 becomes 2.
                Array.Reverse(byte_data_len);
                _Data_Len = BitConverter.ToUInt16(byte_data_len, 0);
                index += 2;

                //4、数据
                this.Data = new byte[_Data_Len];
                // Data is sized from the length field, so a length of 0 gives an empty array, not
                // null.
                Array.Copy(data, index, _Data, 0, _Data_Len);
                index += _Data_Len;

                //5、CRC
                _CRC = new byte[2];
                // The CRC is read right after the data, wherever the length field places it, not
                // from the end of the array.
                Array.Copy(data, index, _CRC, 0, 2);
            }
            catch
            {
                throw new Exception("BaseFrame(byte[] data),Error！");
            }
        }
        /// <summary>
        /// 获取整帧数据，_Is585=是否含有连接标识
        /// </summary>
        /// <param name="_Is585"></param>
        /// <returns></returns>
        public byte[] GetFreamData(bool _Is585)
        {
            // Serializes the current fields in wire order and returns a new array. _Is585 and
            // CW.CW_13 are set independently, and they must agree for BaseFrame(byte[]) to find
            // the length field when it parses the result back.
            byte[] result = null;
            try
            {
                List<byte> list = new List<byte>();
                //1、头 
                list.Add(_Head);
                //2、控制字
                list.AddRange(this.CW.GetBytes());

                //3、自定义
                if (_Is585)
                {
                    list.Add(this._Serial_Mac);
                }

                //4、数据长度
                byte[] data_len = BitConverter.GetBytes(this.Data_Len);
                // BitConverter gives host byte order, so reversing yields high byte first on a
                // little-endian host; for example, Data_Len 0x0102 is written as 01 02.
                Array.Reverse(data_len);
                list.AddRange(data_len);

                //5、数据
                if (_Data != null)
                {
                    // A null Data adds nothing, so Data_Len 0 without _Is585 gives a 7-byte frame:
                    // head, 2 control bytes, 2 length bytes and 2 CRC bytes.
                    list.AddRange(_Data);
                }

                //6、生成CRC，将CRC的[1:count-1]部分数据放到数组_CRCData中
                result = list.ToArray();
                // The CRC covers every byte after the head. Both fields are kept so that CheckCRC
                // also works on a frame that was built rather than parsed.
                _CRCData = new byte[result.Length - 1];
                Array.Copy(result, 1, _CRCData, 0, _CRCData.Length);
                _CRC = MyHelper.Helper_Protocol.CRC16_8005(_CRCData, _CRCData.Length);
                list.AddRange(_CRC);

                result = list.ToArray();
            }
            catch (Exception)
            {
                // Every failure, including a null CW, surfaces with this one message.
                throw new Exception("GetFreamData() Error！");
            }
            return result;
        }
        /// <summary>
        /// 通过命令帧数据的方式，获取结果。CMD+Data
        /// </summary>
        /// <returns></returns>
        public virtual string GetReturnData()
        {

            // Renders Data through MyHelper.MyString.ByteToString; any exception during the
            // conversion is swallowed and "" is returned.
            string returnStr = "";
            try
            {
                returnStr = MyHelper.MyString.ByteToString(this._Data);
            }
            catch { }

            return returnStr;
        }
        /// <summary>
        /// 解析命令帧[]内的字符串参数
        /// </summary>
        protected Dictionary<byte, byte[]> GetOptionalParam(string param)
        {
            // Parses "key,value" pairs separated by '&' into a dictionary that maps each key byte
            // to the bytes MyHelper.MyString.StringToByte gives for its value. Pairs that do not
            // split into exactly two parts are skipped. Any exception, including a duplicate key
            // in Dictionary.Add or an unreadable hex key, makes the whole call return null rather
            // than a partial dictionary.
            Dictionary<byte, byte[]> dic = new Dictionary<byte, byte[]>();
            try
            {
                //[01,c0 a8 01 c8&60,10]
                foreach (string s in param.Split('&'))
                {
                    string[] tmp = s.Split(',');
                    if (tmp.Length == 2)
                    {
                        byte b = 0;
                        // Keys are tried as decimal first: "60" becomes 60 (0x3C). Only a key that
                        // fails the decimal parse, such as "c0", is read as hex (0xC0).
                        if (byte.TryParse(tmp[0], out b))//十进制数字
                        {
                            dic.Add(byte.Parse(tmp[0]), MyHelper.MyString.StringToByte(tmp[1]));
                        }
                        else//16进制
                        {
                            // The cast keeps the low 8 bits, so the hex key "1ff" gives 0xFF.
                            b = (byte)Convert.ToInt32(tmp[0], 16);
                            dic.Add(b, MyHelper.MyString.StringToByte(tmp[1]));
                        }
                    }
                }
            }
            catch
            {
                return null;
            }
            return dic;
        }
        /// <summary>
        /// 获取字符串参数对应的小端字节
        /// </summary>
        protected byte[] GetReverseU16(string data)
        {
            // UInt16.Parse throws for text that is not a decimal number from 0 to 65535.
            return GetReverseU16(UInt16.Parse(data));
        }

        /// <summary>
        /// Returns the high byte first on a little-endian host: 0x1234 becomes {0x12, 0x34}.
        /// GetReverseU32 and GetReverseS32 do the same with 4 bytes; for example, -2 becomes FF FF
        /// FF FE.
        /// </summary>
        protected byte[] GetReverseU16(UInt16 data)
        {
            var result = new byte[2];
            result = BitConverter.GetBytes(data);
            Array.Reverse(result);
            return result;
        }

        protected byte[] GetReverseU32(UInt32 data)
        {
            var result = new byte[4];
            result = BitConverter.GetBytes(data);
            Array.Reverse(result);
            return result;
        }

        protected byte[] GetReverseS32(Int32 data)
        {
            var result = new byte[4];
            result = BitConverter.GetBytes(data);
            Array.Reverse(result);
            return result;
        }
        /// <summary>
        /// 字符字符大端数组，转换成Int型（超出Int范围的返回：unint.maxValue）
        /// </summary>
        protected UInt16 GetU16ByBytes(byte[] data, int startIndex)
        {
            // Reads two bytes at startIndex, high byte first; for example, {0x01, 0x2C} gives 300.
            // A null array or fewer than two remaining bytes throws a new Exception, so the
            // MaxValue start value is never returned.
            UInt16 value = UInt16.MaxValue;
            try
            {
                byte[] tmp = new byte[2];
                Array.Copy(data, startIndex, tmp, 0, 2);
                Array.Reverse(tmp);
                value = BitConverter.ToUInt16(tmp, 0);
            }
            catch
            {
                throw new Exception("网络字节序转换成U16异常！");
            }

            return value;
        }

        /// <summary>
        /// 字符字符大端数组，转换成Int型（超出Int范围的返回：unint.maxValue）
        /// </summary>
        protected UInt32 GetU32ByBytes(byte[] data, int startIndex)
        {
            // Works like GetU16ByBytes but over four bytes: 00 00 01 00 gives 256.
            UInt32 value = UInt32.MaxValue;
            try
            {
                byte[] tmp = new byte[4];
                Array.Copy(data, startIndex, tmp, 0, 4);
                Array.Reverse(tmp);
                value = BitConverter.ToUInt32(tmp, 0);
            }
            catch (Exception)
            {
                throw new Exception("网络字节序转换成U32异常！");
            }

            return value;
        }

        protected Int32 GetS32ByBytes(byte[] data, int startIndex)
        {
            // Signed variant of the 4-byte read: FF FF FF FF gives -1.
            Int32 value = int.MaxValue;
            try
            {
                byte[] tmp = new byte[4];
                Array.Copy(data, startIndex, tmp, 0, 4);
                Array.Reverse(tmp);
                value = BitConverter.ToInt32(tmp, 0);
            }
            catch
            {
                throw new Exception("网络字节序转换成Int32异常！");
            }

            return value;
        }
        #endregion


        #region MODBUS 256字节帧头、参数及数据解析
        /// <summary>
        /// 功能码
        /// </summary>
        public int _FunctionCode = 0x03;
        /// <summary>
        /// 功能码
        /// </summary>
        public int FunctionCode
        {
            get { return _FunctionCode; }
            set { _FunctionCode = value; }
        }

        private byte _SlaveAddress;
        /// <summary>
        /// 从站地址
        /// </summary>
        public byte SlaveAddress
        {
            get { return _SlaveAddress; }
            set { _SlaveAddress = value; }
        }

        /// <summary>
        /// 寄存器起始地址
        /// </summary>
        private ushort _StartAddress;
        public ushort StartAddress
        {
            get { return _StartAddress; }
            set { _StartAddress = value; }
        }

        /// <summary>
        /// 读取的寄存器的数量
        /// </summary>
        private ushort _NumberOfPoints;
        public ushort NumberOfPoints
        {
            get { return _NumberOfPoints; }
            set { _NumberOfPoints = value; }
        }

        /// <summary>
        /// 写入寄存器的地址
        /// </summary>
        private ushort _RegisterAddress;
        public ushort RegisterAddress
        {
            get { return _RegisterAddress; }
            set { _RegisterAddress = value; }
        }

        /// <summary>
        /// 写入的寄存器的值
        /// </summary>
        private ushort _Value;
        public ushort Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// Register values for function 0x10. The length of this array also sets the register count
        /// and the byte count in both the request and the reply.
        /// </summary>
        private ushort[] _List;
        public ushort[] List
        {
            get { return _List; }
            set { _List = value; }
        }

        public int _UidType = 1;

        public int UidType
        {
            get { return _UidType; }
            set { _UidType = value; }
        }

        /// <summary>
        /// 获取modbus命令帧
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        public byte[] GetFreamData(byte Code)
        {
            // Builds a Modbus request: the slave address, the function code, the fields chosen by
            // Code, then two CRC bytes from ModbusUtility.CalculateCrc over all earlier bytes.
            // Code 0x03 sends StartAddress and NumberOfPoints, 0x06 sends RegisterAddress and
            // Value, and 0x10 sends StartAddress followed by the List block. Any other code yields
            // only the address, the code and the CRC. For example, slave 1, code 0x03, start 0 and
            // count 10 give 01 03 00 00 00 0A followed by the CRC.
            byte[] result = null;
            try
            {
                List<byte> list = new List<byte>();
                //1、从站地址
                list.Add(this._SlaveAddress);
                //2、功能码
                list.Add(Code);
                //3、寄存器起始地址
                switch (Code)
                {
                    case 0x03:
                        // Each number goes through ToString and back through
                        // GetReverseU16(string), which produces big-endian bytes.
                        byte[] StartAddress = GetReverseU16(this.StartAddress.ToString());
                        list.AddRange(StartAddress);
                        //4、读取的寄存器数量
                        byte[] NumberOfPoints = GetReverseU16(this.NumberOfPoints.ToString());
                        list.AddRange(NumberOfPoints);
                        break;
                    case 0x06:
                        //4、寄存器起始地址
                        byte[] RegisterAddress = GetReverseU16(this.RegisterAddress.ToString());
                        list.AddRange(RegisterAddress);
                        //5、数据的数量
                        byte[] Value = GetReverseU16(this.Value.ToString());
                        list.AddRange(Value);
                        break;
                    case 0x10:
                        //4、寄存器起始地址
                        byte[] StartAddress2 = GetReverseU16(this.StartAddress.ToString());
                        list.AddRange(StartAddress2);
                        // When List is null, only the start address is sent before the CRC.
                        if (List != null)
                        {
                            //5、写入寄存器的数量
                            byte[] x_CountNumber = GetReverseU16(List.Length.ToString());
                            list.AddRange(x_CountNumber);
                            //6、字节个数
                            Int32 x_ByteCount = List.Length * 2;
                            byte[] x_ByteCount2 = new byte[] { (byte)x_ByteCount };
                            list.AddRange(x_ByteCount2);
                            //7、写入寄存器的值
                            for (int i = 0; i < List.Length; i++)
                            {
                                byte[] _List = GetReverseU16(List[i].ToString());
                                list.AddRange(_List);
                            }
                        }
                        break;
                }
                result = list.ToArray();
                //8、CRC验证
                byte[] crc = ModbusUtility.CalculateCrc(result);
                list.AddRange(crc);

                result = list.ToArray();
            }
            catch (Exception)
            {
                throw new Exception("GetFreamData() Error！");
            }
            return result;
        }
        /// <summary>
        /// 获取modbus响应帧，02 0f c496 0001 30003000 3031323334353637383031323334353637 45 4d
        /// </summary>
        public byte[] GetResData(byte Code, UInt16[] res, bool isError)
        {
            // Builds the Modbus reply for Code. With isError, 0x80 is added to the function code
            // and each res entry contributes only its low byte; code 0x03 with res {2} gives addr
            // 83 02 followed by the CRC. Otherwise, 0x03 returns res as register values behind a
            // byte count. For 0x06 and 0x10, res is ignored and the reply echoes RegisterAddress
            // and Value, or StartAddress and List.Length, so those must be set from the matching
            // request.
            byte[] result = null;
            try
            {
                List<byte> list = new List<byte>();
                //1、server address
                list.Add(this._SlaveAddress);

                //2、功能码
                if (isError)
                {
                    Int32 num = Convert.ToInt32(Code) + 0x80;
                    list.Add((byte)num);

                    //3、异常码
                    for (int i = 0; i < res.Length; i++)
                    {
                        byte[] _res = GetReverseU16(res[i].ToString());
                        // Index 1 of the big-endian pair is the low byte, so 0x0102 sends 0x02.
                        byte[] _res2 = new byte[] { _res[1] };
                        list.AddRange(_res2);
                    }
                }
                else
                {
                    list.Add(Code);
                    switch (Code)
                    {
                        case 0x03://返回多个读取寄存器的数据
                            //3、字节个数
                            Int32 ByteCount = res.Length * 2;
                            byte[] _ByteCount = new byte[] { (byte)ByteCount };
                            list.AddRange(_ByteCount);
                            //4、寄存器标签数据
                            for (int i = 0; i < res.Length; i++)
                            {
                                byte[] _Value = GetReverseU16(res[i].ToString());
                                list.AddRange(_Value);
                            }
                            break;
                        case 0x06://返回寄存器内的值
                            //3、寄存器地址，与命令帧的一样
                            byte[] readAddress = GetReverseU16(this.RegisterAddress.ToString());
                            list.AddRange(readAddress);
                            //4、寄存器的值
                            byte[] readValue = GetReverseU16(this.Value.ToString());
                            list.AddRange(readValue);
                            break;
                        case 0x10://写入标签数据成功
                            //3、起始地址，与命令帧的一样
                            byte[] writeAddress = GetReverseU16(this.StartAddress.ToString());
                            list.AddRange(writeAddress);
                            //4、写入寄存器的数量，与命令帧首部字节相同
                            byte[] writeRegisterCount = GetReverseU16(this.List.Length.ToString());
                            list.AddRange(writeRegisterCount);
                            break;
                    }
                }
                result = list.ToArray();
                //5、CRC验证
                byte[] crc = ModbusUtility.CalculateCrc(result);
                list.AddRange(crc);

                result = list.ToArray();
            }
            catch (Exception)
            {
                throw new Exception("GetFreamData() Error！");
            }
            return result;
        }
        /// <summary>
        /// 计算响应数据的长度
        /// </summary>
        protected Int32 GetBytesCount(byte[] data, Int32 startIndex)
        {
            // Counts the bytes from startIndex up to, but not including, the first 0x00 or the end
            // of the array; {41 42 00 43} from index 0 gives 2. A startIndex at or past the end
            // gives 0, and a negative one throws and is wrapped.
            Int32 count = 0;
            try
            {
                for (int i = startIndex; i < data.Length; i++)
                {
                    if (data[i] == 0x00)
                    {
                        break;
                    }
                    count++;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("BaseFrame.GetBytesCount() Error！" + ex.Message);
            }
            return count;
        }
        #endregion
    }
}
