/*
 * Encodes a '|'-separated parameter string into the Data of a CW_8_11 "0001", CW_MID 0x56 request,
 * and turns the reply's status byte into "code|text". The texts come from DIC_RESPONSE_CODE, which
 * the static constructor may localize before the class is first used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>获取工作参数</para>
    ///</summary>    
    public class Frame_0001_56 : BaseFrame
    {
        public static Dictionary<byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>
        {
             {0x00,"0|OK"},
             {0x01,"1|操作失败"}
        };

        /// <summary>
        /// Runs once, before the class is first used. The keys are 0 and 1, so when LanguageType is
        /// 1 only entry 1 is replaced from "Frame_0001_56_1". A lookup that throws keeps the
        /// built-in text.
        /// </summary>
        static Frame_0001_56()
        {
            if (LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0001_56_" + i);
                    }
                    catch 
                    { }
                }
            }
        }

        public Frame_0001_56()
        {
        }

        /// <summary>
        ///<para>带参数的构造函数</para>
        /// </summary>
        /// <param name="param">格式0|1|2|XXXX|4|2|1|XXXX|1,XX..XX|2,XX|1..XX</param>
        public Frame_0001_56(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = (byte)0x56;
                var Lst = new List<byte>();
                // Fields 3 and 6 go through MyString.StringToByte. Fields 7 and 8 are "n,rest": n
                // becomes one decimal byte, followed by the StringToByte bytes of rest. Every
                // other field is one decimal byte. The bytes are appended in field order with no
                // separators. If field 7 or 8 has no comma, the constructor throws and rethrows
                // with the class prefix.
                string[] s = param.Split('|');
                for (int i = 0; i < s.Length; i++)
                {
                    if (i == 3 || i == 6)
                    {
                        byte[] data4 = RFIDReaderAPI.MyHelper.MyString.StringToByte(s[i]);
                        Lst.AddRange(data4);
                    }
                    else if (i == 7)
                    {
                        string[] s7 = s[i].Split(',');
                        Lst.Add(byte.Parse(s7[0]));
                        Lst.AddRange(RFIDReaderAPI.MyHelper.MyString.StringToByte(s7[1]));
                    }
                    else if (i == 8)
                    {
                        string[] s8 = s[i].Split(',');
                        Lst.Add(byte.Parse(s8[0]));
                        Lst.AddRange(RFIDReaderAPI.MyHelper.MyString.StringToByte(s8[1]));
                    }
                    else
                        Lst.Add(byte.Parse(s[i]));
                }
                Data = Lst.ToArray();
                Data_Len = (UInt16)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_56(),Error！" + ex.Message);
            }
        }

        /// <summary>
        /// A status byte missing from the table throws KeyNotFoundException.
        /// </summary>
        public override string GetReturnData()
        {
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }

}
