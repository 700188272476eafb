/*
 * Sends the command with CW_8_11 "0101" and CW_MID 0x07 with an empty payload, and splits the
 * first Data byte into two four-bit values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using RFIDReaderAPI.Protocol;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0101_07 : BaseFrame
    {
        public Frame_0101_07()
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0101";
                CW.CW_MID = 0x07;
                List<byte> data = new List<byte>();
                this.Data = data.ToArray();
                this.Data_Len = (ushort)Data.Length;

            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0101_07(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Data[0] is split into its high and low nibbles, so 0x23 gives "2|3" and 0xF0 gives
            // "15|0".
            int a = (Data[0] & 0xf0) >> 4;
            int b = Data[0] & 0xf;
            return a + "|" + b;
        }
    }
}
