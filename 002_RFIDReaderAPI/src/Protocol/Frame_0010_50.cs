/*
 * Builds the request frame for message 0x50 in category "0010" from an antenna byte, a second
 * decimal byte and optional "&" separated "tag,value" pairs. Each tag family is encoded
 * differently. Tag "1" and tags 07 and 08 carry a byte-length prefix, and tag "F0" carries one
 * decimal byte. Any other tag is written as a single byte followed by its raw value bytes. The
 * reply's first byte is mapped through a static table that is localized once per type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_50 : BaseFrame
    {
        #region 结果代码
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>() 
        {
            {0x00, "0|OK"},
            {0x01, "1|天线端口参数错误"},
            {0x02, "2|选择读取参数错误"},
            {0x03, "3|标签信息区(TID)读取参数错误"},
            {0x04, "4|用户区读取参数错误"},
            {0x05, "5|其他参数错误"},
        };

        static Frame_0010_50()
        {
            // Entries 1 to 5 are replaced with "Frame_0010_50_" resources when LanguageType is 1
            // at first use of the type.
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 1; i < Frame_0010_50.DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_50_" + i);
                    }
                    catch
                    { }
                }
            }
        }
        #endregion

        public Frame_0010_50()
        { }

        public Frame_0010_50(string param)
        {
            try
            {
                base.CW = new ControlWord();
                base.CW.CW_8_11 = "0010";
                base.CW.CW_MID = Convert.ToByte("0x50", 16);

                List<byte> BytePackage = new List<byte>();
                string[] strParam = param.Split('|');

                BytePackage.Add(byte.Parse(strParam[0]));//天线号
                BytePackage.Add(byte.Parse(strParam[1]));//EPC基带选择

                if (strParam.Length == 3)
                {
                    string[] multiParam = strParam[2].Split('&');
                    foreach (string _param in multiParam)
                    {
                        string[] oneParam = _param.Split(',');
                        // Tag "1" is not padded, so an odd-length value gives a length of Length/2
                        // rounded down; "ABC" yields 1.
                        if (oneParam[0].Equals("1"))
                        {
                            BytePackage.Add(byte.Parse(oneParam[0]));
                            oneParam[1] = MyString.ByteToString(GetReverseU16((UInt16)(oneParam[1].Length / 2))) + oneParam[1];
                            BytePackage.AddRange(MyString.StringToByte(oneParam[1]));
                        }
                        else if (oneParam[0].Equals("F0"))
                        {
                            // The F0 value is parsed as a decimal number, so "3" gives 0x03. The
                            // tag test here is case-sensitive.
                            BytePackage.Add(0xF0);
                            BytePackage.Add(byte.Parse(oneParam[1]));
                        }
                        else if (oneParam[0].ToUpper().Equals("07") || oneParam[0].ToUpper().Equals("08"))
                        {
                            // Tags "07" and "08" are padded in the same way as the 0x2F filters
                            // and prefixed with their byte length.
                            BytePackage.Add(byte.Parse(Convert.ToInt32(oneParam[0], 16).ToString()));
                            if (oneParam[1].Length % 2 != 0)
                            {
                                oneParam[1] = oneParam[1] + "0";//自动补齐0
                            }
                            oneParam[1] = MyString.ByteToString(GetReverseU16((UInt16)(oneParam[1].Length / 2))) + oneParam[1];
                            BytePackage.AddRange(MyString.StringToByte(oneParam[1]));
                        }
                        else
                        {
                            int val = 0;
                            // Decimal is tried first, so "10" is sent as 10. A tag that only
                            // parses as hex, such as "0A", falls back to hex and also gives 10.
                            if (int.TryParse(oneParam[0].ToString(), out val))
                            {
                                BytePackage.Add((byte)val);
                            }
                            else
                            {
                                BytePackage.Add(byte.Parse(Convert.ToInt32(oneParam[0], 16).ToString()));
                            }
                            BytePackage.AddRange(MyString.StringToByte(oneParam[1]));
                        }
                    }
                }

                base.Data = BytePackage.ToArray();
                base.Data_Len = (UInt16)base.Data.Length;
            }
            catch (Exception Ex)
            {
                throw new Exception("Frame_0010_50(),Error！" + Ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // A code above 5 throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[base.Data[0]];
        }
    }
}
