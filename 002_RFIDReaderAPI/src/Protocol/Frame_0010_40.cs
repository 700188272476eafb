/*
 * Builds the request frame for message 0x40 in category "0010" from a "|" separated string. The
 * first three parts are an antenna byte, a forced-TID byte and a read-content byte, all parsed as
 * decimal. An optional fourth part holds "&" separated "tag,value" pairs with decimal tags, and
 * how tag 3 is encoded depends on whether the read-content byte is zero. The reply's first byte is
 * mapped through a static table, which may be localized once per type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_40 : BaseFrame
    {
        #region 结果代码

        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0, "0|OK"},
            {1, "1|天线端口参数错误"},
            {2, "2|读取内容参数错误"},
            {3, "3|用户数据区读取参数错误"},
            {4, "4|-"}
        };

        static Frame_0010_40()
        {
            // The first time the type is used, keys 1 to 4 are replaced with "Frame_0010_40_"
            // resources. Entry 0 stays as built in, and a lookup that throws keeps the old text.
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 1; i < Frame_0010_40.DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_40_" + i);
                    }
                    catch
                    { }
                }
            }
        }
        #endregion

        public Frame_0010_40()
        { }

        public Frame_0010_40(string param)
        {
            try
            {
                base.CW = new ControlWord();
                base.CW.CW_8_11 = "0010";
                base.CW.CW_MID = Convert.ToByte("0x40", 16);

                List<byte> BytePackage = new List<byte>();
                string[] strParam = param.Split('|');

                BytePackage.Add(byte.Parse(strParam[0]));//天线号
                BytePackage.Add(byte.Parse(strParam[1]));//强制读取TID
                BytePackage.Add(byte.Parse(strParam[2]));//读取内容

                if (strParam.Length == 4)
                {
                    // When the read-content byte is nonzero, tag 3 is written as exactly two bytes
                    // taken from the first four hex characters of its value. For example, "0102FF"
                    // gives 0x01 and 0x02 and drops "FF". A value shorter than four characters
                    // throws, and that exception is wrapped below.
                    if (byte.Parse(strParam[2]) != 0)
                    {
                        string[] multiParam = strParam[3].Split('&');
                        foreach (string _param in multiParam)
                        {
                            string[] oneParam = _param.Split(',');
                            BytePackage.Add(byte.Parse(oneParam[0]));
                            if (oneParam[0].Equals("3"))
                            {
                                BytePackage.Add((byte)Convert.ToInt32(oneParam[1].Substring(0, 2), 16));
                                BytePackage.Add((byte)Convert.ToInt32(oneParam[1].Substring(2, 2), 16));
                            }
                            else
                            {
                                BytePackage.AddRange(MyString.StringToByte(oneParam[1]));
                            }
                        }
                    }
                    else
                    {
                        // When read-content is 0, every tag, tag 3 included, is followed by its
                        // full value bytes.
                        string[] multiParam = strParam[3].Split('&');
                        foreach (string _param in multiParam)
                        {
                            string[] oneParam = _param.Split(',');
                            BytePackage.Add(byte.Parse(oneParam[0]));
                            BytePackage.AddRange(MyString.StringToByte(oneParam[1]));
                        }
                    }
                }

                base.Data = BytePackage.ToArray();
                base.Data_Len = (UInt16)base.Data.Length;
            }
            catch (Exception Ex)
            {
                throw new Exception("Frame_0010_40(),Error！" + Ex.Message);
            }
        }

        /// <summary>
        /// A code above 4 throws KeyNotFoundException.
        /// </summary>
        public override string GetReturnData()
        {
            return DIC_RESPONSE_CODE[base.Data[0]];
        }
    }
}
