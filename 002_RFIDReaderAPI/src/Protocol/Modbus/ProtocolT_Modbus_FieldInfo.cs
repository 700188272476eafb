/*
 * Builds Modbus request frames for individual reader settings; each class targets one register
 * address, and all use slave 1. A write class does one of two things: it sets RegisterAddress and
 * Value for a single register, or it sets StartAddress and fills List with registers packed from a
 * byte list, high byte first. A read class sets StartAddress and NumberOfPoints and overrides
 * GetReturnData to turn the reply bytes in Data into a delimited string. Parameters arrive as
 * strings, parsed as decimal or hexadecimal depending on the class. Any constructor failure is
 * rethrown as a plain Exception prefixed with the class name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol.Modbus
{
    #region 字段 控制类 start

    /// <summary>
    /// （8_8）发出  写多个输出字段 0300
    /// </summary>
    public class Modbus_16_0300 : BaseFrame
    {
        public Modbus_16_0300()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="param1">类型</param>
        /// <param name="param2">数值</param>
        public Modbus_16_0300(string param1, string param2)
        {
            try
            {
                FunctionCode = 0x10;
                SlaveAddress = 0x01;
                // The number of registers written from 0x300 depends on how many bytes param2
                // produces.
                StartAddress = 0x300;

                //字符串转16进制
                param2 = param2.Replace(" ", "");
                List<byte> array = new List<byte>();
                // Spaces are stripped from param2 on both paths, so "1 0" on the decimal path
                // becomes 10. With param1 "0" the bytes come from MyString.StringToByte. Any other
                // param1 reads param2 as one decimal 16-bit value, stored high byte first on
                // little-endian hosts.
                if (param1 == "0")
                {
                    byte[] temp = MyString.StringToByte(param2);
                    array.AddRange(temp);
                }
                else
                {
                    short b = Convert.ToInt16(param2);
                    byte[] temp = BitConverter.GetBytes(b);
                    Array.Reverse(temp);
                    array.AddRange(temp);
                }

                List<ushort> list = new List<ushort>();
                // Bytes are packed two per register, high byte first. Unlike most classes here, an
                // odd count is accepted.
                for (int i = 0; i < array.Count; i++, i++)
                {
                    string high = array[i].ToString();
                    string high_16 = Convert.ToInt32(high).ToString("x2");
                    // When i is the last index, the lone byte becomes the whole register value and
                    // the loop stops, so bytes 12 34 56 give 0x1234 and 0x0056.
                    if (i == array.Count - 1)
                    {
                        int data = Convert.ToInt32(high_16, 16);
                        list.Add((ushort)data);
                        break;
                    }

                    string low = array[i + 1].ToString();
                    string low_16 = Convert.ToInt32(low).ToString("x2");

                    int data2 = Convert.ToInt32(high_16 + low_16, 16);
                    list.Add((ushort)data2);
                }
                List = list.ToArray();
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_16_0300(),Error！" + e.Message);
            }
        }
    }   //0300


    /// <summary>
    /// （8_8）4.8.2.2 发出  	写入AP地址
    /// </summary>
    public class Modbus_16_0048 : BaseFrame
    {
        public Modbus_16_0048()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="param">1，输出类型|2，工作模式</param>
        public Modbus_16_0048(string param)
        {
            try
            {
                FunctionCode = 0x10;
                SlaveAddress = 0x01;
                StartAddress = 0x48;

                List<byte> array = new List<byte>();
                // param has the form "a,b&c,d". Only items with exactly one comma count, and only
                // their second part is used, as a decimal 16-bit register value: "1,5&2,7" writes
                // 5 and 7 from 0x48 onward. Other items are skipped, and if none qualify, List is
                // empty.
                string[] pArray = param.Split('&');
                foreach (string item in pArray)
                {
                    string[] pItem = item.Split(',');
                    if (pItem.Length == 2)
                    {
                        short b = Convert.ToInt16(pItem[1]);
                        byte[] temp = BitConverter.GetBytes(b);
                        Array.Reverse(temp);
                        array.AddRange(temp);
                    }
                }

                List<ushort> list = new List<ushort>();
                // Every counted item added exactly two bytes, so the count is even and array[i +
                // 1] never overruns.
                for (int i = 0; i < array.Count; i++, i++)
                {
                    string high = array[i].ToString();
                    string high_16 = Convert.ToInt32(high).ToString("x2");
                    string low = array[i + 1].ToString();
                    string low_16 = Convert.ToInt32(low).ToString("x2");

                    int data = Convert.ToInt32(high_16 + low_16, 16);
                    list.Add((ushort)data);
                }
                List = list.ToArray();

            }
            catch (Exception e)
            {
                throw new Exception("Modbus_16_0048(),Error！" + e.Message);
            }
        }
    }   //0048

    /// <summary>
    /// （8_8）4.8.2.2 发出  	读取AP地址
    /// </summary>
    public class Modbus_03_0048 : BaseFrame
    {
        /// <summary>
        /// Maps a 1-based index to one of the eight registers 0x48..0x4F. An index outside 1..8
        /// makes the single-register constructor throw KeyNotFoundException, which is rewrapped
        /// there.
        /// </summary>
        public static Dictionary<int, UInt16> PARAM_CODE = new Dictionary<int, UInt16>() 
            { { 1, 0x48 }, { 2, 0x49 }, { 3, 0x4A }, { 4, 0x4B }, { 5, 0x4C }, { 6, 0x4D }, { 7, 0x4E }, { 8, 0x4F } };

        public Modbus_03_0048()
        {
            try
            {
                FunctionCode = 0x03;
                SlaveAddress = 0x01;
                StartAddress = 0x48;
                // Reads the whole block of eight registers in one request, which is 16 reply
                // bytes.
                NumberOfPoints = 8;
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_03_0048(),Error！" + e.Message);
            }
        }

        /// <summary>
        /// 读取单个AP地址参数
        /// </summary>
        public Modbus_03_0048(int param)
        {
            try
            {
                FunctionCode = 0x03;
                SlaveAddress = 0x01;
                // Reads one register chosen through PARAM_CODE; index 3 reads 0x4A, and
                // GetReturnData then yields a single "high,low" pair.
                StartAddress = PARAM_CODE[param];
                NumberOfPoints = 1;
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_03_0048(),Error！" + e.Message);
            }
        }
 
        /// <summary>
        /// （8_8）返回数组
        /// </summary> 
        public override string GetReturnData()
        {
            string Result = "";
            // Each register's two bytes are written as "high,low" in decimal, and registers are
            // joined with '&': reply 00 05 00 07 gives "0,5&0,7". Each pass reads two bytes, so
            // Data must have an even length. An empty reply returns an empty string.
            if (Data.Length > 0) //0048
            {
                int data_index = 0;
                while (data_index < Data.Length)
                {
                    Result += Data[data_index++] + "," + Data[data_index++] + "&";
                }
                // Drops the '&' left after the last pair.
                Result = Result.TrimEnd('&');
            }
            return Result;
        }
    }    //0048

    /// <summary>
    /// （8_8）4.8.2.2 发出  	写入异常输出连接量
    /// </summary>
    public class Modbus_16_0050 : BaseFrame
    {
        public Modbus_16_0050()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="param">1，输出类型|2，工作模式</param>
        public Modbus_16_0050(string param)
        {
            try
            {
                FunctionCode = 0x10;
                SlaveAddress = 0x01;
                StartAddress = 80;   //0x50

                List<byte> array = new List<byte>();
                // param is "a|b|c" or "a|b|c|flag,v". The first three parts are decimal 16-bit
                // values, one register each, written from 80 (0x50). Fewer than three parts throws
                // IndexOutOfRangeException.
                string[] strParArray = param.Split('|');

                short param0 = Convert.ToInt16(strParArray[0]);
                byte[] temp = BitConverter.GetBytes(param0);
                Array.Reverse(temp);
                array.AddRange(temp);

                short param1 = Convert.ToInt16(strParArray[1]);
                byte[] temp1 = BitConverter.GetBytes(param1);
                Array.Reverse(temp1);
                array.AddRange(temp1);

                short param2 = Convert.ToInt16(strParArray[2]);
                byte[] temp2 = BitConverter.GetBytes(param2);
                Array.Reverse(temp2);
                array.AddRange(temp2);

                // With exactly four parts, a fourth register 0x00v is added only when flag is "1";
                // any other flag leaves three registers. With three parts, or more than four, a
                // zero register is added instead. So "1|2|3|1,9" gives 1, 2, 3, 9 and "1|2|3"
                // gives 1, 2, 3, 0.
                if (strParArray.Length == 4)
                {
                    string[] array_4 = strParArray[3].Split(',');
                    if (array_4[0].Equals("1")) //编辑异常输出连接逻辑
                    {
                        array.Add(0);
                        // v is parsed by byte.Parse, so it must be 0..255 and fills only the low
                        // byte.
                        array.Add(byte.Parse(array_4[1]));
                    }
                }
                else
                {
                    array.Add(0);
                    array.Add(0);
                }

                List<ushort> list = new List<ushort>();
                for (int i = 0; i < array.Count; i++, i++)
                {

                    string high = array[i].ToString();
                    string high_16 = Convert.ToInt32(high).ToString("x2");
                    string low = array[i + 1].ToString();
                    string low_16 = Convert.ToInt32(low).ToString("x2");

                    int data = Convert.ToInt32(high_16 + low_16, 16);
                    list.Add((ushort)data);
                }
                List = list.ToArray();
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_16_0050(),Error！" + e.Message);
            }
        }
    }  //0050


    /// <summary>
    /// （8_8）4.8.2.4 发出  	77单个设置 逻辑输出控制方式
    /// </summary>
    public class Modbus_06_0110 : BaseFrame
    {
        /// <summary>
        /// 索引对应的寄存器地址
        /// </summary>
        public static Dictionary<int, UInt16> PARAM_CODE = new Dictionary<int, UInt16>()
        {
            {1,0x0110},{2,0x0111}
        };

        public Modbus_06_0110()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="param">第一个数索引|第二个数值</param>
        public Modbus_06_0110(string param)
        {
            try
            {
                FunctionCode = 0x06;
                SlaveAddress = 0x01;

                // param is "index,value". Index 1 selects register 0x0110, index 2 selects 0x0111,
                // and any other index throws KeyNotFoundException.
                string[] pArray = param.Split(',');
                int index = Convert.ToInt16(pArray[0]);
                RegisterAddress = PARAM_CODE[index];
                // Unlike most single writes here, the value is decimal: "2,10" writes 10 to
                // 0x0111. Values outside 0..65535 throw OverflowException, which is rewrapped
                // below.
                Value = Convert.ToUInt16(pArray[1]);
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_06_0110(),Error！" + e.Message);
            }
        }
    }  //0110


    /// <summary>
    /// （8_8）4.8.2.4 发出  	写异常输出连接逻辑
    /// </summary>
    public class Modbus_16_0170 : BaseFrame
    {
        public Modbus_16_0170()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="param">还原控制状态，无、IPv4冲突检测、经、纬度状态不可用</param>
        public Modbus_16_0170(string param)
        {
            try
            {
                FunctionCode = 0x10;
                SlaveAddress = 0x01;
                StartAddress = 368;   //0x0170

                List<byte> array = new List<byte>();

                // Items are "x,y" joined by '&', and each y becomes one decimal 16-bit register; x
                // is not read. There is no part-count check, so an item without a comma throws
                // IndexOutOfRangeException.
                string[] pArray = param.Split('&');
                foreach (string item in pArray)
                {
                    string[] pItem = item.Split(',');
                    short b = Convert.ToInt16(pItem[1]);
                    byte[] temp = BitConverter.GetBytes(b);
                    Array.Reverse(temp);
                    array.AddRange(temp);
                }

                List<ushort> list = new List<ushort>();
                for (int i = 0; i < array.Count; i++, i++)
                {
                    string high = array[i].ToString();
                    string high_16 = Convert.ToInt32(high).ToString("x2");
                    string low = array[i + 1].ToString();
                    string low_16 = Convert.ToInt32(low).ToString("x2");
                    int data = Convert.ToInt32(high_16 + low_16, 16);
                    list.Add((ushort)data);
                }
                List = list.ToArray();
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_16_0170(),Error！" + e.Message);
            }
        }
    }  //0170

    /// <summary>
    /// 读 异常输出连接方式
    /// </summary>
    public class Modbus_03_0221 : BaseFrame
    {
        public Modbus_03_0221()
        {
            try
            {
                FunctionCode = 0x03;
                SlaveAddress = 0x01;
                StartAddress = 545;   //0x0221
                NumberOfPoints = 1;
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_03_0221(),Error！" + e.Message);
            }
        }

        /// <summary>
        /// （8_8）返回
        /// </summary>
        public override string GetReturnData()
        {
            string Result = "";
            // Only the low byte of the single register is returned, as a decimal string; the high
            // byte Data[0] is ignored.
            Result = Data[1].ToString();
            return Result;
        }
    }   //0221

    /// <summary>
    /// (8_8)4.8.2.2 发出 时分秒
    /// </summary>
    public class Modbus_16_0260 : BaseFrame
    {
        public Modbus_16_0260()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="param1">时分</param>
        /// <param name="param2">秒</param>
        /// <param name="type">UHF HF</param>
        public Modbus_16_0260(string param1, string param2, string type)
        {
            try
            {
                FunctionCode = 0x10;
                SlaveAddress = 0x01;
                // 608 is register 0x0260; two registers are written when type is recognized.
                StartAddress = 608;

                List<byte> array = new List<byte>();
                // Both branches write param1 and then param2, each a decimal 16-bit value stored
                // high byte first. A type other than "UHF" or "HF" adds no bytes, so List ends up
                // empty and no exception is thrown.
                switch (type)
                {
                    case "UHF":
                        {
                            short param = Convert.ToInt16(param1);
                            byte[] temp = BitConverter.GetBytes(param);
                            Array.Reverse(temp);
                            array.AddRange(temp);

                            short param_1 = Convert.ToInt16(param2);
                            byte[] temp1 = BitConverter.GetBytes(param_1);
                            Array.Reverse(temp1);
                            array.AddRange(temp1);
                            break;
                        }
                    case "HF":      //1表示hh:mm 2 表示hh:mm:ss
                        {
                            // For HF, a param1 of "1" or "2" forces the second register to 0
                            // whatever param2 holds: "2","30" writes 2 and 0.
                            if (param1 == "1" || param1 == "2")
                            {
                                param2 = "0";
                            }
                            short param = Convert.ToInt16(param1);
                            byte[] temp = BitConverter.GetBytes(param);
                            Array.Reverse(temp);
                            array.AddRange(temp);

                            short param_1 = Convert.ToInt16(param2);
                            byte[] temp1 = BitConverter.GetBytes(param_1);
                            Array.Reverse(temp1);
                            array.AddRange(temp1);
                            break;
                        }
                }

                List<ushort> list = new List<ushort>();
                for (int i = 0; i < array.Count; i++, i++)
                {
                    string high = array[i].ToString();
                    string high_16 = Convert.ToInt32(high).ToString("x2");
                    string low = array[i + 1].ToString();
                    string low_16 = Convert.ToInt32(low).ToString("x2");

                    int data = Convert.ToInt32(high_16 + low_16, 16);
                    list.Add((ushort)data);
                }
                List = list.ToArray();
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_16_0260(),Error！" + e.Message);
            }
        }

    }  //0260

    /// <summary>
    /// （8_8）单个设置	写扫描模式  06/A1
    /// </summary>
    public class Modbus_06_02A1 : BaseFrame
    {
        public Modbus_06_02A1()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="param">16进制值</param>
        public Modbus_06_02A1(string param)
        {
            try
            {
                FunctionCode = 0x06;
                SlaveAddress = 0x01;
                RegisterAddress = 673;

                // 673 is register 0x02A1. The value is hexadecimal, so "10" writes 16.
                Value = Convert.ToUInt16(param, 16);
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_06_02A1(),Error！" + e.Message);
            }
        }
    }  //02A1

    /// <summary>
    /// （8_8）	写触发电平 0x06/A2   16/A2
    /// </summary>
    public class Modbus_16_02A2 : BaseFrame
    {
        public Modbus_16_02A2()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="param1">连续扫描接收阈值 6</param>
        /// <param name="param2">电子标签脱离天线闭锁延时时间 2</param>
        /// <param name="param3">天线状态维持时间 2</param>
        public Modbus_16_02A2(string param1, string param2, string param3)
        {
            try
            {
                FunctionCode = 0x10;
                SlaveAddress = 0x01;
                // 674 is register 0x02A2.
                StartAddress = 674;

                List<byte> array = new List<byte>();

                // Only the first byte produced for param1 is used; it goes through GetReverseU16,
                // and the result starts the payload. The bytes for param2 and param3 are appended
                // as produced. The pairing loop reads array[i + 1], so the combined byte count
                // must be even.
                byte[] temp = MyString.StringToByte(param1);
                array.AddRange(GetReverseU16(temp[0]));

                byte[] temp1 = MyString.StringToByte(param2);
                array.AddRange(temp1);

                byte[] temp2 = MyString.StringToByte(param3);
                array.AddRange(temp2);

                List<ushort> list = new List<ushort>();
                for (int i = 0; i < array.Count; i++, i++)
                {

                    string high = array[i].ToString();
                    string high_16 = Convert.ToInt32(high).ToString("x2");
                    string low = array[i + 1].ToString();
                    string low_16 = Convert.ToInt32(low).ToString("x2");

                    int data = Convert.ToInt32(high_16 + low_16, 16);
                    list.Add((ushort)data);
                }
                List = list.ToArray();
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_16_02A2(),Error！" + e.Message);
            }
        }
    }  //02A2

    /// <summary>
    /// （8_8）	写联动输出参数 16/A4
    /// </summary>
    public class Modbus_16_02A4 : BaseFrame
    {
        public Modbus_16_02A4()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="param1">连续扫描接收阈值 6</param>
        /// <param name="param2">电子标签脱离天线闭锁延时时间 2</param>
        public Modbus_16_02A4(string param1, string param2)
        {
            try
            {
                FunctionCode = 0x10;
                SlaveAddress = 0x01;
                // 676 is register 0x02A4.
                StartAddress = 676;

                param2 = param2.Replace(" ", "");

                List<byte> array = new List<byte>();
                byte[] temp = MyString.StringToByte(param2);
                // The payload comes from the number of bytes MyString.StringToByte yields for
                // param2 after space removal, not from those bytes. List holds the registers
                // GetReverseU16 makes from that count.
                array.AddRange(GetReverseU16((ushort)temp.Length));

                List<ushort> list = new List<ushort>();
                for (int i = 0; i < array.Count; i++, i++)
                {

                    string high = array[i].ToString();
                    string high_16 = Convert.ToInt32(high).ToString("x2");
                    string low = array[i + 1].ToString();
                    string low_16 = Convert.ToInt32(low).ToString("x2");

                    int data = Convert.ToInt32(high_16 + low_16, 16);
                    list.Add((ushort)data);
                }
                List = list.ToArray();
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_16_02A4(),Error！" + e.Message);
            }
        }
    }  //02A4

    /// <summary>
    /// （8_8）单个设置	写天线发射功率  06/A6
    /// </summary>
    public class Modbus_06_02A6 : BaseFrame
    {
        public Modbus_06_02A6()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="param">16进制值</param>
        public Modbus_06_02A6(string param)
        {
            try
            {
                FunctionCode = 0x06;
                SlaveAddress = 0x01;
                RegisterAddress = 678;

                // 678 is register 0x02A6, and the value is parsed as hexadecimal.
                Value = Convert.ToUInt16(param, 16);
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_06_02A6(),Error！" + e.Message);
            }
        }
    }  //02A6

    /// <summary>
    /// 写入ISO14443A的KEY值
    /// </summary>
    public class Modbus_16_02B0 : BaseFrame
    {
        /// <summary>
        /// A卡验证 ISO14443A的KEY值
        /// </summary>
        public static Dictionary<string, string> PARAM_KEY_A = new Dictionary<string, string>()
        {
            {"0","00"},{"1","01"},{"2","02"},{"3","03"},{"4","04"},{"5","05"},{"6","06"},{"7","07"},{"254","FE"}
        };
        /// <summary>
        /// B卡验证 ISO14443A的KEY值
        /// </summary>
        public static Dictionary<string, string> PARAM_KEY_B = new Dictionary<string, string>()
        {
            {"0","08"},{"1","09"},{"2","0A"},{"3","0B"},{"4","0C"},{"5","0D"},{"6","0E"},{"7","0F"},{"255","FF"}
        };

        public Modbus_16_02B0()
        {
        }

        /// <summary>
        ///  写入ISO14443A的KEY值
        /// </summary>
        /// <param name="param">类型|索引|KEY值；PARAM_KEY里转成16进制</param>
        public Modbus_16_02B0(string param)
        {
            try
            {
                FunctionCode = 0x10;
                SlaveAddress = 0x01;
                // 688 is register 0x02B0.
                StartAddress = 688;

                List<byte> array = new List<byte>();
                // param is "type|index|key". Type "0" looks the index up in PARAM_KEY_A, and any
                // other type uses PARAM_KEY_B. Table A accepts "0" to "7" and "254", table B
                // accepts "0" to "7" and "255", and other indexes throw KeyNotFoundException.
                // Spaces are removed from the key before conversion.
                string[] keys = param.Split('|');
                string keybVal = keys[2].Replace(" ", "");
                if (keys[0] == "0")
                {
                    byte[] temp = MyString.StringToByte(PARAM_KEY_A[keys[1]]);
                    // A two-byte lookup result is used as is; otherwise only its first byte is
                    // passed through GetReverseU16.
                    if (temp.Length == 2)
                    {
                        array.AddRange(temp);
                    }
                    else
                    {
                        array.AddRange(GetReverseU16(temp[0]));
                    }
                    byte[] temp2 = MyString.StringToByte(keybVal);
                    array.AddRange(temp2);
                }
                else
                {
                    byte[] temp = MyString.StringToByte(PARAM_KEY_B[keys[1]]);
                    if (temp.Length == 2)
                    {
                        array.AddRange(temp);
                    }
                    else
                    {
                        array.AddRange(GetReverseU16(temp[0]));
                    }
                    byte[] temp1 = MyString.StringToByte(keybVal);
                    array.AddRange(temp1);
                }

                List<ushort> list = new List<ushort>();
                // The index bytes plus the key bytes must total an even count, since each pass
                // reads array[i + 1].
                for (int i = 0; i < array.Count; i++, i++)
                {
                    string high = array[i].ToString();
                    string high_16 = Convert.ToInt32(high).ToString("x2");
                    string low = array[i + 1].ToString();
                    string low_16 = Convert.ToInt32(low).ToString("x2");

                    int data = Convert.ToInt32(high_16 + low_16, 16);
                    list.Add((ushort)data);
                }
                List = list.ToArray();
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_16_02B0(),Error！" + e.Message);
            }
        }

    }  //02B0

    /// <summary>
    /// 同时写输出1、输出2状态
    /// </summary>
    public class Modbus_16_0533 : BaseFrame
    {
        public Modbus_16_0533()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="param">第一个写输出1状态|第二个写输出2状态</param>
        public Modbus_16_0533(string param)
        {
            try
            {
                FunctionCode = 0x10;
                SlaveAddress = 0x01;
                // 1331 is register 0x0533; the first part of param goes to that register and the
                // second to the next one.
                StartAddress = 1331;

                List<byte> array = new List<byte>();
                // param is "a|b", each part a decimal byte 0..255, written as registers 0x00aa and
                // 0x00bb: "1|0" gives 0x0001 and 0x0000. A missing second part throws
                // IndexOutOfRangeException.
                string[] keysArray = param.Split('|');
                array.Add(0);
                array.Add(Convert.ToByte(keysArray[0]));
                array.Add(0);
                array.Add(Convert.ToByte(keysArray[1]));

                List<ushort> list = new List<ushort>();
                for (int i = 0; i < array.Count; i++, i++)
                {
                    string high = array[i].ToString();
                    string high_16 = Convert.ToInt32(high).ToString("x2");
                    string low = array[i + 1].ToString();
                    string low_16 = Convert.ToInt32(low).ToString("x2");

                    int data = Convert.ToInt32(high_16 + low_16, 16);
                    list.Add((ushort)data);
                }
                List = list.ToArray();
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_16_0533(),Error！" + e.Message);
            }
        }
    }  //0533

    /// <summary>
    /// 单写输出1状态  高字节置1
    /// </summary>
    public class Modbus_16_0531 : BaseFrame
    {
        public Modbus_16_0531()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="param">输出1状态，16进制值</param>
        public Modbus_16_0531(string param)
        {
            try
            {
                // Function 0x06 with RegisterAddress and Value makes this a single-register write
                // to 1329 (0x0531). The value is parsed as hexadecimal.
                FunctionCode = 0x06;
                SlaveAddress = 0x01;
                RegisterAddress = 1329;

                Value = Convert.ToUInt16(param, 16);
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_16_0531(),Error！" + e.Message);
            }
        }
    }  //0531

    /// <summary>
    /// 单写输出2状态
    /// </summary>
    public class Modbus_16_0532 : BaseFrame
    {
        public Modbus_16_0532()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="param">输出2状态，16进制值</param>
        public Modbus_16_0532(string param)
        {
            try
            {
                // This is also a single-register write with function 0x06, here to 1330 (0x0532),
                // with a hexadecimal value.
                FunctionCode = 0x06;
                SlaveAddress = 0x01;
                RegisterAddress = 1330;

                Value = Convert.ToUInt16(param, 16);
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_16_0532(),Error！" + e.Message);
            }
        }
    }  //0532

    /// <summary>
    /// 验证KEY值结果设置  
    /// </summary>
    public class Modbus_06_0201 : BaseFrame
    {
        /// <summary>
        /// This class has only the parameterized constructor. param is hexadecimal and is written
        /// to register 513 (0x0201).
        /// </summary>
        public Modbus_06_0201(string param)
        {
            try
            {
                FunctionCode = 0x06;
                SlaveAddress = 0x01;
                RegisterAddress = 513;

                Value = Convert.ToUInt16(param, 16);
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_06_0201(),Error！" + e.Message);
            }
        }
    }  //0201

    /// <summary>
    /// （8_8）读取DHCP状态	03_003F
    /// </summary>
    public class Modbus_03_003F : BaseFrame
    {
        /// <summary>
        /// Maps the low byte of the DHCP register, 0 or 1, to a "code|text" string.
        /// </summary>
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
             {0,"0|DHCP关闭"}, //读取
             {1,"1|DHCP打开"} //读取
        };

        public Modbus_03_003F()
        {
            try
            {
                FunctionCode = 0x03;
                SlaveAddress = 0x01;
                StartAddress = 63;   //0x003F
                NumberOfPoints = 1;
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_03_003F(),Error！" + e.Message);
            }
        }

        /// <summary>
        /// （8_8）返回00DHCP关闭、01DHCP打开（读取使用）
        /// </summary>
        public override string GetReturnData()
        {
            string Result = "";
            // Only the low byte is looked up; any value other than 0 or 1 throws
            // KeyNotFoundException, which is not caught here.
            Result = DIC_RESPONSE_CODE[Data[1]];
            return Result;
        }
    }   //003F

    /// <summary>
    /// （8_8）设置DHCP状态	06_003F
    /// </summary>
    public class Modbus_06_003F : BaseFrame
    {
        public Modbus_06_003F()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="param">16进制值</param>
        public Modbus_06_003F(string param)
        {
            try
            {
                FunctionCode = 0x06;
                SlaveAddress = 0x01;
                RegisterAddress = 63;

                // 63 is register 0x003F, and the value is parsed as hexadecimal.
                Value = Convert.ToUInt16(param, 16);
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_06_003F(),Error！" + e.Message);
            }
        }
    }   //003F


    /// <summary>
    /// 读取连续扫描剩余时间
    /// </summary>
    public class Modbus_03_0151 : BaseFrame
    {
        public Modbus_03_0151()
        {
            try
            {
                FunctionCode = 0x03;
                SlaveAddress = 0x01;
                StartAddress = 337;
                // Five registers give ten reply bytes: a 32-bit value followed by three 16-bit
                // values.
                NumberOfPoints = 5;
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_03_0151(),Error！" + e.Message);
            }
        }

        /// <summary>
        /// 返回0 读取失败 1|参数1 参数1 参数2
        /// </summary>
        public override string GetReturnData()
        {
            // A full ten-byte reply yields "1,time,enable,trigger,waiting", comma separated.
            // GetU32ByBytes reads bytes 0..3, and GetU16ByBytes reads the pairs at 4, 6 and 8. Any
            // other length returns only Data[1] as a decimal string, so a reply under two bytes
            // throws.
            if (Data.Length == 10)
            {
                //无符号32位
                uint msTimeValue = GetU32ByBytes(Data, 0);
                //无符号16位
                int enableValue = GetU16ByBytes(Data, 4);
                int triggerValue = GetU16ByBytes(Data, 6);
                int watingValue = GetU16ByBytes(Data, 8);
                return "1," + msTimeValue + "," + enableValue + "," + triggerValue + "," + watingValue;
            }
            return Data[1].ToString();
        }
    }   //0151

    /// <summary>
    /// 读取、创建连续扫描定时执行
    /// </summary>
    public class Modbus_16_0150 : BaseFrame
    {
        public Modbus_16_0150()
        { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="param">  
        /// 0定时时间5字节[dd|hh|mm|ss,1,2,3]|
        /// 1定时时间5字节数组，定时后到重复执行5字节数组
        /// 2定时时间5字节数组，定时后到重复执行5字节数组，延迟时间4字节
        /// </param>
        public Modbus_16_0150(string param)
        {
            try
            {
                FunctionCode = 0x10;
                SlaveAddress = 0x01;
                StartAddress = 336; //0150

                List<byte> array = new List<byte>();
                // param is "type" or "type|x,y&x,y...". type must fit in one byte. With exactly
                // two parts, each y is converted by MyString.StringToByte and appended in order; x
                // is not read.
                string[] keysArray = param.Split('|');
                byte type = byte.Parse(keysArray[0]);

                // type goes in the low byte of the first register with a zero high byte, so type 2
                // gives 0x0002.
                array.Add(0);
                array.Add(type);

                if (keysArray.Length == 2)
                {
                    string[] keysArray1 = keysArray[1].Split('&');
                    foreach (string item in keysArray1)
                    {
                        string[] keysArray2 = item.Split(',');

                        array.AddRange(MyString.StringToByte(keysArray2[1]));
                    }
                }

                List<ushort> list = new List<ushort>();

                // The first eight bytes, the type register plus six data bytes, are packed two per
                // register. From index 8 on, each single byte becomes its own register. A type
                // plus ten data bytes (12 in all) gives 4 + 4 = 8 registers. Below index 8 the
                // pairing reads array[i + 1], so a total under eight bytes must be even.
                for (int i = 0; i < array.Count; i++)
                {
                    if (i >= 8)
                    {
                        // Only b[0] and b[1] of GetReverseU16's result are used, forming one
                        // register from one payload byte.
                        byte[] b = GetReverseU16(array[i]);
                        string high_value = b[0].ToString();
                        string high_16 = Convert.ToInt32(high_value).ToString("x2");
                        string low_value = b[1].ToString();
                        string low_16 = Convert.ToInt32(low_value).ToString("x2");

                        int data = Convert.ToInt32(high_16 + low_16, 16);
                        list.Add((ushort)data);
                    }
                    else
                    {
                        string high_value = array[i].ToString();
                        string high_16 = Convert.ToInt32(high_value).ToString("x2");
                        string low_value = array[i + 1].ToString();
                        string low_16 = Convert.ToInt32(low_value).ToString("x2");

                        int data = Convert.ToInt32(high_16 + low_16, 16);
                        list.Add((ushort)data);
                        // This increment, together with the loop's own, moves past both bytes just
                        // packed.
                        i++; //2次
                    }
                }
                List = list.ToArray();
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_16_0150(),Error！" + e.Message);
            }
        }
    }   //0150

    /// <summary>
    /// 单写透传模式 06_022E
    /// </summary>
    public class Modbus_06_022E : BaseFrame
    {
        public Modbus_06_022E()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="param">16进制值[10,11,12,13]</param>
        public Modbus_06_022E(string param)
        {
            try
            {
                FunctionCode = 0x06;
                SlaveAddress = 0x01;
                RegisterAddress = 558;   //022E

                // 558 is register 0x022E. The value is hexadecimal, so "A" writes 10.
                Value = Convert.ToUInt16(param, 16);
            }
            catch (Exception e)
            {
                throw new Exception("Modbus_06_022E(),Error！" + e.Message);
            }
        }
    }  //022E

    #endregion
}
