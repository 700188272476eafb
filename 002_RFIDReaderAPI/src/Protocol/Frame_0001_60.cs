/*
 * Sends a CW_8_11 "0001", CW_MID 0x60 request with no data and returns the reply's first byte as
 * decimal text, for example 2 gives "2". An empty reply throws.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>设置工作模式</para>
    ///</summary>    
    public class Frame_0001_60 : BaseFrame
    {
        public Frame_0001_60()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = (byte)0x60;
                Data_Len = 0x00;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_60(),Error！" + ex.Message);
            }            
        }

        public override string GetReturnData()
        {
            string str = "";
            str = Data[0] + "";
            return str;
        }
    }
}
