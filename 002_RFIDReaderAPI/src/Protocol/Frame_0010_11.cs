/*
 * Encodes a request with CW_MID 17 from "a|b|c|data" plus an optional fifth '|' part, and reports
 * the reply's first byte through DIC_RESPONSE_CODE. The four fixed fields come first. Then come
 * the optional entries produced by GetOptionalParam, each written as its key byte and value bytes.
 * Key 1 also carries a 16-bit length.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_11 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00,"0|OK"},
            {0x01,"1|天线端口参数错误"},
            {0x02,"2|选择参数错误"},
            {0x03,"3|写入参数错误"},
            {0x04,"4|CRC校验错误"},
            {0x05,"5|功率不足"},
            {0x06,"6|数据区溢出"},
            {0x07,"7|数据区被锁定"},
            {0x08,"8|访问密码错误"},
            {0x09,"9|其他标签错误"},
            {0x0A,"10|标签丢失"},
            {0x0B,"11|读写器发送指令错误"}
        };

        /// <summary>
        /// With LanguageType 1, keys 1 to 11 are replaced by resources named "Frame_0010_11_" plus
        /// the key; a failing lookup keeps the literal text.
        /// </summary>
        static Frame_0010_11()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_11_" + i);
                    }
                    catch
                    {
                    }
                }
            }
        }

        public Frame_0010_11()
            : base()
        {
        }

        public Frame_0010_11(string Param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 17;
                List<byte> vbytes = new List<byte>();
                string[] paraArr = Param.Split('|');
                // With fewer than four '|' parts nothing is written; with six or more, the fixed
                // fields are written but the optional part is ignored.
                if (paraArr.Length >= 4)
                {
                    vbytes.Add(byte.Parse(paraArr[0]));
                    vbytes.Add(byte.Parse(paraArr[1]));
                    // Field c goes through the string overload of GetReverseU16, while the data
                    // field is converted by MyString.StringToByte and preceded by its byte count,
                    // so data converting to 4 bytes is sent as GetReverseU16(4) followed by those
                    // bytes.
                    vbytes.AddRange(GetReverseU16(paraArr[2]));
                    byte[] tmpData = MyString.StringToByte(paraArr[3]);
                    vbytes.AddRange(GetReverseU16((UInt16)tmpData.Length));
                    vbytes.AddRange(tmpData);
                }

                if (paraArr.Length == 5)
                {
                    Dictionary<byte, byte[]> DIC_OPTIONAL = GetOptionalParam(paraArr[4]);
                    // Entries are written in the order the dictionary enumerates them; keys other
                    // than 1, 2, 3, 4, 5 and 0x1F are dropped without error.
                    foreach (KeyValuePair<byte, byte[]> kv in DIC_OPTIONAL)
                    {
                        switch (kv.Key)
                        {
                            // Only key 1 gets a length before its bytes; a three-byte value
                            // becomes 0x01, GetReverseU16(3), then the three bytes, while the
                            // other keys write just the key and the raw value.
                            case 0x01:
                                vbytes.Add(0x01);
                                vbytes.AddRange(GetReverseU16((UInt16)kv.Value.Length));
                                vbytes.AddRange(kv.Value);
                                break;
                            case 0x02:
                                vbytes.Add(0x02);
                                vbytes.AddRange(kv.Value);
                                break;
                            case 0x03:
                                vbytes.Add(0x03);
                                vbytes.AddRange(kv.Value);
                                break;
                            case 0x04:
                                vbytes.Add(0x04);
                                vbytes.AddRange(kv.Value);
                                break;
                            case 0x05:
                                vbytes.Add(0x05);
                                vbytes.AddRange(kv.Value);
                                break;
                            case 0x1F:
                                vbytes.Add(0x1F);
                                vbytes.AddRange(kv.Value);
                                break;
                        }
                    }
                }
                Data = vbytes.ToArray();
                Data_Len = (UInt16)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_11(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // A code missing from the table throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
