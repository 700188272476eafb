/*
 * Builds the request with message ID 0x14. Its payload is the whole parameter string converted by
 * MyString.StringToByte. The reply's first byte is mapped through a fixed two-entry table; this
 * class has no static constructor, so the texts are never localized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 0x14 – 设置ReaderID15693EN 
    /// </summary>
    public class Frame_0001_14 : BaseFrame
    {
        public Frame_0001_14() { }
        public Frame_0001_14(string param)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x14;

                List<byte> _ramData = new List<byte>();

                // The conversion result is used as-is, with no length prefix and no splitting.
                _ramData.AddRange(MyString.StringToByte(param));

                this.Data = _ramData.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_14(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // A reply status other than 0 or 1 throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[this.Data[0]];
        }

        /// <summary>
        /// Id to response code description
        /// </summary>
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>() { { 0x00, "0|OK" }, { 0x01, "1|-" } };



    }
}
