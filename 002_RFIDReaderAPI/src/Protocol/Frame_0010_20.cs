/*
 * Builds the request frame for message 0x20 in control-word category "0010" and turns the first
 * data byte of a reply into a result string. The "|" separated parameter string supplies an
 * antenna byte and an EPC converted by MyString.StringToByte. It may also carry optional
 * parameters, which GetOptionalParam decodes and which are written back as tagged fields. The
 * result table is static and shared by every instance, and the parameterless constructor replaces
 * its texts with resource strings when BaseFrame.LanguageType is 1.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Properties;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_20 : BaseFrame
    {
        #region 结果代码

        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00, "0|操作成功"},
            {0x01, "1|天线端口参数错误"},
            {0x02, "2|选择参数错误"},
            {0x03, "3|Untraceable参数错误"},
            {0x04, "4|CRC校验错误"},
            {0x05, "5|功率不足"},
            {0x06, "6|访问密码错误"},
            {0x07, "7|不支持的指令"},
            {0x08, "8|其他标签错误"},
            {0x09, "9|标签丢失"},
            {0x0A, "10|读写器发送指令失败"},
        };

        public Frame_0010_20()
        {
            // This runs on every parameterless construction, not once per type, and the string
            // constructor never runs it. Keys 0 through 10 are each replaced with the resource
            // named "Frame_0010_20_" plus the key. A lookup that throws leaves that entry's
            // built-in text.
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 0; i < Frame_0010_20.DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_20_" + i);
                    }
                    catch
                    { }
                }
            }
        }
        #endregion

        public Frame_0010_20(string Param) 
        {
            try
            {
                base.CW = new ControlWord();
                base.CW.CW_8_11 = "0010";
                base.CW.CW_MID = Convert.ToByte("0x20", 16);

                List<byte> BytePackage = new List<byte>();
                string[] param = Param.Split('|');

                // With fewer than two parts nothing is written, and the three-part branch below
                // cannot run either, so Data ends up empty and Data_Len is 0.
                if (param.Length >= 2)
                {
                    BytePackage.Add(byte.Parse(param[0]));  //天线号
                    BytePackage.AddRange(MyString.StringToByte(param[1]));//EPC号
                }
                if (param.Length == 3)
                {
                    Dictionary<byte, byte[]> op = this.GetOptionalParam(param[2]);
                    foreach (KeyValuePair<byte, byte[]> kv in op)
                    {
                        switch (kv.Key)
                        {
                            // Only key 1 gets a length prefix before its bytes. Keys 2 and 3 are
                            // written as the tag followed by the raw value, and any other key from
                            // GetOptionalParam is dropped.
                            case 1://访问密码 4
                                BytePackage.Add(0x01);
                                BytePackage.AddRange(GetReverseU16((UInt16)kv.Value.Length));
                                BytePackage.AddRange(kv.Value);
                                break;
                            case 2://恢复Tag操作选择 1
                                BytePackage.Add(0x02);
                                BytePackage.AddRange(kv.Value);
                                break;
                            case 3://Untraceable参数 2
                                BytePackage.Add(0x03);
                                BytePackage.AddRange(kv.Value);
                                break;
                        }
                    }
                }

                base.Data = BytePackage.ToArray();
                base.Data_Len = (UInt16)base.Data.Length;
            }
            catch (Exception Ex)
            {
                // Every parse or conversion failure is rethrown as a plain Exception whose message
                // starts with the class name, so the original exception type is not kept.
                throw new Exception("Frame_0010_20(),Error！" + Ex.Message);
            }
        }

        /// <summary>
        /// A code above 0x0A throws KeyNotFoundException, and an empty Data array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public override string GetReturnData()
        {
            return DIC_RESPONSE_CODE[base.Data[0]];
        }
    }
}
