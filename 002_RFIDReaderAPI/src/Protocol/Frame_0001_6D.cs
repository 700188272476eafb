/*
 * Builds the request frame for control word group 0001, MID 0x6D, with no data bytes, and turns
 * the reply's first data byte into the result string.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 读取GPI触发的缓存数据
    /// </summary>
    public class Frame_0001_6D : BaseFrame
    {
        public Frame_0001_6D()
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x6D;

                this.Data_Len = 0x00;

            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_6D(),Error！" + ex.Message);
            }
        }
        /// <summary>
        /// Only the first reply byte is returned, in decimal.
        /// </summary>
        public override string GetReturnData()
        {
            // A reply with no data bytes makes this throw.
            return this.Data[0].ToString();
        }

    }
}
