/*
 * Sends the command with CW_8_11 "0010" and CW_MID 0xFF with no payload, and looks Data[0] up in a
 * two-entry table.
 */
using System;
using System.Collections.Generic;
using RFIDReaderAPI.Protocol;
using RFIDReaderAPI.SerialInterface;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.SerialInterface.SerialBAO;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_FF : BaseFrame
    {
        /// <summary>
        /// These entries are not localized, and entry 1 carries only a dash as its message.
        /// </summary>
        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            { 0x00, "0|OK" }, 
            { 0x01, "1|-" } 
        };

        public Frame_0010_FF()
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 0xff;
                this.Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_FF(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Unlike Frame_0010_FE, any code other than 0 or 1 throws KeyNotFoundException.
            return DIC_RESPONSE_CODE[Data[0]];
        }

    }
}
