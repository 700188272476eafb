/*
 * Builds the request frame for message 0x43 in category "0010" from an antenna byte, the EPC bytes
 * and a lock-operation byte, plus optional "tag,value" pairs. It reads back either a lock state or
 * a result code. Neither of its tables is localized.
 */
using System;
using System.Collections.Generic;
using RFIDReaderAPI.MyHelper;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_0010_43 : BaseFrame
    {
        #region 结果代码

        public static Dictionary<byte, string> DIC_RESPONSE_CODE = new Dictionary<byte, string>()
        {
            {0x00, "0|OK"},
            {0x01, "1|-"}
        };

        /// <summary>
        /// On success this maps the third reply byte to a state word. Any value other than 0 or 1
        /// throws KeyNotFoundException.
        /// </summary>
        private static Dictionary<byte, string> DIC_LOCK = new Dictionary<byte,string>()
        {
            {0, "unlock"},
            {1, "lock"}
        };
        #endregion
        public Frame_0010_43()
        { }

        public Frame_0010_43(string param)
        {
            try
            {
                base.CW = new ControlWord();
                base.CW.CW_8_11 = "0010";
                base.CW.CW_MID = Convert.ToByte("0x43", 16);

                List<byte> BytePackage = new List<byte>();
                string[] strParam = param.Split('|');

                BytePackage.Add(byte.Parse(strParam[0]));//天线号
                BytePackage.AddRange(MyString.StringToByte(strParam[1]));//EPC号
                BytePackage.Add(byte.Parse(strParam[2]));//锁操作

                if (strParam.Length == 4)
                {
                    string[] multiParam = strParam[3].Split('&');
                    foreach (string _param in multiParam)
                    {
                        string[] oneParam = _param.Split(',');
                        BytePackage.Add(byte.Parse(oneParam[0]));
                        BytePackage.AddRange(MyString.StringToByte(oneParam[1]));
                    }
                }

                base.Data = BytePackage.ToArray();
                base.Data_Len = (UInt16)base.Data.Length;
            }
            catch (Exception Ex)
            {
                throw new Exception("Frame_0010_43(),Error！" + Ex.Message);
            }
        }

        public override string GetReturnData()
        {
            // On success the result is, for example, "0|lock" for reply bytes 0, x, 1. A nonzero
            // code other than 1 throws KeyNotFoundException.
            if (Data[0] == 0)
            {
                return "0|" + DIC_LOCK[base.Data[2]];
            }
            else
            {
                return DIC_RESPONSE_CODE[base.Data[0]];
            }
        }
    }
}
