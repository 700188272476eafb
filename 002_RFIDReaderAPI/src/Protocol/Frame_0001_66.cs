/*
 * Sends an empty CW_8_11 "0001", CW_MID 0x66 request and formats the reply as a mode byte plus
 * optional tagged values, the shape Frame_0001_65 sends.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    /// <summary> 
    ///<para>查询Socket/HTTP 自动上传模式</para>
    /// </summary>    
    public class Frame_0001_66 : BaseFrame
    {
        public Frame_0001_66()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = (byte)0x66;
                Data_Len = 0x00;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_66(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string str = "";
            str += Data[0] + "|";
            // After byte 0, three-byte items are read while their tag is 0x01. Each gives "1,"
            // plus the ReverseBytesToU16 value of the next two bytes, and the items are joined by
            // '&'. With no items, only the mode remains, for example "0".
            for (int i = 1; i < Data.Length; i += 3)
            {
                if (Data[i] != 0x01)
                    break;
                str += "1," + RFIDReaderAPI.MyHelper.Helper_Protocol.ReverseBytesToU16(Data, i + 1)  + "&";
            }
            str = str.TrimEnd('&');
            str = str.TrimEnd('|');   
            return str;
        }
    }
}
