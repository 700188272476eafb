/*
 * Wraps a caller-supplied byte array as the payload of a request with message ID 0x1D. The class
 * defines no reply parsing of its own.
 */
using System.Collections.Generic;
using System.Linq;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 读取读写器先进属性参数
    /// </summary>
    public class Frame_0001_1D : BaseFrame
    {
        public Frame_0001_1D() { }
        public Frame_0001_1D(byte[] _data)
        {
            this.CW = new ControlWord();
            this.CW.CW_8_11 = "0001";
            this.CW.CW_MID = 0x1D;
            List<byte> _ramData = new List<byte>();

            // The bytes are copied into a new array, so later changes to the caller's array do not
            // reach Data. A null array throws ArgumentNullException directly, because this
            // constructor has no try/catch.
            _ramData.AddRange(_data);

            this.Data = _ramData.ToArray();
            this.Data_Len = (ushort)Data.Length;
        }
    }
}
