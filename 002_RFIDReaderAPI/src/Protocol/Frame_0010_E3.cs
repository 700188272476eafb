/*
 * Sends the command with CW_8_11 "0010" and CW_MID 0xE3 with no payload, and renders Data as
 * comma-joined byte pairs.
 */
using System;
using RFIDReaderAPI.Protocol;
using RFIDReaderAPI.SerialInterface;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.SerialInterface.SerialBAO;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_E3 : BaseFrame
    {
        public Frame_0010_E3()
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 0xe3;
                this.Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_E3(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string rtn = "";
            if (Data.Length > 0)
            {
                // Each pass consumes two bytes, so Data {1, 3, 2, 0} gives "1,3&2,0". An odd
                // length fails on the last pair with an index error. An empty Data skips the loop
                // and returns an empty string.
                for (int i = 0; i < Data.Length; )
                {
                    rtn = rtn + Data[i++] + "," + Data[i++] + "&";
                }
                rtn = rtn.TrimEnd('&');
            }
            return rtn;
        }
    }
}
