/*
 * Encodes a request with CW_MID 11 as a flat sequence of byte pairs taken from
 * "key,value&key,value..." text. It reports the reply's first byte as "code|text" through
 * DIC_RESPONSE_CODE. Building the request needs the string constructor. GetReturnData needs Data
 * to hold a code from the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_0B : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00,"0|OK"},
            {0x01,"1|读写器不支持的基带速率"},
            {0x02,"2|Q值参数错误"},
            {0x03,"3|Session参数错误"},
            {0x04,"4|盘存参数错误"},
            {0x05,"5|其他参数错误"},
            {0x06,"6|-"}

        };

        /// <summary>
        /// With LanguageType 1, keys 1 to 6 are replaced by resources named "Frame_0010_0B_" plus
        /// the key; an exception during a lookup is swallowed and the literal text stays.
        /// </summary>
        static Frame_0010_0B()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_0B_" + i);
                    }
                    catch
                    {
                    }
                }
            }
        }

        public Frame_0010_0B()
            : base()
        {
        }

        public Frame_0010_0B(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 11;

                List<byte> vbytes = new List<byte>();
                String[] paraArr = param.Split('&');


                foreach (string para in paraArr)
                {
                    // Each pair adds exactly two decimal bytes, so "1,2&3,4" gives 1, 2, 3, 4;
                    // extra comma parts are ignored, and a missing value throws, which the catch
                    // rewraps.
                    string[] perPara = para.Split(',');
                    vbytes.Add(byte.Parse(perPara[0]));
                    vbytes.Add(byte.Parse(perPara[1]));
                }

                Data = vbytes.ToArray();
                Data_Len = (UInt16)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_0B(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // A code missing from the table throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
