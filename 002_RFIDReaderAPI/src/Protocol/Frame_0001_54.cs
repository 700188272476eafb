/*
 * Builds an empty-bodied CW_8_11 "0001", CW_MID 0x54 request and formats the reply's status byte
 * and trailing bytes as text.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>查询读写器输出天线功率</para>
    ///</summary>    
    class Frame_0001_54:BaseFrame
     {
         public Frame_0001_54()
         {
             try
             {
                 CW = new ControlWord();
                 CW.CW_8_11 = "0001";
                 CW.CW_MID = (byte)0x54;
                 Data_Len = 0x00;
             }
             catch (Exception ex)
             {
                 throw new Exception("Frame_0001_54(),Error！" + ex.Message);
             }
         }

         
         /// <summary>
         /// Writes byte 0 and then '|', skips bytes 1 to 3, and appends each byte from index 4 in
         /// decimal with no separator. So {0,1,0,0,30} gives "0|30", a one-byte reply gives "0|",
         /// and an empty Data gives "".
         /// </summary>
         public override string GetReturnData()
         {
             string str = "";
             if (Data.Length > 0)
             {
                 for (int i = 0; i < Data.Length; i++)
                 {
                     if (i == 0)
                         str += Data[i] + "|";
                     else if (i > 3)
                     {
                         str += Data[i];
                     }
                 }                 
             }
             return str;
         }
    }
}
