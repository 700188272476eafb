/*
 * Sends the command with CW_8_11 "0101" and CW_MID 0x33 with no payload, and reads Data back as
 * ASCII text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RFIDReaderAPI.Protocol;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0101_33 : BaseFrame
    {
        public Frame_0101_33()
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0101";
                CW.CW_MID = 0x33;

                List<byte> data = new List<byte>();
                this.Data = data.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0101_33(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Two leading 0xFF bytes produce "-". A Data shorter than two bytes throws here.
            if (Data[0] == 0xff && Data[1] == 0xff)
            {
                return "-";
            }
            // Otherwise all of Data is decoded as ASCII, where bytes above 0x7F become '?'.
            return Encoding.ASCII.GetString(Data);
        }
    }
}
