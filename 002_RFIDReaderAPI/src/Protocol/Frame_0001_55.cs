/*
 * Builds a CW_8_11 "0001", CW_MID 0x55 request with an empty Data array and reports the reply's
 * first byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>设置读写器输出天线当前连接天线</para>
    ///</summary>    
    public class Frame_0001_55:BaseFrame
     {
         public Frame_0001_55()
         {
             try
             {
                 CW = new ControlWord();
                 CW.CW_8_11 = "0001";
                 CW.CW_MID = (byte)0x55;
                 var NoData = new List<byte>();
                 Data = NoData.ToArray();
                 Data_Len = (UInt16)Data.Length;
             }
             catch (Exception ex)
             {
                 throw new Exception("Frame_0001_55(),Error！" + ex.Message);
             }
         }

         /// <summary>
         /// Returns the first reply byte as decimal text, for example 1 gives "1". It throws when
         /// the reply has no bytes.
         /// </summary>
         public override string GetReturnData()
         {
             return Data[0].ToString();
         }
    }
}
