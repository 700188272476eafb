/*
 * Builds a request frame with control bits "1011" and message ID 0xA1. Its data field is param1's
 * bytes followed by two optional numeric fields. GetReturnData renders the reply's Data bytes
 * through MyString.ByteToString and does not check any status code.
 */
using System;
using System.Collections.Generic;
using RFIDReaderAPI.MyHelper;
using RFIDReaderAPI.Protocol;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_1011_A1 : BaseFrame
    {

        public Frame_1011_A1()
        {
          
        }

        /// <summary>
        /// An empty param2 or param3 leaves that field out. A null param2 or param3 is not treated
        /// as empty: int.Parse throws, and the catch rethrows a plain Exception with the
        /// "Frame_1011_A1()" prefix.
        /// </summary>
        public Frame_1011_A1(string param1, string param2, string param3)
        {
            try
            {
                this.CW = new ControlWord();
               
                this.CW.CW_8_11 = "1011";
                this.CW.CW_MID = 0xA1;

                List<Byte> lstTemp = new List<byte>();

                Byte[] AddrTmp = MyString.StringToByte(param1);
                lstTemp.AddRange(AddrTmp);

                // param2 is parsed as decimal and turned into lowercase hex text before
                // conversion, e.g. "300" becomes "12c". The 0x01 byte placed ahead of it marks the
                // field; param3 gets no such marker.
                if (param2 != "")
                {
                    param2 = Convert.ToString(int.Parse(param2), 16);
                    lstTemp.Add((byte)0x01);
                    Byte[] MaxLenTmp = MyString.StringToByte(param2);
                    lstTemp.AddRange(MaxLenTmp);
                }

                if (param3 != "")
                {
                    param3 = Convert.ToString(int.Parse(param3), 16);
                    Byte[] MaxTempTmp = MyString.StringToByte(param3);
                    lstTemp.AddRange(MaxTempTmp);
                }
                
                Data = lstTemp.ToArray();

                //L=数据域字节数(包括MID)
                Data_Len = (UInt16)(Data.Length);

            }
            catch (Exception ex)
            {
                throw new Exception("Frame_1011_A1(),Error！" + ex.Message);
            }
        }

        public override string GetReturnData()
        {
            string strValue = "";

            strValue = MyString.ByteToString(this.Data);

            return strValue;
        }
    }
}
