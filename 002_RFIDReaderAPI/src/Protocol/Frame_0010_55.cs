/*
 * Builds the request frame for message 0x55 in category "0010" from an antenna byte and a
 * temperature flag byte. A reply code of 0 or 1 is mapped to text.
 */
using System;
using System.Collections.Generic;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_55 : BaseFrame
    {
        #region 结果代码

        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>() 
        {
            {0x00, "0|OK"},
            {0x01, "1|-"},
        };
        #endregion

        public Frame_0010_55()
        { }

        public Frame_0010_55(string Param) 
        {
            base.CW = new ControlWord();
            base.CW.CW_8_11 = "0010";
            base.CW.CW_MID = Convert.ToByte("0x55", 16);

            List<byte> BytePackage = new List<byte>();
            string[] param = Param.Split('|');
            // Exactly two parts are required. Any other count leaves Data empty with Data_Len 0
            // rather than throwing.
            if (param.Length == 2)
            {
                BytePackage.Add(byte.Parse(param[0]));//天线号
                BytePackage.Add(byte.Parse(param[1]));//温度测量标志
            }

            base.Data = BytePackage.ToArray();
            base.Data_Len = (UInt16)base.Data.Length;
        }

        public override string GetReturnData()
        {
            // A code other than 0 or 1 throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[base.Data[0]];
        }
    }
}
