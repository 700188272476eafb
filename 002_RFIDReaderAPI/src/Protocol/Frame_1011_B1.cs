/*
 * Builds the "1011" group's 0xB1 request, which has no data field. The reply's first two bytes are
 * read as an unsigned 16-bit number through Helper_Protocol.ReverseBytesToU16 and returned as
 * decimal text.
 */
using System;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Protocol;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_1011_B1 : BaseFrame
    {

        public Frame_1011_B1()
        {
            try
            {
                this.CW = new ControlWord();
                
                this.CW.CW_8_11 = "1011";
                this.CW.CW_MID = 0xB1;

                Data_Len = 0;

            }
            catch (Exception ex)
            {
                throw new Exception("Frame_1011_B1(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string strValue = "";

            strValue = Helper_Protocol.ReverseBytesToU16(Data, 0).ToString();
            
            return strValue;
        }
    }
}
