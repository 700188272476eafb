/*
 * Sends an empty CW_8_11 "0010", CW_MID 0x00 request and formats the reply as three single-byte
 * fields and two counted byte lists, separated by '|'.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>查询读写器参数</para>
    ///</summary>    
    public class Frame_0010_00:BaseFrame
    {
        public Frame_0010_00()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = (byte)0x00;
                Data_Len = 0x00;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_00(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string str = "";
            // Each list is a GetU16ByBytes count followed by that many bytes, written
            // comma-separated. For example, fields 1,2,3, then count 2 with bytes 10,20, then
            // count 1 with byte 30 give "1|2|3|10,20|30". A zero count leaves that field empty.
            int i = 0;
            str = str + Data[i++] + "|";
            str = str + Data[i++] + "|";
            str = str + Data[i++] + "|";
            UInt16 l1 = GetU16ByBytes(Data, i);
            i = i + 2;
            for (int k = 0; k < l1; k++)
            {
                str = str + Data[i++] + ",";
            }
            str = str.TrimEnd(',');
            str += "|";
            UInt16 l2 = GetU16ByBytes(Data, i);
            i = i + 2;
            for (int k = 0; k < l2; k++)
            {
                str = str + Data[i++] + ",";
            }
            str = str.TrimEnd(',');
            return str;
        }
    }
}
