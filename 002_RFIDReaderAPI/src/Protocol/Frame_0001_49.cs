/*
 * Sets up a request with an empty body (CW_8_11 "0001", CW_MID 0x49, Data_Len 0) and reads the
 * reply's Data as a run of two-byte numbers. Any failure in the constructor comes back as a new
 * Exception whose message starts with the class name.
 */
using System;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>获取读写器输出天线信息 </para>
    ///</summary>    
    public class Frame_0001_49 : BaseFrame
    {
        public Frame_0001_49()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = (byte)0x49;
                Data_Len = 0x00;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_49(),Error！" + ex.Message);
            }
        }

        /// <summary>
        /// Each value is a big-endian U16 (bytes 0-1, 2-3, ...), as Frame_0001_48 sends it, and the
        /// values are joined by '|'. For example, {00,50,01,2C} gives "80|300".
        /// </summary>
        public override string GetReturnData()
        {
            string str = "";
            int i = 0;
            string tmp = "";
            foreach (byte b in Data)
            {
                if (i == 0)
                {
                    i++;
                    tmp = b.ToString("X2");
                    continue;
                }
                // An odd position closes a pair and emits its number. An even position after the
                // first emits the separator first, so a lone trailing byte leaves only a dangling
                // '|'. For example, {00,50,01} gives "80|", which is trimmed to "80". An empty
                // Data gives "".
                if (i % 2 == 1)
                {
                    tmp += b.ToString("X2");
                    str += Convert.ToInt32(tmp, 16);
                    tmp = "";
                }
                if (i % 2 == 0 && i != 0)
                {
                    str += "|";
                    tmp = b.ToString("X2");
                }
                i++;
            }
            str = str.TrimEnd('|');
            return str;
        }
    }
}
