/*
 * Builds the "1011" group's 0xFF request with an empty data field. It reports the reply's first
 * byte in decimal followed by "|OK" whatever the byte's value, e.g. 0x0C gives "12|OK".
 */
using System;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Protocol;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_1011_FF : BaseFrame
    {

        public Frame_1011_FF()
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "1011";
                this.CW.CW_MID = 0xFF;

                Data_Len = 0;

            }
            catch (Exception ex)
            {
                throw new Exception("Frame_1011_FF(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string strValue = "";

            strValue = Data[0].ToString() + "|OK";
            
            return strValue;
        }
    }
}
