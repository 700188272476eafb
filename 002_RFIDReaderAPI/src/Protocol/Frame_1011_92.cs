/*
 * Builds a request from seven strings, in order. The second and fourth are decimal numbers
 * rewritten as hex text, and the third and sixth have their spaces removed. The first five are
 * always added, the sixth only when not empty, and the seventh only when not empty and behind a
 * length prefix. A reply's first byte is looked up in a four-entry table that takes its translated
 * texts from the Frame_1011_91 resource set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RFIDReaderAPI.Protocol
{
    /// <summary>
    /// 动态配置和加载密钥指令
    /// 用于动态配置密钥操作M1卡.
    /// </summary>
    public class Frame_1011_92 : BaseFrame
    {
        public Frame_1011_92()
        {

        }

        /// <summary>
        /// 动态配置和加载密钥指令
        /// 用于动态配置密钥操作M1卡.
        /// </summary>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <param name="param3"></param>
        /// <param name="param4"></param>
        /// <param name="param5"></param>
        /// <param name="param6"></param>
        /// <param name="param7"></param>
        public Frame_1011_92(String param1, String param2, String param3, String param4, String param5, String param6, String param7)
        {
            try
            {
                CW = new ControlWord();

                CW.CW_8_11 = "1011"; 	// 0x1011
                CW.CW_MID = 0x92;

                // For example, "3" stays "3" and "26" becomes "1a". The four rewrites run first,
                // so a null param3 or param6, or a non-numeric param2 or param4, fails before any
                // byte is added.
                param2 = Convert.ToString(Int32.Parse(param2), 16);
                param3 = param3.Replace(" ", "");
                param4 = Convert.ToString(Int32.Parse(param4), 16);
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
                listByte.AddRange(memByte);

                memByte = MyHelper.MyString.StringToByte(param5);
                listByte.AddRange(memByte);

                if (param6 != "")
                {
                    memByte = MyHelper.MyString.StringToByte(param6);
                    listByte.AddRange(memByte);
                }

                // param7 keeps any spaces, unlike param3 and param6, and it is the only field here
                // with a length prefix.
                if (param7 != "")
                {
                    memByte = MyHelper.MyString.StringToByte(param7);
                    listByte.AddRange(GetReverseU16((UInt16)memByte.Length));
                    listByte.AddRange(memByte);
                }

                this.Data = listByte.ToArray();

                this.Data_Len = (UInt16)this.Data.Length;
            }
            catch (Exception ex)
            {
                throw (new Exception("Frame_1011_92(),Error！" + ex.Message));
            }
        }

        public static Dictionary<Byte, String> DIC_RESPONSE_CODE = new Dictionary<byte, String>()
        {
            {0,"0|写入成功"},
            {1,"1|写入参数错误"},
            {2,"2|访问密码错误"},
            {3,"3|其他错误"}
        };

        static Frame_1011_92()
        {
            if (BaseFrame.LanguageType == 1)
            {
                for (Int32 i = 0; i < DIC_RESPONSE_CODE.Keys.Count; i++)
                {
                    try
                    {
                        // Uses the Frame_1011_91 texts. i = 0 writes key 255 unless the lookup
                        // throws, and then keys 0 to 3 receive texts 1 to 4, matching
                        // Frame_1011_91's table.
                        DIC_RESPONSE_CODE[(Byte)(i - 1)] = Properties.Resources.ResourceManager.GetString("Frame_1011_91_" + i);
                    }
                    catch { }
                }
            }
        }

        public override String GetReturnData()
        {
            // Status bytes outside the table throw KeyNotFoundException.
            return (DIC_RESPONSE_CODE[Data[0]]);
        }
    }
}
