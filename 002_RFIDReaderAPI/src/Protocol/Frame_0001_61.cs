/*
 * Sends an empty CW_8_11 "0001", CW_MID 0x61 request and reports the reply's first byte in
 * decimal. Later bytes are ignored, and an empty reply throws.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>获取工作模式</para>
    ///</summary>    
    public class Frame_0001_61 : BaseFrame
    {
        public Frame_0001_61()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = (byte)0x61;
                Data_Len = 0x00;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_61(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            return Data[0].ToString();
        }
    }
}
