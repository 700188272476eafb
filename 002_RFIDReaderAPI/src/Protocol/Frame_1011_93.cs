/*
 * Builds a request whose payload is the StringToByte bytes of the first two strings, followed by a
 * length prefix and the bytes of the third. It maps a reply's first byte to one of five status
 * texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 配置M1卡密钥命令。
    /// 用于读/写M1卡之前的密钥配置.
    /// </summary>
    public class Frame_1011_93 : BaseFrame
    {
        public Frame_1011_93()
        {

        }

        /// <summary>
        /// 配置M1卡密钥命令。
        /// 用于读/写M1卡之前的密钥配置.
        /// </summary>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <param name="param3"></param>
        public Frame_1011_93(String param1, String param2, String param3)
        {
            try
            {
                CW = new ControlWord();

                CW.CW_8_11 = "1011"; 	// 0x1011
                CW.CW_MID = 0x93;

                List<byte> listByte = new List<byte>();

                Byte[] memByte;
                memByte = MyHelper.MyString.StringToByte(param1);
                listByte.AddRange(memByte);

                memByte = MyHelper.MyString.StringToByte(param2);
                listByte.AddRange(memByte);

                // The prefix counts the bytes StringToByte returns for param3. Unlike
                // Frame_1011_85, no spaces are removed first.
                memByte = MyHelper.MyString.StringToByte(param3);
                listByte.AddRange(GetReverseU16((UInt16)memByte.Length));
                listByte.AddRange(memByte);

                this.Data = listByte.ToArray();

                this.Data_Len = (UInt16)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw (new Exception("Frame_1011_93(),Error！" + ex.Message));
            }
        }

        public static Dictionary<Byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>()
        {
            {0,"0|配置成功"},
            {1,"1|密钥类别错误"},
            {2,"2|密钥区号错误"},
            {3,"3|密钥长度错误"},
            {4,"4|其他失败"}
        };

        static Frame_1011_93()
        {
            if (BaseFrame.LanguageType == 1)
            {
                // There are five keys. i = 0 writes key 255 from text 0 unless the lookup throws,
                // so the count becomes six and keys 0 to 4 receive texts 1 to 5.
                for (Int32 i = 0; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(Byte)(i - 1)] = Properties.Resources.ResourceManager.GetString("Frame_1011_93_" + i);
                    }
                    catch { }
                }
            }
        }


        public override String GetReturnData()
        {
            // For example, status 3 gives "3|密钥长度错误" under the default texts. A code outside the
            // table throws KeyNotFoundException.
            return (DIC_RESPONSE_CODE[Data[0]]);
        }
    }
}
