/*
 * Sends an empty request with message ID 0x18 and returns only the first reply byte as decimal
 * text.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 获取天线盲区时间
    /// </summary>
    public class Frame_0001_18 : BaseFrame
    {
        public Frame_0001_18()
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x18;

                this.Data_Len = 0x00;

            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_18(),Error！" + ex.Message);
            }
        }
        public override string GetReturnData()
        {
            // Only byte 0 is read; e.g. {5, 9} prints "5". An empty reply throws.
            return this.Data[0].ToString();
        }
    }
}
