/*
 * Encodes a request with CW_MID 9 from "key,value&key,value..." pairs, and reports the reply's
 * first byte through DIC_RESPONSE_CODE. Key 1 sends its value through the string overload of
 * GetReverseU16. Every other key is written as two single bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_09 : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00,"0|OK"},
            {0x01,"1|参数错误"},
            {0x02,"2|-"}
        };

        /// <summary>
        /// With LanguageType 1, keys 1 and 2 are replaced by resources named "Frame_0010_09_" plus
        /// the key; lookup failures are swallowed.
        /// </summary>
        static Frame_0010_09()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_09_" + i);
                    }
                    catch
                    {

                    }
                }
            }
        }

        public Frame_0010_09()
            : base()
        {

        }

        public Frame_0010_09(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 9;

                List<byte> vbytes = new List<byte>();
                String[] paraArr = param.Split('&');


                foreach (string para in paraArr)
                {
                    string[] perPara = para.Split(',');
                    // The key is parsed as a byte, so "01" also selects this branch; a pair
                    // without a value part throws IndexOutOfRangeException, which is rewrapped
                    // below.
                    if (byte.Parse(perPara[0]) == 0x01)
                    {
                        vbytes.Add(0x01);
                        vbytes.AddRange(GetReverseU16(perPara[1]));
                    }
                    else
                    {
                        // Here both key and value must be decimal numbers from 0 to 255: "2,3"
                        // gives 2 and 3, and "1,500&2,3" gives 0x01, GetReverseU16("500"), 2, 3.
                        vbytes.Add(Convert.ToByte(perPara[0]));
                        vbytes.Add(byte.Parse(perPara[1]));
                    }
                }

                Data = vbytes.ToArray();
                Data_Len = (UInt16)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_09(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // A code missing from the table throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
