/*
 * Encodes a request with CW_MID 18 from "a|b|c" plus an optional fourth '|' part holding entries
 * parsed by GetOptionalParam. It reports the reply's first byte through DIC_RESPONSE_CODE. The
 * fixed bytes come first and the optional entries follow.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RFIDReaderAPI.MyHelper;
namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_12 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00,"0|OK"},
            {0x01,"1|天线端口参数错误"},
            {0x02,"2|选择参数错误"},
            {0x03,"3|锁操作参数错误"},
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
        /// With LanguageType 1, keys 1 to 11 are replaced by resources named "Frame_0010_12_" plus
        /// the key; lookup failures are swallowed.
        /// </summary>
        static Frame_0010_12()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_12_" + i);
                    }
                    catch
                    {
                    }
                }
            }
        }

        public Frame_0010_12()
            : base()
        {

        }

        public Frame_0010_12(string Param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 18;
                List<byte> vbytes = new List<byte>();
                string[] paraArr = Param.Split('|');
                // The three fixed fields are decimal bytes; with fewer than three parts Data stays
                // empty, and with five or more the optional part is ignored.
                if (paraArr.Length >= 3)
                {
                    vbytes.Add(byte.Parse(paraArr[0]));
                    vbytes.Add(byte.Parse(paraArr[1]));
                    vbytes.Add(byte.Parse(paraArr[2]));
                }

                if (paraArr.Length == 4)
                {
                    // Entries follow the dictionary's enumeration order; keys other than 1 to 4
                    // are dropped without error.
                    Dictionary<byte, byte[]> DIC_OPTIONAL = GetOptionalParam(paraArr[3]);
                    foreach (KeyValuePair<byte, byte[]> kv in DIC_OPTIONAL)
                    {
                        switch (kv.Key)
                        {
                            // Key 1 is the only entry with a 16-bit length before its value; a
                            // three-byte value is sent as 0x01, GetReverseU16(3), then the three
                            // bytes.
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
                        }
                    }
                }
                Data = vbytes.ToArray();
                Data_Len = (UInt16)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_12(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // A code missing from the table throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
