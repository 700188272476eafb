/*
 * Builds the command frames for control-word group 0001 and turns the device's replies into text.
 * Each class that builds a request sets CW_8_11 to "0001" and its own value in CW_MID, packs its
 * arguments into Data and records Data_Len. Its GetReturnData override reads the reply bytes held
 * in Data back into a '|'-separated string. Where a reply is a bare status byte, a static
 * DIC_RESPONSE_CODE table maps it to "code|text", and six static constructors overwrite non-zero
 * entries with resource strings when LanguageType is 1. Constructors that build a payload rethrow
 * any failure as a plain Exception whose message starts with the frame name.
 */
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Properties;
using System;
using System.Collections.Generic;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 锁参数
    /// </summary>
    public class Frame_0001_B0 : BaseFrame
    {
        /// <summary>
        /// Sets neither CW nor Data nor Data_Len. GetReturnData indexes Data, so a frame made this
        /// way needs Data filled before its reply is read.
        /// </summary>
        public Frame_0001_B0()
        {
        }

        /// <summary>
        /// The payload is lockCode written as uppercase hex without padding and handed to
        /// MyString.StringToByte. For example, 255 gives "FF", 10 gives the single digit "A", and
        /// −1 gives "FFFFFFFF", so the digit count varies with the value.
        /// </summary>
        public Frame_0001_B0(int lockCode)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                // 176 written in decimal is 0xB0, the suffix in the class name.
                this.CW.CW_MID = 176;

                List<byte> blist = new List<byte>();
                blist.AddRange(RFIDReaderAPI.MyHelper.MyString.StringToByte(lockCode.ToString("X")));
                this.Data = blist.ToArray();
                this.Data_Len = (ushort)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_B0(),Error！" + ex.Message);
            }
        }

        /// <summary>
        /// Maps the first reply byte to "code|text". GetReturnData throws KeyNotFoundException for
        /// any other value, and IndexOutOfRangeException for an empty Data.
        /// </summary>
        public static System.Collections.Generic.Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00, "0|配置成功"},
            {0x01, "1|硬件不支持"}
        };
        public override string GetReturnData()
        {
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
    /// <summary>
    /// 写入超远场RO参数
    /// </summary>
    public class Frame_0001_25 : BaseFrame
    {
        public Frame_0001_25()
        {
        }

        /// <summary>
        /// The payload is dataIndex from GetReverseU32, then the byte count of data from
        /// GetReverseU16, then the data itself. A null data fails at the length check with
        /// NullReferenceException and is wrapped like any other error.
        /// </summary>
        public Frame_0001_25(uint dataIndex, byte[] data)
        {
            try
            {
                //数据长度不可超过1000个字节
                if (data.Length > 1000)
                {
                    // The catch below rewrites this, so the caller sees
                    // "Frame_0001_25(),Error！Overflow！". Nothing is built when data has 1001 or
                    // more bytes.
                    throw new Exception("Overflow！");
                }
                
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x25;

                List<byte> blist = new List<byte>();
                blist.AddRange(GetReverseU32(dataIndex));
                blist.AddRange(GetReverseU16((ushort)data.Length));
                blist.AddRange(data);

                this.Data = blist.ToArray();
                this.Data_Len = (ushort)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_25(),Error！" + ex.Message);
            }
        }
        /// <summary>
        /// Reads a 32-bit index from offset 0 and a status byte from offset 4, returned as
        /// "index|status". A reply shorter than five bytes, or a null Data, lands in the catch and
        /// yields an empty string.
        /// </summary>
        public override string GetReturnData()
        {
            string res = "";

            try
            {
                uint starIndex = GetU32ByBytes(Data, 0);
                res = starIndex + "|" + Data[4];
            }
            catch
            {
                res = "";
            }
            return res;
        }
    }
    /// <summary>
    /// 远场RO反向散射调制
    /// </summary>
    public class Frame_0001_26 : BaseFrame
    {
        /// <summary>
        /// The request carries no payload: only the control word is set and Data_Len is 0. Data
        /// itself is left untouched.
        /// </summary>
        public Frame_0001_26()
        {
            try
            {

                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x26;
                this.Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_26(),Error！" + ex.Message);
            }
        }
        /// <summary>
        /// Returns an empty string whatever the reply holds.
        /// </summary>
        public override string GetReturnData()
        {
            string res = "";
            return res;
        }
    }
    /// <summary>
    /// 远场RO键盘仿真
    /// </summary>
    public class Frame_0001_27 : BaseFrame
    {
        public Frame_0001_27()
        {
        }

        /// <summary>
        /// Requires exactly four '|'-separated fields. Each one goes, in order, through the string
        /// overload of GetReverseU16, which is the same four-field shape that
        /// Frame_0001_28.GetReturnData returns. Any other count throws "00", which surfaces as
        /// "Frame_0001_27(),Error！00".
        /// </summary>
        public Frame_0001_27(string param)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x27;
                List<byte> blist = new List<byte>();
                string[] ps = param.Split('|');
                if (ps.Length == 4)
                {
                    foreach (string one in ps)
                    {
                        blist.AddRange(GetReverseU16(one));
                    }
                }
                else
                {
                    throw new Exception("00");
                }

                this.Data = blist.ToArray();
                this.Data_Len = (ushort)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_27(),Error！" + ex.Message);
            }
        }

        public static System.Collections.Generic.Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            { 0x0, "0|OK" },
            {0x01, "1|配置失败"}
        };
        /// <summary>
        /// Only 0 and 1 are mapped; any other first byte throws KeyNotFoundException.
        /// </summary>
        public override string GetReturnData()
        {
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
    /// <summary>
    /// 读取远场RO键盘仿真参数
    /// </summary>
    public class Frame_0001_28 : BaseFrame
    {
        /// <summary>
        /// A read request with an empty payload; Data_Len 0 marks that nothing follows the control
        /// word.
        /// </summary>
        public Frame_0001_28()
        {
            try
            {

                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x28;
                this.Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_28(),Error！" + ex.Message);
            }
        }
        /// <summary>
        /// Consulted only when the reply is a single byte.
        /// </summary>
        public static System.Collections.Generic.Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            { 0x0, "0|OK" },
            {0x01, "1|读取失败"}
        };
        public override string GetReturnData()
        {
            string res = "";

            // A one-byte reply carries only the status and is looked up in DIC_RESPONSE_CODE;
            // otherwise at least 8 bytes are assumed.
            if (this.Data.Length == 1)
            {
                return DIC_RESPONSE_CODE[Data[0]];
            }
            // The four values come from fixed offsets 0, 2, 4 and 6 with no status in front. The
            // result is just the four numbers joined by '|', for example "1|10|20|30", unlike the
            // one-byte case, which gives "code|text".
            UInt16 ver = GetU16ByBytes(this.Data, 0);
            UInt16 interval = GetU16ByBytes(this.Data, 2);
            UInt16 pressTime = GetU16ByBytes(this.Data, 4);
            UInt16 releaseTime = GetU16ByBytes(this.Data, 6);
            res = res + ver + "|" + interval + "|" + pressTime + "|" + releaseTime;

            return res;
        }
    }
    /// <summary>
    /// 读取RO信息配置
    /// </summary>
    public class Frame_0001_29 : BaseFrame
    {
        public Frame_0001_29()
        {
            try
            {

                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x29;
                this.Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_29(),Error！" + ex.Message);
            }

        }
        public static System.Collections.Generic.Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            { 0x0, "0|OK" },
            {0x01, "1|读取失败"}
        };
        /// <summary>
        /// A status of 0 is followed by fixed-position fields: bytes 2–5 as one signed number,
        /// bytes 7–10 as another and byte 12 as roType. Two length-prefixed strings come next, with
        /// their length words at 14 and at 17+n, where n is the first string's length. The single
        /// bytes at 1, 6, 11, 13 and 16+n are stepped over unread.
        /// </summary>
        public override string GetReturnData()
        {
            string res = "";

            if (Data[0] == 0)
            {
                // count starts past the status byte and the increment steps over byte 1, so the
                // first field is read at offset 2.
                int count = 1;
                count++;
                byte[] ipAdd = new byte[4];
                Array.Copy(Data, count, ipAdd, 0, ipAdd.Length);
                // The four bytes are reported as one signed 32-bit number, not in dotted form, so
                // the value can come out negative.
                int ipAddCode = GetS32ByBytes(ipAdd, 0);
                count = count + ipAdd.Length;

                // This step skips byte 6, so the second number is read from bytes 7–10.
                count++;
                byte[] lidAdd = new byte[4];
                Array.Copy(Data, count, lidAdd, 0, lidAdd.Length);
                int lidAddCode = GetS32ByBytes(lidAdd, 0);
                count = count + lidAdd.Length;

                // This step skips byte 11; roType is read at offset 12.
                count++;
                byte roType = Data[count];

                // Together with the next increment this passes roType and byte 13, leaving count
                // at 14 for the name's length word.
                count++;

                count++;
                UInt16 dataNameLen = MyHelper.Helper_Protocol.ReverseBytesToU16(Data, count);
                count = count + 2;
                // dataNameLen comes from the reply itself. If it reaches past the end, Array.Copy
                // throws ArgumentException, which this method does not catch.
                byte[] dataName = new byte[dataNameLen];
                Array.Copy(Data, count, dataName, 0, dataName.Length);
                string dataNameValue = MyHelper.MyString.ByteToString(dataName);
                count = count + dataName.Length;

                // Steps over the byte after the name. With n = 3 the value's length word is read
                // at 20 and the value starts at 22.
                count++;
                UInt16 dataValueLen = MyHelper.Helper_Protocol.ReverseBytesToU16(Data, count);
                count = count + 2;
                byte[] dataValue = new byte[dataValueLen];
                Array.Copy(Data, count, dataValue, 0, dataValue.Length);
                string dataValueValue = MyHelper.MyString.ByteToString(dataValue);

                // The base result always has six fields: status, the two numbers, roType, name and
                // value. Only roType 2 can add more.
                res = Data[0] + "|" + ipAddCode + "|" + lidAddCode + "|" + roType + "|" + dataNameValue + "|" + dataValueValue;
                if (roType == 2)
                {
                    // count now points just past the value; with n = 3 and a two-byte value that
                    // is offset 24. An optional field is read only while bytes remain and the next
                    // byte is its expected tag, and each tag is followed by its own length word.
                    count = count + dataValue.Length;
                    if (Data.Length > count)
                    {
                        if (Data[count] == 0x06)
                        {
                            count++;
                            //产品型号
                            UInt16 modeNameLen = MyHelper.Helper_Protocol.ReverseBytesToU16(Data, count);
                            count = count + 2;
                            byte[] modeName = new byte[modeNameLen];
                            Array.Copy(Data, count, modeName, 0, modeName.Length);
                            string modeNameValue = MyHelper.MyString.ByteToString(modeName);
                            res = res + "|" + modeNameValue;
                            count = count + modeName.Length;

                            // The 0x07 field is looked for only after a 0x06 field was read.
                            // Anything after the 0x07 field is ignored.
                            if (Data.Length > count)
                            {
                                if (Data[count] == 0x07)
                                {
                                    count++;
                                    //传输协议类型（TCP、UDP、RS232）
                                    UInt16 tcpDesTypeLen = MyHelper.Helper_Protocol.ReverseBytesToU16(Data, count);
                                    count = count + 2;
                                    byte[] tcpDesType = new byte[tcpDesTypeLen];
                                    Array.Copy(Data, count, tcpDesType, 0, tcpDesType.Length);
                                    string tcpDesTypeValue = MyHelper.MyString.ByteToString(tcpDesType);
                                    res = res + "|" + tcpDesTypeValue;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // A non-zero status becomes "code|text", and codes other than 1 throw
                // KeyNotFoundException.
                res = DIC_RESPONSE_CODE[Data[0]];
            }

            return res;
        }
    }
    /// <summary>
    /// 配置读取远场RO 参数设置
    /// </summary>
    public class Frame_0001_2A : BaseFrame
    {
        public Frame_0001_2A()
        {
        }

        /// <summary>
        /// param is handed whole to the string overload of GetReverseU16, and those bytes form the
        /// entire payload. No splitting or range check happens here; any exception from that call
        /// is wrapped.
        /// </summary>
        public Frame_0001_2A(string param)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x2A;
                List<byte> blist = new List<byte>();
                blist.AddRange(GetReverseU16(param));

                this.Data = blist.ToArray();
                this.Data_Len = (ushort)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_2A(),Error！" + ex.Message);
            }
        }
        public static System.Collections.Generic.Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            { 0x0, "0|OK" },
            {0x01, "1|配置失败"}
        };
        public override string GetReturnData()
        {
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
    /// <summary>
    /// 读取远场RO 参数设置
    /// </summary>
    public class Frame_0001_2B : BaseFrame
    {
        public Frame_0001_2B()
        {
            try
            {

                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x2B;
                this.Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_2B(),Error！" + ex.Message);
            }
        }
        /// <summary>
        /// Returns an empty string whatever the reply holds.
        /// </summary>
        public override string GetReturnData()
        {
            string res = "";

            return res;
        }
    }

    /// <summary>
    /// 配置远场 RO，IP， MAC 地址
    /// </summary>
    public class Frame_0001_2D : BaseFrame
    {
        public Frame_0001_2D()
        {
        }

        /// <summary>
        /// param is "n" or "n|w.x.y.z". n goes through byte.Parse, so it must be 0–255, and with
        /// exactly two fields the second must have four dotted parts, each also 0–255. For example,
        /// "1|w.x.y.z" yields five bytes: 1, then the four octets. Three or more fields are not
        /// rejected, and only the first is sent.
        /// </summary>
        public Frame_0001_2D(string param)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x2D;
                List<byte> blist = new List<byte>();
                string[] ps = param.Split('|');
                blist.Add(byte.Parse(ps[0]));

                if (ps.Length == 2)
                {
                    string[] ips = ps[1].Split('.');
                    if (ips.Length == 4)
                    {
                        foreach (string one in ips)
                        {
                            blist.Add(byte.Parse(one));
                        }
                    }
                    else
                    {
                        // A second field without exactly four dotted parts throws "01", which
                        // arrives wrapped with the frame name.
                        throw new Exception("01");
                    }
                }

                this.Data = blist.ToArray();
                this.Data_Len = (ushort)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_2D(),Error！" + ex.Message);
            }
        }

        public static System.Collections.Generic.Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            { 0x0, "0|OK" },
            {0x01, "1|配置失败,参数错误"}
        };
        public override string GetReturnData()
        {
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
    /// <summary>
    /// 读取远场 RO，IP， MAC 地址
    /// </summary>
    public class Frame_0001_2E : BaseFrame
    {
        public Frame_0001_2E()
        {
            try
            {

                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x2E;
                this.Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_2E(),Error！" + ex.Message);
            }
        }

        /// <summary>
        /// A one-byte reply gives only the status number. A longer reply gives "status|a.b.c.d"
        /// from bytes 2–5, stepping over byte 1, the same shape Frame_0001_2D accepts. A reply of
        /// two to five bytes throws IndexOutOfRangeException.
        /// </summary>
        public override string GetReturnData()
        {
            if (Data.Length == 1)
            {
                return Data[0].ToString();
            }
            else
            {
                return Data[0].ToString() + "|" + Data[2] + "." + Data[3] + "." + Data[4] + "." + Data[5]; 
            }
        }
    }
    /// <summary>
    /// 清除远场RO，IP， MAC 地址配置
    /// </summary>
    public class Frame_0001_2F : BaseFrame
    {
        public Frame_0001_2F()
        {
        }

        /// <summary>
        /// param must parse as a byte, 0–255, and that single byte is the whole payload.
        /// Non-numeric or out-of-range text fails in byte.Parse and is wrapped.
        /// </summary>
        public Frame_0001_2F(string param)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x2F;
                List<byte> blist = new List<byte>();
                blist.Add(byte.Parse(param));

                this.Data = blist.ToArray();
                this.Data_Len = (ushort)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_2F(),Error！" + ex.Message);
            }
        }
        public static System.Collections.Generic.Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            { 0x0, "0|OK" },
            {0x01, "1|配置失败"}
        };
        public override string GetReturnData()
        {
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
    /// <summary>
    /// 检查远场RO DHCP 配置
    /// </summary>
    public class Frame_0001_30 : BaseFrame
    {
        public Frame_0001_30()
        {
            try
            {

                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x30;
                this.Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_30(),Error！" + ex.Message);
            }
        }
        public static System.Collections.Generic.Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            { 0x0, "0|DHCP关闭"},
            {0x01, "1|DHCP打开"}
        };
        /// <summary>
        /// Only the two values 0 and 1 are mapped; any other first reply byte throws
        /// KeyNotFoundException.
        /// </summary>
        public override string GetReturnData()
        {
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
    /// <summary>
    /// 检查远端RO的工作状态
    /// </summary>
    public class Frame_0001_31 : BaseFrame
    {
        public static System.Collections.Generic.Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            { 0x0, "0|OK" },
            {0x01, "1|硬件不支持"}
        };
        /// <summary>
        /// Runs once, after the DIC_RESPONSE_CODE initializer and before the class is first used,
        /// so LanguageType is read only at that moment. With LanguageType 1, keys 1 up to Count−1
        /// are replaced by the resource named Frame_0001_31_ plus the key. With two entries only
        /// key 1 changes and key 0 keeps its Chinese text.
        /// </summary>
        static Frame_0001_31()
        {
            if (LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        // ResourceManager.GetString returns null for a missing name, and that null
                        // then replaces the text. A lookup that throws is swallowed and leaves the
                        // old entry.
                        DIC_RESPONSE_CODE[(byte)i] = Resources.ResourceManager.GetString("Frame_0001_31_" + i);
                    }
                    catch
                    { }
                }
            }
        }
        public Frame_0001_31()
        {
            try
            {

                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x31;
                this.Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_31(),Error！" + ex.Message);
            }
        }
        public override string GetReturnData()
        {
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
    /// <summary>
    /// 远端RO请求冗余口切换
    /// </summary>
    public class Frame_0001_32 : BaseFrame
    {
        public Frame_0001_32()
        {
        }

        /// <summary>
        /// param is cast to uint, so negative values wrap: −1 is sent through GetReverseU32 as
        /// 0xFFFFFFFF.
        /// </summary>
        public Frame_0001_32(int param)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x32;
                List<byte> blist = new List<byte>();
                blist.AddRange(GetReverseU32((uint)param));

                this.Data = blist.ToArray();
                this.Data_Len = (ushort)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_32(),Error！" + ex.Message);
            }
        }
        /// <summary>
        /// The first four reply bytes go through MyString.ByteToString, and the rest are decoded as
        /// UTF-8 and appended with no separator. With fewer than four bytes the first Array.Copy
        /// throws, the catch swallows it, and the result is empty.
        /// </summary>
        public override string GetReturnData()
        {
            string res = "";

            try
            {
                byte[] code = new byte[4];
                Array.Copy(Data, 0, code, 0, 4);
                res = MyHelper.MyString.ByteToString(code);
                byte[] res1 = new byte[Data.Length - 4];
                Array.Copy(Data, 4, res1, 0, res1.Length);
                res = res + Encoding.UTF8.GetString(res1);
            }
            catch
            {
            }
            return res;
        }
    }
    /// <summary>
    /// 远端RO请求冗余口切换
    /// </summary>
    public class Frame_0001_33 : BaseFrame
    {

        public static System.Collections.Generic.Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            { 0x0, "0|连接成功"},
            {0x01, "1|连接失败"}
        };
        /// <summary>
        /// Replaces only key 1, from the resource Frame_0001_33_1, when LanguageType is 1 at first
        /// use of the class.
        /// </summary>
        static Frame_0001_33()
        {
            if (LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = Resources.ResourceManager.GetString("Frame_0001_33_" + i);
                    }
                    catch
                    { }
                }
            }
        }
        public Frame_0001_33()
        {
        }

        /// <summary>
        /// param is "first|items", where items are '&amp;'-joined "type,value" pairs. The first
        /// field is converted with MyString.StringToHexString and prefixed by the ByteToString form
        /// of GetReverseU16 applied to half the converted length. StringToByte then turns that
        /// whole text into payload bytes.
        /// </summary>
        public Frame_0001_33(string param)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x33;
                List<byte> blist = new List<byte>();
                string[] parame = param.Split('|');
                parame[0] = MyString.StringToHexString(parame[0]);
                string temp_1 = MyString.ByteToString(GetReverseU16((ushort)(parame[0].Length / 2))) + parame[0];
                blist.AddRange(MyHelper.MyString.StringToByte(temp_1));
                // Items are read only when there are exactly two '|' fields; a third field is
                // ignored without error.
                if (parame.Length == 2)
                {
                    string[] parameInfos = parame[1].Split('&');
                    foreach (string one in parameInfos)
                    {
                        // An item without a comma throws IndexOutOfRangeException on info[1],
                        // which is wrapped below. Types other than "1", "2" and "3" are skipped
                        // silently.
                        string[] info = one.Split(',');
                        if (info[0].Equals("1"))
                        {
                            blist.Add(0x01);
                            // A type-1 value gets the same length-prefixed treatment as the first
                            // field, after its 0x01 tag byte.
                            info[1] = MyString.StringToHexString(info[1]);
                            string temp = MyString.ByteToString(GetReverseU16((ushort)(info[1].Length / 2))) + info[1];
                            blist.AddRange(MyHelper.MyString.StringToByte(temp));
                        }
                        else if (info[0].Equals("2"))
                        {
                            // Types 2 and 3 write their tag and then the StringToByte bytes of the
                            // value, with no length in front.
                            blist.Add(0x02);
                            blist.AddRange(MyHelper.MyString.StringToByte(info[1]));
                        }
                        else if (info[0].Equals("3"))
                        {
                            blist.Add(0x03);
                            blist.AddRange(MyHelper.MyString.StringToByte(info[1]));
                        }
                    }
                }

                this.Data = blist.ToArray();
                this.Data_Len = (ushort)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_33(),Error！" + ex.Message);
            }
        }
        public override string GetReturnData()
        {
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
    /// <summary>
    /// 读取远场ro主机名。
    /// </summary>
    public class Frame_0001_34 : BaseFrame
    {
        public Frame_0001_34()
        {
            try
            {

                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x34;
                this.Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_34(),Error！" + ex.Message);
            }
        }
        /// <summary>
        /// A null Data returns "-1|error". Otherwise a length read at offset 0 is followed by that
        /// many name bytes from offset 2, decoded as ASCII with trailing newlines removed;
        /// non-ASCII bytes become '?'. A length beyond the reply makes Array.Copy throw, and
        /// nothing here catches it. The result carries no status field.
        /// </summary>
        public override string GetReturnData()
        {
            string res = "-1|error";
            if (this.Data != null)
            {
                UInt16 nameLen = GetU16ByBytes(this.Data, 0);
                byte[] nameBytes = new byte[nameLen];
                Array.Copy(Data, 2, nameBytes, 0, nameBytes.Length);
                res = (new ASCIIEncoding()).GetString(nameBytes).TrimEnd('\n');
            }
            return res;
        }
    }
    /// <summary>
    /// 配置远端RO网络服务参数
    /// </summary>
    public class Frame_0001_35 : BaseFrame
    {
        public Frame_0001_35()
        {
        }

        /// <summary>
        /// param is three dotted addresses, optionally followed by a fourth field of '&amp;'-joined
        /// "tag,value" items, and the three addresses always fill the first 12 bytes. Any other
        /// field count throws "00", and a non-dotted address throws "01", both wrapped with the
        /// frame name.
        /// </summary>
        public Frame_0001_35(string param)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x35;
                List<byte> blist = new List<byte>();
                string[] ps = param.Split('|');
                if (3 == ps.Length || 4 == ps.Length)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        string[] ips = ps[i].Split('.');
                        if (ips.Length == 4)
                        {
                            foreach (string ipOne in ips)
                            {
                                blist.Add(byte.Parse(ipOne));
                            }
                        }
                        else
                        {
                            throw new Exception("01");
                        }
                    }
                    if (4 == ps.Length)
                    {
                        string[] infos = ps[3].Split('&');
                        foreach (string info in infos)
                        {
                            string[] title = info.Split(',');
                            // The tag text is parsed as decimal both for this byte and for the
                            // switch, while the case labels are hex, so tag 0x60 must be written
                            // "96" and 0x01 as "1". An unlisted tag still writes its byte but adds
                            // no value.
                            blist.Add(byte.Parse(title[0]));

                            int infoType = Convert.ToInt32(title[0]);
                            switch (infoType)
                            {
                                //使用DHCP获取网络参数
                                case 0x01:
                                    string[] ip = title[1].Split('.');
                                    if (ip.Length == 4)
                                    {
                                        foreach (string ipOne in ip)
                                        {
                                            blist.Add(byte.Parse(ipOne));
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception("01");
                                    }
                                    break;
                                //ro_id, 只有DHCP打开的情况下无效
                                case 0x60:
                                    // Tags 0x60 and 0x62 each add one byte, so their value must be
                                    // 0–255.
                                    blist.Add(byte.Parse(title[1]));
                                    break;
                                //mac, 只有DHCP打开的情况下无效
                                case 0x61:
                                    // For 0x61, and in the same way for 0x63 and 0x64, the value
                                    // is split on ':' and each piece's StringToByte bytes are
                                    // appended in order, with no count or separator.
                                    string[] macStr = title[1].Split(':');
                                    foreach (string one1 in macStr)
                                    {
                                        byte[] macByte = RFIDReaderAPI.MyHelper.MyString.StringToByte(one1);
                                        foreach (byte mac in macByte)
                                        {
                                            blist.Add(mac);
                                        }
                                    }
                                    break;

                                //主机名长度
                                case 0x62:
                                    blist.Add(byte.Parse(title[1]));
                                    break;
                                //主机名，只有DHCP打开，才可以更改
                                case 0x63:
                                    string[] ss = title[1].Split(':');
                                    foreach (string ss1 in ss)
                                    {
                                        byte[] macByte = RFIDReaderAPI.MyHelper.MyString.StringToByte(ss1);
                                        foreach (byte mac in macByte)
                                        {
                                            blist.Add(mac);
                                        }
                                    }
                                    break;
                                //dhcp租期， 只有DHCP打开的情况下无效
                                case 0x64:
                                    string[] dhcpLease = title[1].Split(':');
                                    foreach (string ss2 in dhcpLease)
                                    {
                                        byte[] ss3 = RFIDReaderAPI.MyHelper.MyString.StringToByte(ss2);
                                        foreach (byte mac in ss3)
                                        {
                                            blist.Add(mac);
                                        }
                                    }
                                    break;

                                default: break;

                            }
                        }
                    }
                }
                else
                {
                    throw new Exception("00");
                }

                this.Data = blist.ToArray();
                this.Data_Len = (ushort)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_35(),Error！" + ex.Message);
            }
        }

        public static System.Collections.Generic.Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            { 0x00, "0|OK" },
            {0x01, "1|读写器IP参数错误"}
        };
        /// <summary>
        /// When LanguageType is 1, key 1 is replaced by the resource named Frame_0001_04_1, and key
        /// 0 stays as written.
        /// </summary>
        static Frame_0001_35()
        {
            if (LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = Resources.ResourceManager.GetString("Frame_0001_04_" + i);
                    }
                    catch
                    { }
                }
            }
        }
        public override string GetReturnData()
        {
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
    /// <summary>
    /// 远端RO请求网络服务
    /// </summary>
    public class Frame_0001_36 : BaseFrame
    {
        public Frame_0001_36()
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x36;
                this.Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_36(),Error！" + ex.Message);
            }
        }
        /// <summary>
        /// The reply starts with three fixed four-byte addresses at offsets 0, 4 and 8, each
        /// written dotted and followed by '|'. From offset 12, tagged entries follow, each printed
        /// as its tag in decimal, a comma, its value, then '&amp;'. A reply shorter than 12 bytes
        /// throws IndexOutOfRangeException.
        /// </summary>
        public override string GetReturnData()
        {
            string res = "";

            res = res + Data[0] + "." + Data[1] + "." + Data[2] + "." + Data[3] + "|";
            res = res + Data[4] + "." + Data[5] + "." + Data[6] + "." + Data[7] + "|";
            res = res + Data[8] + "." + Data[9] + "." + Data[10] + "." + Data[11] + "|";
            int tempCount = 12;

            while (tempCount < Data.Length)
            {
                byte key = Data[tempCount];
                // An unknown tag ends the walk, since its size is not known. A truncated entry
                // throws IndexOutOfRangeException.
                switch (key)
                {
                    // Entry sizes include the tag: 0x01 takes 5 bytes and prints a dotted address,
                    // 0x60 and 0x62 take 2, and 0x61, 0x63 and 0x64 take 17. The 17-byte entries
                    // print as eight ByteToString slices at offsets 1, 3 … 15 joined by ':'. Tags
                    // print in decimal, so 0x60 appears as "96", the form Frame_0001_35 parses.
                    case 0x01: res = res + Data[tempCount] + "," + Data[tempCount + 1] + "." + Data[tempCount + 2] + "." + Data[tempCount + 3] + "." + Data[tempCount + 4] + "&"; tempCount = tempCount + 5; break;
                    case 0x60: res = res + Data[tempCount] + "," + Data[tempCount + 1] + "&"; tempCount = tempCount + 2; break;
                    case 0x61: res = res + Data[tempCount] + "," + MyHelper.MyString.ByteToString(Data, tempCount + 1, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 3, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 5, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 7, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 9, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 11, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 13, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 15, 2) + "&"; tempCount = tempCount + 17; break;
                    case 0x62: res = res + Data[tempCount] + "," + Data[tempCount + 1] + "&"; tempCount = tempCount + 2; break;
                    case 0x63: res = res + Data[tempCount] + "," + MyHelper.MyString.ByteToString(Data, tempCount + 1, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 3, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 5, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 7, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 9, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 11, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 13, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 15, 2) + "&"; tempCount = tempCount + 17; break;
                    case 0x64: res = res + Data[tempCount] + "," + MyHelper.MyString.ByteToString(Data, tempCount + 1, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 3, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 5, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 7, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 9, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 11, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 13, 2) + ":" + MyHelper.MyString.ByteToString(Data, tempCount + 15, 2) + "&"; tempCount = tempCount + 17; break;
                    default: tempCount = Data.Length; break;
                }
            }

            // Removes the '&' after the last entry, or, when there are no entries, the '|' after
            // the third address. For example, 12 address bytes followed by 0x60, 5 give
            // "a.b.c.d|e.f.g.h|i.j.k.l|96,5".
            res = res.TrimEnd('&');
            res = res.TrimEnd('|');

            return res;
        }
    }
    /// <summary>
    /// 配置远端RO, 服务可用性。
    /// </summary>
    public class Frame_0001_37 : BaseFrame
    {
        public static System.Collections.Generic.Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            { 0x00, "0|关闭" },
            {0x01, "1|打开"}
        };
        /// <summary>
        /// Replaces only key 1, from the resource Frame_0001_37_1, when LanguageType is 1 at first
        /// use of the class.
        /// </summary>
        static Frame_0001_37()
        {
            if (LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = Resources.ResourceManager.GetString("Frame_0001_37_" + i);
                    }
                    catch
                    { }
                }
            }
        }
        public Frame_0001_37()
        {
        }

        /// <summary>
        /// wifi goes through its decimal text and byte.Parse, so only 0–255 pass; −1 or 256 throw
        /// OverflowException, which is wrapped below.
        /// </summary>
        public Frame_0001_37(int wifi)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x37;
                List<byte> blist = new List<byte>();
                blist.Add(byte.Parse(wifi + ""));

                this.Data = blist.ToArray();
                this.Data_Len = (ushort)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_37(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }

    /// <summary>
    /// 读取远端RO, 服务可用性。
    /// </summary>
    public class Frame_0001_38 : BaseFrame
    {
        public static System.Collections.Generic.Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            { 0x00, "0|关闭" },
            {0x01, "1|打开"}
        };
        /// <summary>
        /// Uses the resource names that start with Frame_0001_37_, so its key 1 receives the same
        /// localized text as Frame_0001_37.
        /// </summary>
        static Frame_0001_38()
        {
            if (LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = Resources.ResourceManager.GetString("Frame_0001_37_" + i);
                    }
                    catch
                    { }
                }
            }
        }
        public Frame_0001_38()
        {
            try
            {

                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x38;
                this.Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_38(),Error！" + ex.Message);
            }
        }
        /// <summary>
        /// Reads only the first reply byte; any further bytes are not examined.
        /// </summary>
        public override string GetReturnData()
        {
            string b = DIC_RESPONSE_CODE[Data[0]];

            return b;
        }
    }
    /// <summary>
    /// 设置因特网连接配置参数
    /// </summary>
    public class Frame_0001_48 : BaseFrame
    {
        public Frame_0001_48()
        {
        }

        /// <summary>
        /// Each '|' field becomes two bytes as long as its value stays at or below 65535. Text
        /// longer than two characters whose value exceeds 255 is written as four hex digits, for
        /// example "8080" becomes "1f90" and then goes through StringToByte. Any other field sends
        /// a zero byte and then byte.Parse of the field, for example "80" gives 0, 80 and "255"
        /// gives 0, 255.
        /// </summary>
        public Frame_0001_48(string param)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x48;
                List<byte> blist = new List<byte>();

                string[] ps = param.Split('|');
                for (int i = 0; i < ps.Length; i++)
                {
                    // Convert.ToInt32 runs only for fields longer than two characters, because &&
                    // stops early. Negative text such as "-5" or "-10" reaches byte.Parse and
                    // throws OverflowException.
                    if (ps[i].Length > 2 && Convert.ToInt32(ps[i]) > 255)
                    {
                        // Convert.ToString with base 16 gives lowercase digits, and PadLeft only
                        // lengthens. So 300 gives "012c", and values above 65535, such as 70000,
                        // produce five or more digits.
                        string temphex = Convert.ToString(Convert.ToInt32(ps[i]), 16).PadLeft(4, '0');
                        byte[] paramInfo = MyHelper.MyString.StringToByte(temphex);
                        blist.AddRange(paramInfo);
                    }
                    else
                    {
                        blist.Add(byte.Parse("00"));
                        blist.Add(byte.Parse(ps[i]));
                    }
                }

                this.Data = blist.ToArray();
                this.Data_Len = (ushort)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_48(),Error！" + ex.Message);
            }
        }

        public static System.Collections.Generic.Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00, "0|OK" },
            {0x01, "1|参数错误"},
            {0x02, "2|保存失败"}
        };
        /// <summary>
        /// With three table entries the loop replaces keys 1 and 2 from Frame_0001_48_1 and
        /// Frame_0001_48_2; key 0 keeps its text.
        /// </summary>
        static Frame_0001_48()
        {
            if (LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = Resources.ResourceManager.GetString("Frame_0001_48_" + i);
                    }
                    catch
                    { }
                }
            }
        }
        /// <summary>
        /// Codes 0, 1 and 2 are mapped; any other first byte throws KeyNotFoundException.
        /// </summary>
        public override string GetReturnData()
        {
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
