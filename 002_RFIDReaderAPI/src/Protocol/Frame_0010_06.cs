/*
 * Builds a request with CW_MID 6 and no data, and formats the reply as the first byte, a '|', then
 * every byte from index 3 onward joined by commas.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_06 : BaseFrame
    {
        public Frame_0010_06()
            : base()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 6;

                Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_06(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Bytes 1 and 2 are not printed: Data {1, x, y, 10, 11} gives "1|10,11", and a
            // three-byte reply gives "1|" once the trailing comma is trimmed.
            string rtnStr = Data[0] + "|";
            UInt16 num = GetU16ByBytes(Data, 1);
            for (int i = 3; i < Data.Length; i++)
            {
                rtnStr = rtnStr + Data[i] + ",";
            }
            rtnStr = rtnStr.TrimEnd(',');
            return rtnStr;
        }
    }
}
