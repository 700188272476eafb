/*
 * Sends the command with CW_8_11 "0101" and CW_MID 0x02 with no payload, and reads Data[0] back as
 * a signed number.
 */
using System;
using RFIDReaderAPI.Protocol;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0101_02 : BaseFrame
    {
        public Frame_0101_02()
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0101";
                CW.CW_MID = 0x02;
                this.Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0101_02(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
             // The byte is reinterpreted as sbyte, so 0xFD reads "-3" and 0x7F reads "127".
             return ((sbyte)(this.Data[0] & 0xff)).ToString();
        }
    }
}
