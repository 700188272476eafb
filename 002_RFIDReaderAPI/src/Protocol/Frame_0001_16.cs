/*
 * Sends an empty request with message ID 0x16 and prints the first two reply bytes as "a|b".
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 获取1356协议及天线端口
    /// </summary>
    public class Frame_0001_16 : BaseFrame
    {
        public Frame_0001_16()
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x16;

                this.Data_Len = 0x00;

            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_16(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // A reply shorter than two bytes throws IndexOutOfRangeException. Bytes after the
            // second are ignored.
            return this.Data[0] + "|" + this.Data[1];
        }
    }
}
