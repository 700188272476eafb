/*
 * Builds a CW_8_11 "0001", CW_MID 0x52 request whose Data is an empty array, and reads a one-byte
 * status from the reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>设置读写器输出天线连接信息 </para>
    ///</summary>    
    public class Frame_0001_52:BaseFrame
    {
        public Frame_0001_52()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = (byte)0x52;
                var NoData = new List<byte>();
                Data = NoData.ToArray();
                Data_Len = (UInt16)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_52(),Error！" + ex.Message);
            }
        }

        /// <summary>
        /// Returns the status byte as decimal text, so 1 gives "1". An empty Data throws
        /// IndexOutOfRangeException.
        /// </summary>
        public override string GetReturnData()
        {
            return Data[0].ToString();
        }

        /// <summary>
        /// Maps a status byte to "code|text": 0 is OK and 1 means the configuration failed.
        /// </summary>
        public static Dictionary<byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>
        {
             {0x00,"0|OK"},
             {0x01,"1|配置失败"}
        };
    }
}
