/*
 * Sends an empty CW_8_11 "0001", CW_MID 0x5D request and formats the reply as a two-byte number
 * followed by dotted parts.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>获取硬件版本号</para>
    ///</summary>    
    public class Frame_0001_5D : BaseFrame
    {
        public Frame_0001_5D()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = (byte)0x5D;
                Data_Len = 0x00;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_5D(),Error！" + ex.Message);
            }
        }

        /// <summary>
        /// Bytes 0-1 become the GetU16ByBytes value plus '|'. Each later byte is added in decimal
        /// with '.', so a tail of {1,2,3} reads "1.2.3". A two-byte reply keeps its trailing '|'.
        /// </summary>
        public override string GetReturnData()
        {
            string str = "";
            str = GetU16ByBytes(Data, 0) + "|";
            for (int i = 2; i < Data.Length; i++)
            {
                str += Convert.ToInt32(Data[i]) + ".";
            }           
            str = str.TrimEnd('.');
            return str;
        }
    }
}
