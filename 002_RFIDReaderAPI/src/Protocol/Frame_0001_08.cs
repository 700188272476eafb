/*
 * Sends an empty request with message ID 0x08 and decodes the reply into
 * "b0|u16|address-or-name|port". The reply is read as: byte 0, a 16-bit value at offset 1, four
 * address bytes at offsets 3–6, a 16-bit port at offset 7, then optional 0xA2 items, each with a
 * two-byte length and UTF-8 text.
 */
using System;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 读取主机IP地址
    /// </summary>
    public class Frame_0001_08 : BaseFrame
    {
        public Frame_0001_08()
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x08;

                // Payload length 0; this constructor never assigns Data.
                this.Data_Len = 0x00;

            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_08(),Error！" + ex.Message);
            }

        }

        public override string GetReturnData()
        {
            string _rltValue = "";

            _rltValue += this.Data[0] + "|";
            _rltValue += GetU16ByBytes(Data, 1) + "|";

            string _readerIp = Data[3] + "." + Data[4] + "." + Data[5] + "." + Data[6];
            int _port = GetU16ByBytes(Data, 7);
            string _hostName = null;
            int i = 9;

            // Scans tagged items from offset 9 and stops at the first tag other than 0xA2. If
            // several 0xA2 items appear, the last one's text wins.
            while (i < Data.Length)
            {
                if (0xA2 != Data[i])
                {
                    break;
                }
                else
                {
                    int _length = GetU16ByBytes(Data, i + 1);
                    byte[] _sHostname = new byte[_length];
                    Array.Copy(Data, i + 3, _sHostname, 0, _sHostname.Length);
                    _hostName = Encoding.UTF8.GetString(_sHostname);

                    // Skips the tag byte, the two length bytes and the text; e.g. a 4-byte name at
                    // offset 9 moves i to 16.
                    i = i + _length + 3;
                }
            }


            // A non-empty name takes the place of the dotted four-byte address in the output. The
            // port is appended either way.
            if (string.IsNullOrEmpty(_hostName))
            {
                _rltValue += _readerIp;
            }
            else
            {
                _rltValue += _hostName;
            }

            _rltValue += "|" + _port;

            return _rltValue;
        }



    }
}
