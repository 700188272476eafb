/*
 * Sends an empty request with message ID 0x11 and prints two signed 32-bit reply values as "a.b".
 * The second value is divided by 1000, reversing the scaling Frame_0001_10 applies.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 读取读写器时间
    /// </summary>
    public class Frame_0001_11 : BaseFrame
    {
        public Frame_0001_11()
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x11;

                this.Data_Len = 0x00;

            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_10(),Error！" + ex.Message);
            }

        }

        public override string GetReturnData()
        {
            // Integer division drops the remainder; e.g. 5999 prints as 5, and 0–999 print as 0.
            return this.GetS32ByBytes(Data, 0) + "." + (this.GetS32ByBytes(Data, 4) / 1000);
        }

    }
}
