/*
 * Builds a request with CW_MID 12 and no data, and returns the first four reply bytes as decimal
 * numbers joined by '|', e.g. {1, 2, 3, 4} gives "1|2|3|4".
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_0C : BaseFrame
    {
        public Frame_0010_0C()
            : base()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 12;

                Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_0C(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string rtnString = "";
            // Data needs at least four bytes; a shorter reply throws IndexOutOfRangeException.
            rtnString = rtnString + "" + Data[0] + "|" + Data[1] + "|" + Data[2] + "|" + Data[3] + "";
            return rtnString;
        }
    }
}
