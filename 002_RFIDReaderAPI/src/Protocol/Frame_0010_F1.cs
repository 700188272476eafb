/*
 * Sends the command with CW_8_11 "0010" and CW_MID 0xF1 with no payload, and formats Data as
 * '|'-separated byte values.
 */
using System;
using RFIDReaderAPI.Protocol;
using RFIDReaderAPI.SerialInterface;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.SerialInterface.SerialBAO;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_F1 : BaseFrame
    {
        public Frame_0010_F1()
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 0xf1;
                this.Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_F1(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string str = "";
            // The first four bytes are always printed, so a Data shorter than four bytes throws.
            str = Data[0] + "|" + Data[1] + "|" + Data[2] + "|" + Data[3];
            // The sixth byte is appended only when Data is exactly six bytes long and byte 4 is
            // 0x05. For example, {1, 2, 3, 4, 5, 9} gives "1|2|3|4|5,9".
            if (Data.Length == 6)
            {
                if (Data[4] == 0x05)
                {
                    str = str + "|5," + Data[5];
                }
            }
            return str;
        }
    }
}
