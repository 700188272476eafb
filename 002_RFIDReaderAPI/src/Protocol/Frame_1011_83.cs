/*
 * Builds a request from the bytes StringToByte makes from one string, and reads a reply either as
 * text or as a status code. A reply longer than one byte is returned as its ByteToString text
 * minus the first eight characters. A one-byte reply is looked up in a table whose last key is 6.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    public class Frame_1011_83 : BaseFrame
    {
        public Frame_1011_83()
        {

        }

        public Frame_1011_83(String param1)
        {
            try
            {
                CW = new ControlWord();

                CW.CW_8_11 = "1011"; 	// 0x1011
                CW.CW_MID = 0x83;

                List<byte> listByte = new List<byte>();

                Byte[] memByte;
                memByte = MyHelper.MyString.StringToByte(param1);
                listByte.AddRange(memByte);

                this.Data = listByte.ToArray();

                this.Data_Len = (UInt16)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw (new Exception("Frame_1011_83(),Error！" + ex.Message));
            }
        }

        public static Dictionary<Byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>()
        {
            {0,"0|配置成功"},
            {1,"1|模块忙(连续读)"},
            {2,"2|配置失败"},
            {6,"3|其他错误"}
        };

        static Frame_1011_83()
        {
            if (BaseFrame.LanguageType == 1)
            {
                // KeyCollection has no indexer, so the keys are copied into a list to be taken by
                // position.
                List<Byte> keys = DIC_RESPONSE_CODE.Keys.ToList();
                for (Int32 i = 0; i < keys.Count; i++)
                {
                    try
                    {
                        // The keys are 0, 1, 2 and 6, and the texts are numbered from 1 in key
                        // order, so text 4 goes to key 6.
                        DIC_RESPONSE_CODE[keys[i]] = Properties.Resources.ResourceManager.GetString("Frame_1011_83_" + (i + 1));
                    }
                    catch { }
                }
            }
        }

        public override String GetReturnData()
        {
            if (Data.Length > 1)
            {
                String subStr = MyHelper.MyString.ByteToString(Data);
                // If the ByteToString text is shorter than eight characters, Substring throws
                // ArgumentOutOfRangeException.
                return subStr.Substring(8, subStr.Length - 8);

            }
            // Status 6 gives "3|其他错误". A status of 3 is not in the table and throws
            // KeyNotFoundException.
            return (DIC_RESPONSE_CODE[Data[0]]);
        }
    }
}
