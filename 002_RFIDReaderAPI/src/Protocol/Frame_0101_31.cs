/*
 * Sends the command with CW_8_11 "0101" and CW_MID 0x31 with an empty payload, and returns the
 * first Data byte as a number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RFIDReaderAPI.Protocol;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0101_31 : BaseFrame
    {
        public Frame_0101_31()
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0101";
                CW.CW_MID = 0x31;

                List<byte> data = new List<byte>();
                this.Data = data.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0101_31(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Only the first byte is returned, in decimal, so 0x0A gives "10". An empty Data
            // throws.
            return Data[0].ToString();
        }
    }
}
