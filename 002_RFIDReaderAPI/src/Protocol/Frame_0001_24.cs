/*
 * Sends an empty request with message ID 0x24 and prints the reply as "b0|u16|b3". When more than
 * four bytes arrive, it adds "|b4|" and tagged pairs such as "1,x&2,y".
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 读取GPO参数
    /// </summary>
    public class Frame_0001_24 : BaseFrame
    {
        public Frame_0001_24()
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x24;

                this.Data_Len = 0x00;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_24(),Error！" + ex.Message);
            }
        }
        public override string GetReturnData()
        {
            string _rltValue = "";

            _rltValue += this.Data[0] + "|";
            // Reads the 16-bit value from offsets 1 and 2 through
            // Helper_Protocol.ReverseBytesToU16.
            _rltValue += MyHelper.Helper_Protocol.ReverseBytesToU16(Data, 1) + "|";
            _rltValue += this.Data[3] + "";

            if (Data.Length > 4)
            {
                _rltValue += "|" + Data[4] + "|";

                int i = 5;
                // Reads pairs from offset 5 while the tag byte is 1 or 2, and stops at the first
                // other tag. A tag in the last byte reads past the end and throws.
                while (i < Data.Length)
                {
                    if (Data[i] == 0x01)
                    {
                        _rltValue += "1," + Data[i + 1] + "&";
                        i = i + 2;
                        continue;
                    }
                    else if (Data[i] == 0x02)
                    {
                        _rltValue += "2," + Data[i + 1] + "&";
                        i = i + 2;
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Trims the final '&', then the '|' left after b4 when no pairs follow, so a 5-byte
            // reply ends as "b0|v|b3|b4".
            _rltValue = _rltValue.TrimEnd('&');
            _rltValue = _rltValue.TrimEnd('|');

            return _rltValue;
        }

    }
}
