/*
 * Builds a one-byte request with message ID 0x0C and decodes the reply into a '|'-separated
 * string. The reply is read as: a byte, a 16-bit length, that many bytes shown through
 * MyHelper.MyString.ByteToString, a byte, a 16-bit value, and then optional trailing bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 读取读写器ID号字段参数
    /// </summary>
    public class Frame_0001_0C : BaseFrame
    {
        public Frame_0001_0C() { }
        public Frame_0001_0C(string param)
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x0C;
                List<byte> _ramData = new List<byte>();
                // The decimal parameter must fit one byte. Otherwise byte.Parse throws and the
                // catch rewraps it.
                _ramData.Add(byte.Parse(param));
                this.Data = _ramData.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_0C(),Error！" + ex.Message);
            }
        }
        public override string GetReturnData()
        {
            string _rltValue = "";

            int _index = 0;
            _rltValue += this.Data[_index] + "|";

            _index++;

            // The length sits at offset 1, so the block starts at offset 3.
            ushort _len = GetU16ByBytes(Data, _index);
            _index += 2;
            byte[] _data = new byte[_len];
            Array.Copy(Data, _index, _data, 0, _data.Length);
            _index += _len;
            _rltValue += MyHelper.MyString.ByteToString(_data) + "|";

            _rltValue += this.Data[_index] + "|";

            _index++;
            // Here 4 + _len equals _index (1 + 2 + _len + 1), so this reads the 16-bit value after
            // the second single byte.
            _rltValue += GetU16ByBytes(Data, 4 + _len);
            _index += 2;


            // A reply of exactly 6 + _len bytes ends here, with the trailing '|' trimmed.
            if (_index >= Data.Length)
            {
                return _rltValue.TrimEnd('|');
            }

            // The first extra byte is output as-is. A following 16-bit value is read only if more
            // than 2 bytes remain, and it is read directly after that byte.
            _rltValue += "|" + Data[_index] + "|";

            if (_index < Data.Length && Data.Length - _index > 2)
            {
                _index += 1;
                // "3," is fixed text. With _len 2, the extra byte sits at offset 8, and an 11-byte
                // reply reads the value from offsets 9 and 10.
                _rltValue += "3," + GetU16ByBytes(Data, _index);
            }


            // Removes the '|' left after the extra byte when no 16-bit value follows it.
            return _rltValue.TrimEnd('|');
        }

    }
}
