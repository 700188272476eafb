/*
 * Sends an empty CW_8_11 "0001", CW_MID 0x5E request and returns the text carried in the reply.
 */
using System;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    ///<summary> 
    ///<para>获取读写器型号</para>
    ///</summary>    
    public class Frame_0001_5E : BaseFrame
    {
        public Frame_0001_5E()
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = (byte)0x5E;
                Data_Len = 0x00;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_5E(),Error！" + ex.Message);
            }
        }

        /// <summary>
        /// Skips the first two bytes and decodes the rest as UTF-8. A two-byte reply yields "", and
        /// a shorter one throws because the array size is negative.
        /// </summary>
        public override string GetReturnData()
        {
            string str = "";
            byte[] data = new byte[Data.Length - 2];
            Array.Copy(Data, 2, data, 0, data.Length);
            str = System.Text.Encoding.UTF8.GetString(data);
            return str;
        }
    }
}
