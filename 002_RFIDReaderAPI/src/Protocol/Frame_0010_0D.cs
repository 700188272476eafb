/*
 * Encodes a request with CW_MID 13 from "A" or "A|m,n", and reports the reply's first byte through
 * DIC_RESPONSE_CODE. A is always sent first. The pair m, n is added only when exactly two '|'
 * parts are given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_0D : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00,"0|OK"},
            {0x01,"1|模式参数错误"},
            {0x02,"2|其他参数错误"},
            {0x03,"3|-"}
        };

        /// <summary>
        /// With LanguageType 1, keys 1 to 3 are replaced by resources named "Frame_0010_0D_" plus
        /// the key; failures keep the literal text.
        /// </summary>
        static Frame_0010_0D()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (int i = 1; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(byte)i] = RFIDReaderAPI.Properties.Resources.ResourceManager.GetString("Frame_0010_0D_" + i);

                    }
                    catch
                    {
                    }
                }
            }
        }

        public Frame_0010_0D()
            : base()
        {

        }

        public Frame_0010_0D(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 13;

                List<byte> vbytes = new List<byte>();
                string[] paraArr = param.Split('|');
                // A must be a decimal byte; with three or more '|' parts only A is sent.
                vbytes.Add(byte.Parse(paraArr[0]));
                if (paraArr.Length == 2)
                {
                    // For "1|2,300" the bytes are 1, 2, then GetReverseU16("300"); a missing n
                    // throws IndexOutOfRangeException, rewrapped below.
                    string[] para = paraArr[1].Split(',');
                    vbytes.Add(byte.Parse(para[0]));
                    vbytes.AddRange(GetReverseU16(para[1]));

                }
                Data = vbytes.ToArray();
                Data_Len = (UInt16)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_0D(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // A code missing from the table throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }
    }
}
