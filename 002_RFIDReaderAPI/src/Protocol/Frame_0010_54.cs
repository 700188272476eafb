/*
 * Builds a request frame for message 0x54 in category "0010" with CW_12 set to "1" and one decimal
 * antenna byte as data. It adds no reply parsing, so BaseFrame's GetReturnData applies.
 */
using System;
using System.Collections.Generic;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_54 : BaseFrame
    {
        public Frame_0010_54() { }

        public Frame_0010_54(string Param)
        {
            base.CW = new ControlWord();
            base.CW.CW_8_11 = "0010";
            base.CW.CW_12 = "1";
            base.CW.CW_MID = Convert.ToByte("0x54", 16);

            List<byte> BytePackage = new List<byte>();
            BytePackage.Add(byte.Parse(Param));//天线号

            base.Data = BytePackage.ToArray();
            base.Data_Len = (UInt16)base.Data.Length;
        }

    }
}
