/*
 * Wraps raw bytes in a CW_8_11 "0001", CW_MID 0xF0 request behind a length prefix, and reads a
 * length-prefixed block from the reply back as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RFIDReaderAPI.Protocol
{
    ///<summary>
    ///<para>Socket自定义数据传送</para>
    ///<para>字符连续传送过程容易产生乱码</para>
    ///</summary>    
    public class Frame_0001_F0 : BaseFrame
    {
        public Frame_0001_F0()
        {
        }

        public Frame_0001_F0(byte[] data)
        {
            try
            {
                // More than 1000 bytes is refused. That exception is caught below and rethrown
                // with a prefixed message, like any other failure.
                if (data.Length > 1000)
                    throw new Exception("Overflow！");
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = (byte)0xF0;
                var Lst = new List<byte>();
                // The length comes from GetReverseU16 before the payload, so 5 payload bytes give
                // Data_Len 7.
                Lst.AddRange(GetReverseU16((UInt16)data.Length));
                Lst.AddRange(data);
                Data = Lst.ToArray();
                Data_Len = (UInt16)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_F2(),Error！" + ex.Message);
            }
        }
        /// <summary>
        /// The text is converted by MyString.StringToByte and then takes the byte-array path,
        /// including the 1000-byte limit.
        /// </summary>
        public Frame_0001_F0(string data)
            : this(RFIDReaderAPI.MyHelper.MyString.StringToByte(data))
        {
        }

        public override string GetReturnData()
        {
            String newStr = String.Empty;
            try
            {
                int i = 0;
                //数据长度
                UInt16 dataLen = GetU16ByBytes(Data, i);
                i += 2;
                byte[] data = new byte[dataLen];
                Array.Copy(Data, i, data, 0, data.Length);
                newStr = RFIDReaderAPI.MyHelper.MyString.ByteToString(data);
            }
            catch
            {
                newStr = "";
            }
            return newStr;
        }
    }
}
