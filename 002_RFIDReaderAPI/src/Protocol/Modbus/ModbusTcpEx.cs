/*
 * Builds Modbus request frames for an RFID reader and turns reply bytes back into delimited
 * strings. Each class derives from BaseFrame, and its constructor fills the frame fields. The 0x03
 * classes set a start register and a register count, and their GetReturnData reads the reply bytes
 * in Data. The 0x06 classes set one RegisterAddress and Value. The 0x10 classes parse a delimited
 * parameter string into a byte list, pair the bytes into 16-bit words and store them in List.
 * Every non-empty constructor addresses slave 0x01 and rethrows any failure with the class name
 * prefixed to the inner message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol.Modbus
{
    /// <summary>
    /// 读寄存器值
    /// </summary>
    public class Modbus_03_0156 : BaseFrame
    {
        /// <summary>
        /// Requests ten registers (0x0a) starting at 0x0156, so GetReturnData expects at least 20
        /// bytes in Data, two per register.
        /// </summary>
        public Modbus_03_0156()
        {
            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 0x0156;
                this.NumberOfPoints = 0x0a;
            }
            catch (Exception ex)
            {
                // The rethrown message is the class tag followed directly by the inner message, so
                // callers see text such as "Modbus_03_0156(),Error！" plus whatever the setter
                // reported.
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_03_0156(),Error！",
                      ex.Message));
            }
        }

        /// <summary>
        /// 执行返回
        /// 08|0000,0000,0000,0000,0000,0000,0000,0000,000c,0000,0000,0000,0000,0000,0000,0000,000e,0000,0000,0000,0000,0000,0000,0000,0400
        /// </summary>
        /// <returns></returns>
        public override string GetReturnData()
        {

            // The reply text opens with the byte at index 1 in decimal and a '|' separator; the
            // byte at index 0 is not printed.
            string result = string.Format("{0}|", Data[1]);

            byte[] tempData = new byte[2];
            // Nine two-byte slices at offsets 2, 4, … 18 follow, each decoded with a base of 0,
            // 16, … 128. Slice n therefore reports numbers 16n to 16n+15, covering 0 to 143 in
            // all, the same span Modbus_16_0156 encodes when writing.
            Array.Copy(Data, 2, tempData, 0, tempData.Length);
            result += this.ByteToBitData(tempData, 0) + ",";

            tempData = new byte[2];
            Array.Copy(Data, 4, tempData, 0, tempData.Length);
            result += this.ByteToBitData(tempData, 16) + ",";

            tempData = new byte[2];
            Array.Copy(Data, 6, tempData, 0, tempData.Length);
            result += this.ByteToBitData(tempData, 32) + ",";

            tempData = new byte[2];
            Array.Copy(Data, 8, tempData, 0, tempData.Length);
            result += this.ByteToBitData(tempData, 48) + ",";

            tempData = new byte[2];
            Array.Copy(Data, 10, tempData, 0, tempData.Length);
            result += this.ByteToBitData(tempData, 64) + ",";

            tempData = new byte[2];
            Array.Copy(Data, 12, tempData, 0, tempData.Length);
            result += this.ByteToBitData(tempData, 80) + ",";

            tempData = new byte[2];
            Array.Copy(Data, 14, tempData, 0, tempData.Length);
            result += this.ByteToBitData(tempData, 96) + ",";

            tempData = new byte[2];
            Array.Copy(Data, 16, tempData, 0, tempData.Length);
            result += this.ByteToBitData(tempData, 112) + ",";

            tempData = new byte[2];
            Array.Copy(Data, 18, tempData, 0, tempData.Length);
            result += this.ByteToBitData(tempData, 128) + ",";

            // A slice with no '1' bits adds only its comma, so empty slices in the middle leave
            // ",," in the text and TrimEnd removes only the trailing run. If only the slice at
            // offset 4 has numbers 16 and 17, the text is built as "x|," then "x|,16,17," plus
            // seven more commas, and ends as "x|,16,17".
            result = result.TrimEnd(',');

            return result;
        }

        /// <summary>
        /// Lists, comma-separated, the numbers of the '1' positions in a two-byte slice, counting
        /// up from listNumber. A slice with no '1' gives "".
        /// </summary>
        private string ByteToBitData(byte[] data, int listNumber)
        {
            int number = listNumber;
            string result = "";
            string strBit = MyHelper.MyString.ByteToBinaryString(data);
            char[] charArry = MyHelper.MyString.BinaryStringToBit(strBit);
            // After the reversal, the last character of the binary string gets number listNumber,
            // the one before it listNumber+1, and so on.
            Array.Reverse(charArry);
            for (int i = 0; i < charArry.Length; i++)
            {
                // With base 16 and reversed characters starting '0','1','1', the loop adds
                // "17,18," and the final TrimEnd leaves "17,18".
                if (charArry[i] == '1')
                    result += number + ",";
                number += 1;
            }
            result = result.TrimEnd(',');
            return result;
        }
    }

    /// <summary>
    /// 读触发方式  0 立即触发模式   2 周期触发模式 
    /// </summary>
    public class Modbus_03_0165 : BaseFrame
    {
        /// <summary>
        /// Requests the single register at 0x165, so two reply bytes are expected.
        /// </summary>
        public Modbus_03_0165()
        {
            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 0x165;
                this.NumberOfPoints = 0x01;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_03_0165(),Error！",
                      ex.Message));
            }
        }

        /// <summary>
        /// 执行返回
        /// </summary>
        /// <returns></returns>
        public override string GetReturnData()
        {
            string result = "";
            // If the reply has fewer than two bytes, an empty string is returned.
            if (this.Data.Length >= 2)
            {
                // The ByteToString text of both bytes is joined with no separator between them.
                result = MyHelper.MyString.ByteToString(this.Data[0]) + MyHelper.MyString.ByteToString(this.Data[1]);
            }

            result = result.TrimEnd(',');
            return result;
        }
    }

    /// <summary>
    /// 读上下限
    /// </summary>
    public class Modbus_03_016D : BaseFrame
    {
        /// <summary>
        /// Requests two registers from 0x016d, the same block that Modbus_16_016D writes.
        /// </summary>
        public Modbus_03_016D()
        {
            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 0x016d;
                this.NumberOfPoints = 0x02;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_03_016D(),Error！",
                      ex.Message));
            }
        }

        /// <summary>
        /// 执行返回
        /// </summary>
        /// <returns></returns>
        public override string GetReturnData()
        {
            string result = "";
            // The first field is the GetU16ByBytes value built from bytes 0 and 1, then '|', then
            // the byte at index 3 in decimal.
            result += this.GetU16ByBytes(Data, 0) + "|";
            result += Data[3];
            if (this.Data_Len > 3)
            {
                result += "|" + Data[5];
            }
            return result;
        }
    }

    /// <summary>
    /// 读型号
    /// </summary>
    public class Modbus_03_0170 : BaseFrame
    {
        /// <summary>
        /// Requests four registers from 0x170, the block that Modbus_06_0170 writes one register at
        /// a time.
        /// </summary>
        public Modbus_03_0170()
        {
            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 0x170;
                this.NumberOfPoints = 0x04;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_03_0170(),Error！",
                      ex.Message));
            }
        }

        /// <summary>
        /// 执行返回
        /// </summary>
        /// <returns></returns>
        public override string GetReturnData()
        {
            string result = "";
            // Only the bytes at indices 1, 3, 5 and 7 are reported, in decimal and joined by '|';
            // the bytes at indices 0, 2, 4 and 6 are not shown.
            result += string.Format("{0}|{1}|{2}|{3}",
                    Data[1],
                    Data[3],
                    Data[5],
                    Data[7]);
            return result;
        }
    }

    /// <summary>
    /// 读设备系列号
    /// </summary>
    public class Modbus_03_0178 : BaseFrame
    {
        /// <summary>
        /// Requests two registers from 0x178.
        /// </summary>
        public Modbus_03_0178()
        {
            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 0x178;
                this.NumberOfPoints = 0x02;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_03_0178(),Error！",
                      ex.Message));
            }
        }

        /// <summary>
        /// 执行返回
        /// </summary>
        /// <returns></returns>
        public override string GetReturnData()
        {
            string result = "";
            // The bytes at indices 2 and 3 form the second field, which follows the decimal byte
            // at index 1, giving "Data[1]|value".
            ushort uShortNumber = this.GetU16ByBytes(this.Data, 2);
            result += string.Format("{0}|{1}",
               Data[1],
               uShortNumber);
            return result;
        }
    }

    /// <summary>
    /// 读当前读写器事务错误码
    /// </summary>
    public class Modbus_03_0180 : BaseFrame
    {
        /// <summary>
        /// Maps the decimal digits of the reply bytes, written one after another, to a code string.
        /// Both "00" and "0" map to "0", so a two-zero reply and a one-zero reply give the same
        /// result.
        /// </summary>
        public static Dictionary<string, string> RESULT_CODE = new Dictionary<string, string>()
        {
            {"00","0"},
            {"0","0"},
            {"1","1"},
            {"2","2"},
            {"3","3"},
            {"10","4"},
            {"20","5"},
            {"30","6"}
        };

        /// <summary>
        /// Requests the single register at 0x180.
        /// </summary>
        public Modbus_03_0180()
        {
            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 0x180;
                this.NumberOfPoints = 0x01;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_03_0180(),Error！",
                      ex.Message));
            }
        }

        /// <summary>
        /// 执行返回00 01
        /// </summary>
        /// <returns></returns>
        public override string GetReturnData()
        {
            string key = "";
            // Each byte adds its decimal text with no padding or separator, so {2,0} gives "20"
            // (mapped to "5") and {0,0} gives "00" (mapped to "0").
            for (int i = 0; i < Data.Length; i++)
            {
                key += Data[i].ToString();
            }

            // A key not in RESULT_CODE makes the Dictionary indexer throw KeyNotFoundException;
            // nothing here catches it.
            return RESULT_CODE[key];
        }
    }

    /// <summary>
    /// 读当前通道
    /// </summary>
    public class Modbus_03_0280 : BaseFrame
    {
        /// <summary>
        /// Requests the single register at 0x0280.
        /// </summary>
        public Modbus_03_0280()
        {
            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 0x0280;
                this.NumberOfPoints = 0x01;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_03_0280(),Error！",
                      ex.Message));
            }
        }

        /// <summary>
        /// 执行返回
        /// </summary>
        /// <returns></returns>
        public override string GetReturnData()
        {
            // Only the byte at index 1 is returned, in decimal.
            string result = Data[1].ToString();
            return result;
        }
    }

    /// <summary>
    /// 读频点表
    /// </summary>
    public class Modbus_03_0290 : BaseFrame
    {
        /// <summary>
        /// Requests ten registers from 0x0290, so a full reply has 20 bytes.
        /// </summary>
        public Modbus_03_0290()
        {
            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 0x0290;
                this.NumberOfPoints = 0x0A;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_03_0290(),Error！",
                      ex.Message));
            }
        }

        /// <summary>
        /// 执行返回
        /// </summary>
        /// <returns></returns>
        public override string GetReturnData()
        {
            string result = "";
            int serial = 1;
            // Walks Data in 4-byte chunks and numbers them from 1. Each entry is "serial,text"
            // from ByteToString over the chunk, and entries are joined with '&', so 20 bytes give
            // five entries numbered 1 to 5.
            for (int i = 0; i < Data.Length; i += 4)
            {
                result += serial + "," + MyHelper.MyString.ByteToString(Data, i, 4) + "&";
                serial++;
            }
            result = result.TrimEnd('&');
            return result;
        }
    }

    /// <summary>
    /// 获取盘点结果信息
    /// </summary>
    public class Modbus_03_0510 : BaseFrame
    {
        /// <summary>
        /// Requests three registers from 0x0510.
        /// </summary>
        public Modbus_03_0510()
        {
            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 0x0510;
                this.NumberOfPoints = 0x03;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_03_0510(),Error！",
                      ex.Message));
            }
        }

        /// <summary>
        /// 执行返回
        /// </summary>
        /// <returns></returns>
        public override string GetReturnData()
        {
            // The result always begins with the bytes at indices 1 and 3, in decimal and separated
            // by '|'.
            string result = Data[1].ToString() + "|" + Data[3].ToString();
            if ((this.Data.Length == 5) && (this.Data[4] == 1))
            {
                result += "|" + this.GetU16ByBytes(this.Data, 5);
            }
            return result;
        }
    }

    /// <summary>
    /// 获取当前标签数据
    /// </summary>
    public class Modbus_03_0520 : BaseFrame
    {
        /// <summary>
        /// Requests eight registers from 0x520, so a full reply is 16 bytes.
        /// </summary>
        public Modbus_03_0520()
        {
            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 0x520;
                this.NumberOfPoints = 0x08;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_03_0520(),Error！",
                      ex.Message));
            }
        }

        /// <summary>
        /// 执行返回
        /// </summary>
        /// <returns></returns>
        public override string GetReturnData()
        {
            // When the first two bytes are both 0xFF, the result is the fixed marker "-" and no
            // text is decoded.
            if (Data[0] == 0xFF && Data[1] == 0xFF)
            {
                return "-";
            }
            // Every byte is decoded as ASCII, including any zero bytes. Encoding.ASCII turns bytes
            // above 0x7F into '?'.
            return Encoding.ASCII.GetString(Data);
        }
    }

    /// <summary>
    /// 获取当前温度
    /// </summary>
    public class Modbus_03_0530 : BaseFrame
    {
        /// <summary>
        /// Requests the single register at 0x530.
        /// </summary>
        public Modbus_03_0530()
        {
            try
            {
                this.FunctionCode = 0x03;
                this.SlaveAddress = 0x01;
                this.StartAddress = 0x530;
                this.NumberOfPoints = 0x01;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_03_0530(),Error！",
                      ex.Message));
            }
        }

        /// <summary>
        /// 执行返回
        /// </summary>
        /// <returns></returns>
        public override string GetReturnData()
        {
            // Only the byte at index 1 is returned, as a decimal string.
            return Data[1].ToString();
        }
    }

    /// <summary>
    /// 设置读写器读写频点
    /// </summary>
    public class Modbus_06_0026 : BaseFrame
    {
        /// <summary>
        /// The parameterless constructor sets no frame fields, so they keep whatever BaseFrame
        /// gives them.
        /// </summary>
        public Modbus_06_0026()
        {

        }
        public Modbus_06_0026(string param)
        {
            try
            {
                this.FunctionCode = 0x06;
                this.SlaveAddress = 0x01;
                this.RegisterAddress = 0x26;
                // The parameter is parsed as signed decimal and then cast, so "-1" becomes 0xFFFF,
                // and anything above 32767 throws OverflowException inside the try.
                this.Value = (ushort)Convert.ToInt16(param);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_06_0026(),Error！",
                      ex.Message));
            }
        }
    }

    /// <summary>
    /// 设置功率
    /// </summary>
    public class Modbus_06_0020 : BaseFrame
    {
        public Modbus_06_0020()
        {

        }
        public Modbus_06_0020(string param)
        {
            try
            {
                this.FunctionCode = 0x06;
                this.SlaveAddress = 0x01;
                this.RegisterAddress = 0x20;
                // Unlike register 0x26, the value here is parsed as hexadecimal: "1E" gives 30 and
                // "FFFF" gives 65535, while a value over FFFF or a non-hex string throws and is
                // wrapped.
                this.Value = Convert.ToUInt16(param, 16);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_06_0020(),Error！",
                      ex.Message));
            }
        }
    }

    /// <summary>
    /// 设置持续工作时间
    /// </summary>
    public class Modbus_06_0028 : BaseFrame
    {
        public Modbus_06_0028()
        {

        }
        public Modbus_06_0028(string param)
        {
            try
            {
                this.FunctionCode = 0x06;
                this.SlaveAddress = 0x01;
                this.RegisterAddress = 0x28;
                // Parsed as hexadecimal, the same as register 0x20.
                this.Value = Convert.ToUInt16(param, 16);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_06_0028(),Error！",
                      ex.Message));
            }
        }
    }

    /// <summary>
    /// 设置频点表
    /// </summary>
    public class Modbus_16_0030 : BaseFrame
    {
        public Modbus_16_0030()
        {

        }
        /// <summary>
        /// Expects "f1|f2|f3" or "f1|f2|f3|custom". Each fN is four dot-separated decimal bytes.
        /// The optional custom part is a list of "type,value" entries separated by '&amp;'. All
        /// bytes are then packed into words written from register 0x30.
        /// </summary>
        public Modbus_16_0030(string param)
        {
            try
            {
                this.FunctionCode = 0x10;
                this.SlaveAddress = 0x01;
                this.StartAddress = 0x30;
                List<byte> list = new List<byte>();

                // Any other number of '|' parts throws "00", so the wrapped message ends in "00".
                string[] strQuency = param.Split('|');
                if (3 == strQuency.Length || 4 == strQuency.Length)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        string[] strFrequency = strQuency[i].Split('.');
                        if (strFrequency.Length == 4)
                        {
                            foreach (string strNumber in strFrequency)
                            {
                                list.Add(byte.Parse(strNumber));
                            }
                        }
                        else
                            throw new Exception("01");
                    }

                    if (4 == strQuency.Length)
                    {
                        // Each custom entry writes its type byte first, then a payload whose form
                        // depends on the type. A type not listed below writes only its type byte.
                        string[] strCustomizeChannel = strQuency[3].Split('&');
                        foreach (string strCustomize in strCustomizeChannel)
                        {
                            string[] strCustomizeUnit = strCustomize.Split(',');
                            list.Add(byte.Parse(strCustomizeUnit[0]));
                            // The type is parsed twice: once as a byte for the list and once as an
                            // int for the branch. A type above 255 therefore fails at byte.Parse
                            // before the branch is reached.
                            int param_Type = Convert.ToInt32(strCustomizeUnit[0]);
                            if (param_Type == 1)
                            {
                                // Type 1 carries a dotted four-byte value, checked the same way as
                                // the first three parts.
                                string[] freq = strCustomizeUnit[1].Split('.');
                                if (freq.Length == 4)
                                {
                                    foreach (string strNumber in freq)
                                    {
                                        list.Add(byte.Parse(strNumber));
                                    }
                                }
                                else
                                    throw new Exception("01");
                            }
                            else if (param_Type == 96)
                            {
                                // Type 96 carries one decimal byte.
                                list.Add(byte.Parse(strCustomizeUnit[1]));
                            }
                            else if (param_Type == 97)
                            {
                                // Types 97, 99 and 100 carry ':'-separated pieces, and each
                                // piece's StringToByte bytes are appended in order.
                                string[] strFreq = strCustomizeUnit[1].Split(':');
                                foreach (string freq_huazhong in strFreq)
                                {
                                    var huazhongFreq = MyHelper.MyString.StringToByte(freq_huazhong);
                                    foreach (var huazhongList in huazhongFreq)
                                    {
                                        list.Add(huazhongList);
                                    }
                                }
                            }
                            else if (param_Type == 98)
                            {
                                // Type 98 also carries one decimal byte.
                                list.Add(byte.Parse(strCustomizeUnit[1]));
                            }
                            else if (param_Type == 99)
                            {
                                string[] strFreq = strCustomizeUnit[1].Split(':');
                                foreach (string freq_huazhong in strFreq)
                                {
                                    var huazhongFreq = MyHelper.MyString.StringToByte(freq_huazhong);
                                    foreach (var huazhongList in huazhongFreq)
                                    {
                                        list.Add(huazhongList);
                                    }
                                }
                            }
                            else if (param_Type == 100)
                            {
                                string[] strFreq = strCustomizeUnit[1].Split(':');
                                foreach (string freq_huazhong in strFreq)
                                {
                                    var huazhongFreq = MyHelper.MyString.StringToByte(freq_huazhong);
                                    foreach (var huazhongList in huazhongFreq)
                                    {
                                        list.Add(huazhongList);
                                    }
                                }
                            }
                        }
                    }

                }
                else
                {
                    throw new Exception("00");
                }

                List<ushort> listUshort = new List<ushort>();
                // Pairs bytes into big-endian words: list[k] becomes the high byte and list[k+1]
                // the low byte. The byte count must be even, or list[k+1] throws and the
                // constructor rethrows it wrapped.
                for (int k = 0; k < list.Count; k++, k++)
                {
                    string first = list[k].ToString();
                    string ams = System.Convert.ToInt32(first).ToString("x2");
                    string second = list[k + 1].ToString();
                    string bms = System.Convert.ToInt32(second).ToString("x2");
                    // Both bytes are turned into two-digit hex text, joined and parsed back as
                    // base 16. For bytes 191 and 64 that is "bf" + "40", giving 0xBF40 = 48960.
                    int result = System.Convert.ToInt32(ams + bms, 16);
                    listUshort.Add((ushort)result);
                }
                // The packed words become the register payload for this write.
                this.List = listUshort.ToArray();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_16_0030(),Error！",
                      ex.Message));
            }
        }
    }

    /// <summary>
    /// 设置道序表
    /// </summary>
    public class Modbus_16_0036 : BaseFrame
    {
        public Modbus_16_0036()
        {

        }
        /// <summary>
        /// Takes one dotted four-byte value and writes it as two words from register 0x36.
        /// </summary>
        public Modbus_16_0036(string param)
        {

            try
            {
                this.FunctionCode = 0x10;
                this.SlaveAddress = 0x01;
                this.StartAddress = 0x36;
                List<byte> list = new List<byte>();

                // Only exactly four dot-separated parts are accepted; any other count throws "01".
                string[] strQuency = param.Split('.');
                if (strQuency.Length == 4)
                {
                    foreach (string strNumber in strQuency)
                    {
                        list.Add(byte.Parse(strNumber));
                    }
                }
                else
                    throw new Exception("01");

                List<ushort> listUshort = new List<ushort>();

                for (int k = 0; k < list.Count; k++, k++)
                {
                    string first = list[k].ToString();
                    string ams = System.Convert.ToInt32(first).ToString("x2");
                    string second = list[k + 1].ToString();
                    string bms = System.Convert.ToInt32(second).ToString("x2");
                    int result = System.Convert.ToInt32(ams + bms, 16);
                    listUshort.Add((ushort)result);
                }
                this.List = listUshort.ToArray();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_16_0036(),Error！",
                      ex.Message));
            }
        }
    }

    /// <summary>
    /// 黑名单设置
    /// </summary>
    public class Modbus_16_0038 : BaseFrame
    {
        public Modbus_16_0038()
        {

        }
        /// <summary>
        /// Writes from register 0x38 the bytes of each '-' separated piece, converted by
        /// StringToByte and concatenated.
        /// </summary>
        public Modbus_16_0038(string param)
        {

            try
            {
                this.FunctionCode = 0x10;
                this.SlaveAddress = 0x01;
                this.StartAddress = 0x38;
                List<byte> list = new List<byte>();

                string[] strQuency = param.Split('-');
                foreach (string strUnit in strQuency)
                {
                    list.AddRange(MyHelper.MyString.StringToByte(strUnit));
                }

                List<ushort> listUshort = new List<ushort>();
                // The pieces must add up to an even number of bytes, or the pairing reads past the
                // end and the constructor rethrows the error.
                for (int k = 0; k < list.Count; k++, k++)
                {
                    string first = list[k].ToString();
                    string ams = System.Convert.ToInt32(first).ToString("x2");
                    string second = list[k + 1].ToString();
                    string bms = System.Convert.ToInt32(second).ToString("x2");
                    int result = System.Convert.ToInt32(ams + bms, 16);
                    listUshort.Add((ushort)result);
                }
                this.List = listUshort.ToArray();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_16_0038(),Error！",
                      ex.Message));
            }
        }
    }

    /// <summary>
    /// 参数设置
    /// </summary>
    public class Modbus_06_0048 : BaseFrame
    {
        /// <summary>
        /// Maps a parameter number from 1 to 8 onto registers 0x48 to 0x4F, one register per
        /// number.
        /// </summary>
        public static Dictionary<int, UInt16> PARAM_CODE = new Dictionary<int, UInt16>()
        {
            {1,0x48},
            {2,0x49},
            {3,0x4A},
            {4,0x4B},
            {5,0x4C},
            {6,0x4D},
            {7,0x4E},
            {8,0x4F}
        };

        public Modbus_06_0048()
        {

        }

        /// <param name="param">code,value</param>
        public Modbus_06_0048(string param)
        {

            try
            {
                this.FunctionCode = 0x06;
                this.SlaveAddress = 0x01;
                // The parameter has the form "code,value", for example "3,1F", which writes 0x001F
                // to register 0x4A.
                string[] strArray = param.Split(',');
                int code = Convert.ToInt16(strArray[0]);
                // A code outside 1 to 8 throws KeyNotFoundException, which is rethrown wrapped.
                this.RegisterAddress = PARAM_CODE[code];
                // The value is hexadecimal and must fit 0 to FFFF.
                this.Value = Convert.ToUInt16(strArray[1], 16);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_06_0048(),Error！",
                      ex.Message));
            }
        }
    }

    /// <summary>
    /// 参数设置
    /// </summary>
    public class Modbus_06_0050 : BaseFrame
    {
        /// <summary>
        /// Maps parameter numbers 1 to 4 onto registers 0x50 to 0x53.
        /// </summary>
        public static Dictionary<int, UInt16> PARAM_CODE = new Dictionary<int, UInt16>()
        {
            {1,0x50},
            {2,0x51},
            {3,0x52},
            {4,0x53}
        };

        public Modbus_06_0050()
        {

        }

        /// <param name="param">code|value</param>
        public Modbus_06_0050(string param)
        {
            try
            {
                this.FunctionCode = 0x06;
                this.SlaveAddress = 0x01;
                // Here the separator is '|' rather than ','. For example, "2|A" writes 10 to
                // register 0x51, and an unknown code throws KeyNotFoundException, which is
                // rethrown wrapped.
                string[] strArray = param.Split('|');
                int code = Convert.ToInt16(strArray[0]);
                this.RegisterAddress = PARAM_CODE[code];
                this.Value = Convert.ToUInt16(strArray[1], 16);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_06_0050(),Error！",
                      ex.Message));
            }
        }
    }

    /// <summary>
    /// 盘点
    /// 取消盘点
    /// 读单次标签数据
    /// </summary>
    public class Modbus_06_0060 : BaseFrame
    {
        /// <summary>
        /// Takes no parameter and always writes the fixed value 0x5aa5 to register 0x60.
        /// </summary>
        public Modbus_06_0060()
        {
            try
            {
                this.FunctionCode = 0x06;
                this.SlaveAddress = 0x01;
                this.RegisterAddress = 0x60;
                this.Value = 0x5aa5;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_06_0060(),Error！",
                      ex.Message));
            }
        }
    }

    /// <summary>
    /// 停止盘点
    /// </summary>
    public class Modbus_06_0061 : BaseFrame
    {
        /// <summary>
        /// Writes the same fixed value 0x5aa5 as Modbus_06_0060, but to register 0x61.
        /// </summary>
        public Modbus_06_0061()
        {
            try
            {
                this.FunctionCode = 0x06;
                this.SlaveAddress = 0x01;
                this.RegisterAddress = 0x61;
                this.Value = 0x5aa5;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_06_0061(),Error！",
                      ex.Message));
            }
        }
    }

    /// <summary>
    /// 设置上下限
    /// </summary>
    public class Modbus_16_0070 : BaseFrame
    {
        public Modbus_16_0070()
        {

        }
        /// <summary>
        /// Expects "a.b" and writes two 32-bit values from register 0x70.
        /// </summary>
        public Modbus_16_0070(string param)
        {
            try
            {
                this.FunctionCode = 0x10;
                this.SlaveAddress = 0x01;
                this.StartAddress = 0x70;
                List<byte> list = new List<byte>();

                // With any count of parts other than two, nothing is added and the frame carries
                // an empty word list.
                string[] strQuency = param.Split('.');
                if (strQuency.Length == 2)
                {
                    // The first number is used as given, and the second is multiplied by 1000
                    // before GetReverseS32, so "5.2" sends 5 and 2000.
                    list.AddRange(GetReverseS32(int.Parse(strQuency[0])));
                    list.AddRange(GetReverseS32(int.Parse(strQuency[1]) * 1000));
                }

                List<ushort> listUshort = new List<ushort>();

                for (int k = 0; k < list.Count; k++, k++)
                {
                    string first = list[k].ToString();
                    string ams = System.Convert.ToInt32(first).ToString("x2");
                    string second = list[k + 1].ToString();
                    string bms = System.Convert.ToInt32(second).ToString("x2");
                    int result = System.Convert.ToInt32(ams + bms, 16);
                    listUshort.Add((ushort)result);
                }
                this.List = listUshort.ToArray();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_16_0070(),Error！",
                      ex.Message));
            }
        }
    }

    /// <summary>
    /// 设置输出
    /// </summary>
    public class Modbus_16_0110 : BaseFrame
    {
        public Modbus_16_0110()
        {

        }
        /// <summary>
        /// Writes from register 0x110 one value per '&amp;' item.
        /// </summary>
        public Modbus_16_0110(string param)
        {
            //06&01,001&04,002
            try
            {
                this.FunctionCode = 0x10;
                this.SlaveAddress = 0x01;
                this.StartAddress = 0x110;
                List<byte> list = new List<byte>();
                string[] strSet = param.Split('&');
                foreach (string item in strSet)
                {
                    string[] strValue = item.Split(',');
                    // Each item must contain a comma; the text after its first comma is parsed as
                    // a decimal byte, and the text before it is not used.
                    list.Add(byte.Parse(strValue[1]));
                }

                List<ushort> listUshort = new List<ushort>();
                for (int k = 0; k < list.Count; k++, k++)
                {
                    listUshort.Add(list[k]);
                }
                this.List = listUshort.ToArray();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_16_0110(),Error！",
                      ex.Message));
            }
        }
    }

    /// <summary>
    /// 设置读写器NTP和DST    DST开关|时域|时区
    /// </summary>
    public class Modbus_06_0150 : BaseFrame
    {
        public Modbus_06_0150()
        {

        }
        /// <summary>
        /// Writes to register 0x0150 and also builds the raw bytes that it places into Data and
        /// Data_Len.
        /// </summary>
        public Modbus_06_0150(string param)
        {
            try
            {
                this.FunctionCode = 0x06;
                this.SlaveAddress = 0x01;
                this.RegisterAddress = 0x0150;
                List<byte> list = new List<byte>();
                this.Value = Convert.ToUInt16(param);
                //NTP域名|ntp1域名,ip&ntp2域名,IP&ntp3域名,IP……&ntp10域名,IP
                string[] strArray = param.Split('|');
                // The first '|' field must parse as a byte and becomes the first byte of Data.
                byte domainFlag = byte.Parse(strArray[0]);
                list.Add(domainFlag);
                if (strArray.Length == 2)
                {
                    // An optional second field holds "x,y" entries separated by '&'. Each entry
                    // adds one byte for x and the StringToByte bytes of y.
                    string[] strNtps = strArray[1].Split('&');
                    foreach (string strNtp in strNtps)
                    {
                        string[] strNtpUnit = strNtp.Split(',');
                        // x is read as hexadecimal and then converted to a byte through its
                        // decimal text, so "1F" gives 31 and "100" gives 256, which makes
                        // byte.Parse overflow.
                        list.Add(byte.Parse(Convert.ToInt32(strNtpUnit[0], 16).ToString()));
                        list.AddRange(MyHelper.MyString.StringToByte(strNtpUnit[1]));
                    }
                }

                // Data is set directly, not List or Value, and Data_Len is kept equal to its
                // length.
                this.Data = list.ToArray();
                this.Data_Len = (UInt16)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_06_0150(),Error！",
                      ex.Message));
            }
        }
    }

    /// <summary>
    /// 设置端口状态
    /// </summary>
    public class Modbus_16_0156 : BaseFrame
    {
        public Modbus_16_0156()
        {

        }
        /// <summary>
        /// Expects "head|numbers", as in the example "1|0,1,2". The head byte comes first, followed
        /// by nine 16-bit masks for numbers 0 to 143, the layout that Modbus_03_0156 decodes.
        /// </summary>
        public Modbus_16_0156(string param)
        {
            // 1|0,1,2
            try
            {
                this.FunctionCode = 0x10;
                this.SlaveAddress = 0x01;
                this.StartAddress = 0x156;
                List<byte> list = new List<byte>();
                // Only the first byte that StringToByte returns for the head part is used.
                string[] str = param.Split('|');
                byte[] arrByte = MyHelper.MyString.StringToByte(str[0]);

                list.AddRange(GetReverseU16(arrByte[0]));
                string antennaGroup0 = "";
                string antennaGroup1 = "";
                string antennaGroup2 = "";
                string antennaGroup3 = "";
                string antennaGroup4 = "";
                string antennaGroup5 = "";
                string antennaGroup6 = "";
                string antennaGroup7 = "";
                string antennaGroup8 = "";

                // Without a '|' part, only the head word is written and no masks are added.
                if (str.Length == 2)
                {
                    string[] strAntennaStatus = str[1].Split(',');
                    // Group g collects, in ascending order, one character for each number from 16g
                    // to 16g+15: '1' if that number's text is in the list, otherwise '0'. Matching
                    // compares exact strings, so "01" does not select 1. For "1|0,1,2", group 0 is
                    // "1110000000000000" and every other group is all zeros.
                    for (int i = 0; i <= 143; i++)
                    {
                        if (i <= 15 && i >= 0)
                            antennaGroup0 += strAntennaStatus.Contains(i.ToString()) ? "1" : "0";
                        if (i <= 31 && i >= 16)
                            antennaGroup1 += strAntennaStatus.Contains(i.ToString()) ? "1" : "0";
                        if (i <= 47 && i >= 32)
                            antennaGroup2 += strAntennaStatus.Contains(i.ToString()) ? "1" : "0";
                        if (i <= 63 && i >= 48)
                            antennaGroup3 += strAntennaStatus.Contains(i.ToString()) ? "1" : "0";
                        if (i <= 79 && i >= 64)
                            antennaGroup4 += strAntennaStatus.Contains(i.ToString()) ? "1" : "0";
                        if (i <= 95 && i >= 80)
                            antennaGroup5 += strAntennaStatus.Contains(i.ToString()) ? "1" : "0";
                        if (i <= 111 && i >= 96)
                            antennaGroup6 += strAntennaStatus.Contains(i.ToString()) ? "1" : "0";
                        if (i <= 127 && i >= 112)
                            antennaGroup7 += strAntennaStatus.Contains(i.ToString()) ? "1" : "0";
                        if (i <= 143 && i >= 128)
                            antennaGroup8 += strAntennaStatus.Contains(i.ToString()) ? "1" : "0";
                    }

                    // The masks are appended in group order, so the words after the head cover
                    // numbers 0 to 15, then 16 to 31, and so on.
                    list.AddRange(BinaryToHex(antennaGroup0));
                    list.AddRange(BinaryToHex(antennaGroup1));
                    list.AddRange(BinaryToHex(antennaGroup2));
                    list.AddRange(BinaryToHex(antennaGroup3));
                    list.AddRange(BinaryToHex(antennaGroup4));
                    list.AddRange(BinaryToHex(antennaGroup5));
                    list.AddRange(BinaryToHex(antennaGroup6));
                    list.AddRange(BinaryToHex(antennaGroup7));
                    list.AddRange(BinaryToHex(antennaGroup8));
                }

                // Pairing as in the other multi-register frames: the head bytes and mask bytes
                // together must be an even count.
                List<ushort> listUshort = new List<ushort>();
                for (int k = 0; k < list.Count; k++, k++)
                {
                    string first = list[k].ToString();
                    string ams = System.Convert.ToInt32(first).ToString("x2");
                    string second = list[k + 1].ToString();
                    string bms = System.Convert.ToInt32(second).ToString("x2");
                    int result = System.Convert.ToInt32(ams + bms, 16);
                    listUshort.Add((ushort)result);
                }
                this.List = listUshort.ToArray();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_16_0156(),Error！",
                      ex.Message));
            }
        }

        /// <summary>
        /// 2进制转换（16位2进制）
        /// </summary>
        /// <param name="strBinary"></param>
        /// <returns></returns>
        private byte[] BinaryToHex(string strBinary)
        {
            // Converts a 16-character mask into bytes. The characters are reversed so that the
            // first one, the lowest number, becomes the lowest-order bit.
            char[] data = MyHelper.MyString.BinaryStringToBit(strBinary);
            Array.Reverse(data);
            string str = "";
            for (int i = 0; i < data.Length; i++)
            {
                str += data[i];
            }

            // When BinaryStringToBit keeps the characters in order, "1110000000000000" reverses to
            // "0000000000000111" and parses to 7.
            int value = Convert.ToInt32(str, 2);
            // The value reaches GetReverseU16 as its decimal text, such as "7".
            byte[] bytes = GetReverseU16(value.ToString());
            return bytes;
        }
    }

    /// <summary>
    /// 设置工作模式
    /// </summary>
    public class Modbus_16_0165 : BaseFrame
    {
        public Modbus_16_0165()
        {

        }
        /// <summary>
        /// Writes the work mode from register 0x165 in one of two forms: a single number, or
        /// "mode|entries".
        /// </summary>
        public Modbus_16_0165(string param)
        {
            try
            {
                this.FunctionCode = 0x10;
                this.SlaveAddress = 0x01;
                this.StartAddress = 0x165;
                List<byte> list = new List<byte>();
                string[] str = param.Split('|');

                if (str.Length == 1)
                {
                    // In the single-number form the value is made big-endian by reversing the
                    // BitConverter bytes on a little-endian machine, and only its low 16 bits are
                    // kept. "2" gives 00 00 00 02 and sends the word 0x0002.
                    int value = Convert.ToInt32(str[0]);
                    byte[] arrayByte = BitConverter.GetBytes(value);
                    Array.Reverse(arrayByte);
                    // Indices 2 and 3 hold the two low-order bytes after the reversal, so any
                    // higher bits are dropped.
                    list.Add(arrayByte[2]);
                    list.Add(arrayByte[3]);
                }
                else if (str.Length == 2)
                {
                    // In the two-part form, the mode byte comes first, followed by "type,value"
                    // entries separated by '&'. Entries without exactly one comma are skipped, and
                    // three or more '|' parts produce an empty list.
                    list.Add(byte.Parse(str[0]));
                    string[] strWorkValue = str[1].Split('&');
                    if (strWorkValue.Length > 0)
                    {
                        foreach (string item in strWorkValue)
                        {
                            string[] strSplit = item.Split(',');
                            if (strSplit.Length == 2)
                            {
                                // For any type other than "25", the value is a '-' list of byte
                                // numbers. The type byte, then GetReverseU16 of the list's length,
                                // then each byte are appended.
                                if (!strSplit[0].Equals("25"))
                                {
                                    list.Add(byte.Parse(strSplit[0]));
                                    string[] strAntenna = strSplit[1].Split('-');
                                    list.AddRange(GetReverseU16((ushort)strAntenna.Length));
                                    foreach (string num in strAntenna)
                                    {
                                        list.Add(byte.Parse(num));
                                    }
                                }
                                else
                                {
                                    // For type "25", the value is instead converted whole by
                                    // StringToByte and appended after the type byte.
                                    list.Add(byte.Parse(strSplit[0]));
                                    list.AddRange(MyHelper.MyString.StringToByte(strSplit[1]));
                                }
                            }
                        }
                    }
                }

                // Big-endian pairing again; the assembled bytes must come to an even count.
                List<ushort> listUshort = new List<ushort>();
                for (int k = 0; k < list.Count; k++, k++)
                {
                    string first = list[k].ToString();
                    string ams = System.Convert.ToInt32(first).ToString("x2");
                    string second = list[k + 1].ToString();
                    string bms = System.Convert.ToInt32(second).ToString("x2");
                    int result = System.Convert.ToInt32(ams + bms, 16);
                    listUshort.Add((ushort)result);
                }
                this.List = listUshort.ToArray();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_16_0165(),Error！",
                      ex.Message));
            }
        }
    }

    /// <summary>
    /// 设置上下限
    /// </summary>
    public class Modbus_16_016D : BaseFrame
    {
        public Modbus_16_016D()
        {

        }
        /// <summary>
        /// Writes the limits from register 0x016d as one 16-bit signed value per '&amp;' item of
        /// the form "x,value".
        /// </summary>
        public Modbus_16_016D(string param)
        {
            try
            {
                this.FunctionCode = 0x10;
                this.SlaveAddress = 0x01;
                this.StartAddress = 0x016d;
                List<byte> list = new List<byte>();

                string[] strLimit = param.Split('&');
                foreach (var limit in strLimit)
                {
                    string[] strLimits = limit.Split(',');
                    // Only the part after the comma is used; it must fit a short (−32768 to
                    // 32767), or the conversion throws and is rethrown wrapped.
                    short number = Convert.ToInt16(strLimits[1]);
                    byte[] arrayByte = BitConverter.GetBytes(number);
                    // Reversing the BitConverter output gives high byte first on a little-endian
                    // machine, so "1,-5" yields FF FB.
                    Array.Reverse(arrayByte);
                    list.AddRange(arrayByte);
                }
                // A single item is padded with a zero word, so the frame still fills the two
                // registers that Modbus_03_016D reads back. For "1,-5" the words are 0xFFFB and
                // 0x0000.
                if (strLimit.Length == 1)
                {
                    list.Add(0x00);
                    list.Add(0x00);
                }

                // Each item adds exactly two bytes, so the byte count here is always even.
                List<ushort> listUshort = new List<ushort>();
                for (int k = 0; k < list.Count; k++, k++)
                {
                    string first = list[k].ToString();
                    string ams = System.Convert.ToInt32(first).ToString("x2");
                    string second = list[k + 1].ToString();
                    string bms = System.Convert.ToInt32(second).ToString("x2");
                    int result = System.Convert.ToInt32(ams + bms, 16);
                    listUshort.Add((ushort)result);
                }
                this.List = listUshort.ToArray();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_16_016D(),Error！",
                      ex.Message));
            }
        }
    }

    /// <summary>
    /// 参数设置
    /// </summary>
    public class Modbus_06_0170 : BaseFrame
    {
        /// <summary>
        /// Maps parameter numbers 1 to 4 onto registers 0x170 to 0x173, the block that
        /// Modbus_03_0170 reads.
        /// </summary>
        public static Dictionary<int, UInt16> PARAM_CODE = new Dictionary<int, UInt16>()
        {
            {1,0x170},
            {2,0x171},
            {3,0x172},
            {4,0x173}
        };


        public Modbus_06_0170()
        {

        }

        /// <param name="param">code,value</param>
        public Modbus_06_0170(string param)
        {
            try
            {
                this.FunctionCode = 0x06;
                this.SlaveAddress = 0x01;
                // The parameter has the form "code,value" with a hexadecimal value; "2,5" writes 5
                // to register 0x171.
                string[] strArray = param.Split(',');
                int code = Convert.ToInt16(strArray[0]);
                // A code outside 1 to 4 throws KeyNotFoundException, which is rethrown wrapped.
                this.RegisterAddress = PARAM_CODE[code];
                this.Value = Convert.ToUInt16(strArray[1], 16);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}{1}",
                      "Modbus_06_0170(),Error！",
                      ex.Message));
            }
        }
    }

}
