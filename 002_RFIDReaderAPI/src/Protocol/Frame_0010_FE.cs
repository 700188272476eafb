/*
 * Sends the command with CW_8_11 "0010" and CW_MID 0xFE with no payload, and reports Data[0] as
 * one of two fixed states.
 */
using System;
using System.Collections.Generic;
using RFIDReaderAPI.Protocol;
using RFIDReaderAPI.SerialInterface;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.SerialInterface.SerialBAO;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_FE : BaseFrame
    {
        /// <summary>
        /// These two entries are never localized, because the class has no static constructor.
        /// </summary>
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
	    {
	        { 0x00, "0|Standby" },
	        { 0x01, "1|Working" }
	    };

        public Frame_0010_FE()
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 0xfe;
                this.Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_FE(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Only zero maps to entry 0. Every nonzero byte, such as 0x07, maps to entry 1, so
            // this lookup cannot miss.
            if (Data[0] == 0x00)
            {
                return DIC_RESPONSE_CODE[0x00];
            }
            else
            {
                return DIC_RESPONSE_CODE[0x01];
            }
        }

    }
}
