/*
 * Builds a request whose payload is a length prefix followed by the bytes StringToByte makes from
 * one string with its spaces removed. It reads the reply as text or as a status code, in the same
 * way as Frame_1011_83.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 配置ISO18000-6C的目标值命令。
    /// 用于设置ISO18000-6C协议的inventory（盘存）和access（访问）指令的目标参数值。
    /// </summary>
    public class Frame_1011_85 : BaseFrame
    {
        public Frame_1011_85()
        {

        }

        /// <summary>
        /// 配置ISO18000-6C的目标值命令。
        /// 用于设置ISO18000-6C协议的inventory（盘存）和access（访问）指令的目标参数值。
        /// </summary>
        /// <param name="param1"></param>
        public Frame_1011_85(String param1)
        {
            try
            {
                CW = new ControlWord();

                CW.CW_8_11 = "1011"; 	// 0x1011
                CW.CW_MID = 0x85;

                // Spaces are stripped first, so "01 02" and "0102" give the same payload. A null
                // string throws here and is wrapped below.
                param1 = param1.Replace(" ", "");

                List<byte> listByte = new List<byte>();

                Byte[] memByte;
                memByte = MyHelper.MyString.StringToByte(param1);
                // The prefix is the byte count, not the character count of the string, and it is
                // written through GetReverseU16.
                listByte.AddRange(GetReverseU16((UInt16)memByte.Length));
                listByte.AddRange(memByte);

                this.Data = listByte.ToArray();

                this.Data_Len = (UInt16)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw (new Exception("Frame_1011_85(),Error！" + ex.Message));
            }
        }

        public static Dictionary<Byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>()
        {
            {0,"0|OK"}
        };

        public override String GetReturnData()
        {
            if (Data.Length > 1)
            {
                String subStr = MyHelper.MyString.ByteToString(Data);
                // Drops the first eight characters of the ByteToString text. A text shorter than
                // eight characters throws ArgumentOutOfRangeException.
                return subStr.Substring(8, subStr.Length - 8);

            }
            // Only code 0 is listed, so any other one-byte status is returned as its number.
            String msg;
            if (DIC_RESPONSE_CODE.TryGetValue(Data[0], out msg))
                return msg;
            return Data[0].ToString();
        }
    }
}
