/*
 * Sends an empty CW_8_11 "0010", CW_MID 0x04 request and formats the reply as a status code,
 * optionally followed by five parameters.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>查询Gen2参数</para>
    ///</summary>    
    public class Frame_0010_04 : BaseFrame
    {
        public Frame_0010_04()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = (byte)0x04;
                Data_Len = 0x00;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_04(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // Only a Data_Len of exactly 10 is parsed in full. The result is Data[0], '|',
            // Data[1], then comma-separated the GetU32ByBytes value at 2-5, the GetU16ByBytes
            // value at 6-7, and bytes 8 and 9. Any other length returns Data[0] alone.
            if (Data_Len == 0x0A)//data[0]、data[1] 依次代表返回值代码和链路配置
            {//当返回代码为0时，才含有下面参数
              
                UInt32 r = GetU32ByBytes(Data, 2);
              
                Int32 Q = GetU16ByBytes(Data, 6);
                int S = Data[8] & 0xFF;
                int M = Data[9] & 0xFF;
                return Data[0] + "|" +Data[1]+ "," + r + "," + Q+ "," + S + "," + M;
            }
            else
                return Data[0] + "";
        }
    }
}
