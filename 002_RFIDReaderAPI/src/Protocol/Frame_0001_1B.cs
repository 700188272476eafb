/*
 * Sends an empty request with message ID 0x1B and returns only the first reply byte as decimal
 * text.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 读取读写器先进属性参数
    /// </summary>
    public class Frame_0001_1B : BaseFrame
    {
        public Frame_0001_1B()
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x1B;

                this.Data_Len = 0x00;

            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_1B(),Error！" + ex.Message);
            }
        }
        public override string GetReturnData()
        {
            // Only byte 0 is read; e.g. {3} prints "3". An empty reply throws.
            return this.Data[0].ToString();
        }

    }
}
