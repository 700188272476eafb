/*
 * Builds a request from six strings. The first three go in as they stand, except the second, which
 * is first rewritten from decimal to hex text. The fourth, with spaces removed, always follows
 * behind a length prefix. The fifth is added only when not empty. The sixth, with spaces removed,
 * is added only when not empty and behind its own length prefix. A reply's first byte is looked up
 * in a four-entry status table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 写M1卡命令。
    /// 用于写入M1卡或兼容卡。
    /// 使用前先配置M1卡的密钥。注：本指令不能用于FM1108卡，详细请参考签名算法白皮书.
    /// </summary>
    public class Frame_1011_91 : BaseFrame
    {
        public Frame_1011_91()
        {

        }

        /// <summary>
        /// 写M1卡命令。
        /// 用于写入M1卡或兼容卡。
        /// 使用前先配置M1卡的密钥。注：本指令不能用于FM1108卡，详细请参考签名算法白皮书.
        /// </summary>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <param name="param3"></param>
        /// <param name="param4"></param>
        /// <param name="param5"></param>
        /// <param name="param6"></param>
        public Frame_1011_91(String param1, String param2, String param3, String param4, String param5, String param6)
        {
            try
            {
                CW = new ControlWord();

                CW.CW_8_11 = "1011"; 	// 0x1011
                CW.CW_MID = 0x91;

                param2 = Convert.ToString(Int32.Parse(param2), 16);
                // Both Replace calls run before the payload is built, so a null param4 or param6
                // throws here and surfaces through the wrapper below.
                param4 = param4.Replace(" ", "");
                param6 = param6.Replace(" ", "");

                List<byte> listByte = new List<byte>();

                Byte[] memByte;
                memByte = MyHelper.MyString.StringToByte(param1);
                listByte.AddRange(memByte);

                memByte = MyHelper.MyString.StringToByte(param2);
                listByte.AddRange(memByte);

                memByte = MyHelper.MyString.StringToByte(param3);
                listByte.AddRange(memByte);

                memByte = MyHelper.MyString.StringToByte(param4);
                // This prefix is written whatever param4 holds, whereas an empty param6 adds
                // neither a prefix nor data.
                listByte.AddRange(GetReverseU16((UInt16)memByte.Length));
                listByte.AddRange(memByte);

                if (param5 != "")
                {
                    memByte = MyHelper.MyString.StringToByte(param5);
                    listByte.AddRange(memByte);
                }

                if (param6 != "")
                {
                    memByte = MyHelper.MyString.StringToByte(param6);
                    listByte.AddRange(GetReverseU16((UInt16)memByte.Length));
                    listByte.AddRange(memByte);
                }

                this.Data = listByte.ToArray();

                this.Data_Len = (UInt16)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw (new Exception("Frame_1011_91(),Error！" + ex.Message));
            }
        }

        public static Dictionary<Byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>()
        {
            {0,"0|写入成功"},
            {1,"1|写入参数错误"},
            {2,"2|访问密码错误"},
            {3,"3|其他错误"}
        };

        static Frame_1011_91()
        {
            if (BaseFrame.LanguageType == 1)
            {
                // With four keys, i = 0 writes key 255 from text 0 unless the lookup throws. The
                // count becomes five, and keys 0 to 3 receive texts 1 to 4.
                for (Int32 i = 0; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        DIC_RESPONSE_CODE[(Byte)(i - 1)] = Properties.Resources.ResourceManager.GetString("Frame_1011_91_" + i);
                    }
                    catch { }
                }
            }
        }

        public override String GetReturnData()
        {
            // Status bytes other than 0 to 3, or 255 if it was added above, throw
            // KeyNotFoundException.
            return (DIC_RESPONSE_CODE[Data[0]]);
        }
    }
}
