/*
 * Builds the request with message ID 0x21 as a 32-bit index, a 16-bit length and up to 1000 data
 * bytes. It reads back the reply's 32-bit value at offset 0 and the byte at offset 4 as "index|b".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 写入用户自定义数据
    /// </summary>
    public class Frame_0001_21 : BaseFrame
    {
        public Frame_0001_21() { }
        public Frame_0001_21(uint dataIndex, byte[] data)
        {
            try
            {
                // The size limit is checked before anything else; e.g. 1001 bytes ends with
                // "Frame_0001_21(),Error！Overflow！". A null array also throws inside the try and
                // is rewrapped.
                if (data.Length > 1000)
                {
                    throw new Exception("Overflow！");
                }
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x21;
                List<byte> _ramData = new List<byte>();
                _ramData.AddRange(GetReverseU32(dataIndex));
                // The length prefix tells the receiver where the data bytes end. It is at most
                // 1000, so it always fits 16 bits.
                _ramData.AddRange(GetReverseU16((ushort)data.Length));
                _ramData.AddRange(data);

                this.Data = _ramData.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_21(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string _rltValue = "";
            // Any failure, such as a reply shorter than five bytes, returns "" instead of
            // throwing.
            try
            {
                uint _index = GetU32ByBytes(Data, 0);
                _rltValue = _index + "|" + Data[4];
            }
            catch
            {
                _rltValue = "";
            }

            return _rltValue;
        }

    }
}
