/*
 * Encodes a request with CW_MID 16 from "A|B" or "A|B|key,value&key,value...", and reports the
 * reply's first byte through DIC_RESPONSE_CODE. Besides filling Data, the constructor sets the
 * static flags RFIDReader.IsLTUTemp, IsKLWled and IsEPCData from the option keys. Building this
 * frame therefore changes state seen by any code reading those flags. Option keys are read as
 * hexadecimal outside the key "1" branch. Values go through MyString.StringToByte, some with a
 * 16-bit byte count in front.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_10 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00,"0|OK"},
            {0x01,"1|天线端口参数错误"},
            {0x02,"2|选择读取参数错误"},
            {0x03,"3|TID读取参数错误"},
            {0x04,"4|用户数据区读取参数错误"},
            {0x05,"5|保留区读取参数错误"},
            {0x06,"6|其他参数错误"}
        };

        static Frame_0010_10()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_10_" + i);
                    }
                    catch
                    {
                    }
                }
            }
        }

        public Frame_0010_10()
            : base()
        {

        }

        public Frame_0010_10(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 16;

                List<byte> vbytes = new List<byte>();
                string[] paraArr = param.Split('|');
                // A and B are both required decimal bytes; a string with no '|' throws
                // IndexOutOfRangeException, which is rewrapped below.
                vbytes.Add(byte.Parse(paraArr[0]));
                vbytes.Add(byte.Parse(paraArr[1]));

                // The flags are cleared on every construction, so the options of the most recently
                // built frame decide them, even when no option part is given.
                RFIDReader.IsLTUTemp = false;
                RFIDReader.IsKLWled = false;
                RFIDReader.IsEPCData = false;
                if (paraArr.Length == 3)
                {
                    string[] sigParms = paraArr[2].Split('&');
                    foreach (string sigP in sigParms)
                    {
                        string[] pm = sigP.Split(',');
                        if (pm[0].Equals("1"))
                        {
                            vbytes.Add(byte.Parse(pm[0]));
                            // Values count two characters per byte, so an odd-length value is
                            // padded with a trailing "0": "ABC" becomes "ABC0", the count is 2,
                            // and ByteToString(GetReverseU16(2)) is prefixed before the whole
                            // string is converted.
                            if (pm[1].Length % 2 != 0)
                            {
                                pm[1] += "0";
                            }
                            pm[1] = MyHelper.MyString.ByteToString(this.GetReverseU16((UInt16)(pm[1].Length / 2))) + pm[1];
                            vbytes.AddRange(MyHelper.MyString.StringToByte(pm[1]));
                        }
                        else if (pm[0].ToUpper().Equals("0D") || pm[0].ToUpper().Equals("0E"))
                        {
                            // The key text is hexadecimal here, so "0D" and "0E" are sent as 13
                            // and 14; the value is then encoded exactly as for key 1.
                            vbytes.Add(byte.Parse(Convert.ToInt32(pm[0], 16).ToString()));
                            if (pm[1].Length % 2 != 0)
                            {
                                pm[1] += "0";
                            }
                            pm[1] = MyHelper.MyString.ByteToString(this.GetReverseU16((UInt16)(pm[1].Length / 2))) + pm[1];
                            vbytes.AddRange(MyHelper.MyString.StringToByte(pm[1]));

                        }
                        else if (pm[0].ToUpper().Equals("16"))
                        {
                            // "16" is read as hexadecimal, giving key byte 22, with the value
                            // counted and padded as above.
                            vbytes.Add(byte.Parse(Convert.ToInt32(pm[0], 16).ToString()));
                            if (pm[1].Length % 2 != 0)
                            {
                                pm[1] += "0";
                            }
                            pm[1] = MyHelper.MyString.ByteToString(this.GetReverseU16((UInt16)(pm[1].Length / 2))) + pm[1];
                            vbytes.AddRange(MyHelper.MyString.StringToByte(pm[1]));
                        }
                        else
                        {
                            // Other keys are also parsed as hexadecimal, so "10" becomes 16 while
                            // "9" stays 9, and their values get no count; a key above FF makes
                            // byte.Parse throw.
                            vbytes.Add(byte.Parse(Convert.ToInt32(pm[0], 16).ToString()));
                            vbytes.AddRange(MyHelper.MyString.StringToByte(pm[1]));
                        }
                        // These checks compare the raw key text exactly, so "4" with value
                        // "000401", "9" and "10" set the flags, while forms such as "04" or "0A"
                        // do not.
                        if (pm[0] == "4" && pm[1] == "000401")
                        {
                            RFIDReader.IsKLWled = true;
                        }
                        if (pm[0] == "9")
                        {
                            RFIDReader.IsEPCData = true;
                        }
                        if (pm[0] == "10")
                        {
                            RFIDReader.IsLTUTemp = true;
                        }
                    }
                }

                Data = vbytes.ToArray();
                this.Data_Len = (UInt16)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_10(),Error！" + ex.Message);
            }


        }

        public override string GetReturnData()
        {
            // A code missing from the table throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
