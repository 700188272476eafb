/*
 * Builds the request frame for message 0x56 in category "0010", which carries no data. It returns
 * the reply's first two data bytes as decimal text joined by "|", so bytes 1 and 25 give "1|25".
 */
using System;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Properties;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_56 : BaseFrame
    {
        public Frame_0010_56()
        {
            try
            {
                base.CW = new ControlWord();
                base.CW.CW_8_11 = "0010";
                base.CW.CW_MID = Convert.ToByte("0x56", 16);

                base.Data_Len = 0;
            }
            catch (Exception Ex)
            {
                throw new Exception("Frame_0010_56(),Error！" + Ex.Message);
            }        
        }

        public override string GetReturnData()
        {
            string str = base.Data[0].ToString() +"|"+base.Data[1].ToString();

            return str;
        }
    }
}
