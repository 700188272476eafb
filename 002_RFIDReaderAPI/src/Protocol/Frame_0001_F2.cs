/*
 * Sends an index byte, a two-byte length and up to 1000 payload bytes in a CW_8_11 "0001", CW_MID
 * 0xF2 request. The reply is read back from the same index, length, payload layout as
 * "index|text".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RFIDReaderAPI.Protocol
{
    ///<summary>
    ///<para>使用Socket向串口转发数据</para>
    ///<para>字符连续传送过程容易产生乱码</para>
    ///</summary>    
    public class Frame_0001_F2:BaseFrame
    {
        public Frame_0001_F2()
        {
        }
        public Frame_0001_F2(byte index,byte[] data)
        {
            try
            {
                // The limit is checked before anything is built. An oversize payload is rethrown
                // with the "Frame_0001_F2()" prefix, like any other failure here.
                if (data.Length > 1000)
                    throw new Exception("Overflow！");
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = (byte)0xF2;
                var Lst = new List<byte>();
                Lst.Add(index);
                Lst.AddRange(GetReverseU16((UInt16)data.Length));
                Lst.AddRange(data);
                Data = Lst.ToArray();
                // The payload plus three header bytes makes up Data_Len, so 10 payload bytes give
                // 13.
                Data_Len = (UInt16)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_F2(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string str = "";
            try
            {
                // The index is at 0, the GetU16ByBytes length at 1-2, and the payload from 3. A
                // reply shorter than its stated length returns "".
                int i = 0;
                byte b = Data[i];
                i++;
                //数据长度
                UInt16 dataLen = GetU16ByBytes(Data, i);
                i += 2;
                byte[] data = new byte[dataLen];
                Array.Copy(Data, i, data, 0, data.Length);
                str = b + "|" + RFIDReaderAPI.MyHelper.MyString.ByteToString(data);
            }
            catch
            {
                str = "";
            }
            return str;
        }
    }
}
