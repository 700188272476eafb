/*
 * Builds the request with message ID 0x12 carrying one signed 32-bit value. It reads back the
 * signed 32-bit value at reply offset 0 as decimal text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 设置时区
    /// </summary>
    public class Frame_0001_12 : BaseFrame
    {
        public Frame_0001_12() { }
        public Frame_0001_12(int param)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x12;

                List<byte> _ramData = new List<byte>();
                // The payload is always four bytes, for negative values as well.
                _ramData.AddRange(GetReverseS32(param));

                this.Data = _ramData.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_12(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string _rltValue = "";

            // The reply needs at least four bytes.
            _rltValue += this.GetS32ByBytes(Data, 0);

            return _rltValue;
        }

    }
}
