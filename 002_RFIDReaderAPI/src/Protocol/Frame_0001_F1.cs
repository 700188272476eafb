/*
 * Sends a one-byte index in a CW_8_11 "0001", CW_MID 0xF1 request and reads the reply as that
 * index plus a length-prefixed byte block.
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
    public class Frame_0001_F1 : BaseFrame
    {
        public Frame_0001_F1()
        {
        }
        public Frame_0001_F1(byte index)
        {
            try
            {
                CW = new ControlWord();
                CW.CW_8_11 = "0001";
                CW.CW_MID = (byte)0xF1;
                var Lst = new List<byte>();
                Lst.Add(index);
                Data = Lst.ToArray();
                Data_Len = (UInt16)Data.Length;
            }
            catch (Exception ex)
            {
                throw new Exception("Frame_0001_F1(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string str = "";
            try
            {
                // The index is at 0, the GetU16ByBytes length at 1-2, and the payload from 3. The
                // result is "index|" followed by MyString.ByteToString of the payload. A reply too
                // short for its length makes the catch return "".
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
