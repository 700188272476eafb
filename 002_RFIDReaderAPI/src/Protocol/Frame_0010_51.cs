/*
 * Builds the request frame for message 0x51 in category "0010". It writes an antenna byte, a
 * second byte and a start address from the string overload of GetReverseU16, then the write data
 * with its byte length in front. A fifth "|" part is decoded by GetOptionalParam and written back
 * as tagged fields, and only the password field gets a length prefix. There is no try/catch, so
 * parse errors reach the caller with their own exception type. Replies are interpreted according
 * to their length.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Properties;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_51 : BaseFrame
    {
        #region 结果代码

        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00, "0|OK"},
            {0x01, "1|天线端口参数错误"},
            {0x02, "2|选择参数错误"},
            {0x03, "3|写入参数错误"},
            {0x04, "4|CRC校验错误"},
            {0x05, "5|功率不足"},
            {0x06, "6|数据区溢出"},
            {0x07, "7|数据区被锁定"},
            {0x08, "8|访问密码错误"},
            {0x09, "9|权限不足"},
            {0x0A, "10|鉴别失败"},
            {0x0B, "11|其他标签错误"},
            {0x0C, "12|标签丢失"},
            {0x0D, "13|读写器发送指令错误"},
        };

        static Frame_0010_51()
        {
            // Entries 1 to 13 are localized once per type from "Frame_0010_51_" resources, and
            // entry 0 keeps "0|OK".
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 1; i < Frame_0010_51.DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_51_" + i);
                    }
                    catch
                    { }
                }
            }
        }
        #endregion
        public Frame_0010_51() { }

        public Frame_0010_51(string Param)
        {
            base.CW = new ControlWord();
            base.CW.CW_8_11 = "0010";
            base.CW.CW_MID = Convert.ToByte("0x51", 16);

            List<byte> BytePackage = new List<byte>();
            string[] param = Param.Split('|');
            // With fewer than four parts no base fields are written, and Data may end up empty.
            if (param.Length >= 4)
            {
                BytePackage.Add(byte.Parse(param[0]));//天线号
                BytePackage.Add(byte.Parse(param[1]));//EPC基带选择
                BytePackage.AddRange(GetReverseU16(param[2]));//起始地址
                byte[] data = MyString.StringToByte(param[3]);//要写的字符串数据
                // The length prefix counts converted bytes, so "AABBCCDD" gives 4.
                BytePackage.AddRange(GetReverseU16((UInt16)data.Length));//写入数据的字节长度
                BytePackage.AddRange(data);//写入数据
            }
            if (param.Length == 5)
            {
                Dictionary<byte, byte[]> op = GetOptionalParam(param[4]);
                foreach (KeyValuePair<byte, byte[]> kv in op)
                {
                    switch (kv.Key)
                    {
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
                        // Keys other than 1, 2, 3 and 0xF0 are dropped without error.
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
            // A one-byte reply gives only the code text. A four-byte reply adds the 16-bit value
            // that GetU16ByBytes reads at offset 2, separated by "|". Any other length is handled
            // by BaseFrame.
            if (Data.Length == 1)
            {
                return DIC_RESPONSE_CODE[base.Data[0]];
            }
            else if (Data.Length == 4)
            {
                return DIC_RESPONSE_CODE[base.Data[0]] + "|" + GetU16ByBytes(base.Data, 2);
            }
            else
            {
                return base.GetReturnData();
            }
        }
    }
}
