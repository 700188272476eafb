/*
 * Builds the request frame for message 0x53 in category "0010" from an antenna byte and four
 * one-byte settings sliced from the second "|" part. Optional tagged fields decoded by
 * GetOptionalParam can follow. Parse errors propagate unwrapped. The reply's first byte is mapped
 * through a static table that can be localized once per type.
 */
using System;
using System.Collections.Generic;
using System.Text;

using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_53 : BaseFrame
    {
        #region 结果代码

        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00, "0|OK"},
            {0x01, "1|天线端口参数错误"},
            {0x02, "2|选择参数错误"},
            {0x03, "3|CRC校验错误"},
            {0x04, "4|功率不足"},
            {0x05, "5|灭活密码错误"},
            {0x06, "6|权限不足"},
            {0x07, "7|鉴别失败"},
            {0x08, "8|其他标签错误"},
            {0x09, "9|标签丢失"},
            {0x0A, "10|读写器发送指令错误"}
        };

        static Frame_0010_53()
        {
            // Entries 1 to 10 are localized from "Frame_0010_53_" resources on first use of the
            // type.
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 1; i < Frame_0010_53.DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_53_" + i);
                    }
                    catch
                    { }
                }
            }
        }
        #endregion
        public Frame_0010_53() { }

        public Frame_0010_53(string Param)
        {
            base.CW = new ControlWord();
            base.CW.CW_8_11 = "0010";
            base.CW.CW_MID = Convert.ToByte("0x53", 16);

            List<byte> BytePackage = new List<byte>();
            string[] param = Param.Split('|');
            if (param.Length >= 2)
            {
                BytePackage.Add(byte.Parse(param[0]));//天线号
                // param[1] must hold at least eight characters, and each two-character slice is
                // parsed as a decimal byte. For example, "01000203" yields 1, 0, 2, 3, while a
                // slice such as "0A" throws FormatException.
                BytePackage.Add(byte.Parse(param[1].Substring(0, 2)));//ScramblingMode
                BytePackage.Add(byte.Parse(param[1].Substring(2, 2)));//EccTelerance
                BytePackage.Add(byte.Parse(param[1].Substring(4, 2)));//KillPasswordEncoding
                BytePackage.Add(byte.Parse(param[1].Substring(6, 2)));//RecommissionMode

            }
            if (param.Length == 3)
            {
                Dictionary<byte, byte[]> op = GetOptionalParam(param[2]);
                foreach (KeyValuePair<byte, byte[]> kv in op)
                {
                    switch (kv.Key)
                    {
                        case 0x01://访问密码 4
                            BytePackage.Add(0x01);
                            BytePackage.AddRange(GetReverseU16((UInt16)kv.Value.Length));
                            BytePackage.AddRange(kv.Value);
                            break;
                        // Unlike the other frames, key 2 here is written with a length prefix. Key
                        // 3 has no case, so it is dropped along with any other unlisted key.
                        case 0x02://恢复Tag操作选择 1
                            BytePackage.Add(0x02);
                            BytePackage.AddRange(GetReverseU16((UInt16)kv.Value.Length));
                            BytePackage.AddRange(kv.Value);
                            break;
                        case 0xF0://其他强制的参数 2
                            BytePackage.Add(0xF0);
                            BytePackage.AddRange(kv.Value);
                            break;
                    }
                }
            }

            base.Data = BytePackage.ToArray();
            base.Data_Len = (UInt16)base.Data.Length;
        }

        public override string GetReturnData()
        {
            // A code above 10 throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[base.Data[0]];
        }
    }
}
