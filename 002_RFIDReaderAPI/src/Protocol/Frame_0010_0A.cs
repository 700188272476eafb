/*
 * Builds a request with CW_MID 10 and no data, and formats the reply as a 16-bit value read from
 * bytes 0 and 1, then a '|' and byte 2, with an optional third field.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_0A : BaseFrame
    {
        public Frame_0010_0A()
            : base()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 10;

                Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_0A(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string rtnStr = "";
            rtnStr = rtnStr + GetU16ByBytes(Data, 0) + "|";
            rtnStr = rtnStr + Data[2];
            // The test uses Data_Len rather than Data.Length; when it is above 3, Data[5] is
            // appended and bytes 3 and 4 are skipped.
            if (Data_Len > 3)
            {
                rtnStr = rtnStr + "|" + Data[5];
            }
            return rtnStr;
        }
    }
}
