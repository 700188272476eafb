/*
 * Builds the request frame for message 0x52 in category "0010" from three decimal bytes: antenna,
 * a second selector and a lock-function byte. These are followed by optional tagged fields decoded
 * by GetOptionalParam from a fourth "|" part. Parse errors are not wrapped and reach the caller
 * unchanged. The reply's first byte is mapped through a static table that can be localized once
 * per type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_52 : BaseFrame
    {
        #region 结果代码

        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {   
            {0x00, "0|OK"},
            {0x01, "1|天线端口参数错误"},
            {0x02, "2|选择参数错误"},
            {0x03, "3|锁操作参数错误"},
            {0x04, "4|CRC校验错误"},
            {0x05, "5|功率不足"},
            {0x06, "6|数据区溢出"},
            {0x07, "7|数据区被锁定"},
            {0x08, "8|访问密码错误"},
            {0x09, "9|权限不足"},
            {0x0A, "10|鉴别失败"},
            {0x0B, "11|其他标签错误"},
            {0x0C, "12|标签丢失"},
            {0x0D, "13|读写器发送指令错误"}
        };

        static Frame_0010_52()
        {
            // Entries 1 to 13 are replaced with "Frame_0010_52_" resources when LanguageType is 1
            // at first use, and a lookup that throws keeps the built-in text.
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 1; i < Frame_0010_52.DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_52_" + i);
                    }
                    catch
                    { }
                }
            }
        }
        #endregion
        public Frame_0010_52() { }

        public Frame_0010_52(string Param)
        {
            base.CW = new ControlWord();
            base.CW.CW_8_11 = "0010";
            base.CW.CW_MID = Convert.ToByte("0x52", 16);

            List<byte> BytePackage = new List<byte>();
            string[] param = Param.Split('|');
            // With fewer than three parts nothing is written here, and no optional fields can
            // follow.
            if (param.Length >= 3)
            {
                BytePackage.Add(byte.Parse(param[0]));//天线号
                BytePackage.Add(byte.Parse(param[1]));//EPC基带选择
                BytePackage.Add(byte.Parse(param[2]));//LockFunction

            }
            if (param.Length == 4)
            {
                Dictionary<byte, byte[]> op = GetOptionalParam(param[3]);
                foreach (KeyValuePair<byte, byte[]> kv in op)
                {
                    switch (kv.Key)
                    {
                        // Only key 1 gets a length prefix. Keys 2, 3 and 0xF0 are written as the
                        // tag plus the raw value, and other keys are dropped.
                        case 0x01://访问密码 4
                            BytePackage.Add(0x01);
                            BytePackage.AddRange(GetReverseU16((UInt16)kv.Value.Length));
                            BytePackage.AddRange(kv.Value);
                            break;
                        case 0x02://恢复Tag操作选择 1
                            BytePackage.Add(0x02);
                            BytePackage.AddRange(kv.Value);
                            break;
                        case 0x03://Untraceable参数 1
                            BytePackage.Add(0x03);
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
            // A code above 13 throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[base.Data[0]];
        }
    }
}
