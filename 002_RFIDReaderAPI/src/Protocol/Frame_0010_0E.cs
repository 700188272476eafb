/*
 * Builds a request with CW_MID 14 and no data, and formats the reply as byte 0, a '|', then the
 * 16-bit value that GetU16ByBytes reads starting at index 1.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_0E : BaseFrame
    {
        public Frame_0010_0E()
            : base()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 14;

                Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_0E(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string rtnStr = "";
            // Byte 0 is printed on its own; the number after '|' comes from the bytes from index 1
            // onward.
            UInt16 ms = GetU16ByBytes(Data, 1);
            rtnStr = rtnStr + "" + Data[0] + "|" + ms + "";
            return rtnStr;
        }
    }
}
