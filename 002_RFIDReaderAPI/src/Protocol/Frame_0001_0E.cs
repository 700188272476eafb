/*
 * Sends an empty request with message ID 0x0E and prints the reply as "a|b|c". When the reply is
 * exactly five bytes, it appends "|d,e", matching the optional pair Frame_0001_0D writes.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 读取韦根参数
    /// </summary>
    public class Frame_0001_0E : BaseFrame
    {
        public Frame_0001_0E()
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x0E;

                this.Data_Len = 0x00;

            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_0E(),Error！" + ex.Message);
            }

        }

        public override string GetReturnData()
        {
            string _rltValue = "";
            // An empty reply gives "". A reply of one or two bytes throws on the index reads.
            if (Data.Length > 0)
            {
                _rltValue += Data[0] + "|" + Data[1] + "|" + Data[2];
                // Lengths 3, 4 and 6 or more print only the first three bytes.
                if (Data.Length == 5)
                {
                    _rltValue += "|" + Data[3] + "," + Data[4];
                }


            }
            return _rltValue;
        }

    }
}
