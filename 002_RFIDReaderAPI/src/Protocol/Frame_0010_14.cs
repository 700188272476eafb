/*
 * Encodes a request with CW_MID 20 from "a|b" plus an optional third part of entries from
 * GetOptionalParam. The reply is read in one of two ways. A Data of exactly four bytes is returned
 * as text from MyString.ByteToString. Any other length is returned as the "code|text" entry for
 * its first byte.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_14 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00,"0|OK"},
            {0x01,"1|天线端口参数错误"},
            {0x02,"2|选择参数错误"},
            {0x03,"3|QT参数错误"},
            {0x04,"4|CRC校验错误"},
            {0x05,"5|功率不足"},
            {0x06,"6|访问密码错误"},
            {0x07,"7|其他标签错误"},
            {0x08,"8|标签丢失"},
            {0x09,"9|读写器发送指令失败"}
        };

        /// <summary>
        /// With LanguageType 1, keys 1 to 9 are replaced by resources named "Frame_0010_14_" plus
        /// the key; lookup failures keep the literal text.
        /// </summary>
        static Frame_0010_14()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_14_" + i);
                    }
                    catch
                    {
                    }
                }
            }
        }

        public Frame_0010_14()
            : base()
        {

        }

        public Frame_0010_14(string Param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 20;
                List<byte> vbytes = new List<byte>();
                string[] paraArr = Param.Split('|');
                // Both fixed fields are decimal bytes; a single part leaves Data empty, and four
                // or more parts skip the optional entries.
                if (paraArr.Length >= 2)
                {
                    vbytes.Add(byte.Parse(paraArr[0]));
                    vbytes.Add(byte.Parse(paraArr[1]));
                }

                if (paraArr.Length == 3)
                {
                    Dictionary<byte, byte[]> DIC_OPTIONAL = GetOptionalParam(paraArr[2]);
                    // Keys 1 to 4 are written in dictionary enumeration order and any other key is
                    // dropped; key 1 is the only one written with a 16-bit length.
                    foreach (KeyValuePair<byte, byte[]> kv in DIC_OPTIONAL)
                    {
                        switch (kv.Key)
                        {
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
                throw new Exception("Frame_0010_14(),Error！" + ex.Message);
            }

        }

        public override string GetReturnData()
        {
            // A four-byte reply bypasses the code table, even when its first byte is 0, and the
            // first four characters of its ByteToString text are cut off.
            if (Data.Length == 4)
            {
                string str = "";
                str = MyString.ByteToString(Data);
                return str.Substring(4);
            }
            // Any other length must start with a code from the table, or the indexer throws
            // KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }

    }
}
