/*
 * Sends the command with CW_8_11 "0101" and CW_MID 0x05 with no payload. GetReturnData formats two
 * Data bytes plus an optional 16-bit field.
 */
using System;
using RFIDReaderAPI.Protocol;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0101_05 : BaseFrame
    {
        public Frame_0101_05()
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0101";
                CW.CW_MID = 0x05;
                this.Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0101_05(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string rtn = Data[0] + "|" + Data[1];
            // The extra field is decoded only when Data_Len is 5 and byte 2 is 0x01. GetU16ByBytes
            // then reads from offset 3, and the value is appended as "|value".
            if (Data_Len == 5 && Data[2] == 0x01)
            {
                rtn = rtn + "|" + GetU16ByBytes(Data, 3);
            }
            return rtn;
        }
    }
}
