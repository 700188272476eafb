/*
 * Sends the command with CW_8_11 "0101" and CW_MID 0x30 with an empty payload. GetReturnData
 * returns every Data byte as text through MyString.ByteToString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RFIDReaderAPI.Protocol;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0101_30 : BaseFrame
    {
        public Frame_0101_30()
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0101";
                CW.CW_MID = 0x30;
                // Data is set to an empty array rather than left unset, so Data_Len is 0.
                List<byte> data = new List<byte>();
                this.Data = data.ToArray();
                this.Data_Len = (ushort)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0101_30(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            return MyString.ByteToString(this.Data);
        }
    }
}
