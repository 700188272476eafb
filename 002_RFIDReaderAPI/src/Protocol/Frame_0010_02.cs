/*
 * Queries with CW_8_11 "0010", CW_MID 0x02, either with no data or for one port, and lists the
 * returned byte pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>查询读写器参数</para>
    ///</summary>    
    public class Frame_0010_02 : BaseFrame
    {
        public Frame_0010_02()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = (byte)0x02;
                Data_Len = 0x00;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_02(),Error！" + ex.Message);
            }
        }

        /// <summary>
        /// The body is 0x01 followed by the decimal port, so "2" sends 0x01, 0x02.
        /// </summary>
        public Frame_0010_02(string param)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0010";
                CW.CW_MID = (byte)0x02;
                var Lst = new List<byte>();
                Lst.Add(0x01);
                Lst.Add(Byte.Parse(param));
                Data = Lst.ToArray();
                Data_Len = (UInt16)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0010_02(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            String p = "";
            // Reads bytes two at a time as "a,b" joined by '&', the shape Frame_0010_01 accepts,
            // so {1,12,2,50} gives "1,12&2,50". An odd byte count throws on the last pair.
            for (int i = 0; i < Data.Length;i+=2 )
            {
                p += Data[i]+","+Data[i + 1] + "&";
            }
            p = p.TrimEnd('&');
            return p;

        }
    }
}
