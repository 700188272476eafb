/*
 * Sends an empty request with message ID 0x0F and leaves reply handling to
 * BaseFrame.GetReturnData.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0001_0F : BaseFrame
    {
        public Frame_0001_0F()
        {
            try
            {
                this.CW = new ControlWord();
                this.CW.CW_8_11 = "0001";
                this.CW.CW_MID = 0x0F;

                // Payload length 0; Data is not assigned.
                this.Data_Len = 0x00;

            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_0F(),Error！" + ex.Message);
            }

        }

        public override string GetReturnData()
        {
            return base.GetReturnData();
        }

    }
}
