/*
 * Builds the request frame for message 0x30 in category "0010", which carries no data. It reports
 * the reply's first data byte as decimal text, so byte 5 gives "5".
 */
using System;

using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_30 : BaseFrame
    {
        public Frame_0010_30()
        {
            try
            {
                base.CW = new ControlWord();
                base.CW.CW_8_11 = "0010";
                base.CW.CW_MID = Convert.ToByte("0x30", 16);

                base.Data_Len = 0;
            }
            catch (Exception Ex)
            {
                throw new Exception("Frame_0010_30(),Error！" + Ex.Message);
            }        
        }

        public override string GetReturnData()
        {
            string str = base.Data[0].ToString();

            return str;
        }
    }
}
