/*
 * Sends the command with CW_8_11 "0010" and CW_MID 0xE1 with an empty payload, and turns Data into
 * a list of id/value records.
 */
using System;
using RFIDReaderAPI.Protocol;
using RFIDReaderAPI.SerialInterface;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.SerialInterface.SerialBAO;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_E1 : BaseFrame
    {
        public Frame_0010_E1()
        {
            try
            {
                this.CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = 0xe1;
                this.Data_Len = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_E1(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string str = "";
            // Data is walked in five-byte steps: one id byte, then four bytes handed to
            // MyString.ByteToString. Ten bytes give "id1,text1&id2,text2" once the trailing '&' is
            // trimmed. Data length is taken to be a multiple of five.
            for (int i = 0; i < Data.Length; i = i + 5)
            {
                str = str + Data[i] + "," + MyString.ByteToString(Data, i + 1, 4) + "&";
            }
            str = str.TrimEnd('&');
            return str;
        }
    }
}
