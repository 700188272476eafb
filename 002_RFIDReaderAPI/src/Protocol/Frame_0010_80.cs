/*
 * Builds the command frame whose control word has CW_8_11 "0010" and CW_MID 0x80, and turns its
 * Data back into a string. The string constructor turns a '|'-separated parameter into Data bytes:
 * two leading byte values, then optional tagged fields decoded by GetOptionalParam. When
 * BaseFrame.LanguageType is 1, the static constructor replaces the response messages with resource
 * strings. GetReturnData either formats a four-byte Data or looks the first byte up in
 * DIC_RESPONSE_CODE.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RFIDReaderAPI.Protocol;
using RFIDReaderAPI.MyHelper;
using System.Resources;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_80 : BaseFrame
    {
        /// <summary>
        /// Maps a result code byte to a "code|message" string. GetReturnData throws
        /// KeyNotFoundException for any code outside 0 to 9.
        /// </summary>
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
	    {
	        { 0x00, "0|OK" }, 
            { 0x01, "1|天线端口参数错误" }, 
            { 0x02, "2|选择参数错误" }, 
            { 0x03, "3|ChangeEAS参数错误" }, 
            { 0x04, "4|CRC校验错误" }, 
            { 0x05, "5|功率不足" }, 
            { 0x06, "6|访问密码错误" }, 
            { 0x07, "7|其他标签错误" }, 
            { 0x08, "8|标签丢失" }, 
            { 0x09, "9|读写器发送指令失败" }, 
	    };

        /// <summary>
        /// Runs once before the class is first used. With LanguageType 1 it overwrites entries 1
        /// through 9 with resource strings named "Frame_0010_80_" plus the code, such as
        /// "Frame_0010_80_4", and keeps entry 0. A lookup that throws is swallowed and leaves that
        /// entry as it was.
        /// </summary>
        static Frame_0010_80()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (byte i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_80_" + i);
                    }
                    catch { }
                }
            }
        }

        public Frame_0010_80()
        {

        }

        /// <summary>
        /// Param is "a|b" or "a|b|optional", and a and b must each parse as 0 to 255. Otherwise
        /// byte.Parse throws and the error is rethrown with this class's prefix. Example: "1|2"
        /// gives Data {1, 2} and Data_Len 2.
        /// </summary>
        public Frame_0010_80(string Param)
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 0x80;

                List<byte> data = new List<byte>();
                //1.1 获取基本参数
                string[] strArr = Param.Split('|');
                // With a single part nothing is added, so Data ends up empty.
                if (strArr.Length >= 2)
                {
                    data.Add(byte.Parse(strArr[0]));
                    data.Add(byte.Parse(strArr[1]));
                }
                // Optional fields are read only when there are exactly three parts. A fourth '|'
                // part keeps the first two bytes but drops all optional fields.
                if (strArr.Length == 3)
                {
                    Dictionary<byte, byte[]> dicOptional = GetOptionalParam(strArr[2]);
                    foreach (var item in dicOptional)
                    {
                        switch (item.Key)
                        {
                            // Field 1 is written as tag 0x01, then the GetReverseU16 encoding of
                            // the value's length, then the value bytes.
                            case 1:
                                data.Add(0x01);
                                data.AddRange(GetReverseU16((ushort)item.Value.Length));
                                data.AddRange(item.Value);
                                break;
                            // Fields 2 to 4 carry only their tag and raw bytes, with no length.
                            // Keys other than 1 to 4 are silently dropped.
                            case 2:
                                data.Add(0x02);
                                data.AddRange(item.Value);
                                break;
                            case 3:
                                data.Add(0x03);
                                data.AddRange(item.Value);
                                break;
                            case 4:
                                data.Add(0x04);
                                data.AddRange(item.Value);
                                break;
                        }
                    }
                }

                this.Data = data.ToArray();
                this.Data_Len = (ushort)Data.Length;

            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_80(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // A four-byte Data is rendered by MyString.ByteToString and the first four characters
            // of that string are cut off. Any other length is treated as a result code in Data[0].
            if (Data.Length == 4)
            {
                string rtn = "";
                rtn = MyHelper.MyString.ByteToString(this.Data);
                return rtn.Substring(4);
            }
            else
            {
                // An empty Data throws IndexOutOfRangeException here.
                return DIC_RESPONSE_CODE[Data[0]];
            }
        }

    }

}
