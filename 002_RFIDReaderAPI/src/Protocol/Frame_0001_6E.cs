/*
 * Builds the request frame with control word bits "0001" and MID 0x6E, which carries no data, and
 * turns the first byte of the reader's reply into a "code|text" string through DIC_RESPONSE_CODE.
 */
using System;
using System.Collections.Generic;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 清除GPI触发的缓存数据
    /// </summary>
    public class Frame_0001_6E : BaseFrame
    {
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>() { { 0x00, "0|OK" }, { 0x01, "1|-" } };

        public Frame_0001_6E()
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x6E;

                List<byte> _ramData = new List<byte>();

                // The data part is empty, so Data_Len is 0.
                this.Data = _ramData.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_6E(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Only codes 0x00 and 0x01 are in the table; any other first byte makes this lookup
            // throw KeyNotFoundException.
            return DIC_RESPONSE_CODE[this.Data[0]];
        }
    }
}
