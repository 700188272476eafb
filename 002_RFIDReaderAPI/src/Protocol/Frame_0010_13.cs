/*
 * Encodes a request with CW_MID 19 from "a|text" plus an optional third part of entries from
 * GetOptionalParam. It reports the reply's first byte through DIC_RESPONSE_CODE. Field a and the
 * converted text are written first, then any accepted optional entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_13 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00,"0|OK"},
            {0x01,"1|天线端口参数错误"},
            {0x02,"2|选择参数错误"},
            {0x03,"3|CRC校验错误"},
            {0x04,"4|功率不足"},
            {0x05,"5|灭活密码错误"},
            {0x06,"6|其他标签错误"},
            {0x07,"7|标签丢失"},
            {0x08,"8|读写器发送指令错误"}
        };

        /// <summary>
        /// With LanguageType 1, keys 1 to 8 are replaced by resources named "Frame_0010_13_" plus
        /// the key; a failing lookup leaves the literal text.
        /// </summary>
        static Frame_0010_13()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_13_" + i);
                    }
                    catch
                    {
                    }
                }
            }
        }

        public Frame_0010_13()
            : base()
        {
        }

        public Frame_0010_13(string Param)
        {

            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 19;
                List<byte> vbytes = new List<byte>();
                string[] paraArr = Param.Split('|');
                // a is a decimal byte, and the text is converted by MyString.StringToByte and sent
                // with no length, so its size is set only by what the caller passes; a single part
                // leaves Data empty.
                if (paraArr.Length >= 2)
                {
                    vbytes.Add(byte.Parse(paraArr[0]));
                    vbytes.AddRange(MyString.StringToByte(paraArr[1]));
                }

                // Only exactly three parts enable the optional entries; keys other than 1, 2 and 3
                // are dropped, and key 1 alone gets a 16-bit length in front of its value.
                if (paraArr.Length == 3)
                {
                    Dictionary<byte, byte[]> DIC_OPTIONAL = GetOptionalParam(paraArr[2]);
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
                        }
                    }
                }
                Data = vbytes.ToArray();
                Data_Len = (UInt16)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_13(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // A code missing from the table throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
