/*
 * Builds the request frame for message 0x2F in category "0010" from a "|" separated string: an
 * antenna byte, a second byte, and optionally "&" separated "tag,value" pairs. Each tag is read as
 * hex. Tags F0 through F9 have their value padded to whole bytes and prefixed with its byte
 * length, while other tags are followed by their value bytes as given. While encoding, it clears
 * and then sets three static flags on RFIDReader that record which optional reads were requested.
 * The first reply byte is mapped through a shared static table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using RFIDReaderAPI;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_2F : BaseFrame
    {
        #region 结果代码
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>() 
        {
            {0x00, "0|OK"},
            {0x01, "1|天线端口参数错误"},
            {0x02, "2|选择读取参数错误"},
            {0x03, "3|TID读取参数错误"},
            {0x04, "4|用户数据区读取参数错误"},
            {0x05, "5|保留区读取参数错误"},
            {0x06, "6|其他参数错误"},
        };

        static Frame_0010_2F()
        {
            // This runs once, on first use of the type, so BaseFrame.LanguageType must already be
            // set by then. The loop starts at 1, so entry 0 keeps its built-in text, while entries
            // 1 to 6 are looked up as "Frame_0010_2F_" plus the key.
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 1; i < Frame_0010_2F.DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_2F_" + i);
                    }
                    catch
                    { }
                }
            }
        }
        #endregion

        public Frame_0010_2F()
        { }

        public Frame_0010_2F(string param) 
        {
            try
            {
                base.CW = new ControlWord();
                base.CW.CW_8_11 = "0010";
                base.CW.CW_MID = Convert.ToByte("0x2F", 16);

                List<byte> BytePackage = new List<byte>();
                string[] strParam = param.Split('|');

                BytePackage.Add(byte.Parse(strParam[0]));//天线号
                BytePackage.Add(byte.Parse(strParam[1]));//开始Bank号，天线递增数

                // All three flags are cleared before parsing, so a frame without the matching
                // option leaves them false. Because they are static, the frame built last decides
                // their values.
                RFIDReader.IsLTUTemp = false;//清除上次读到LTU温度的标志
                RFIDReader.IsKLWled = false;

                RFIDReader.IsEPCData = false;
                if (strParam.Length == 3)
                {
                    string[] multiParam = strParam[2].Split('&');
                    foreach (string _param in multiParam)
                    {
                        string[] oneParam = _param.Split(',');
                        // The tag match here ignores case, but the flag checks further down
                        // compare the exact tag text.
                        if (oneParam[0].ToUpper().Equals("F0"))
                        {
                            BytePackage.Add(byte.Parse(Convert.ToInt32(oneParam[0], 16).ToString()));
                            if (oneParam[1].Length % 2 != 0)
                            {
                                oneParam[1] = oneParam[1] + "0";//自动补齐0
                            }
                            // Worked example: the value "ABC" is padded to "ABC0", and its length
                            // of 4 gives 2 bytes. The hex of GetReverseU16(2) is put in front, and
                            // the whole string is then converted to bytes.
                            oneParam[1] = MyString.ByteToString(GetReverseU16((UInt16)(oneParam[1].Length / 2))) + oneParam[1];
                            BytePackage.AddRange(MyString.StringToByte(oneParam[1]));
                        }
                        else if (oneParam[0].ToUpper().Equals("F1") || oneParam[0].ToUpper().Equals("F2") || oneParam[0].ToUpper().Equals("F3")
                            || oneParam[0].ToUpper().Equals("F4") || oneParam[0].ToUpper().Equals("F5") || oneParam[0].ToUpper().Equals("F6")
                            || oneParam[0].ToUpper().Equals("F7") || oneParam[0].ToUpper().Equals("F8") || oneParam[0].ToUpper().Equals("F9"))
                        {
                            //滤波器参数为变长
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
                            // Other tags are parsed as hex, so "9" becomes 9 and "10" becomes 16.
                            // Their value is written without a length prefix.
                            BytePackage.Add(byte.Parse(Convert.ToInt32(oneParam[0], 16).ToString()));
                            BytePackage.AddRange(MyString.StringToByte(oneParam[1]));
                        }
                        // IsKLWled is set only for the exact tag text "4" together with the exact
                        // value text "000401".
                        if (oneParam[0] == "4" && oneParam[1] == "000401")
                        {
                            RFIDReader.IsKLWled = true;
                        }
                        if (oneParam[0] == "9")//用于判断是否读取EPC
                        {
                            RFIDReader.IsEPCData = true;
                        }
                        // This flag is keyed to the text "10", which was written to the frame as
                        // byte 0x10.
                        if (oneParam[0] == "10")//读取LTU温度
                        {
                            RFIDReader.IsLTUTemp = true;
                        }
                    }
                }

                base.Data = BytePackage.ToArray();
                base.Data_Len = (UInt16)base.Data.Length;
            }
            catch (Exception Ex)
            {
                throw new Exception("Frame_0010_2F(),Error！" + Ex.Message);
            }
        }

        /// <summary>
        /// A code above 6 throws KeyNotFoundException.
        /// </summary>
        public override string GetReturnData()
        {
            return DIC_RESPONSE_CODE[base.Data[0]];
        }
    }
}
