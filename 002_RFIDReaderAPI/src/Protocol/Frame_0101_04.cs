/*
 * Builds the command with CW_8_11 "0101" and CW_MID 0x04 from two bytes, and prints three Data
 * bytes as a '|'-joined string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RFIDReaderAPI.Protocol;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0101_04 : BaseFrame
    {
        public Frame_0101_04()
        {

        }

        /// <summary>
        /// Data is {param1, param2}, so Data_Len is 2.
        /// </summary>
        public Frame_0101_04(byte param1, byte param2)
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0101";
                CW.CW_MID = 0x04;

                List<byte> data = new List<byte>();
                data.Add(param1);
                data.Add(param2);

                this.Data = data.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0101_04(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Reads three bytes, so Data {1, 0, 2} gives "1|0|2", and anything shorter throws.
            return Data[0] + "|" + Data[1] + "|" + Data[2];
        }
    }
}
